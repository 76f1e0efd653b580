/*
 * Tone of a view's feedback: neutral, positive or negative.
 */
namespace MultiOneWorkflowGUI.Services.Views
{
    public enum ViewFeedbackType
    {
        Neutral,
        Positive,
        Negative
    }
}
