/*
 * A horizontal slider control drawn entirely with GDI+ paths: an outer rounded bar, a highlighted
 * inner range between InnerMinValue and InnerMaxValue, and a round tracker at Value. The three
 * cached GraphicsPath fields are rebuilt by the Calculate methods whenever the size, the range or
 * the value changes. OnPaint only fills those cached paths. Clicks, drags, the wheel and the arrow
 * keys all assign Value, whose setter clamps to the inner range and snaps to TickValue; the input
 * handler then raises ScrollEvent even when the value did not change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LordeMex
{
	public class ZentevikTrackBar : UserControl
	{
		#region Private Constants
		/// <summary>
		/// The bar is twice RADIUS tall, so the corner arcs of the rounded shapes meet exactly and
		/// the tracker circle spans the full bar height.
		/// </summary>
		const int BAR_HEIGHT = 10;
		const float RADIUS = 5.0f;
		const float XSPACING = 5.0f;
		#endregion

		#region Private Variables
		int _maximum = 10;
		int _minimum = 0;
		/// <summary>
		/// Sub-range that Value is clamped to and that is drawn as the inner bar; the setters keep
		/// _innerMin no greater than _innerMax.
		/// </summary>
		int _innerMax = 10;
		int _innerMin = 0;
		int _tickValue = 1;
		int _value = 0;
		int _smallChange = 1;

		/// <summary>
		/// Paths are rebuilt by the Calculate methods, which dispose the old instance first; the
		/// tracker's bounds double as the hit area for dragging.
		/// </summary>
		GraphicsPath _trackerPath = new GraphicsPath();
		GraphicsPath _barPath = new GraphicsPath();

		GraphicsPath _innerBarPath = new GraphicsPath();
		readonly Color _trackerColor = ColorScheme.GeneralColors.BackgroundColor4;

		/// <summary>
		/// Set by a press on the tracker and cleared on mouse up; while set, OnMouseMove drags the
		/// value.
		/// </summary>
		bool _mouseDown;
		#endregion

		public ZentevikTrackBar()
		{
			InitializeComponent();
			// User painting with double buffering avoids flicker, and ResizeRedraw repaints the
			// whole control after a size change.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			BackColor              = ColorScheme.ZentevikTrackBarColors.BackColor;
			this.ForeColor         = ColorScheme.ZentevikTrackBarColors.ForeColor;
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint , true);
		}

		#region Events
		public event EventHandler ValueChangedEvent;
		public event EventHandler ScrollEvent;

		#endregion

		#region Public Properties
		[DefaultValue(typeof(int),"10")]
		public int Maximum
		{
			get{CheckDisposedStatus();return _maximum;}
			set
			{
				CheckDisposedStatus();
				if (_maximum != value)
				{
					_maximum = value;
					// The inner range follows the new maximum, and the InnerMaxValue setter lowers
					// _innerMin if needed, so the range stays ordered.
					this.InnerMaxValue = _maximum;
					this._value = Math.Min(this._value, _maximum);
					this.CalculateTracker();
					this.CalculateInnerBar();
					Invalidate();
				}
			}
		}
		[DefaultValue(typeof(int),"0")]
		public int Minimum
		{
			get{CheckDisposedStatus();return _minimum;}
			set
			{
				CheckDisposedStatus();
				if (this._minimum != value)
				{
					this._minimum = value;
					// The InnerMinValue setter raises _innerMax if it would fall below the new
					// minimum.
					this.InnerMinValue = this._minimum;
					this._value = Math.Max(this._value, _minimum);
					this.CalculateTracker();
					this.CalculateInnerBar();
					Invalidate();
				}
			}
		}

		[DefaultValue(typeof(int),"0")]
		public int InnerMinValue
		{
			get{CheckDisposedStatus();return _innerMin;}
			set
			{
				CheckDisposedStatus();
				if (this._innerMin != value)
				{
					this._innerMin = value;
					this._innerMax = Math.Max(this._innerMin, this._innerMax);
					CalculateInnerBar();
					Invalidate();
				}
			}
		}
		[DefaultValue(typeof(int),"10")]
		public int InnerMaxValue
		{
			get{CheckDisposedStatus();return _innerMax;}
			set
			{
				CheckDisposedStatus();
				if (this._innerMax != value)
				{
					this._innerMax = value;
					this._innerMin = Math.Min(_innerMin, this._innerMax);
					CalculateInnerBar();
					Invalidate();
				}
			}
		}

		[DefaultValue(typeof(int),"1")]
		public int TickValue
		{
			get{CheckDisposedStatus();return _tickValue;}
			set
			{
				CheckDisposedStatus();
				_tickValue = value;
			}
		}

		[DefaultValue(typeof(int),"1")]
		public int SmallChange
		{
			get{CheckDisposedStatus();return _smallChange;}
			set{CheckDisposedStatus();_smallChange = value;}
		}

		[DefaultValue(typeof(int),"0")]
		public int Value
		{
			get{CheckDisposedStatus();return _value;}
			set
			{
				CheckDisposedStatus();
				if (this._value != value)
				{
					// The value is clamped to the inner range, not to Minimum and Maximum.
					// Snapping example with TickValue 5, range 0..10 and _value 5: setting 8 gives
					// a distance of 3, which exceeds 5/2 = 2, so _value becomes min(5+5, 10) = 10.
					// Setting 7 gives a distance of 2, which is not greater than 2, so _value
					// stays 5. The tracker is still recalculated and the event still raised in
					// that case.
					int newval = Math.Max(value, InnerMinValue);
					newval = Math.Min(newval, InnerMaxValue);

					if (newval % this._tickValue == 0)
					{
						this._value = newval;
					}
					else if (Math.Abs(this._value - newval) > (this._tickValue / 2))
					{
						this._value = (this._value - newval < 0) ? Math.Min(this._value + _tickValue, _innerMax) : Math.Max(this._value - _tickValue, _innerMin);
					}

					CalculateTracker();
					Invalidate();
					InvokeValueChangedEvent(new EventArgs());
				}
			}
		}
		#endregion

		#region Private Methods

		private void CheckDisposedStatus()
		{
			if (this.IsDisposed) throw new ObjectDisposedException(this.GetType().Name);
		}

		private void InvokeValueChangedEvent(EventArgs e)
		{
			if (ValueChangedEvent != null)
				ValueChangedEvent(this, e);
		}

		private void InvokeScrollEvent()
		{
			if (ScrollEvent != null)
			{
				ScrollEvent(this, new EventArgs());
			}
		}

		/// <summary>
		/// Reads always return the colour scheme's colour; the setter only passes the value to the
		/// base control.
		/// </summary>
		public override Color BackColor
		{
			get
			{
				CheckDisposedStatus();
				return ColorScheme.ZentevikTrackBarColors.BackColor;
			}
			set
			{
				CheckDisposedStatus();
				base.BackColor = value;
			}
		}

		#region Controller Methods

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			// All three paths depend on Width and Height, so they are rebuilt before the repaint.
			CalculateBar();
			CalculateInnerBar();
			CalculateTracker();
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			
			DrawBar(e.Graphics);
			DrawTracker(e.Graphics);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (DesignMode)
				return;
			Focus();
			// The tracker is tested first because it sits on top of the bar; a hit there starts a
			// drag, while a hit elsewhere on the bar jumps straight to the clicked position.
			if (_trackerPath.GetBounds().Contains(e.Location))
			{
				_mouseDown	= true;
				Cursor			= Cursors.Hand;
			}
			else if (_barPath.GetBounds().Contains(e.Location))
			{
				Value = CalculateValue(e.X);
				InvokeScrollEvent();
				Cursor = Cursors.Hand;
			}
			base.OnMouseDown (e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			_mouseDown = false;
			base.OnMouseUp (e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// While a drag is running, the hand cursor is kept even after the pointer leaves the
			// tracker.
			if (_trackerPath.GetBounds().Contains(e.Location))
			{
				Cursor = Cursors.Hand;
			}
			else if (!_mouseDown)
			{
				Cursor = Cursors.Default;
			}

			if (_mouseDown)
			{
				Value = CalculateValue(e.X);
				InvokeScrollEvent();
			}
			
			base.OnMouseMove (e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel (e);
			// Integer division turns a standard 120 wheel notch into a step of 1; a delta smaller
			// than 100 gives 0.
			int delta = e.Delta/100;
			Value = this._value+delta;
			InvokeScrollEvent();

		}
		#endregion

		#region Dispose Resources
		protected override void Dispose(bool disposing)
		{
			// The cached paths are disposed before the base control is disposed.
			_trackerPath.Dispose();
			_barPath.Dispose();
			_innerBarPath.Dispose();
			base.Dispose (disposing);
		}
		#endregion
		#region Process Keys

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Handled arrow keys return true, so the base dialog-key processing does not use them
			// to move focus.
			if (HandleKeyPress(keyData))
			{
				return true;
			}
			else
			{
				return base.ProcessDialogKey(keyData);
			}
		}

		#endregion
		#region Drawing

		private void DrawBar(Graphics g)
		{
			using (Pen pen = new Pen(ColorScheme.GeneralColors.BackgroundColor4))
			using (Pen innerPen = this.Enabled ? new Pen(ColorScheme.GeneralColors.BackgroundColor3) : new Pen(ColorScheme.GeneralColors.BackgroundColor2))
			using (Brush brush = new SolidBrush(ColorScheme.GeneralColors.BackgroundColor2))
			using (Brush innerBackBrush = this.Enabled ? new SolidBrush(ColorScheme.GeneralColors.BackgroundColor1) : new SolidBrush(ColorScheme.GeneralColors.BackgroundColor2))
			{
				// The outer bar is filled first, then the inner range is painted over it, and the
				// outlines come last so that fills do not cover them.
				g.FillPath(brush, _barPath);
				g.FillPath(innerBackBrush, _innerBarPath);
				g.DrawPath(innerPen, _innerBarPath);
				g.DrawPath(pen, _barPath);
				return;
			}
		}

		private void CalculateBar()
		{
			_barPath.Dispose();
			_barPath = new GraphicsPath();
			// The outer bar is a rounded rectangle running from XSPACING to Width minus XSPACING,
			// vertically centred; the corner arcs use a 10 by 10 box, i.e. RADIUS 5.
			float width  = this.Width - (XSPACING *2) ;
			int ypos = (this.Height - BAR_HEIGHT) / 2;
			_barPath.AddArc(XSPACING, ypos, RADIUS *2, RADIUS *2, 180, 90);
			_barPath.AddLine(10, ypos, XSPACING + width - XSPACING, ypos);
			_barPath.AddArc(XSPACING + width - (XSPACING *2), ypos, RADIUS *2, RADIUS *2, 270, 90);
			_barPath.AddLine(XSPACING + width, ypos + XSPACING, XSPACING + width, ypos + BAR_HEIGHT - XSPACING);
			_barPath.AddArc(XSPACING + width - (XSPACING *2) , ypos + BAR_HEIGHT - (XSPACING *2) , RADIUS *2, RADIUS *2, 0, 90);
			
			_barPath.AddLine(XSPACING + width - XSPACING,  ypos + BAR_HEIGHT, XSPACING*2,  ypos + BAR_HEIGHT);
			_barPath.AddArc(XSPACING,  ypos + BAR_HEIGHT - (XSPACING *2), RADIUS*2, RADIUS*2, 90, 90);
			_barPath.AddLine(XSPACING,  ypos + XSPACING,  XSPACING,  ypos + BAR_HEIGHT - XSPACING);
		}

		private void CalculateInnerBar()
		{
			_innerBarPath.Dispose();
			_innerBarPath = new GraphicsPath();
			int ypos = (this.Height - BAR_HEIGHT) / 2;
			// The inner bar spans the x positions of the inner limits, with its rounded ends
			// extending XSPACING beyond each position.
			float innerMinXPos = CalculateXPos(_innerMin);
			float innerMaxXPos = CalculateXPos(_innerMax);

			_innerBarPath.AddArc(innerMinXPos - XSPACING, ypos, RADIUS *2, RADIUS *2, 180, 90);
			_innerBarPath.AddLine(innerMinXPos, ypos, innerMaxXPos, ypos);
			_innerBarPath.AddArc(innerMaxXPos - XSPACING, ypos, RADIUS *2, RADIUS *2, 270, 90);
			_innerBarPath.AddLine(innerMaxXPos +XSPACING, ypos +XSPACING, innerMaxXPos + XSPACING, ypos + BAR_HEIGHT - XSPACING);
			_innerBarPath.AddArc(innerMaxXPos - XSPACING, ypos + BAR_HEIGHT - (XSPACING *2) , RADIUS *2, RADIUS *2, 0, 90);
			_innerBarPath.AddLine(innerMaxXPos, ypos + BAR_HEIGHT, innerMinXPos, ypos +BAR_HEIGHT);
			_innerBarPath.AddArc(innerMinXPos - XSPACING, ypos + BAR_HEIGHT - (XSPACING *2), RADIUS *2, RADIUS *2, 90, 90);
			_innerBarPath.AddLine(innerMinXPos - XSPACING, ypos + BAR_HEIGHT - XSPACING, innerMinXPos- XSPACING, ypos + XSPACING);
		}

		private void CalculateTracker()
		{
			_trackerPath.Dispose();
			_trackerPath = new GraphicsPath();
			int ypos = (this.Height - BAR_HEIGHT) / 2;
			float xpos = CalculateXPos(this._value);
			// The circle's diameter is twice RADIUS, it is centred horizontally on the value's x
			// position, and its top is aligned with the top of the bar.
			_trackerPath.AddEllipse(xpos - (RADIUS*2 *0.5f), ypos  , RADIUS*2, RADIUS*2);

		}

		/// <summary>
		/// Converts a mouse x into a value, as the inverse of CalculateXPos. With Width 110 and a
		/// range of 0..10, the working area is 90 and begins at x 10; x 55 gives round(10/90 × 45)
		/// = 5. Any x below 10 returns Minimum, and any x above 100 returns Maximum.
		/// </summary>
		private int CalculateValue(float x)
		{
			float barWidth = Width - (XSPACING *2);
			float workingArea = barWidth - (XSPACING *2);
			if (x < XSPACING *2)
				return Minimum;
			if (x > (XSPACING *2) + workingArea)
				return Maximum;
			double mapLen = (Maximum-Minimum) / (workingArea *1.0);
			int posMap = (int)Math.Round(mapLen * (x - (XSPACING *2)));
			return posMap + Minimum;
		}

		/// <summary>
		/// Maps a value linearly onto the working area, which is inset 2×XSPACING from each edge.
		/// With Width 110 and a range of 0..10, value 5 gives 0.5 × 90 + 10 = 55.
		/// </summary>
		private float CalculateXPos(int value)
		{
			float barWidth = Width - (XSPACING *2);
			float workingArea = barWidth - (XSPACING *2);
			float delta = (value - Minimum)/(float)(Maximum - Minimum);
			return (delta * workingArea) + XSPACING + XSPACING;
		}

		private void DrawTracker(Graphics graphics)
		{
			using (SolidBrush sb = new SolidBrush(_trackerColor))
			{
				graphics.FillPath(sb, _trackerPath);
			}
		}

		#endregion
		#endregion

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Name = "ZentevikTrackBar";
			this.ResumeLayout(false);
		}

		bool HandleKeyPress(Keys keyData)
		{
			// Up and Right step by SmallChange, and Down and Left step back by it; the Value
			// setter then applies clamping and tick snapping.
			if(keyData == Keys.Up || keyData == Keys.Right)
			{
				this.Value = this._value+this.SmallChange;
				InvokeScrollEvent();
				return true;
			}
			else if(keyData == Keys.Down || keyData == Keys.Left)
			{
				this.Value = this._value-this.SmallChange;
				InvokeScrollEvent();
				return true;
			}
			return false;
		}

	}
}
