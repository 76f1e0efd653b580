/*
 * Picks a validator for a comm type: Dali and Nfc get their own strategies, and any other value
 * gets NullWorkflowFileValidatorStrategy, so an instance is always returned.
 */
using CommLayerInterface;

namespace WorkflowDataHandler
{
    public static class WorkflowFileValidatorStrategy
    {
        public static IWorkflowFileValidator GetWorkflowFileValidator(CommType commType)
        {
            switch (commType)
            {
                case CommType.Dali:
                    return new DaliWorkflowFileValidatorStrategy();

                case CommType.Nfc:
                    return new NfcWorkflowFileValidatorStrategy();

                default:
                    return new NullWorkflowFileValidatorStrategy();
            }
        }
    }
}
