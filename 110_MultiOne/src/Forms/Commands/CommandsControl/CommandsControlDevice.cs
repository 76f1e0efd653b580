/*
 * Turns clicks on six buttons into six internal events, one per button. The designer's
 * InitializeComponent wires each button's Click to a private handler below, which raises the
 * matching event with this control as sender and passes the button's EventArgs through, so
 * subscribers see the control rather than the individual button.
 */
using System;





using System.Windows.Forms;

namespace MultiOne.Forms.Commands.CommandsControl
{
  public partial class CommandsControlDevice : UserControl
  {
    internal CommandsControlDevice()
    {
      // Creates the buttons and hooks their Click events, so no handler below can run before this
      // call.
      InitializeComponent();
    }

    /// <summary>
    /// Internal, so only code in the same assembly can subscribe.
    /// </summary>
    internal event EventHandler<EventArgs> OnRestButtonClicked;
    internal event EventHandler<EventArgs> OnInhibitButtonClicked;
    internal event EventHandler<EventArgs> OnReLightButtonClicked;
    internal event EventHandler<EventArgs> OnStartFunctionTestButtonClicked;
    internal event EventHandler<EventArgs> OnStartDurationTestButtonClicked;
    internal event EventHandler<EventArgs> OnStopTestButtonClicked;

    private void RestButtonClick(object sender, EventArgs e)
    {
      // With no subscriber the event is null, so the click is ignored; the other handlers follow
      // the same pattern.
      if (OnRestButtonClicked != null)
      {
        OnRestButtonClicked(this, e);
      }
    }

    private void InhibitButtonClick(object sender, EventArgs e)
    {
      if (OnInhibitButtonClicked != null)
      {
        OnInhibitButtonClicked(this, e);
      }
    }

    private void ReLightButtonClick(object sender, EventArgs e)
    {
      if (OnReLightButtonClicked != null)
      {
        OnReLightButtonClicked(this, e);
      }
    }

    private void StartFunctionTestButtonClick(object sender, EventArgs e)
    {
      if (OnStartFunctionTestButtonClicked != null)
      {
        OnStartFunctionTestButtonClicked(this, e);
      }
    }

    private void StartDurationTestButtonClick(object sender, EventArgs e)
    {
      if (OnStartDurationTestButtonClicked != null)
      {
        OnStartDurationTestButtonClicked(this, e);
      }
    }

    private void StopTestButtonClick(object sender, EventArgs e)
    {
      if (OnStopTestButtonClicked != null)
      {
        OnStopTestButtonClicked(this, e);
      }
    }
  }
}
