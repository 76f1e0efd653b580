/*
 * Converts a list of feature item groups into an XML tree under a root "data" element, either
 * saving it to disk or returning the group nodes. The private _savefile document is shared state:
 * each export first replaces it, then builds the tree into it, and the file variant saves it last.
 * Each item name is turned into an element name before its element is created.
 */
using FeaturesHandler.Export.FileHandler;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Utility;

namespace WorkflowDataHandler
{

    public class SerializedFeatureItemDataXmlExporter : ISerializedFeatureItemDataExporter
    {
        /// <summary>
        /// Document being built by the current export; each call to either Export replaces it.
        /// </summary>
        private XmlDocument _savefile;

        public void Export(List<SerializedFeatureItemData> serializedFeatureItemDatas, string exportFilePath)
        {
            // Checked before any document is built, so an invalid path leaves nothing written.
            if (!exportFilePath.IsValidFilePath())
                throw new ArgumentException(Strings.notValidFilePath);

            CreateXmlDocument();
            BuildXMLandSerializeFeatureData(serializedFeatureItemDatas);
            SaveNewSettingsFile(exportFilePath);
        }

        /// <summary>
        /// Builds the same tree as the file export but saves nothing and returns the group elements
        /// under the "data" root.
        /// </summary>
        public XmlNodeList Export(List<SerializedFeatureItemData> serializedFeatureItemDatas)
        {
            XmlNode doc;

            CreateXmlDocument();
            _savefile.AppendChild(doc = _savefile.CreateElement("data"));

            foreach (SerializedFeatureItemData groupItem in serializedFeatureItemDatas)
            {
                XmlNode docElement = _savefile.CreateElement(ElementName(groupItem.ItemName));
                doc.AppendChild(docElement);

                foreach (var item in groupItem.ItemValues)
                {
                    XmlNode nestedDocElement = _savefile.CreateElement(ElementName(item.ItemName));
                    docElement.AppendChild(AddLoggingValueToElement(_savefile, nestedDocElement, item));
                }
            }
            return doc.ChildNodes;
        }

        private void CreateXmlDocument()
        {
            _savefile = new XmlDocument();
        }

        private void BuildXMLandSerializeFeatureData(List<SerializedFeatureItemData> data)
        {
            XmlNode masterNode = _savefile.AppendChild(_savefile.CreateElement("data"));

            foreach (SerializedFeatureItemData groupItem in data)
            {
                XmlNode docElement = _savefile.CreateElement(ElementName(groupItem.ItemName));
                masterNode.AppendChild(docElement);

                foreach (var item in groupItem.ItemValues)
                {
                    XmlNode childNode = _savefile.CreateElement(ElementName(item.ItemName));
                    docElement.AppendChild(AddLoggingValueToElement(_savefile, childNode, item));
                }
            }
        }

        /// <summary>
        /// Items with nested values recurse, creating one element per child; items without any
        /// become leaf elements holding their value as text, with trailing '\0' characters removed.
        /// </summary>
        private XmlNode AddLoggingValueToElement(XmlDocument document, XmlNode nodeToExtend, SerializedFeatureItemData data)
        {
            XmlNode childNode;
            if (data.ItemValues.Count > 0)
            {
                childNode = document.CreateElement(ElementName(data.ItemName));
                foreach (SerializedFeatureItemData item in data.ItemValues)
                {
                    XmlNode subItem = document.CreateElement(ElementName(item.ItemName));
                    childNode.AppendChild(AddLoggingValueToElement(document, subItem, item));
                }
            }
            else
            {
                childNode = document.CreateElement(ElementName(data.ItemName));
                childNode.InnerText = data.ItemValue.TrimEnd('\0');
            }

            nodeToExtend.AppendChild(childNode);

            return childNode;
        }

        private void SaveNewSettingsFile(string exportFilePath)
        {
            string path = exportFilePath;

            // Appends ".dali" only when the path has no extension, so "out\settings" becomes
            // "out\settings.dali"; after one pass the path has an extension and the loop ends.
            while (string.IsNullOrEmpty(Path.GetExtension(path)))
            {
                string fileName;

                fileName = path + ".dali";
                path = fileName;
            }

            string dir;

            dir = Path.GetDirectoryName(path);

            // A path with no directory part skips this, and the file is saved relative to the
            // working directory.
            if (!string.IsNullOrEmpty(dir) && (!Directory.Exists(dir)))
                Directory.CreateDirectory(dir);

            _savefile.Save(path);
        }

        /// <summary>
        /// Replaces "#" with "Num", splits the name on spaces and joins the pieces back with no
        /// separator; ToUpperFirstLetter is applied to each piece unless the whole name starts with
        /// a digit.
        /// </summary>
        private string ElementName(string name)
        {
            string names;
            StringBuilder resultName = new StringBuilder(string.Empty);

            names = name;

            if (names.Contains("#"))
                names = names.Replace("#", "Num");

            if (names.StartsWith("DT"))
                names = "DayType" + names.Remove(0, 1);

            // Example: "Item # 2" becomes "Item Num 2" and splits into "Item", "Num" and "2".
            string[] subNames = names.Split(new char[] { ' ' });

            for (int i = 0; i < subNames.Length; i++)
            {
                string tempName = subNames[i];

                if (string.IsNullOrEmpty(names))
                    continue;

                if (Char.IsDigit(names[0]))
                {
                    resultName.Append(tempName);
                    continue;
                }

                resultName.Append(tempName.ToUpperFirstLetter());
            }

            return resultName.ToString();
        }
    }
}
