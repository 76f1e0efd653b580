using CommLayerInterface;
using MultiOneWorkflowGUI.Resources;

namespace MultiOneWorkflowGUI
{
    /// <summary>
    /// Handles different helper methods.
    /// </summary>
    internal class GuiUtility
    {
        /// <summary>
        /// Returns the given protocol as a displayable string.
        /// </summary>
        /// <param name="protocol"> The protocol to get as string. </param>
        /// <returns> The protocol as a string. </returns>
        internal static string GetDisplayableProtocolString(CommType protocol)
        {
            // Dali and Nfc get fixed display names from NonLocalizableStrings, so these names stay
            // the same in every UI language.
            switch (protocol)
            {
                case CommType.Dali:
                    return NonLocalizableStrings.GuiUtility_Protocols_Dali;

                case CommType.Nfc:
                    return NonLocalizableStrings.GuiUtility_Protocols_Nfc;

                default:
                    // Every other protocol shows its enum member name, so renaming a CommType
                    // member changes what the user sees.
                    return protocol.ToString();
            }
        }
    }
}
