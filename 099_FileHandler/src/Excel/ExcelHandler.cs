using System.Data;
using ClosedXML.Excel;

namespace FileHandler.Excel
{
    /// <summary>
    /// Writes tables to Excel workbooks.
    /// </summary>
    public static class ExcelHandler
    {
        /// <summary>
        /// Saves the table as the only sheet of a new workbook at path; column names become the header row.
        /// </summary>
        public static void ToExcel(DataTable table, string path, string sheetName)
        {
            using (var workbook = new XLWorkbook())
            {
                workbook.Worksheets.Add(table, sheetName);
                workbook.SaveAs(path);
            }
        }
    }
}
