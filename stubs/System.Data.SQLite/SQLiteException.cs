// Stand-in for System.Data.SQLite.SQLiteException: carries the Mono.Data.Sqlite exception it
// replaces as its inner exception.
using System.Data.Common;

namespace System.Data.SQLite
{
    [Serializable]
    public sealed class SQLiteException : DbException
    {
        public SQLiteException()
        {
        }

        public SQLiteException(string message)
            : base(message)
        {
        }

        public SQLiteException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
