/*
 * Holds a DataTable's columns and rows as lists of plain column and row containers; the copy
 * constructor gives the copy new containers for every column and row.
 */
using System.Collections.Generic;
using System.Linq;

namespace FeatureGenerics.DataHandler
{
    /// Class for serializing DataTable
    public class SerializableDataTable
    {
        /// Constructor
        public SerializableDataTable()
        {
            // Both lists start empty rather than null, so the copy constructor can AddRange onto
            // them right after this() runs.
            Columns = new List<SerializeDataColumn>();
            Rows = new List<SerializeDataRow>();
        }

        /// Constructor
        public SerializableDataTable(SerializableDataTable serializableDataTable) : this()
        {
            Columns.AddRange(serializableDataTable.Columns.Select(c => new SerializeDataColumn(c)));
            Rows.AddRange(serializableDataTable.Rows.Select(r => new SerializeDataRow(r)));
        }

        /// DataTable columns
        public List<SerializeDataColumn> Columns { get; set; }

        /// DataTable rows
        public List<SerializeDataRow> Rows { get; set; }
    }
}
