using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;

namespace FeatureGenerics.DataHandler
{
    /// Data container for a feature item. It supports serialization that is used to create a feature save file with this data.
    public class FeatureItemData
    {
        /// Constructor
        public FeatureItemData()
        {
        }

        /// Constructor
        public FeatureItemData(FeatureItemData featureItemData)
        {
            // ItemName is copied before Data because the Data setter names the DataTable after
            // ItemName.
            ItemName = featureItemData.ItemName;
            // A null source Data still gives an empty table rather than null.
            Data = featureItemData.Data == null ? new SerializableDataTable() : new SerializableDataTable(featureItemData.Data);
        }

        // Properties

        /// Name of the item
        public string ItemName { get; set; }

        /// Data of the item in serializable form
        public SerializableDataTable Data
        {
            get
            {
                // Builds a new snapshot on every read, so changes to the result never reach
                // FeatureData.
                return DataTableToSerializable();
            }
            
            set
            {
                // Replaces FeatureData wholesale; the table takes the current ItemName, which must
                // therefore already be set.
                this.FeatureData = SerializableToDataTable(value);
            }
        }

        /// Data of the item in DataTable form
        [XmlIgnore]
        public DataTable FeatureData { get; set; }

        // Methods

        /// Converts the Data property of the FeatureItemData ownself to an instance of SerializeDataTable by going through all columns and rows and storing theirs information in container instances
        private SerializableDataTable DataTableToSerializable()
        {
            // With no table there is nothing to save, and the element is left out of the XML.
            if (this.FeatureData == null)
            {
                return null;
            }

            SerializableDataTable returnValue = new SerializableDataTable();

            returnValue.Columns = new List<SerializeDataColumn>();

            foreach (DataColumn dataColumn in this.FeatureData.Columns)
            {

                SerializeDataColumn serializableDataColumn = new SerializeDataColumn();
                serializableDataColumn.Name = dataColumn.ColumnName;
                // The type is stored by its full name so Type.GetType can resolve it on load.
                serializableDataColumn.Type = dataColumn.DataType.ToString();
                returnValue.Columns.Add(serializableDataColumn);
            }

            foreach (DataRow dataRow in this.FeatureData.Rows)
            {
                // Null items are dropped; DBNull values are kept.
                SerializeDataRow serializableDataRow = new SerializeDataRow
                {
                    Values = dataRow.ItemArray.Where(x => x != null).ToArray()
                };

                returnValue.Rows.Add(serializableDataRow);
            }

            return returnValue;
        }

        /// Converts SerializableDataTable to an instance of DataTable by going through all columns and rows of the serializable object
        private DataTable SerializableToDataTable(SerializableDataTable dataTable)
        {
            // An empty ItemName gives an unnamed table.
            DataTable returnValue = new DataTable(this.ItemName);

            foreach (SerializeDataColumn serializeDataColumn in dataTable.Columns)
            {
                DataColumn dataColumn = new DataColumn(serializeDataColumn.Name);
                // If the type name cannot be resolved, GetType returns null.
                dataColumn.DataType = System.Type.GetType(serializeDataColumn.Type);
                returnValue.Columns.Add(dataColumn);
            }

            foreach (SerializeDataRow dataRow in dataTable.Rows)
            {
                // Each value array must line up with the column order and count restored above.
                returnValue.Rows.Add(dataRow.Values);
            }

            return returnValue;
        }
    }
}
