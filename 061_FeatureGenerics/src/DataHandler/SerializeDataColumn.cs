namespace FeatureGenerics.DataHandler
{
    /// Class for serializing a DataTable's DataColumn
    public class SerializeDataColumn
    {
        /// Constructor
        public SerializeDataColumn()
        {
        }

        /// Constructor
        public SerializeDataColumn(SerializeDataColumn serializeDataColumn)
        {
            // Name and Type are strings, which are immutable, so a plain copy is enough.
            this.Name = serializeDataColumn.Name;
            this.Type = serializeDataColumn.Type;
        }

        /// DataTable column name
        public string Name { get; set; }

        /// DataTable column type
        public string Type { get; set; }
    }
}
