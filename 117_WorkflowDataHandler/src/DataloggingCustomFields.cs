/*
 * Two free-text fields written into the data log; both start as empty strings rather than null.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using System;

namespace WorkflowDataHandler
{
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class DataloggingCustomFields
    {
        public string CustomField1 { get; set; } = string.Empty;

		public string CustomField2 { get; set; } = string.Empty;
	}
}
