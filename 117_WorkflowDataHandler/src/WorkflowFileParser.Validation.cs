using System;
using CommLayerInterface;
using Languages.Resources;

namespace WorkflowDataHandler
{
    public partial class WorkflowFileParser
    {
        /// <summary>
        /// Checks the settings read from the file against the protocol they are for: only Dali and Nfc
        /// have workflow files.
        /// </summary>
        private void ValidateWorkflowFileSettings(CommType commType)
        {
            if (commType != CommType.Dali && commType != CommType.Nfc)
            {
                throw new ArgumentException(Languages.Languages.PrefixWithErrorNumber(WorkflowStrings.WorkflowFileValidator_InvalidProtocolProvided));
            }
        }
    }
}
