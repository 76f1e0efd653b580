/*
 * Checks that both database handlers can open their database file, and guards queries against a
 * missing or closed connection.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace DatabaseHandler
{
    public static class DatabaseHandlerUtility
    {
        #region Methods

        /// <summary>
        /// Returns false only for a missing file; any other exception propagates, and if the first
        /// handler throws, the second is never tried.
        /// </summary>
        public static bool ValidateDatabaseConnections()
        {
            try
            {
                MemoryBanksDatabaseHandler.Instance.ValidateDatabaseConnection();
                SqliteDatabaseHandler2.Instance.ValidateDatabaseConnection();
                return true;
            }
            catch (System.IO.FileNotFoundException)
            {
                return false;
            }
        }

        public static void CheckDatabaseConnection(SQLiteConnection connection)
        {
            if (connection == null || connection.State == ConnectionState.Closed)
            {
                throw new Exception(Strings.ResourceString2);
            }
        }

        #endregion Methods
    }
}
