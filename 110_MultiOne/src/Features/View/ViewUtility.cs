namespace MultiOne.Features.View
{
    using System;

    using FeatureGenerics.ViewModel;

    using LordeMex;

    /// <summary>
    /// Class with general helper functions for the MultiOne GUI.
    /// </summary>
    internal static class ViewUtility
    {
        /// <summary>
        /// Convert the parameter status to a border status.
        /// </summary>
        /// <param name="parameterStatus">The parameter status.</param>
        /// <returns>The corresponding border status.</returns>
        internal static BorderStatus ParameterStatusToBorderStatus(this ParameterStatus parameterStatus)
        {
            // Any status without a case throws ArgumentException, and the PutValuesInView callers
            // do not catch it.
            switch (parameterStatus)
            {
                // Below the parameter's Min the border shows low; above Max it shows high.
                case ParameterStatus.UnderFlow:
                    return BorderStatus.NonAcceptableLow;
                case ParameterStatus.OverFlow:
                    return BorderStatus.NonAcceptableHigh;
                case ParameterStatus.Ok:
                    return BorderStatus.OK;
                case ParameterStatus.Error:
                    return BorderStatus.Error;
                // A field the DiiA view has taken an entry from: the neutral border.
                case ParameterStatus.LiveUnassociated:
                    return BorderStatus.Valid;
                default:
                    throw new ArgumentException("Unsupported ParameterStatus");                    
            }
        }
    }
}
