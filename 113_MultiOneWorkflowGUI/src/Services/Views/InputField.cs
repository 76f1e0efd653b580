/*
 * Holds the label and default value for one input field, which WizardPageBaseView passes to the
 * template builder.
 */
namespace MultiOneWorkflowGUI.Services.Views
{
    public class InputField
    {
        public InputField(string label, string defaultValue)
        {
            Label = label;
            DefaultValue = defaultValue;
        }

        public string Label { get; set; }
        public string DefaultValue { get; set; }
    }
}
