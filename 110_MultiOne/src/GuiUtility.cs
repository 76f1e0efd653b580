using Utility;

namespace MultiOne
{
    internal static class GuiUtility
    {
        /// <summary>
        /// Decorates the command with an asterisks in combination with the extended addressing
        /// </summary>
        /// <param name="daliCommand">command name</param>
        /// <param name="daliEd">extended addressing</param>
        /// <returns>command with "*" sign added</returns>
        internal static string GetDisplayableNameDaliCommand(string daliCommand, int daliEd)
        {
            // Only an extended addressing value of exactly 2 adds the asterisk.
            return daliEd == 2 ? daliCommand + "*" : daliCommand;
        }

        internal static string GetDisplayableProtocolString(CommunicationMode protocol)
        {
            // ArtNet and NFC get localized labels; other modes show their enum name.
            switch (protocol)
            {
                case CommunicationMode.ArtNet:
                    return Forms.SettingsFormStrings.ArtNet;
                case CommunicationMode.NFC:
                    return Forms.SettingsFormStrings.Nfc;
                default:
                    return protocol.ToString();
            }
        }

        /// <summary>
        /// Retrieves the application icon 
        /// </summary>
        /// <param name="applicationProfile">current application profile</param>
        /// <returns>application profile specific icon</returns>
        internal static System.Drawing.Icon GetApplicationIcon(ApplicationProfile applicationProfile)
        {
            switch (applicationProfile)
            {
                case ApplicationProfile.Engineer:
                    return Properties.Resources.engineer;
                case ApplicationProfile.Expert:
                    return Properties.Resources.expert;
                default:
                    // Profiles without their own icon fall back to the engineer icon.
                    return Properties.Resources.engineer;
            }
        }
    }
}
