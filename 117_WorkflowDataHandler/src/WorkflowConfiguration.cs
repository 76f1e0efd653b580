/*
 * Holds workflow settings as plain auto-properties with no logic or validation, so booleans start
 * false and strings null until set.
 */
namespace WorkflowDataHandler
{
    public class WorkflowConfiguration
    {
        public bool IdentifyAlways { get; set; }
        public bool MultipleDeviceConfiguring { get; set; }
        public bool WriteAndVerify { get; set; }
        /// <summary>
        /// Nothing here ties IsValid to ErrorMessage or AllMandatoryFieldsProvided; whoever sets
        /// them must keep them consistent.
        /// </summary>
        public bool IsValid { get; set; }
        public bool AllMandatoryFieldsProvided { get; set; }
        public string ErrorMessage { get; set; }
        public bool IgnoreWarnings { get; set; }
        public bool CommissionAll { get; set; }
        public bool CheckDeviceModel { get; set; }
        public bool DaliFactoryNew { get; set; }
        /// <summary>
        /// Only stored here; nothing in this class checks it against EcoFactoryLinkEnabled.
        /// </summary>
        public string EcoFactoryLinkOutputLocation { get; set; }
        public bool EcoFactoryLinkEnabled { get; set; }
        public bool CheckDevicePresent { get; set; }
        public bool CheckDeviceNameOnly { get; set; }
        public bool NoCheckDeviceNameAnd12NC
        {
            get;
            set;
        }
    }
}
