/// <summary>
/// Writes the export table of <see cref="ExcelExporter"/> as comma separated text: a header line with
/// the column names, then one line per device; fields holding a comma, quote or line break are quoted.
/// </summary>
internal class CsvExporter : ExcelExporter
{
    protected override void ExportData(string filePath)
    {
        if (string.IsNullOrEmpty(System.IO.Path.GetExtension(filePath)))
        {
            filePath += ".csv";
        }

        var directory = System.IO.Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(directory) && !System.IO.Directory.Exists(directory))
        {
            System.IO.Directory.CreateDirectory(directory);
        }

        var lines = new System.Collections.Generic.List<string>();
        var header = new System.Collections.Generic.List<string>();
        foreach (System.Data.DataColumn column in _result.Columns)
        {
            header.Add(Quote(column.ColumnName));
        }
        lines.Add(string.Join(",", header));
        foreach (System.Data.DataRow row in _result.Rows)
        {
            var fields = new System.Collections.Generic.List<string>();
            foreach (var value in row.ItemArray)
            {
                fields.Add(Quote(value.ToString()));
            }
            lines.Add(string.Join(",", fields));
        }
        System.IO.File.WriteAllLines(filePath, lines);
    }

    private static string Quote(string field)
    {
        return field.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? field : "\"" + field.Replace("\"", "\"\"") + "\"";
    }
}
