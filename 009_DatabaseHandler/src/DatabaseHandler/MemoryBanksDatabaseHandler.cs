/*
 * Looks up memory-bank parameter layouts in a SQLite file through one lazily created shared
 * instance that holds a single connection. ValidateDatabaseConnection must run first: it builds
 * the file path and connection string and stores the opened connection. Every query method passes
 * that connection through DatabaseHandlerUtility.CheckDatabaseConnection before use, filters
 * MemoryBanksMap by bank id and version, and reads only the first row. Dispose closes the
 * connection and clears the shared instance, so the next Instance access starts over with no
 * connection.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Text;

namespace DatabaseHandler
{
    public sealed class MemoryBanksDatabaseHandler : IMemoryBanksDatabaseHandler, IDisposable
    {
        #region Fields

        private const string DATABASE = @"database.db3";

        /// <summary>
        /// Backing field for Instance; it is null until first access and becomes null again after
        /// Dispose.
        /// </summary>
        private static MemoryBanksDatabaseHandler _instance;
        private readonly DatabaseGateway _databaseHandler;

        /// <summary>
        /// Set only by ValidateDatabaseConnection; while it is null, every query throws through
        /// CheckDatabaseConnection.
        /// </summary>
        private SQLiteConnection _connection;

        #endregion Fields

        #region Class Constructors

        private MemoryBanksDatabaseHandler()
        {
            _databaseHandler = new DatabaseGateway();
        }

        #endregion Class Constructors

        #region Class Properties

        public static IMemoryBanksDatabaseHandler Instance
        {
            get
            {
                // The new instance has no connection yet, so callers must run
                // ValidateDatabaseConnection before querying.
                return _instance ?? (_instance = new MemoryBanksDatabaseHandler());
            }
        }

        #endregion Class Properties

        #region Methods

        public void ValidateDatabaseConnection()
        {
            // The path is built by plain concatenation, so DatabaseFolder has to end in a
            // directory separator for the path to be valid.
            var databasePath = _databaseHandler.DatabaseFolder + DATABASE;
            // Checking first turns a missing file into FileNotFoundException, which
            // DatabaseHandlerUtility.ValidateDatabaseConnections maps to false.
            if (!File.Exists(databasePath))
            {
                throw new FileNotFoundException(Strings.ResourceString9, databasePath);
            }

            var connectionString = string.Format(
                CultureInfo.InvariantCulture,
                @"Data Source={0}; Version=3; Password={1}",
                databasePath,
                DatabaseGateway.DATABASE_PASSWORD);

            _connection = _databaseHandler.OpenConnection(connectionString);
        }

        public void Dispose()
        {
            // A connection that never opened or is already closed is not closed again; any other
            // state is closed before disposal.
            if (_connection != null && _connection.State != ConnectionState.Closed)
            {
                _connection.Close();
            }

            _connection?.Dispose();
            // Clearing the static field lets Instance build a fresh handler afterwards, and that
            // handler needs ValidateDatabaseConnection again.
            _instance = null;
        }

        /// <summary>
        /// Returns true when a MemoryBanksMap row matches the bank id and both version numbers
        /// exactly and its id column is not null; no match gives false. For example, bank 3 at
        /// version 1.2 counts as supported only if a row holds 3, 1 and 2 in those columns.
        /// </summary>
        public bool CheckIfMemoryBankIsSupported(int memoryBankId, int memoryBankMajorVersion, int memoryBankMinorVersion)
        {
            DatabaseHandlerUtility.CheckDatabaseConnection(_connection);
            var query = new StringBuilder();
            query.Append("SELECT");
            query.Append(" MemoryBanksMap.MemoryBanksMapID FROM MemoryBanksMap");
            query.Append(" WHERE");
            query.Append(" MemoryBanksMap.MemoryBankID = @pMemoryBankId");
            query.Append(" AND");
            query.Append(" MemoryBanksMap.MemoryBankMajorVersion = @pMemoryBankMajorVersion");
            query.Append(" AND");
            query.Append(" MemoryBanksMap.MemoryBankMinorVersion = @pMemoryBankMinorVersion");

            using (var command = new SQLiteCommand(query.ToString(), _connection))
            {
                // Parameters are bound by name, so adding them in a different order from the query
                // text does not change the match.
                command.Parameters.Add("@pMemoryBankMinorVersion", DbType.Int32);
                command.Parameters["@pMemoryBankMinorVersion"].Value = memoryBankMinorVersion;
                command.Parameters.Add("@pMemoryBankId", DbType.Int32);
                command.Parameters["@pMemoryBankId"].Value = memoryBankId;
                command.Parameters.Add("@pMemoryBankMajorVersion", DbType.Int32);
                command.Parameters["@pMemoryBankMajorVersion"].Value = memoryBankMajorVersion;
                using (var dataReader = command.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        if (!dataReader["MemoryBanksMapID"].Equals(DBNull.Value))
                        {
                            return true;
                        }
                    }

                    dataReader.Close();
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the offset and byte count stored for one named parameter of an exact bank
        /// version, or null when no row matches or either column is null.
        /// </summary>
        public ParameterValues GetParameterValues(int memoryBankId, int memoryBankMajorVersion, int memoryBankMinorVersion, string parameterName)
        {
            DatabaseHandlerUtility.CheckDatabaseConnection(_connection);
            var query = new StringBuilder();
            query.Append("SELECT");
            query.Append(" MemoryBanksMap.Offset,");
            query.Append(" MemoryBanksMap.Bytes FROM MemoryBanksMap");
            query.Append(" WHERE");
            query.Append(" ((MemoryBanksMap.MemoryBankID = @pMemoryBankId) AND (MemoryBanksMap.Name = @pParameterName)");
            query.Append(") AND MemoryBanksMap.MemoryBankMajorVersion");
            query.Append(" = @pMemoryBankMajorVersion AND MemoryBanksMap.MemoryBankMinorVersion = @pMemoryBankMinorVersion");
            using (var command = new SQLiteCommand(query.ToString(), _connection))
            {
                command.Parameters.Add("@pMemoryBankMinorVersion", DbType.Int32);
                command.Parameters["@pMemoryBankMinorVersion"].Value = memoryBankMinorVersion;
                command.Parameters.Add("@pMemoryBankId", DbType.Int32);
                command.Parameters["@pMemoryBankId"].Value = memoryBankId;
                command.Parameters.Add("@pMemoryBankMajorVersion", DbType.Int32);
                command.Parameters["@pMemoryBankMajorVersion"].Value = memoryBankMajorVersion;
                command.Parameters.Add("@pParameterName", DbType.String);
                command.Parameters["@pParameterName"].Value = parameterName;
                using (var dataReader = command.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        if (!dataReader["Offset"].Equals(DBNull.Value) && !dataReader["Bytes"].Equals(DBNull.Value))
                        {
                            // Convert.ToInt32 accepts whatever numeric type the reader yields and
                            // throws OverflowException for values outside the int range.
                            return new ParameterValues(Convert.ToInt32(dataReader["Offset"]), Convert.ToInt32(dataReader["Bytes"]));
                        }
                    }

                    dataReader.Close();
                }
            }

            return null;
        }

        /// <summary>
        /// Matches on bank id and major version only, so any minor version qualifies; with no ORDER
        /// BY, SQLite decides which matching row is read first.
        /// </summary>
        public ParameterValues GetParameterValues(int memoryBankId, int memoryBankMajorVersion, string parameterName)
        {
            DatabaseHandlerUtility.CheckDatabaseConnection(_connection);
            var query = new StringBuilder();
            query.Append("SELECT");
            query.Append(" MemoryBanksMap.Offset,");
            query.Append(" MemoryBanksMap.Bytes FROM MemoryBanksMap");
            query.Append(" WHERE");
            query.Append(" ((MemoryBanksMap.MemoryBankID = @pMemoryBankId) AND (MemoryBanksMap.Name = @pParameterName)");
            query.Append(") AND MemoryBanksMap.MemoryBankMajorVersion");
            query.Append(" = @pMemoryBankMajorVersion");
            using (var command = new SQLiteCommand(query.ToString(), _connection))
            {
                command.Parameters.Add("@pMemoryBankId", DbType.Int32);
                command.Parameters["@pMemoryBankId"].Value = memoryBankId;
                command.Parameters.Add("@pMemoryBankMajorVersion", DbType.Int32);
                command.Parameters["@pMemoryBankMajorVersion"].Value = memoryBankMajorVersion;
                command.Parameters.Add("@pParameterName", DbType.String);
                command.Parameters["@pParameterName"].Value = parameterName;
                using (var dataReader = command.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        // Only the first row is checked; a null in it gives null even if a later
                        // row holds both values.
                        if (!dataReader["Offset"].Equals(DBNull.Value) && !dataReader["Bytes"].Equals(DBNull.Value))
                        {
                            return new ParameterValues(Convert.ToInt32(dataReader["Offset"]), Convert.ToInt32(dataReader["Bytes"]));
                        }
                    }

                    dataReader.Close();
                }
            }

            return null;
        }

        #endregion Methods

        /// <summary>
        /// Read-only pair holding the Offset and Bytes columns of a MemoryBanksMap row; the setters
        /// are private, so the values are fixed at construction.
        /// </summary>
        public class ParameterValues
        {
            #region Constructors

            public ParameterValues(int offset, int bytesToRead)
            {
                Offset = offset;
                BytesToRead = bytesToRead;
            }

            #endregion Constructors

            #region Properties

            public int Offset { get; private set; }

            public int BytesToRead { get; private set; }

            #endregion Properties
        }
    }
}
