using System;
using System.Linq;
using System.Windows.Forms;
using LordeMex;

namespace ZentevikStatusControl
{
	/// <summary>A status control whose elements the user types, separated by spaces (or lines when multi-line).</summary>
	public class ZentevikStatusTextBox : ZentevikStatusBaseControl
	{
		private readonly ZentevikTextBox _textBox = new ZentevikTextBox { Width = 120 };

		protected override Control ValueControl => _textBox;

		/// <summary>Shows one element per line, for fields with many elements.</summary>
		public bool IsMultiLine
		{
			get { return _textBox.Multiline; }
			set
			{
				_textBox.Multiline = value;
				_textBox.ScrollBars = value ? ScrollBars.Vertical : ScrollBars.None;
				_textBox.Height = value ? 80 : _textBox.PreferredHeight;
				ShowValue();
			}
		}

		protected override void ShowValue()
		{
			_textBox.Text = string.Join(IsMultiLine ? Environment.NewLine : " ", RawValues().Select(FormatRaw));
		}

		protected override long[] EnteredRawValues()
		{
			string[] parts = IsMultiLine
				? _textBox.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
				: SplitElements(_textBox.Text);
			if (parts.Length != Count)
			{
				return null;
			}
			long[] raw = new long[parts.Length];
			for (int i = 0; i < parts.Length; i++)
			{
				long? value = ParseRaw(parts[i]);
				if (!value.HasValue)
				{
					return null;
				}
				raw[i] = value.Value;
			}
			return raw;
		}

		/// <summary>Splits on spaces, keeping "value (0x..)" of Style Both together.</summary>
		private string[] SplitElements(string text)
		{
			return text.Replace(" (0x", "\u0001(0x").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Replace("\u0001(0x", " (0x")).ToArray();
		}
	}
}
