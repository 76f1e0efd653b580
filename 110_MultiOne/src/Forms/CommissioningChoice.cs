namespace MultiOne.Forms
{
    /// <summary>
    /// Specifies the choice for commissioning.
    /// </summary>
    internal enum CommissioningChoice
    {
        /// <summary>
        /// No selection is made.
        /// </summary>
        None,

        /// <summary>
        /// Commission all luminaires. i.e. overwrite the existing configuration.
        /// </summary>
        CommissionAll,

        /// <summary>
        /// Commission only luminaires that are not yet commissioned.
        /// </summary>
        CommissionUncommissioned
    }
}
