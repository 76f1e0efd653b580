// Stand-in for System.Data.SQLite.SQLiteCommand: each run builds a Mono.Data.Sqlite command on the
// connection's Mono connection, with this command's text and parameters.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    public sealed class SQLiteCommand : DbCommand
    {
        private readonly SQLiteParameterCollection _parameters = new SQLiteParameterCollection();
        private SQLiteConnection _connection;

        public SQLiteCommand()
        {
        }

        public SQLiteCommand(string commandText)
        {
            CommandText = commandText;
        }

        public SQLiteCommand(string commandText, SQLiteConnection connection)
        {
            CommandText = commandText;
            _connection = connection;
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; } = 30;

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SQLiteConnection Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        public new SQLiteParameterCollection Parameters => _parameters;

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set { _connection = (SQLiteConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection => _parameters;

        protected override DbTransaction DbTransaction { get; set; }

        public new SQLiteDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new SQLiteDataReader ExecuteReader(CommandBehavior behavior)
        {
            var command = CreateInnerCommand();
            return SQLiteConnection.Run(() => new SQLiteDataReader(command.ExecuteReader(behavior), command));
        }

        public override int ExecuteNonQuery()
        {
            using (var command = CreateInnerCommand())
            {
                return SQLiteConnection.Run(() => command.ExecuteNonQuery());
            }
        }

        public override object ExecuteScalar()
        {
            using (var command = CreateInnerCommand())
            {
                return SQLiteConnection.Run(() => command.ExecuteScalar());
            }
        }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SQLiteParameter();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        private SqliteCommand CreateInnerCommand()
        {
            if (_connection == null)
            {
                throw new InvalidOperationException("No connection associated with this command.");
            }

            var command = new SqliteCommand(CommandText, _connection.Inner);
            command.CommandType = CommandType;
            command.CommandTimeout = CommandTimeout;
            if (DbTransaction != null)
            {
                command.Transaction = (SqliteTransaction)DbTransaction;
            }

            foreach (var parameter in _parameters.Items)
            {
                var inner = new SqliteParameter(parameter.ParameterName) { Value = parameter.Value ?? DBNull.Value };
                if (parameter.HasDbType)
                {
                    inner.DbType = parameter.DbType;
                }

                command.Parameters.Add(inner);
            }

            return command;
        }
    }
}
