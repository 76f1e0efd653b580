// Stand-in for System.Data.SQLite.SQLiteConnection: hands on to Mono.Data.Sqlite.SqliteConnection.
// The stand-in has no encryption: an empty password is accepted (no password), a non-empty one is
// handed on to Mono.Data.Sqlite, which fails on a libsqlite3 built without a codec.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    public sealed class SQLiteConnection : DbConnection
    {
        private string _connectionString;

        internal SqliteConnection Inner { get; private set; }

        public SQLiteConnection()
            : this(string.Empty)
        {
        }

        public SQLiteConnection(string connectionString)
        {
            Inner = new SqliteConnection();
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                _connectionString = value;
                Inner.ConnectionString = WithoutEmptyPassword(value);
            }
        }

        public override string Database => Inner.Database;

        public override string DataSource => Inner.DataSource;

        public override string ServerVersion => Inner.ServerVersion;

        public override ConnectionState State => Inner.State;

        public static void CreateFile(string databaseFileName)
        {
            SqliteConnection.CreateFile(databaseFileName);
        }

        public static void ClearAllPools()
        {
            SqliteConnection.ClearAllPools();
        }

        public void ChangePassword(string newPassword)
        {
            if (string.IsNullOrEmpty(newPassword))
            {
                return;
            }

            Run(() => Inner.ChangePassword(newPassword));
        }

        public override void Open()
        {
            Run(() => Inner.Open());
        }

        public override void Close()
        {
            Inner.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            Inner.ChangeDatabase(databaseName);
        }

        public new SQLiteCommand CreateCommand()
        {
            return new SQLiteCommand(null, this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return Inner.BeginTransaction(isolationLevel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }

            base.Dispose(disposing);
        }

        internal static void Run(Action action)
        {
            Run<object>(() => { action(); return null; });
        }

        internal static T Run<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (SqliteException exception)
            {
                throw new SQLiteException(exception.Message, exception);
            }
        }

        private static string WithoutEmptyPassword(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return connectionString;
            }

            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            if (builder.ContainsKey("Password") && string.IsNullOrEmpty(builder["Password"] as string))
            {
                builder.Remove("Password");
            }

            return builder.ConnectionString;
        }
    }
}
