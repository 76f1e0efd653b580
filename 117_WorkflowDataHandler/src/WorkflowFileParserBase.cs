/*
 * Defines the settings a workflow file can set and the fixed order of a parse. ParseWorkflowFile
 * first restores every property to its default, then hands the path and comm type to the derived
 * Parse. Because the reset always comes before Parse, values never carry over from a previous
 * file, and a derived parser only needs to assign the keys it finds.
 */
using System;
using CommLayerInterface;

namespace WorkflowDataHandler
{
    public abstract class WorkflowFileParserBase
    {
        #region Methods

        protected abstract void Parse(string fileLocation, CommType commType);

        #endregion

        #region Virtual Methods

        public void ParseWorkflowFile(string fileLocation, CommType commType)
        {
            ResetParserFields();
            Parse(fileLocation, commType);
        }

        private void ResetParserFields()
        {
            AllMandatoryFieldsProvided = false;

            // WriteAndVerify is the only setting that defaults to true, so a file must contain
            // daliverify=false to turn it off.
            WriteAndVerify = true;
            IdentifyAlways = false;

            MultipleDeviceConfiguring = false;
            CommissionAll = false;
            CheckDeviceModel = false;
            DaliFactoryNew = false;
            CheckDevicePresent = false;

            EcoFactoryLinkOutputLocation = String.Empty;
            EcoFactoryLinkEnabled = false ;

            LabelDataPrinterEnable    = false;
            LabelDataPrinter          = String.Empty;
            LabelDataLabel            = String.Empty;

        }

        #endregion

        #region Properties

        public bool WriteAndVerify { get; protected set; }

        public bool IdentifyAlways { get; protected set; }

        public bool MultipleDeviceConfiguring { get; protected set; }

        public bool CommissionAll { get; protected set; }

        public bool CheckDeviceModel { get; protected set; }

        public bool DaliFactoryNew { get; protected set; }

        public string EcoFactoryLinkOutputLocation { get; protected set; }

        public bool EcoFactoryLinkEnabled { get; protected set; }

        public bool CheckDevicePresent { get; protected set; }

        /// <summary>
        /// Unlike the file-driven properties, this property and the label fields have public
        /// setters, so code outside the parser can change them.
        /// </summary>
        public bool AllMandatoryFieldsProvided { get; set; }

        public bool LabelDataPrinterEnable { get; set; }
        public string LabelDataPrinter { get; set; }
        public string LabelDataLabel { get; set; }
        #endregion
    
    }
}
