/*
 * Limits a text box to integer input: OnKeyPress drops keystrokes other than digits and backspace,
 * and WndProc lets a paste through only when the clipboard text parses as an int.
 */
using System.Windows.Forms;

namespace LordeMex
{
	public class ZentevikNumericTextbox : ZentevikTextBox
	{
		private System.ComponentModel.IContainer components;

		#region Constructor
		public ZentevikNumericTextbox()
		{
			InitializeComponent();
		}

		#endregion Constructor

		#region Protected Methods
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// A true Handled suppresses the character; char.IsDigit also accepts non-ASCII Unicode
			// digits.
			e.Handled = !char.IsDigit(e.KeyChar) && (e.KeyChar != '\b');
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
				if (!int.TryParse(clipboardText, out parsed))
					return;

				// A negative value pastes only at the start: "-5" with SelectionStart 0 passes, at
				// 2 it is dropped.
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
