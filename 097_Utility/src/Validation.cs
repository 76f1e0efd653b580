/*
 * Provides static helpers that clamp a number into an inclusive range and compare two DataTables
 * cell by cell.
 */
using System;
using System.Data;
using System.Linq;

namespace Utility {
    public static class Validation {

        /// <summary>
        /// Clamps by raising value to min and then lowering it to max, so Clip(15, 0, 10) gives 10
        /// and Clip(-3, 0, 10) gives 0. A range with min above max is rejected first.
        /// </summary>
        public static int Clip(int value, int min, int max) {

            if (min > max)
                throw new ArgumentOutOfRangeException("min (" + min + ")", "must be less than or equal to max (" + max + ")");


            return Math.Min(max, Math.Max(min, value));
        }

        public static decimal Clip(decimal value, decimal min, decimal max) {

            if (min > max)
                throw new ArgumentOutOfRangeException("min (" + min + ")", "must be less than or equal to max (" + max + ")");


            return Math.Min(max, Math.Max(min, value));
        }

        public static double Clip(double value, double min, double max) {

            if (min > max)
                throw new ArgumentOutOfRangeException("min (" + min + ")", "must be less than or equal to max (" + max + ")");


            return Math.Min(max, Math.Max(min, value));
        }

        /// <summary>
        /// Neither table may be null. Only counts and cell values are compared, row by row in
        /// order. Column names and types are ignored, and the same rows in another order count as
        /// unequal.
        /// </summary>
        public static bool DataTablesEqual(DataTable dataTable1, DataTable dataTable2) {

            //Check row count
            int dataTable1_rowCount = dataTable1.Rows.Count;
            int dataTable2_rowCount = dataTable2.Rows.Count;
            if (dataTable1_rowCount != dataTable2_rowCount)
                return false;


            //Check column count
            int dataTable1_columnCount = dataTable1.Columns.Count;
            int dataTable2_columnCount = dataTable2.Columns.Count;
            if (dataTable1_columnCount != dataTable2_columnCount)
                return false;


            //Check for element to element match
            for (int i = 0; i < dataTable1.Rows.Count; i++) {
                // SequenceEqual uses each cell's Equals, so boxed numbers and strings compare by
                // value.
                if (!dataTable1.Rows[i].ItemArray.SequenceEqual(dataTable2.Rows[i].ItemArray))
                    return false;
            }


            //Nothing stopped us so far, so the objects must match. :-)
            return true;
        }

    }

}
