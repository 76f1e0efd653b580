/*
 * Writes a tree of SerializedFeatureItemData to a CSV file of three lines: item names, units and
 * values. Export resets the three builders held in fields, fills them in one depth-first pass, and
 * then writes them in that order. Because the builders are instance state that each call resets,
 * one instance should not run two exports at the same time.
 */
using FeaturesHandler.Export.FileHandler;
using System.Text;
using System.Collections.Generic;
using System.IO;
using FeatureGenerics.ViewModel;
using Utility;

namespace WorkflowDataHandler
{
	public class SerializedFeatureItemDataCsvExporter : ISerializedFeatureItemDataExporter
	{
		private const string FILE_EXTENSION = ".csv";
		private const char SEPARATOR = ',';

		private StringBuilder _nameHeader;
		private StringBuilder _unitHeader;
		private StringBuilder _data;

		public void Export(List<SerializedFeatureItemData> serializedFeatureItemDatas, string exportFilePath)
		{
			_nameHeader = new StringBuilder(string.Empty);
			_unitHeader = new StringBuilder(string.Empty);
			_data = new StringBuilder(string.Empty);

			DepthSearchSerializedFeatureData(string.Empty, serializedFeatureItemDatas);

			// The extension is appended, so the path "out/log" becomes "out/log.csv". The false
			// argument makes the writer overwrite an existing file.
			string completePath = string.Format("{0}{1}", exportFilePath, FILE_EXTENSION);

			using (StreamWriter writer = new StreamWriter(completePath, false, Encoding.UTF8))
			{
				writer.WriteLine(_nameHeader.ToString());
				writer.WriteLine(_unitHeader.ToString());
				writer.WriteLine(_data.ToString());
				writer.Close();
			}
		}

		private void DepthSearchSerializedFeatureData(string prefix, List<SerializedFeatureItemData> serializedFeatureItemDatas)
		{
			foreach (SerializedFeatureItemData itemData in serializedFeatureItemDatas)
			{
				// Items that have children are descended into, and only leaves produce columns.
				// The prefix comes from the top-level ancestor's name and is kept at deeper
				// levels, so Dimming > Curve > Level gives the header "Dimming Level".
				if (itemData.ItemValues.Count > 0)
				{
					if (string.IsNullOrEmpty(prefix))
					{
						DepthSearchSerializedFeatureData(itemData.ItemName, itemData.ItemValues);
					}
					else
					{
						DepthSearchSerializedFeatureData(prefix, itemData.ItemValues);
					}
				}
				else
				{
					string unit = string.Empty;

					if (string.IsNullOrEmpty(itemData.ItemUnit) == false)
					{
						unit = itemData.ItemUnit;
					}

					if (string.IsNullOrEmpty(prefix) == false)
					{
						_nameHeader.Append(prefix + " " + itemData.ItemName + SEPARATOR);
					}
					else
					{
						_nameHeader.Append(itemData.ItemName + SEPARATOR);
					}
					// Each column ends with a separator, so all three lines end with a comma.
					_unitHeader.Append(unit + SEPARATOR);
					_data.Append(itemData.ItemValue + SEPARATOR);
				}
			}
		}
	}
}
