namespace FeatureGenerics.DataHandler
{
    /// Class for handling OEM write protection information
    public class OemWriteProtection
    {
        /// Constructor
        public OemWriteProtection()
        {
        }

        /// Constructor
        public OemWriteProtection(OemWriteProtection oemWriteProtection)
        {
            // The password is copied as is, with no validation; a null stays null.
            this.Password = oemWriteProtection.Password;
        }

        /// Gets or sets the OEM write protection password
        public string Password { get; set; }
    }
}
