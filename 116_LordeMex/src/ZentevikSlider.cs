using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace LordeMex
{
	/// <summary>
	/// A ZentevikTrackBar with the value and its unit shown beside it. The shown value is the
	/// bar's value times MultiplyFactor and MultiplyFactorDecimal; the border shows WidgetStatus.
	/// </summary>
	public class ZentevikSlider : UserControl, IWidgetStatus
	{
		private readonly ZentevikTrackBar _trackBar = new ZentevikTrackBar();
		private readonly Label _valueLabel = new Label();
		private BorderStatus _borderStatus = BorderStatus.Valid;
		private string _unit = string.Empty;
		private int _multiplyFactor = 1;
		private double _multiplyFactorDecimal = 1;

		public ZentevikSlider()
		{
			_valueLabel.Dock = DockStyle.Right;
			_valueLabel.Width = 110;
			_valueLabel.TextAlign = ContentAlignment.MiddleLeft;
			_valueLabel.Font = ColorScheme.ZentevikTextBoxColors.Font;
			_trackBar.Dock = DockStyle.Fill;
			Padding = new Padding(2);
			Controls.Add(_trackBar);
			Controls.Add(_valueLabel);

			_trackBar.ValueChangedEvent += (sender, args) => ForceSliderChangedEvent();
			UpdateValueText();
		}

		/// <summary>Raised when the value changes, by the user or by code.</summary>
		public event EventHandler ValueChangedEvent;

		public int Value
		{
			get { return _trackBar.Value; }
			set { _trackBar.Value = value; }
		}

		public int Minimum
		{
			get { return _trackBar.Minimum; }
			set { _trackBar.Minimum = value; UpdateValueText(); }
		}

		public int Maximum
		{
			get { return _trackBar.Maximum; }
			set { _trackBar.Maximum = value; UpdateValueText(); }
		}

		public int InnerMinValue
		{
			get { return _trackBar.InnerMinValue; }
			set { _trackBar.InnerMinValue = value; }
		}

		public int InnerMaxValue
		{
			get { return _trackBar.InnerMaxValue; }
			set { _trackBar.InnerMaxValue = value; }
		}

		/// <summary>The text shown after the value.</summary>
		public string Unit
		{
			get { return _unit; }
			set { _unit = value ?? string.Empty; UpdateValueText(); }
		}

		public int MultiplyFactor
		{
			get { return _multiplyFactor; }
			set { _multiplyFactor = value; UpdateValueText(); }
		}

		public double MultiplyFactorDecimal
		{
			get { return _multiplyFactorDecimal; }
			set { _multiplyFactorDecimal = value; UpdateValueText(); }
		}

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

		/// <summary>Shows the current value and raises ValueChangedEvent as if it had changed.</summary>
		public void ForceSliderChangedEvent()
		{
			UpdateValueText();
			ValueChangedEvent?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			WidgetStatusUtility.DrawBorder(e.Graphics, ClientRectangle, _borderStatus);
		}

		private void UpdateValueText()
		{
			double shown = _trackBar.Value * _multiplyFactor * _multiplyFactorDecimal;
			_valueLabel.Text = (shown.ToString(CultureInfo.CurrentCulture) + " " + _unit).Trim();
		}
	}
}
