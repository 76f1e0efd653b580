/*
 * Numeric up-down that paints a status border over the standard control and ignores up and down
 * steps while read-only. Setting WidgetStatus invalidates the control, and OnPaint then draws the
 * border for the stored status after the base paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Languages.Resources;

namespace LordeMex
{
	public class ZentevikNumericUpDown : NumericUpDown
	{
		private BorderStatus _borderStatus = BorderStatus.Valid;

		#region Constructor
		public ZentevikNumericUpDown()
		{
			InitializeComponent();
		}
		#endregion Constructor

		#region Public Properties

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

				if (_borderStatus != value)
				{
					_borderStatus = value;
					// Repaints only on an actual change, so assigning the same status causes no
					// redraw.
					Invalidate();
				}
			}
		}

		#endregion Public Properties

		#region Public Methods
		public override void DownButton()
		{
			CheckDisposedStatus();
			// Returning early leaves Value unchanged while ReadOnly, for spin-button clicks and
			// direct calls alike.
			if (ReadOnly)
			{
				return;
			}
			base.DownButton();
		}

		public override void UpButton()
		{
			CheckDisposedStatus();
			if (ReadOnly)
			{
				return;
			}
			base.UpButton();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			//Always redraw
			BackColor = Color.White;
			// BackColor is reset to white on every layout, overriding any value assigned
			// elsewhere.
			base.OnLayout(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			WidgetStatusUtility.DrawBorder(e.Graphics, DisplayRectangle, _borderStatus);
		}

		#endregion Public Methods

		private void CheckDisposedStatus()
		{
			if (IsDisposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		private void InitializeComponent()
		{
		}
		#endregion Component Designer generated code
	}
}
