/*
 * Decides whether two XML strings have the same structure by parsing both and walking their root
 * elements recursively. Empty input is settled before parsing, and a parse failure in either
 * string counts as a mismatch. Each element check compares name, leaf text, attributes sorted by
 * name and descendants sorted by name.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace TestUtility
{
    public class XmlStructureComparer
    {
        /// <summary>
        /// Compare the structure (node, attributes, order of tags, order of attributes) between two XML strings.
        /// </summary>
        /// <param name="xml1"></param>
        /// <param name="xml2"></param>
        /// <returns>true if XML structures are equals</returns>
        public bool XmlStructuresAreEqual(string xml1, string xml2)
        {
            // Null and empty are treated alike: two such inputs match, while one alongside real
            // text does not.
            if (string.IsNullOrEmpty(xml1) && string.IsNullOrEmpty(xml2))
            {
                return true;
            }

            if (string.IsNullOrEmpty(xml1) && !string.IsNullOrEmpty(xml2))
            {
                return false;
            }

            if (string.IsNullOrEmpty(xml2) && !string.IsNullOrEmpty(xml1))
            {
                return false;
            }

            XDocument document1;
            XDocument document2;
            try
            {
                document1 = XDocument.Parse(xml1);
                document2 = XDocument.Parse(xml2);
            }
            catch (Exception)
            {
                // Malformed XML in either string yields false instead of an exception.
                return false;
            }

            return XmlNodesAreEqual(document1.Root, document2.Root);
        }

        private bool XmlNodesAreEqual(XElement node1, XElement node2)
        {
            if (!node1.NodeType.Equals(node2.NodeType))
            {
                return false;
            }

            if (!node1.Name.Equals(node2.Name))
            {
                return false;
            }

            // Text is compared only for elements with no child elements, except those whose name
            // is exactly anyType. Elements with children are judged by their descendants instead.
            if (node1.Name.ToString() != "anyType" && !node1.Descendants().Any())
            {
                if (!node1.Value.Equals(node2.Value))
                {
                    return false;
                }
            }

            // Sorting by name makes attribute order irrelevant.
            var attributes1 = node1.Attributes().OrderBy(a => a.Name.ToString()).ToList();
            var attributes2 = node2.Attributes().OrderBy(a => a.Name.ToString()).ToList();

            if (attributes1.Count != attributes2.Count)
            {
                return false;
            }

            for (var i = 0; i < attributes1.Count; i++)
            {
                if (!AttributesAreEqual(attributes1[i], attributes2[i]))
                {
                    return false;
                }
            }

            // Recursively compare child nodes
            var childNodes1 = node1.Descendants().OrderBy(n => n.Name.ToString()).ToList();
            // Descendants at every depth, not just direct children, are sorted by name before
            // being paired by index. Sibling order therefore does not matter, while the stable
            // sort keeps same-named elements in document order.
            var childNodes2 = node2.Descendants().OrderBy(n => n.Name.ToString()).ToList();

            if (childNodes1.Count != childNodes2.Count)
            {
                return false;
            }

            for (var i = 0; i < childNodes1.Count; i++)
            {
                if (!XmlNodesAreEqual(childNodes1[i], childNodes2[i]))
                {
                    return false;
                }
            }

            return true;
        }

        private bool AttributesAreEqual(XAttribute attr1, XAttribute attr2)
        {
            return attr1.Name.Equals(attr2.Name) && attr1.Value.Equals(attr2.Value);
        }
    }
}
