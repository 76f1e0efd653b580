using System;
using System.Windows.Forms;
using LordeMex;

namespace MultiOne.Forms.Commands.CommandsControl
{
    /// <summary>
    /// Buttons of the DALI 102 configuration commands: store DTR as max, min, power-on and system
    /// failure level, fade time and rate, actual level to DTR, reset, step up and step down.
    /// </summary>
    internal class CommandsDali102Configuration : UserControl
    {
        internal CommandsDali102Configuration()
        {
            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };
            layout.Controls.Add(NewButton(CommandsStrings.DtrToMaxLevel, () => OnDtrToMaxLevelClicked));
            layout.Controls.Add(NewButton(CommandsStrings.DtrToMinLevel, () => OnDtrToMinLevelClicked));
            layout.Controls.Add(NewButton(CommandsStrings.DtrToPowerOnLevel, () => OnDtrToPowerOnLevelClicked));
            layout.Controls.Add(NewButton(CommandsStrings.DtrToSystemFailLevel, () => OnDtrToSystemFailLevelClicked));
            layout.Controls.Add(NewButton(CommandsStrings.DtrToFadeTime, () => OnDtrToFadeTimeClicked));
            layout.Controls.Add(NewButton(CommandsStrings.DtrToFadeRate, () => OnDtrToFadeRateClicked));
            layout.Controls.Add(NewButton(CommandsStrings.ActualLevelToDtr, () => OnActualLevelToDtrClicked));
            layout.Controls.Add(NewButton(CommandsStrings.Reset, () => OnResetClicked));
            layout.Controls.Add(NewButton(CommandsStrings.StepUp, () => OnStepUpButtonClicked));
            layout.Controls.Add(NewButton(CommandsStrings.StepDown, () => OnStepDownButtonClicked));
            Controls.Add(layout);
        }

        internal event EventHandler OnDtrToMaxLevelClicked;
        internal event EventHandler OnDtrToMinLevelClicked;
        internal event EventHandler OnDtrToPowerOnLevelClicked;
        internal event EventHandler OnActualLevelToDtrClicked;
        internal event EventHandler OnDtrToFadeTimeClicked;
        internal event EventHandler OnDtrToFadeRateClicked;
        internal event EventHandler OnResetClicked;
        internal event EventHandler OnDtrToSystemFailLevelClicked;
        internal event EventHandler OnStepUpButtonClicked;
        internal event EventHandler OnStepDownButtonClicked;

        private ZentevikButton NewButton(string text, Func<EventHandler> handler)
        {
            var button = new ZentevikButton { Text = text, Width = 220 };
            button.Click += (sender, args) => handler()?.Invoke(this, EventArgs.Empty);
            return button;
        }
    }
}
