/// <summary>
/// Flattens a list of serialized feature items into an in-memory table and writes it to an Excel
/// sheet. Export adds one row per top-level item. Each of that item's values chooses a column by
/// its own name. The recursive AddItemValue pair walks nested values down to leaves and appends
/// them into that cell. The fields hold the table and the row being filled, so AddItemValue only
/// works during Export.
/// </summary>
internal class ExcelExporter : FeaturesHandler.Export.FileHandler.ISerializedFeatureItemDataExporter, System.IDisposable
{
    #region Fields

    private const string SEPARATOR = ", ";

    private const string SHEETNAME = "Sheet1";

    /// <summary>
    /// Row being filled right now. Export sets it before any AddItemValue call and adds it to the
    /// table once all its values are appended.
    /// </summary>
    private System.Data.DataRow _rowUnderProcess;

    protected System.Data.DataTable _result;

    #endregion Fields

    #region Methods

    public void Export(System.Collections.Generic.List<FeatureGenerics.ViewModel.SerializedFeatureItemData> serializedFeatureItemDatas, string exportFile)
    {
        // A fresh table on each call, so columns and rows from an earlier export do not carry
        // over.
        _result = new System.Data.DataTable();

        foreach (var serializedFeatureItemData in serializedFeatureItemDatas)
        {
            _rowUnderProcess = _result.NewRow();

            foreach (var itemValue in serializedFeatureItemData.ItemValues)
            {
                AddItemValue(itemValue.ItemName, itemValue);
            }

            _result.Rows.Add(_rowUnderProcess);
        }

        ExportData(exportFile);
    }

    /// <summary>
    /// Perform application-defined tasks associated with freeing, releasing, or
    /// resetting unmanaged resources.
    /// </summary>
    public void Dispose()
    {
        Dispose(disposing: true);
    }

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources
    /// </summary>
    /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release
    /// only unmanaged resources.</param>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            _result?.Dispose();
        }
    }

    protected virtual void ExportData(string filePath)
    {
        // Appends .xlsx only when the path has no extension; after one pass the extension is
        // .xlsx, so the loop ends. For example "out/report" becomes "out/report.xlsx", while
        // "report.csv" is kept as is.
        while (string.IsNullOrEmpty(System.IO.Path.GetExtension(filePath)))
        {
            filePath += ".xlsx";
        }

        var directory = System.IO.Path.GetDirectoryName(filePath);

        if (!string.IsNullOrEmpty(directory)
       && !System.IO.Directory.Exists(directory))
        {
            System.IO.Directory.CreateDirectory(directory);
        }

        FileHandler.Excel.ExcelHandler.ToExcel(_result, filePath, SHEETNAME);
    }

    private void AddItemValue(string itemName, FeatureGenerics.ViewModel.SerializedFeatureItemData serializedFeatureItemData, bool addItemName = false)
    {
        if (serializedFeatureItemData.ItemValues.Count == 0)
        {
            if (string.IsNullOrEmpty(itemName))
            {
                itemName = serializedFeatureItemData.ItemName;
            }

            if (!_result.Columns.Contains(itemName))
            {
                _result.Columns.Add(itemName);
            }

            // Joins several leaves mapped to the same column: children a=1 and b=2 of one item
            // yield "a: 1, b: 2" in that cell.
            if (!string.IsNullOrEmpty(_rowUnderProcess[itemName].ToString()))
            {
                _rowUnderProcess[itemName] += SEPARATOR;
            }

            if (addItemName)
            {
                _rowUnderProcess[itemName] += serializedFeatureItemData.ItemName + ": ";
            }

            _rowUnderProcess[itemName] += serializedFeatureItemData.ItemValue;
        }
        else
        {
            // A non-leaf item passes on the outer column name, so a whole nested branch lands in
            // one cell, with each leaf prefixed by its own name.
            AddItemValue(itemName, serializedFeatureItemData.ItemValues);
        }
    }

    private void AddItemValue(string featureName, System.Collections.Generic.IEnumerable<FeatureGenerics.ViewModel.SerializedFeatureItemData> serializedFeatureItemDatas)
    {
        foreach (var serializedFeatureItemData in serializedFeatureItemDatas)
        {
            AddItemValue(featureName, serializedFeatureItemData, true);
        }
    }

    #endregion Methods
}
