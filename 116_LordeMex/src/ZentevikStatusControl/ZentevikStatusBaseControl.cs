using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using LordeMex;

namespace ZentevikStatusControl
{
	/// <summary>
	/// Base of the status controls: read/write check boxes, label, value part (given by the derived
	/// class), unit label and a state shown by the colour of the value part.
	/// </summary>
	public abstract class ZentevikStatusBaseControl : UserControl, IZentevikStatusControl
	{
		public enum DisplayStyle
		{
			Value,
			Hex,
			Both
		}

		public enum ControlState
		{
			Normal,
			ReadOnly,
			ReadWrite,
			Processing,
			Ok,
			Timeout,
			Unsupported,
			NotSupported,
			Disabled,
			Invalid
		}

		private readonly FlowLayoutPanel _panel = new FlowLayoutPanel();
		private readonly ZentevikCheckBox _chkRead = new ZentevikCheckBox();
		private readonly ZentevikCheckBox _chkWrite = new ZentevikCheckBox();
		private readonly ZentevikLabel _label = new ZentevikLabel();
		private readonly ZentevikLabel _unitLabel = new ZentevikLabel();
		private readonly ToolTip _toolTip = new ToolTip();

		private byte[] _value = new byte[0];
		private ControlState _state = ControlState.Normal;
		private DisplayStyle _style = DisplayStyle.Value;
		private Dictionary<int, string> _enumItems = new Dictionary<int, string>();
		private int _numberOfBytes = 1;
		private int _count = 1;
		private double _conversionFactor = 1;
		private int _conversionOffset;
		private string _toolTipText = string.Empty;

		public event EventHandler ReadCheckBoxCheckedChanged;
		public event EventHandler WriteCheckBoxCheckedChanged;

		protected ZentevikStatusBaseControl()
		{
			_panel.Dock = DockStyle.Fill;
			_panel.WrapContents = false;
			_panel.AutoSize = true;
			_chkRead.AutoSize = true;
			_chkWrite.AutoSize = true;
			_chkRead.Visible = _chkWrite.Visible = false;
			_label.AutoSize = _unitLabel.AutoSize = false;
			_label.TextAlign = _unitLabel.TextAlign = ContentAlignment.MiddleLeft;
			_unitLabel.Visible = false;
			_chkRead.CheckChangedEvent += (sender, args) => ReadCheckBoxCheckedChanged?.Invoke(this, args);
			_chkWrite.CheckChangedEvent += (sender, args) => WriteCheckBoxCheckedChanged?.Invoke(this, args);
			Controls.Add(_panel);
		}

		/// <summary>The part that shows (and for editable controls takes) the value.</summary>
		protected abstract Control ValueControl { get; }

		/// <summary>Shows the current Value in the value part.</summary>
		protected abstract void ShowValue();

		/// <summary>The value the user entered as raw numbers, one per element; null when it can't be read.</summary>
		protected abstract long[] EnteredRawValues();

		protected override void OnCreateControl()
		{
			if (_panel.Controls.Count == 0)
			{
				_panel.Controls.AddRange(new[] { _chkRead, _chkWrite, _label, ValueControl, _unitLabel });
				_chkWrite.Visible = _chkRead.Visible && WritableControl;
				ShowValue();
				UpdateStateColors();
			}
			base.OnCreateControl();
		}

		/// <summary>True for the controls whose value the user can change (and so write).</summary>
		protected virtual bool WritableControl => true;

		#region Properties

		public string LabelText { get { return _label.Text; } set { _label.Text = value; } }

		public string UnitLabelText { get { return _unitLabel.Text; } set { _unitLabel.Text = value; } }

		public string StatusText { get; set; } = string.Empty;

		public string ToolTipText
		{
			get { return _toolTipText; }
			set
			{
				_toolTipText = value ?? string.Empty;
				_toolTip.SetToolTip(_label, _toolTipText);
				_toolTip.SetToolTip(ValueControl, _toolTipText);
			}
		}

		public int LabelWidth { get { return _label.Width; } set { _label.Width = value; } }

		public int UnitLabelWidth { get { return _unitLabel.Width; } set { _unitLabel.Width = value; } }

		public Size MinimumControlSize { get { return MinimumSize; } set { MinimumSize = value; } }

		public bool ShowCheckBox
		{
			get { return _chkRead.Visible; }
			set
			{
				_chkRead.Visible = value;
				_chkWrite.Visible = value && WritableControl;
			}
		}

		public bool ShowLabel { get { return _label.Visible; } set { _label.Visible = value; } }

		public bool ShowUnitLabel { get { return _unitLabel.Visible; } set { _unitLabel.Visible = value; } }

		public DisplayStyle Style
		{
			get { return _style; }
			set { _style = value; ShowValue(); }
		}

		public ControlState State
		{
			get { return _state; }
			set { _state = value; UpdateStateColors(); }
		}

		public int NumberOfBytes { get { return _numberOfBytes; } set { _numberOfBytes = Math.Max(1, value); ShowValue(); } }

		public int Count { get { return _count; } set { _count = Math.Max(1, value); ShowValue(); } }

		public double ConversionFactor { get { return _conversionFactor; } set { _conversionFactor = value; ShowValue(); } }

		public int ConversionOffset { get { return _conversionOffset; } set { _conversionOffset = value; ShowValue(); } }

		public double? MinValue { get; set; }

		public double? MaxValue { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Dictionary<int, string> EnumItems
		{
			get { return _enumItems; }
			set { _enumItems = value ?? new Dictionary<int, string>(); OnEnumItemsChanged(); ShowValue(); }
		}

		/// <summary>The raw bytes; for an editable control, what the user entered once it converts.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual byte[] Value
		{
			get
			{
				long[] raw = WritableControl ? EnteredRawValues() : null;
				return raw == null ? _value : ToBytes(raw);
			}
			set
			{
				_value = value ?? new byte[0];
				ShowValue();
			}
		}

		public bool ReadEnabled { get { return _chkRead.Checked; } set { _chkRead.Checked = value; } }

		public bool WriteEnabled { get { return _chkWrite.Checked; } set { _chkWrite.Checked = value; } }

		#endregion

		#region Values

		public bool IsValueCorrectToWrite()
		{
			long[] raw = EnteredRawValues();
			if (raw == null)
			{
				return false;
			}
			double max = Math.Pow(2, NumberOfBytes * 8) - 1;
			return raw.All(r => r >= 0 && r <= max && (!MinValue.HasValue || r >= MinValue.Value) && (!MaxValue.HasValue || r <= MaxValue.Value));
		}

		public void ValidateValues()
		{
			if (!IsValueCorrectToWrite())
			{
				State = ControlState.Invalid;
			}
		}

		protected virtual void OnEnumItemsChanged()
		{
		}

		/// <summary>The stored bytes as raw numbers, one per element (most significant byte first).</summary>
		protected long[] RawValues()
		{
			long[] raw = new long[Count];
			for (int element = 0; element < Count; element++)
			{
				long number = 0;
				for (int i = 0; i < NumberOfBytes; i++)
				{
					int index = element * NumberOfBytes + i;
					number = (number << 8) | (index < _value.Length ? _value[index] : (byte)0);
				}
				raw[element] = number;
			}
			return raw;
		}

		protected byte[] ToBytes(long[] raw)
		{
			byte[] bytes = new byte[raw.Length * NumberOfBytes];
			for (int element = 0; element < raw.Length; element++)
			{
				for (int i = NumberOfBytes - 1; i >= 0; i--)
				{
					bytes[element * NumberOfBytes + i] = (byte)(raw[element] >> (8 * (NumberOfBytes - 1 - i)));
				}
			}
			return bytes;
		}

		/// <summary>One element as shown: its enum text, or raw * ConversionFactor + ConversionOffset, by Style.</summary>
		protected string FormatRaw(long raw)
		{
			string hex = "0x" + raw.ToString("X" + (NumberOfBytes * 2), CultureInfo.InvariantCulture);
			string text;
			if (!_enumItems.TryGetValue((int)raw, out text))
			{
				text = (raw * ConversionFactor + ConversionOffset).ToString(CultureInfo.InvariantCulture);
			}
			switch (Style)
			{
				case DisplayStyle.Hex:
					return hex;
				case DisplayStyle.Both:
					return text + " (" + hex + ")";
				default:
					return text;
			}
		}

		/// <summary>One element as the user typed it (value, enum text or 0x-hex) back to raw; null when it can't.</summary>
		protected long? ParseRaw(string text)
		{
			text = (text ?? string.Empty).Trim();
			int bracket = text.IndexOf(" (0x", StringComparison.Ordinal);
			if (bracket > 0)
			{
				text = text.Substring(0, bracket);
			}
			foreach (KeyValuePair<int, string> item in _enumItems)
			{
				if (item.Value == text)
				{
					return item.Key;
				}
			}
			long hex;
			if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) && long.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out hex))
			{
				return hex;
			}
			double number;
			if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) || ConversionFactor == 0)
			{
				return null;
			}
			double raw = (number - ConversionOffset) / ConversionFactor;
			return Math.Abs(raw - Math.Round(raw)) < 1e-6 ? (long?)Math.Round(raw) : null;
		}

		private void UpdateStateColors()
		{
			Color color;
			switch (_state)
			{
				case ControlState.Processing:
					color = Color.LightYellow;
					break;
				case ControlState.Timeout:
				case ControlState.Invalid:
					color = Color.MistyRose;
					break;
				case ControlState.Unsupported:
				case ControlState.NotSupported:
				case ControlState.Disabled:
					color = SystemColors.Control;
					break;
				case ControlState.Ok:
					color = Color.Honeydew;
					break;
				default:
					color = SystemColors.Window;
					break;
			}
			ValueControl.BackColor = color;
			ValueControl.Enabled = _state != ControlState.Disabled && _state != ControlState.NotSupported && _state != ControlState.Unsupported;
		}

		#endregion
	}
}
