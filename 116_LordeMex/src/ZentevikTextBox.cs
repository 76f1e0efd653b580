using System;
using System.Drawing;
using System.Windows.Forms;

namespace LordeMex
{
	/// <summary>
	/// Text box that draws its border in the colour of WidgetStatus and takes its font and colours
	/// from ColorScheme; the pattern of ZentevikMaskedTextBox on a plain TextBox.
	/// </summary>
	public class ZentevikTextBox : TextBox, IWidgetStatus
	{
		private const int WM_PAINT = 0x000f;

		private BorderStatus _borderStatus = BorderStatus.Valid;

		public ZentevikTextBox()
		{
			BorderStyle = BorderStyle.FixedSingle;
			Font = ColorScheme.ZentevikTextBoxColors.Font;
			UpdateColors();

			// The colours depend on Enabled, so they are recomputed every time it changes.
			EnabledChanged += (sender, args) => UpdateColors();
		}

		/// <summary>Gets or sets the border color based on the widget's status.</summary>
		public BorderStatus WidgetStatus
		{
			get { return _borderStatus; }
			set
			{
				if (_borderStatus != value)
				{
					_borderStatus = value;
					Invalidate();
				}
			}
		}

		protected override void WndProc(ref Message m)
		{
			// The base handler runs first, so the border is drawn on top of what the text box painted.
			base.WndProc(ref m);

			if (m.Msg == WM_PAINT && IsHandleCreated)
			{
				using (Graphics graphics = CreateGraphics())
				{
					WidgetStatusUtility.DrawBorder(graphics, ClientRectangle, _borderStatus);
				}
			}
		}

		private void UpdateColors()
		{
			ForeColor = Enabled ? ColorScheme.ZentevikTextBoxColors.ActiveForeColor : ColorScheme.ZentevikTextBoxColors.InactiveForeColor;
		}
	}
}
