// Stand-in for the CONNX provider's command and data reader (see CNXConnection.cs): turns CONNX
// three-part names into the attached SQLite tables, drops or carries out the brace directives
// ({maxrows N} limits the rows a query returns), binds ? markers by position.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.CONNX
{
    public class CNXCommand
    {
        private static readonly Regex ThreePartName = new Regex(
            "(\"[^\"]+\"|[A-Za-z_][A-Za-z0-9_]*)\\s*\\.\\s*(\"dbo\"|dbo)\\s*\\.\\s*(\"[^\"]+\"|[A-Za-z_][A-Za-z0-9_]*)", RegexOptions.IgnoreCase);
        private static readonly Regex Directive = new Regex("\\{\\s*(\\w+)\\s*(\\d*)\\s*\\}");

        public string CommandText { get; set; }
        public CNXConnection Connection { get; set; }
        public List<object> Parameters { get; private set; }

        public CNXCommand(string commandText, CNXConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
            Parameters = new List<object>();
        }

        private SqliteCommand Prepare(out int maxRows, out bool statistics)
        {
            maxRows = int.MaxValue;
            statistics = false;
            string sql = CommandText;
            foreach (Match directive in Directive.Matches(sql))
            {
                string name = directive.Groups[1].Value.ToLowerInvariant();
                if (name == "syntaxcheckonly") maxRows = 0;
                if (name == "maxrows" && directive.Groups[2].Length > 0) maxRows = Math.Min(maxRows, int.Parse(directive.Groups[2].Value));
                statistics |= name == "statistics";
            }
            sql = Directive.Replace(sql, " ").Trim();
            // A table name alone, as a table connection holds it, reads the whole table.
            if (!Regex.IsMatch(sql, "^\\s*\\(?\\s*(SELECT|INSERT|UPDATE|DELETE|WITH)\\b", RegexOptions.IgnoreCase))
            {
                sql = "SELECT * FROM " + sql;
            }
            sql = ThreePartName.Replace(sql, m => Quote(m.Groups[1].Value) + "." + Quote(m.Groups[3].Value));
            SqliteCommand command = new SqliteCommand(sql, Connection.Sqlite, Connection.Transaction);
            foreach (object value in Parameters)
            {
                command.Parameters.Add(new SqliteParameter { Value = value ?? DBNull.Value });
            }
            return command;
        }

        private static string Quote(string name)
        {
            return name.StartsWith("\"") ? name : "\"" + name + "\"";
        }

        public CNXDataReader ExecuteReader()
        {
            int maxRows;
            bool statistics;
            SqliteCommand command = Prepare(out maxRows, out statistics);
            SqliteDataReader reader = command.ExecuteReader();
            if (statistics)
            {
                DataTable result = Statistics(reader.GetSchemaTable());
                reader.Close();
                return new CNXDataReader(result.CreateDataReader(), null, int.MaxValue);
            }
            return new CNXDataReader(reader, reader, maxRows);
        }

        /// <summary>
        /// One row per base table of the result columns: the table, a fully qualified column
        /// name Db.dbo.Table.Column, the table type and a note that holds {Contains Aggregates}
        /// when a result column comes from no base column. With no base table at all, one row
        /// with no names.
        /// </summary>
        private static DataTable Statistics(DataTable schema)
        {
            DataTable result = new DataTable();
            foreach (string column in new[] { "TABLE_NAME", "COLUMN_NAME", "TABLE_TYPE", "NOTES" })
            {
                result.Columns.Add(column);
            }
            bool aggregates = false;
            var tables = new List<string>();
            foreach (DataRow column in schema.Rows)
            {
                string table = column["BaseTableName"].ToString();
                if (table.Length == 0 || column["BaseColumnName"].ToString().Length == 0)
                {
                    aggregates = true;
                    continue;
                }
                string fullName = column["BaseCatalogName"] + ".dbo." + table;
                if (!tables.Contains(fullName))
                {
                    tables.Add(fullName);
                    result.Rows.Add(fullName, fullName + "." + column["BaseColumnName"], "TABLE", "");
                }
            }
            if (tables.Count == 0)
            {
                result.Rows.Add(DBNull.Value, DBNull.Value, DBNull.Value, "");
            }
            foreach (DataRow row in result.Rows)
            {
                row["NOTES"] = aggregates ? "{Contains Aggregates}" : "";
            }
            return result;
        }

        public object ExecuteScalar()
        {
            CNXDataReader reader = ExecuteReader();
            object value = reader.Read() ? reader.GetValue(0) : null;
            reader.Close();
            return value;
        }

        public int ExecuteNonQuery()
        {
            int maxRows;
            bool statistics;
            using (SqliteCommand command = Prepare(out maxRows, out statistics))
            {
                return command.ExecuteNonQuery();
            }
        }
    }

    public class CNXDataReader
    {
        private IDataReader _reader;
        private SqliteDataReader _sqlite;
        private int _rowsLeft;

        internal CNXDataReader(IDataReader reader, SqliteDataReader sqlite, int maxRows)
        {
            _reader = reader;
            _sqlite = sqlite;
            _rowsLeft = maxRows;
        }

        public int FieldCount { get { return _reader.FieldCount; } }
        public object this[int ordinal] { get { return _reader[ordinal]; } }
        public object this[string name] { get { return _reader[name]; } }

        public bool Read()
        {
            if (_rowsLeft <= 0) return false;
            _rowsLeft--;
            return _reader.Read();
        }

        public string GetName(int ordinal) { return _reader.GetName(ordinal); }
        public object GetValue(int ordinal) { return _reader.GetValue(ordinal); }
        public string GetString(int ordinal) { return _reader.GetValue(ordinal).ToString(); }
        public Type GetFieldType(int ordinal) { return _reader.GetFieldType(ordinal); }

        /// <summary>
        /// The result's columns with ColumnName, ProviderType as the SQL type code of the
        /// declared type, and the base catalog, table and column.
        /// </summary>
        public DataTable GetSchemaTable()
        {
            DataTable schema = _reader.GetSchemaTable();
            if (_sqlite != null)
            {
                schema.Columns["ProviderType"].ReadOnly = false;
                for (int i = 0; i < schema.Rows.Count; i++)
                {
                    schema.Rows[i]["ProviderType"] = CNXConnection.SqlTypeCode(_sqlite.GetDataTypeName(i));
                }
            }
            return schema;
        }

        public void Close()
        {
            _reader.Close();
        }
    }
}
