namespace FeatureGenerics.DataHandler
{
    /// Class for serializing a DataTable's DataRow
    public class SerializeDataRow
    {
        /// Constructor
        public SerializeDataRow()
        {
        }

        /// Constructor
        public SerializeDataRow(SerializeDataRow serializeDataRow)
        {
            // Copies the array, but the element objects themselves are shared with the source. The
            // source Values must be non-null.
            this.Values = new object[serializeDataRow.Values.Length];
            serializeDataRow.Values.CopyTo(this.Values, 0);
        }

        /// DataTable row elements
        public object[] Values { get; set; }
    }
}
