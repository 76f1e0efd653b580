using System;
using System.ComponentModel;
using System.Drawing;
using static LordeMex.User32;
using System.Windows.Forms;

namespace LordeMex
{
	/// <summary>
	/// Masked text box that paints its own border in the colour of WidgetStatus, and takes its font
	/// and colours from ColorScheme rather than from the designer.
	/// </summary>
	public class ZentevikMaskedTextBox : System.Windows.Forms.MaskedTextBox, IWidgetStatus
	{
		public enum AllowedFonts
		{
			Font08,
			Font08Bold,
			Font12,
			Font12Bold
		}

		public const int WM_ERASEBKGND = 0x0014;
		public const int WM_PAINT = 0x000f;
		public const int WM_NC_PAINT = 0x0085;
		public const int WM_PRINTCLIENT = 0x0318;

		private BorderStatus _borderStatus = BorderStatus.Valid;
		private AllowedFonts _font;
		private bool _disposed;

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ZentevikMaskedTextBox"/> class.
		/// </summary>
		public ZentevikMaskedTextBox()
		{
			// The native border is removed so that the only border shown is the one drawn in
			// WndProc.
			BorderStyle = System.Windows.Forms.BorderStyle.None;
			Name = "ZentevikMaskedTextBox";
			// With AutoSize off, Height can be set freely instead of following the font.
			AutoSize = false;
			UpdateColors();

			// The colours depend on Enabled, so they are recomputed every time it changes.
			EnabledChanged += (sender, args) =>
				{
					UpdateColors();
				};
		}
		#endregion Constructor

		#region Public Properties
		/// <summary>
		/// Sets the font.
		/// </summary>
		[DefaultValue(typeof(Font), "Verdana")]
		[Description("Font")]
		[Category("Appearance")]
		public override Font Font
		{
			// Only the getter is overridden, so a font assigned through the base setter is not
			// what this returns. PredefinedFont alone decides the result.
			get
			{
				CheckDisposedStatus();

				return PredefinedFontToFont(_font);
			}
		}

		/// <summary>
		/// Gets or sets the Predefined Font.
		/// </summary>
		[DefaultValue(AllowedFonts.Font08)]
		[Description("Predefined Font")]
		[Category("Appearance")]
		public AllowedFonts PredefinedFont
		{
			get
			{
				CheckDisposedStatus();

				return _font;
			}

			set
			{
				CheckDisposedStatus();

				_font = value;
				base.Font = PredefinedFontToFont(value);
				OnFontChanged(EventArgs.Empty);
				Invalidate();
			}
		}

		/// <summary>Gets or sets the border color based on the widget's status.</summary>
		public BorderStatus WidgetStatus
		{
			get
			{
				CheckDisposedStatus();

				return _borderStatus;
			}

			set
			{
				CheckDisposedStatus();

				// Assigning the status it already has causes no repaint.
				if (_borderStatus != value)
				{
					_borderStatus = value;
					Invalidate();
				}
			}
		}
		#endregion Public Properties

		#region Public methods
		/// <summary>When overridden in a derived class, releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.MaskedTextBox"/> and optionally releases the managed resources.</summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// _disposed is set after the base has run. From then on every property here throws
			// ObjectDisposedException.
			base.Dispose(disposing);
			_disposed = true;
		}
		#endregion Public methods

		#region Protected methods
		/// <summary>Raises the <see cref="E:System.Windows.Forms.Control.Layout"/> event.</summary>
		/// <param name="levent">A <see cref="T:System.Windows.Forms.LayoutEventArgs"/> that contains the event data.</param>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			// The border follows DisplayRectangle, so it is repainted whenever the layout moves or
			// resizes the control.
			Invalidate();
		}

		/// <summary>
		/// This is overriden to draw the border according to the widget status.
		/// </summary>
		/// <param name="m">The Windows message sent to the window procedure.</param>
		protected override void WndProc(ref Message m)
		{
			// The base handler runs first, so the border is drawn on top of what the text box
			// painted.
			base.WndProc(ref m);

			IntPtr dc;
			switch (m.Msg)
			{
				// Paint
				case WM_PAINT:
					// GetWindowDC covers the whole window, not just the client area. The Graphics
					// is disposed before ReleaseDC because disposing a Graphics made from an HDC
					// does not release that HDC.
					dc = GetWindowDC(Handle);

					using (Graphics graphics = Graphics.FromHdc(dc))
					{
						WidgetStatusUtility.DrawBorder(graphics, DisplayRectangle, _borderStatus);
					}

					ReleaseDC(m.HWnd, dc);
					break;

				// Non-client paint
				case WM_NC_PAINT:
					dc = GetWindowDC(Handle);
					// The background is erased through the window DC. The client area is then
					// printed through a separate DC taken from CreateGraphics.
					SendMessage(Handle, WM_ERASEBKGND, dc, IntPtr.Zero);
					SendPrintClientMsg();

					// Set it as handled
					m.Result = (IntPtr)1;
					ReleaseDC(m.HWnd, dc);
					break;
			}
		}
		#endregion Protected methods

		#region Private methods
		/// <summary>Checks the instance disposed.</summary>
		private void CheckDisposedStatus()
		{
			if (_disposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
		}

		/// <summary>
		/// Send Print Client message
		/// </summary>
		private void SendPrintClientMsg()
		{
			Graphics gfx = CreateGraphics();
			// Between GetHdc and ReleaseHdc the Graphics must not be used for drawing, and
			// ReleaseHdc has to come before Dispose.
			IntPtr dc = gfx.GetHdc();

			SendMessage(Handle, WM_PRINTCLIENT, dc, IntPtr.Zero);

			gfx.ReleaseHdc(dc);
			gfx.Dispose();
		}

		/// <summary>Updates the text color and background color of the control.</summary>
		private void UpdateColors()
		{
			BackColor = Enabled
				? ColorScheme.GeneralColors.BackgroundColor1
				: ColorScheme.GeneralColors.BackgroundColor2;

			ForeColor = Enabled
				? ColorScheme.ZentevikTextBoxColors.ActiveForeColor
				: ColorScheme.ZentevikTextBoxColors.InactiveForeColor;

			Invalidate();
		}

		/// <summary>Converts a predefined font to a regular font.</summary>
		/// <param name="enumFont">The font.</param>
		/// <returns>The regular font.</returns>
		private Font PredefinedFontToFont(AllowedFonts enumFont)
		{
			switch (enumFont)
			{
				case AllowedFonts.Font08:
					return ColorScheme.ZentevikTextBoxColors.Font;
				case AllowedFonts.Font08Bold:
					return ColorScheme.ZentevikTextBoxColors.FontBold;
				case AllowedFonts.Font12:
					return ColorScheme.ZentevikTextBoxColors.FontLarge;
				case AllowedFonts.Font12Bold:
					return ColorScheme.ZentevikTextBoxColors.FontLargeBold;
				// Values outside the enum, such as an int cast to AllowedFonts, fall back to the
				// Font08 font.
				default:
					return ColorScheme.ZentevikTextBoxColors.Font;
			}
		}
		#endregion Private methods
	}
}
