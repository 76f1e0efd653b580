/*
 * Turns a tree of SerializedFeatureItemData into an XML document and saves it to disk. Export
 * checks the path, creates a fresh XmlDocument in _savefile, builds the element tree from the
 * data, then writes it out. The helper methods all share _savefile, so it must be created before
 * any node is built. Element names come from item names with spaces removed. Some item names are
 * rewritten in place in the caller's objects before they are written.
 */
using FeatureGenerics.ViewModel;
using FeaturesHandler;
using FeaturesHandler.Export;
using FeaturesHandler.Export.FileHandler;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Utility;

internal class SerializedFeatureExporter : ISerializedFeatureItemDataExporter
{
	/// <summary>
	/// Holds the document being built; it is replaced on every Export call.
	/// </summary>
	private XmlDocument _savefile;

	public void Export(List<SerializedFeatureItemData> serializedFeatureItemDatas, string exportFile)
	{
		if (!exportFile.IsValidFilePath())
			throw new ArgumentException("Invalid export file path");

		// Must run before the tree is built, because the builder methods create their nodes
		// through _savefile.
		InitializeXmlDocument();
		
		AddCommonDataToXmlFile(serializedFeatureItemDatas);
		WriteFile(exportFile);
	}

	private void InitializeXmlDocument()
	{
		this._savefile = new XmlDocument();
	}

	private void AddCommonDataToXmlFile(List<SerializedFeatureItemData> data)
	{
		XmlNode root = _savefile.CreateElement(FileLabels.PortFeaturesRuntimeDataNode);
		_savefile.AppendChild(root);

		// Each top-level entry becomes a child of the root, and each of its values is renamed in
		// place before its element is created.
		foreach (SerializedFeatureItemData entry in data)
		{
			XmlNode topNode = _savefile.CreateElement(FormatKeyToAvoidXmlMisinterpretation(entry.ItemName));
			root.AppendChild(topNode);

			foreach (var element in entry.ItemValues)
			{
				FormatFeatureName(element);
				var nestedNode = _savefile.CreateElement(FormatKeyToAvoidXmlMisinterpretation(element.ItemName));
				// The element returned by FillXmlWithValues, not nestedNode, is the one added
				// under topNode.
				topNode.AppendChild(FillXmlWithValues(_savefile, nestedNode, element));
			}
		}

		// When there is exactly one entry, another empty element with that entry's name is added
		// to the root.
		if (data.Count == Constants.One)
		{
			var node = _savefile.CreateElement(FormatKeyToAvoidXmlMisinterpretation(data.ToList()[Constants.Zero].ItemName));
			root.AppendChild(node);
		}
	}

	/// <summary>
	/// Recurses through ItemValues: an item with children becomes an element holding its children's
	/// elements, and a leaf becomes an element holding its ItemValue as text.
	/// </summary>
	private XmlNode FillXmlWithValues(XmlDocument document, XmlNode nodeToExtend, SerializedFeatureItemData data)
	{
		XmlNode node;

		if (data.ItemValues.Count > Constants.Zero)
		{
			node = document.CreateElement(FormatKeyToAvoidXmlMisinterpretation(data.ItemName));
			nodeToExtend.AppendChild(node);

			foreach (var element in data.ItemValues)
			{
				var nestedNode = document.CreateElement(FormatKeyToAvoidXmlMisinterpretation(element.ItemName));
				node.AppendChild(FillXmlWithValues(document, nestedNode, element));
			}
		}
		else
		{
			node = document.CreateElement(FormatKeyToAvoidXmlMisinterpretation(data.ItemName));
			// Trailing NUL characters are stripped from the value text.
			node.InnerText = data.ItemValue.TrimEnd('\0');
			nodeToExtend.AppendChild(node);
		}

		return node;
	}

	private void WriteFile(string exportFilePath)
	{
		var filePathToSave = exportFilePath;

		// A path with no extension gets FileLabels.XmlFileType appended.
		if (string.IsNullOrEmpty((Path.GetExtension(filePathToSave))))
			filePathToSave = filePathToSave + FileLabels.XmlFileType;

		var filename = Path.GetDirectoryName(filePathToSave);

		// Missing parent folders are created; a bare file name has no folder and skips this step.
		if (!string.IsNullOrEmpty(filename) && !Directory.Exists(filename))
			Directory.CreateDirectory(filename);

		this._savefile.Save(filePathToSave);
	}

	private string FormatKeyToAvoidXmlMisinterpretation(string name)
	{
		// Splits on spaces and drops empty pieces, so "a  b" yields "a", "", "b" and the empty
		// middle piece is skipped. Pieces that do not start with a digit go through
		// ToUpperFirstLetter, and all pieces are joined with no separator.
		var subNames = name.Split(new char[] { ' ' });
		var stringBuilder = new StringBuilder();

		for (int i = Constants.Zero; i < subNames.Length; i += Constants.One)
		{
			var subName = subNames[i];

			if (string.IsNullOrEmpty(subName))
				continue;

			var subNameFormatted = subName;

			if (!Char.IsDigit(subName[Constants.Zero]))
				subNameFormatted = subName.ToUpperFirstLetter();

			stringBuilder.Append(subNameFormatted);
		}

		return stringBuilder.ToString();
	}

	private void FormatFeatureName(SerializedFeatureItemData itemData)
	{
		// Changes ItemName on the caller's object, so the input data is changed after export.
		itemData.ItemName = itemData.ItemName.Replace(FeatureSet.MinDimLevelOneToTenVolt.LongName, FeatureItemUiLabels.MinDimLevelLabel);
		var miniDimLevelDataContainer = GetCurrentActiveSerializedFeatureItemData(itemData);

		if (miniDimLevelDataContainer != null)
			FormatMinDimLevelName(miniDimLevelDataContainer, Constants.One);
	}

	private SerializedFeatureItemData GetCurrentActiveSerializedFeatureItemData(SerializedFeatureItemData serializedFeatureItemData)
	{
		// A depth-first search that returns the first FeatureDataContainer item whose first child
		// is named TestAutomaticFadeValues.Enabled.DataValue, or null if none is found.
		if (serializedFeatureItemData.ItemName.Equals(FeatureItemUiLabels.FeatureDataContainer) &&
			IsEmergencyTestAutomaticFadeEnabled(serializedFeatureItemData))
			return serializedFeatureItemData;

		return serializedFeatureItemData.ItemValues.Count > Constants.Zero
			? serializedFeatureItemData.ItemValues.Select(itemDataWithSchedule => GetCurrentActiveSerializedFeatureItemData(itemDataWithSchedule))
				.FirstOrDefault(itemDataWithSchedule => itemDataWithSchedule != null)
			: null;
	}

	private bool IsEmergencyTestAutomaticFadeEnabled(SerializedFeatureItemData itemData)
		=> itemData.ItemValues.Count > Constants.Zero && itemData.ItemValues[Constants.Zero].ItemName.Equals(TestAutomaticFadeValues.Enabled.DataValue);
	
	/// <summary>
	/// Adds index to the name of every child. The index goes up only after a child that has its own
	/// children. Since index is passed by value, increments made inside the recursion stay there.
	/// For children A (has children), B (leaf) and C (has children), the names become A1, B2 and
	/// C2.
	/// </summary>
	private void FormatMinDimLevelName(SerializedFeatureItemData serializedFeatureItemData, int index = Constants.One)
	{
		foreach (var itemValuesData in serializedFeatureItemData.ItemValues)
		{
			itemValuesData.ItemName = itemValuesData.ItemName + index;

			if (itemValuesData.ItemValues.Count > Constants.Zero)
			{
				FormatMinDimLevelName(itemValuesData, index);
				index += Constants.One;
			}
		}
	}
}
