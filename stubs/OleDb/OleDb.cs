// Stand-in for the System.Data.OleDb classes that the add-in calls (Mono's own throw
// NotImplementedException). Compiled into the add-in's assembly so that they take the place of
// the framework's; each call is handed on to the CONNX provider replacement in stubs/CONNX. The
// framework's OleDbType enum stays.
using System.Collections.Generic;
using System.Data.CONNX;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal readonly CNXConnection Connection;

        public OleDbConnection() : this("") { }

        public OleDbConnection(string connectionString)
        {
            Connection = new CNXConnection(connectionString);
        }

        public string ConnectionString
        {
            get { return Connection.ConnectionString; }
            set { Connection.ConnectionString = value; }
        }

        public ConnectionState State { get { return Connection.State; } }
        public void Open() { Connection.Open(); }
        public void Close() { Connection.Close(); }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(Connection.BeginTransaction());
        }
    }

    public class OleDbTransaction
    {
        private readonly CNXConnection _connection;
        internal OleDbTransaction(CNXConnection connection) { _connection = connection; }
        public void Commit() { _connection.Commit(); }
        public void Rollback() { _connection.Rollback(); }
    }

    public class OleDbParameter
    {
        public string ParameterName;
        public OleDbType OleDbType;
        public object Value;

        public OleDbParameter(string name, OleDbType dataType)
        {
            ParameterName = name;
            OleDbType = dataType;
        }

        /// <summary>
        /// Dates and numbers travel in the form the replacement stores them, so a value read into
        /// the sheet and sent back matches its row.
        /// </summary>
        internal object ProviderValue()
        {
            if (Value == null || Value == DBNull.Value) return DBNull.Value;
            switch (OleDbType)
            {
                case OleDbType.DBDate:
                    return Convert.ToDateTime(Value).ToString("yyyy-MM-dd");
                case OleDbType.DBTimeStamp:
                    return Convert.ToDateTime(Value).ToString("yyyy-MM-dd HH:mm:ss");
                case OleDbType.Numeric:
                case OleDbType.Decimal:
                    return Convert.ToDouble(Value);
                default:
                    return Value;
            }
        }
    }

    public class OleDbParameterCollection : List<OleDbParameter>
    {
        public new OleDbParameter Add(OleDbParameter parameter)
        {
            base.Add(parameter);
            return parameter;
        }
    }

    public class OleDbCommand
    {
        public string CommandText;
        public OleDbConnection Connection;
        public OleDbParameterCollection Parameters = new OleDbParameterCollection();

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        /// <summary>
        /// The transaction argument is ignored in this stub, unlike System.Data.OleDb, which sets
        /// it as the command's Transaction.
        /// </summary>
        public OleDbCommand(string commandText, OleDbConnection connection, OleDbTransaction transaction)
            : this(commandText, connection)
        {
        }

        private CNXCommand Command()
        {
            CNXCommand command = new CNXCommand(CommandText, Connection.Connection);
            foreach (OleDbParameter parameter in Parameters)
            {
                command.Parameters.Add(parameter.ProviderValue());
            }
            return command;
        }

        public OleDbDataReader ExecuteReader() { return new OleDbDataReader(Command().ExecuteReader()); }
        public object ExecuteScalar() { return Command().ExecuteScalar(); }
        public int ExecuteNonQuery() { return Command().ExecuteNonQuery(); }
    }

    public class OleDbDataReader
    {
        internal readonly CNXDataReader Reader;
        internal OleDbDataReader(CNXDataReader reader) { Reader = reader; }
        public bool Read() { return Reader.Read(); }
        public object this[string name] { get { return Reader[name]; } }
        public string GetString(int ordinal) { return Reader.GetString(ordinal); }
        public void Close() { Reader.Close(); }
    }

    public class OleDbDataAdapter
    {
        private readonly OleDbCommand _command;

        public OleDbDataAdapter(OleDbCommand selectCommand) { _command = selectCommand; }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
            : this(new OleDbCommand(selectCommandText, connection)) { }

        /// <summary>
        /// Unlike DbDataAdapter.Fill, this stub neither opens a closed connection nor closes it
        /// afterwards, and it names a repeated column by its ordinal (a second ID at ordinal 3
        /// becomes ID3), where the framework numbers repeats from 1 (ID1).
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            CNXDataReader reader = _command.ExecuteReader().Reader;
            for (int i = 0; i < reader.FieldCount; i++)
            {
                string name = reader.GetName(i);
                dataTable.Columns.Add(dataTable.Columns.Contains(name) ? name + i : name, reader.GetFieldType(i));
            }
            int rows = 0;
            object[] values = new object[reader.FieldCount];
            while (reader.Read())
            {
                for (int i = 0; i < values.Length; i++) values[i] = reader.GetValue(i);
                dataTable.Rows.Add(values);
                rows++;
            }
            reader.Close();
            return rows;
        }
    }
}
