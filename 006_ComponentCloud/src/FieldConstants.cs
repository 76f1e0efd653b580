namespace ComponentCloud
{
    /// <summary>
    /// Field values of the Component Cloud requests.
    /// </summary>
    public static class FieldConstants
    {
        /// <summary>Authorization scheme of the token sent with each data call.</summary>
        public const string BEARER = "Bearer";
    }
}
