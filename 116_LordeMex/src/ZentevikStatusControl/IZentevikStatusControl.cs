using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZentevikStatusControl
{
	/// <summary>
	/// One memory-bank or query value shown as label, value and unit, with read/write check boxes
	/// and a state; what QueryForm and DataContainerForm hold for each value they read or write.
	/// </summary>
	public interface IZentevikStatusControl
	{
		event EventHandler ReadCheckBoxCheckedChanged;
		event EventHandler WriteCheckBoxCheckedChanged;

		string LabelText { get; set; }
		string UnitLabelText { get; set; }
		string StatusText { get; set; }
		string ToolTipText { get; set; }
		int LabelWidth { get; set; }
		int UnitLabelWidth { get; set; }
		Size MinimumControlSize { get; set; }
		bool ShowCheckBox { get; set; }
		bool ShowLabel { get; set; }
		bool ShowUnitLabel { get; set; }
		ZentevikStatusBaseControl.DisplayStyle Style { get; set; }
		ZentevikStatusBaseControl.ControlState State { get; set; }

		/// <summary>Bytes of one element; Value holds Count elements, most significant byte first.</summary>
		int NumberOfBytes { get; set; }
		int Count { get; set; }
		double ConversionFactor { get; set; }
		int ConversionOffset { get; set; }
		double? MinValue { get; set; }
		double? MaxValue { get; set; }
		Dictionary<int, string> EnumItems { get; set; }
		byte[] Value { get; set; }

		bool ReadEnabled { get; set; }
		bool WriteEnabled { get; set; }

		/// <summary>True when what the user entered converts back into bytes within MinValue..MaxValue.</summary>
		bool IsValueCorrectToWrite();

		/// <summary>Marks the control Invalid when its entry can't be written.</summary>
		void ValidateValues();
	}
}
