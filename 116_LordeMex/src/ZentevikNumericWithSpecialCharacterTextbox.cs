/*
 * Limits a text box to digits, backspace and hyphen when typing, and WndProc lets a paste through
 * only when the clipboard text parses as an int.
 */
using System.Windows.Forms;

namespace LordeMex
{
	public class ZentevikNumericWithSpecialCharacterTextbox : ZentevikTextBox
	{
		private System.ComponentModel.IContainer components;

		#region Constructor
		public ZentevikNumericWithSpecialCharacterTextbox()
		{
			InitializeComponent();
		}
		#endregion Constructor

		#region Protected Methods
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// The hyphen is accepted at any caret position and any number of times, unlike paste,
			// which checks sign placement.
			e.Handled = !char.IsDigit(e.KeyChar) && (e.KeyChar != '\b') && (e.KeyChar != '-');
			base.OnKeyPress(e);
		}

		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			//Check for pasting
			if (m.Msg == 770)
			{
				string clipboardText = Clipboard.GetText();
				if (string.IsNullOrEmpty(clipboardText))
					return;

				var parsed = 0;
				// Returning here skips base.WndProc, so the paste is discarded: "7" pastes, "7-8"
				// does not parse and is dropped.
				if (!int.TryParse(clipboardText, out parsed))
					return;

				if ((parsed < 0) && (SelectionStart != 0))
					return;

			}
			base.WndProc(ref m);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Protected Methods

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion Component Designer generated code
	}
}
