// Stand-in for SQL Server Compact's SqlCeParameterCollection (System.Data.SqlServerCe): the
// parameters of a SqlCeCommand.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> parameters = new List<SqlCeParameter>();

        internal SqlCeParameterCollection()
        {
        }

        public override int Count => this.parameters.Count;

        public override object SyncRoot => ((ICollection)this.parameters).SyncRoot;

        public SqlCeParameter Add(string parameterName, SqlDbType type)
        {
            return this.Add(parameterName, type, 0);
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type, int size)
        {
            SqlCeParameter parameter = new SqlCeParameter(parameterName, type, size);
            this.parameters.Add(parameter);
            return parameter;
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            // The SqlDbType stays NVarChar whatever the value is, where SQL Server Compact works
            // the type out from the value. Here the DbType is also left unset, so SQLite binds the
            // value by its own type.
            SqlCeParameter parameter = new SqlCeParameter { ParameterName = parameterName, Value = value };
            this.parameters.Add(parameter);
            return parameter;
        }

        public override int Add(object value)
        {
            this.parameters.Add((SqlCeParameter)value);
            return this.parameters.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                this.Add(value);
            }
        }

        public override void Clear()
        {
            this.parameters.Clear();
        }

        public override bool Contains(object value)
        {
            return this.IndexOf(value) >= 0;
        }

        public override bool Contains(string value)
        {
            return this.IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)this.parameters).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return this.parameters.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return this.parameters.IndexOf(value as SqlCeParameter);
        }

        public override int IndexOf(string parameterName)
        {
            return this.parameters.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value)
        {
            this.parameters.Insert(index, (SqlCeParameter)value);
        }

        public override void Remove(object value)
        {
            this.parameters.Remove((SqlCeParameter)value);
        }

        public override void RemoveAt(int index)
        {
            this.parameters.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            this.parameters.RemoveAt(this.IndexOfExisting(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return this.parameters[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return this.parameters[this.IndexOfExisting(parameterName)];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            this.parameters[index] = (SqlCeParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            this.parameters[this.IndexOfExisting(parameterName)] = (SqlCeParameter)value;
        }

        private int IndexOfExisting(string parameterName)
        {
            int index = this.IndexOf(parameterName);
            if (index < 0)
            {
                throw new IndexOutOfRangeException("The parameter " + parameterName + " is not in the collection.");
            }
            return index;
        }
    }
}
