/*
 * Holds a second lazily created singleton connection to the same database file name and hands out
 * commands bound to it. ValidateDatabaseConnection must run before CreateCommand. Dispose resets
 * the singleton, so a later Instance has to be validated again.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using DatabaseHandler;

internal class SqliteDatabaseHandler2 : IDisposable
{
    #region Fields

    private const string DATABASE = @"database.db3";

    private static SqliteDatabaseHandler2 _instance;
    private readonly DatabaseGateway _databaseHandler;

    private SQLiteConnection _connection;

    #endregion Fields

    #region Class Constructors

    private SqliteDatabaseHandler2()
    {
        _databaseHandler = new DatabaseGateway();
    }

    #endregion Class Constructors

    #region Class Properties

    internal static SqliteDatabaseHandler2 Instance
    {
        get
        {
            return _instance ?? (_instance = new SqliteDatabaseHandler2());
        }
    }

    #endregion Class Properties

    #region Methods

    internal virtual void ValidateDatabaseConnection()
    {
        var databasePath = _databaseHandler.DatabaseFolder + DATABASE;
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

    /// <summary>
    /// Throws through CheckDatabaseConnection when there is no usable connection; the returned
    /// command shares the handler's connection, and the caller owns and disposes it.
    /// </summary>
    internal virtual IDbCommand CreateCommand(string query)
    {
        DatabaseHandlerUtility.CheckDatabaseConnection(_connection);
        return new SQLiteCommand(query, _connection);
    }

    public void Dispose()
    {
        // Unlike MemoryBanksDatabaseHandler, this closes only an Open connection; a connection in
        // any other state goes straight to Dispose.
        if (_connection != null && _connection.State == ConnectionState.Open)
        {
            _connection.Close();
        }

        _connection?.Dispose();
        _instance = null;
    }

    #endregion Methods
}
