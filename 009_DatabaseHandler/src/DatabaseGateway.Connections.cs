using System.Data.SQLite;

/// <summary>
/// Opens connections to the database files and runs plain statements on them for the handlers.
/// </summary>
internal sealed partial class DatabaseGateway
{
    #region Fields

    /// <summary>
    /// Connection string of the driver database: {0} the file path, {1} the password.
    /// </summary>
    internal const string DATABASE_CONNECTION_FORMAT = @"Data Source={0}; Version=3; Password={1}";

    /// <summary>
    /// Password of the database files. The databases shipped with the program carry none.
    /// </summary>
    internal const string DATABASE_PASSWORD = "";

    #endregion Fields

    #region Properties

    /// <summary>
    /// Folder holding the driver database, ending with a separator.
    /// </summary>
    internal string DatabaseFolder
    {
        get { return _executablePath; }
    }

    #endregion Properties

    #region Methods

    internal SQLiteConnection OpenConnection(string connectionString)
    {
        var connection = new SQLiteConnection(connectionString);
        connection.Open();
        return connection;
    }

    /// <summary>
    /// Runs a CREATE TABLE IF NOT EXISTS statement, so a table missing from an older file is added.
    /// </summary>
    internal void EnsureTable(SQLiteConnection connection, string createTableStatement)
    {
        ExecuteNonQuery(connection, createTableStatement);
    }

    internal int ExecuteNonQuery(SQLiteConnection connection, string statement)
    {
        using (var command = new SQLiteCommand(statement, connection))
        {
            return command.ExecuteNonQuery();
        }
    }

    internal SQLiteDataReader ExecuteReader(SQLiteConnection connection, string query)
    {
        return new SQLiteCommand(query, connection).ExecuteReader();
    }

    #endregion Methods
}
