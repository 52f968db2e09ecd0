// Stand-in for the CONNX data server and its ADO.NET provider (System.Data.CONNX), replaced over
// SQLite files through Mono.Data.Sqlite. A data dictionary (.cdd) is a text file with one line
// per database, "DatabaseName=path-to-sqlite-file"; opening attaches each file under its name and
// builds the CONNXSCHEMA catalog (syscnxTables, syscnxColumns, DATABASES) from them.
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.CONNX
{
    public class CNXConnection
    {
        private SqliteConnection _sqlite;
        private SqliteTransaction _transaction;

        public string ConnectionString { get; set; }

        public CNXConnection(string connectionString)
        {
            ConnectionString = connectionString ?? "";
        }

        public ConnectionState State
        {
            get { return _sqlite == null ? ConnectionState.Closed : _sqlite.State; }
        }

        internal SqliteConnection Sqlite { get { return _sqlite; } }
        internal SqliteTransaction Transaction { get { return _transaction; } }

        /// <summary>
        /// Reads a key of the connection string; keys are not case sensitive.
        /// </summary>
        private string GetValue(string key)
        {
            foreach (string part in ConnectionString.Split(';'))
            {
                int equals = part.IndexOf('=');
                if (equals > 0 && part.Substring(0, equals).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    return part.Substring(equals + 1).Trim();
                }
            }
            return null;
        }

        public void Open()
        {
            string dictionary = GetValue("Data Source") ?? GetValue("DD");
            if (string.IsNullOrEmpty(dictionary))
            {
                throw new InvalidOperationException("No data dictionary (Data Source or DD) in the connection string.");
            }
            if (!File.Exists(dictionary))
            {
                throw new InvalidOperationException("The data dictionary " + dictionary + " could not be opened.");
            }
            var databases = new List<KeyValuePair<string, string>>();
            foreach (string line in File.ReadAllLines(dictionary))
            {
                int equals = line.IndexOf('=');
                if (equals < 1) continue;
                string file = line.Substring(equals + 1).Trim();
                if (!Path.IsPathRooted(file))
                {
                    file = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dictionary)), file);
                }
                if (!File.Exists(file))
                {
                    throw new InvalidOperationException("Database file " + file + " named in the data dictionary " + dictionary + " is missing.");
                }
                databases.Add(new KeyValuePair<string, string>(line.Substring(0, equals).Trim(), file));
            }
            SqliteConnection sqlite = new SqliteConnection("Data Source=:memory:");
            sqlite.Open();
            foreach (var database in databases)
            {
                Run(sqlite, "ATTACH DATABASE @file AS \"" + database.Key + "\"", database.Value);
            }
            BuildCatalog(sqlite, databases);
            _sqlite = sqlite;
        }

        private static void Run(SqliteConnection sqlite, string sql, params object[] values)
        {
            using (SqliteCommand command = new SqliteCommand(sql, sqlite))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@" + (i == 0 ? "file" : "p" + i), values[i]);
                }
                command.ExecuteNonQuery();
            }
        }

        private static void BuildCatalog(SqliteConnection sqlite, List<KeyValuePair<string, string>> databases)
        {
            Run(sqlite, "ATTACH DATABASE ':memory:' AS CONNXSCHEMA");
            Run(sqlite, "CREATE TABLE CONNXSCHEMA.syscnxTables (TABLE_CAT TEXT, TABLE_SCHEM TEXT, TABLE_NAME TEXT, TABLE_TYPE TEXT)");
            Run(sqlite, "CREATE TABLE CONNXSCHEMA.syscnxColumns (TABLE_CAT TEXT, TABLE_SCHEM TEXT, TABLE_NAME TEXT, COLUMN_NAME TEXT, " +
                "DATA_TYPE INT, TYPE_NAME TEXT, ORDINAL_POSITION INT, BUFFER_LENGTH INT, IS_NULLABLE TEXT)");
            Run(sqlite, "CREATE TABLE CONNXSCHEMA.DATABASES (DATABASE_NAME TEXT, DATABASE_TYPE TEXT)");
            foreach (string table in new[] { "syscnxTables", "syscnxColumns", "DATABASES" })
            {
                Run(sqlite, "INSERT INTO CONNXSCHEMA.syscnxTables VALUES ('CONNXSCHEMA', 'dbo', @file, 'SYSTEM TABLE')", table);
            }
            foreach (var database in databases)
            {
                Run(sqlite, "INSERT INTO CONNXSCHEMA.DATABASES VALUES (@file, 'SQLite')", database.Key);
                var tables = new List<string[]>();
                using (SqliteCommand command = new SqliteCommand("SELECT name, type FROM \"" + database.Key + "\".sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite_%' ORDER BY name", sqlite))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read()) tables.Add(new[] { reader.GetString(0), reader.GetString(1) });
                }
                foreach (string[] table in tables)
                {
                    Run(sqlite, "INSERT INTO CONNXSCHEMA.syscnxTables VALUES (@file, 'dbo', @p1, @p2)", database.Key, table[0], table[1].ToUpperInvariant());
                    var columns = new List<object[]>();
                    using (SqliteCommand command = new SqliteCommand("PRAGMA \"" + database.Key + "\".table_info(\"" + table[0] + "\")", sqlite))
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string typeName = reader["type"].ToString();
                            columns.Add(new object[] { database.Key, table[0], reader["name"].ToString(), SqlTypeCode(typeName), typeName,
                                Convert.ToInt32(reader["cid"]) + 1, BufferLength(typeName), Convert.ToInt32(reader["notnull"]) == 0 ? "YES" : "NO" });
                        }
                    }
                    foreach (object[] column in columns)
                    {
                        Run(sqlite, "INSERT INTO CONNXSCHEMA.syscnxColumns VALUES (@file, 'dbo', @p1, @p2, @p3, @p4, @p5, @p6, @p7)", column);
                    }
                }
            }
        }

        /// <summary>
        /// The ODBC SQL type code of a declared column type.
        /// </summary>
        internal static int SqlTypeCode(string declaredType)
        {
            string type = (declaredType ?? "").ToUpperInvariant();
            if (type.Contains("TIMESTAMP") || type.Contains("DATETIME")) return 93;
            if (type.Contains("DATE")) return 91;
            if (type.Contains("TIME")) return 92;
            if (type.Contains("BIGINT")) return -5;
            if (type.Contains("SMALLINT")) return 5;
            if (type.Contains("TINYINT")) return -6;
            if (type.Contains("INT")) return 4;
            if (type.Contains("DEC")) return 3;
            if (type.Contains("NUMERIC")) return 2;
            if (type.Contains("DOUBLE")) return 8;
            if (type.Contains("FLOAT")) return 6;
            if (type.Contains("REAL")) return 7;
            if (type.Contains("BIT") || type.Contains("BOOL")) return -7;
            if (type.Contains("BLOB") || type.Contains("BINARY")) return -2;
            if (type.StartsWith("CHAR")) return 1;
            return 12;
        }

        private static int BufferLength(string declaredType)
        {
            int open = declaredType.IndexOf('('), close = declaredType.IndexOf(')');
            int length;
            if (open > 0 && close > open && int.TryParse(declaredType.Substring(open + 1, close - open - 1).Split(',')[0], out length))
            {
                return length;
            }
            return 8;
        }

        public CNXConnection BeginTransaction()
        {
            _transaction = _sqlite.BeginTransaction();
            return this;
        }

        public void Commit()
        {
            _transaction.Commit();
            _transaction = null;
        }

        public void Rollback()
        {
            _transaction.Rollback();
            _transaction = null;
        }

        public void Close()
        {
            if (_sqlite != null)
            {
                _sqlite.Close();
                _sqlite = null;
            }
            _transaction = null;
        }
    }
}
