/*
 * Signature for checking input: returns validity and outputs an error message.
 */
namespace MultiOneWorkflowGUI.Services.Views
{
    public delegate bool InputValueValidationDelegate(string inputValue, out string errorMessage);
}
