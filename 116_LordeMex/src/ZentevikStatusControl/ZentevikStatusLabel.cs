using System.Linq;
using System.Windows.Forms;
using LordeMex;

namespace ZentevikStatusControl
{
	/// <summary>A status control whose value can only be read (shown in a label).</summary>
	public class ZentevikStatusLabel : ZentevikStatusBaseControl
	{
		private readonly ZentevikLabel _valueLabel = new ZentevikLabel { AutoSize = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };

		protected override Control ValueControl => _valueLabel;

		protected override bool WritableControl => false;

		protected override void ShowValue()
		{
			_valueLabel.Text = string.Join(" ", RawValues().Select(FormatRaw));
		}

		protected override long[] EnteredRawValues()
		{
			return RawValues();
		}
	}
}
