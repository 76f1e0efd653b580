using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LordeMex;

namespace ZentevikStatusControl
{
	/// <summary>A status control whose value is chosen from EnumItems.</summary>
	public class ZentevikStatusComboBox : ZentevikStatusBaseControl
	{
		private readonly ZentevikComboBox _comboBox = new ZentevikComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };

		protected override Control ValueControl => _comboBox;

		protected override void OnEnumItemsChanged()
		{
			_comboBox.Items.Clear();
			_comboBox.Items.AddRange(EnumItems.Values.Cast<object>().ToArray());
		}

		protected override void ShowValue()
		{
			if (_comboBox.Items.Count == 0)
			{
				return;
			}
			string text;
			_comboBox.SelectedItem = EnumItems.TryGetValue((int)RawValues()[0], out text) ? text : null;
		}

		protected override long[] EnteredRawValues()
		{
			string selected = _comboBox.SelectedItem as string;
			foreach (KeyValuePair<int, string> item in EnumItems)
			{
				if (item.Value == selected)
				{
					return Enumerable.Repeat((long)item.Key, Count).ToArray();
				}
			}
			return null;
		}
	}
}
