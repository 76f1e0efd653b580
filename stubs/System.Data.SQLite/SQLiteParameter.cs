// Stand-in for System.Data.SQLite.SQLiteParameter and SQLiteParameterCollection: plain holders of
// name, type and value, copied onto a Mono.Data.Sqlite command when the command runs.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace System.Data.SQLite
{
    public sealed class SQLiteParameter : DbParameter
    {
        private DbType _dbType = DbType.Object;
        private bool _dbTypeSet;

        public SQLiteParameter()
        {
        }

        public SQLiteParameter(string parameterName)
        {
            ParameterName = parameterName;
        }

        public SQLiteParameter(string parameterName, DbType dbType)
            : this(parameterName)
        {
            DbType = dbType;
        }

        public SQLiteParameter(string parameterName, object value)
            : this(parameterName)
        {
            Value = value;
        }

        public override DbType DbType
        {
            get { return _dbType; }
            set { _dbType = value; _dbTypeSet = true; }
        }

        internal bool HasDbType => _dbTypeSet;

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; }

        public override int Size { get; set; }

        public override string SourceColumn { get; set; }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;

        public override object Value { get; set; }

        public override void ResetDbType()
        {
            _dbType = DbType.Object;
            _dbTypeSet = false;
        }
    }

    public sealed class SQLiteParameterCollection : DbParameterCollection
    {
        private readonly List<SQLiteParameter> _parameters = new List<SQLiteParameter>();

        public override int Count => _parameters.Count;

        public override object SyncRoot => ((ICollection)_parameters).SyncRoot;

        public new SQLiteParameter this[int index]
        {
            get { return _parameters[index]; }
            set { _parameters[index] = value; }
        }

        public new SQLiteParameter this[string parameterName]
        {
            get { return (SQLiteParameter)GetParameter(parameterName); }
            set { SetParameter(parameterName, value); }
        }

        public SQLiteParameter Add(string parameterName, DbType dbType)
        {
            var parameter = new SQLiteParameter(parameterName, dbType);
            _parameters.Add(parameter);
            return parameter;
        }

        public SQLiteParameter Add(SQLiteParameter parameter)
        {
            _parameters.Add(parameter);
            return parameter;
        }

        public SQLiteParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SQLiteParameter(parameterName, value));
        }

        public void AddRange(SQLiteParameter[] values)
        {
            _parameters.AddRange(values);
        }

        public override int Add(object value)
        {
            _parameters.Add((SQLiteParameter)value);
            return _parameters.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (var value in values)
            {
                Add(value);
            }
        }

        public override void Clear() => _parameters.Clear();

        public override bool Contains(object value) => _parameters.Contains(value as SQLiteParameter);

        public override bool Contains(string value) => IndexOf(value) >= 0;

        public override void CopyTo(Array array, int index) => ((ICollection)_parameters).CopyTo(array, index);

        public override IEnumerator GetEnumerator() => _parameters.GetEnumerator();

        public override int IndexOf(object value) => _parameters.IndexOf(value as SQLiteParameter);

        public override int IndexOf(string parameterName) =>
            _parameters.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));

        public override void Insert(int index, object value) => _parameters.Insert(index, (SQLiteParameter)value);

        public override void Remove(object value) => _parameters.Remove(value as SQLiteParameter);

        public override void RemoveAt(int index) => _parameters.RemoveAt(index);

        public override void RemoveAt(string parameterName) => RemoveAt(IndexOf(parameterName));

        protected override DbParameter GetParameter(int index) => _parameters[index];

        protected override DbParameter GetParameter(string parameterName)
        {
            var index = IndexOf(parameterName);
            if (index < 0)
            {
                throw new IndexOutOfRangeException(parameterName);
            }

            return _parameters[index];
        }

        protected override void SetParameter(int index, DbParameter value) => _parameters[index] = (SQLiteParameter)value;

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            var index = IndexOf(parameterName);
            if (index < 0)
            {
                Add(value);
            }
            else
            {
                _parameters[index] = (SQLiteParameter)value;
            }
        }

        internal IEnumerable<SQLiteParameter> Items => _parameters.AsEnumerable();
    }
}
