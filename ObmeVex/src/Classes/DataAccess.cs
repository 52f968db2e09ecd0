/*
 * Connects through OLE DB to the table or SELECT named by an ODC file, reads its column layout and
 * row count into a SourceTableSchema, and applies single-row inserts, updates and deletes inside a
 * transaction. OpenConnectionToTable opens the shared connection, splits the table name into
 * catalog, schema and table, and calls GetTableColumnAndRowInformation, which fills the schema and
 * the ColumnCount and RowCount properties. CreateSQLStatments builds the INSERT text and the
 * UPDATE, DELETE and SELECT COUNT prefixes from the same table name. Update and delete first count
 * matching rows with RowIsFoundAndUnique and go ahead only when exactly one matches. Each row
 * command joins the transaction opened by BeginTransaction, and most failures are reported through
 * a ref error string and a false result.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;


namespace ObmeVex.Classes
{
    public class DataAccess
    {
        /// <summary>
        /// True only after the open and every schema step so far have succeeded; any failing step
        /// resets it, and GetTableColumnAndRowInformation skips its queries while it is false.
        /// </summary>
        private bool _blnConnIsOpen;
        /// <summary>
        /// Created once by the constructor and reused: each OpenConnectionToTable closes it and
        /// sets a new connection string. Every query here runs on it except the CONNX metadata read
        /// and the edit check, which open their own connections.
        /// </summary>
        private OleDbConnection _OleDbConn;
        /// <summary>
        /// Holds whichever command was built last; each query method replaces it before use.
        /// </summary>
        private OleDbCommand _OleDbCmd;
        /// <summary>
        /// Set by BeginTransaction and attached to each row command, so CommitTransaction and
        /// RollbackTransaction act on every change made since then.
        /// </summary>
        private OleDbTransaction _OleDbTransaction;

        /// <summary>
        /// Number of columns added to the schema by the last schema read, not counting the skipped
        /// CONNX row-id columns.
        /// </summary>
        private int _ColumnCount;
        public int ColumnCount
        {
            get
            {
                return _ColumnCount;
            }
        }

        /// <summary>
        /// COUNT(*) result of the last schema read; it stays 0 when that query fails.
        /// </summary>
        private int _RowCount;
        public int RowCount
        {
            get
            {
                return _RowCount;
            }
        }

        /// <summary>
        /// Quote-stripped parts of _fullTableName. Catalog and schema stay empty for a one-part
        /// name, which changes how the row-count query is written.
        /// </summary>
        private string _databaseName = "";
        private string _schemaName = "";
        private string _tableName = "";

        /// <summary>
        /// The table name as the ODC gives it, quotes included; the statement prefixes use it
        /// verbatim, while the schema query uses the stripped parts.
        /// </summary>
        private string _fullTableName = "";
        /// <summary>
        /// Built by OpenConnectionToTable and run by GetTableColumnAndRowInformation for
        /// single-table ODC files only.
        /// </summary>
        private string _sqlSelectColumnSchemaInformation = "";
        /// <summary>
        /// Set by CreateSQLStatments as SELECT COUNT(*) FROM &lt;table&gt; with a trailing space;
        /// the text stops before any condition.
        /// </summary>
        private string _sqlSelectRowPre = "";
        public string SQLSelectRowPreStatement
        {
            get
            {
                return _sqlSelectRowPre;
            }
        }
 
        /// <summary>
        /// Complete parameterized INSERT built by CreateSQLStatments, with one ? placeholder per
        /// column.
        /// </summary>
        private string _sqlInsertTable = "";
        public string SQLInsertTableStatement 
        {
            get
            {
                return _sqlInsertTable;
            }
        }       

        /// <summary>
        /// UPDATE &lt;table&gt; SET with a trailing space, ending before the column assignments.
        /// </summary>
        private string _sqlUpdateTablePre = "";
        public string SQLUpdateTablePreStatement
        {
            get
            {
                return _sqlUpdateTablePre;
            }
        }

        /// <summary>
        /// DELETE FROM &lt;table&gt; with a trailing space, ending before any condition.
        /// </summary>
        private string _sqlDeleteTablePre = "";
        public string SQLDeleteRowPreStatement
        {
            get
            {
                return _sqlDeleteTablePre;
            }
        }

        public bool ConnectionIsOpen
        {
            get
            {
                return _blnConnIsOpen;
            }
        }

        /// <summary>
        /// The OLE DB connection object is created only when fullAccess is true; with false,
        /// _OleDbConn stays null, and CloseConnection allows for that.
        /// </summary>
        public DataAccess(bool fullAccess)
        {
            if (fullAccess)
            {
                _OleDbConn = new OleDbConnection();
            }
            _blnConnIsOpen = false;
        }

        /// <summary>
        /// Returns true when the connection opened and both the schema and the row count were read
        /// without error; otherwise it returns false with sErrorMessage set. For a SELECT-type ODC
        /// the table name comes from TableNameForSelectODCThatCanBeUsedForEdit, which
        /// ODCFileCanBeUsedForEdit fills; for other types it is the ODC command text.
        /// </summary>
        public bool OpenConnectionToTable(ODCFileAvailable odcFileSelected, ref SourceTableSchema oSourceTableSchema, ref string sErrorMessage)
        {
            if (odcFileSelected.ODCConnectionType == ODCFileAvailable.TypeOfODCConnection.SelectStatement)
            {
                _fullTableName = odcFileSelected.TableNameForSelectODCThatCanBeUsedForEdit;
            }
            else
            {
                _fullTableName = odcFileSelected.CommandText;
            }
            string connectionString = odcFileSelected.ConnectionString;
            // Closing first lets the same object be reopened with a new connection string, because
            // OleDbConnection rejects a ConnectionString change while it is open.
            CloseConnection();
            // Counts are reset so that a failed open leaves 0 rather than the previous table's
            // figures.
            _ColumnCount = 0;
            _RowCount = 0;
            try
            {
                _OleDbConn.ConnectionString = connectionString;
                _OleDbConn.Open();
                if (_OleDbConn.State == ConnectionState.Open)
                {
                    _blnConnIsOpen = true;                    
                }
                else
                {
                    sErrorMessage = "Connection Failed, unable to connect with the following connection string:\n\n" + connectionString;
                    _blnConnIsOpen = false;
                }
            }
            catch (Exception ex)
            {
                // A failed Open lands here. The next block then finds the state not open and skips
                // the schema read, so the method returns false with this message.
                sErrorMessage = "Connection Failed, unable to connect with the following connection string:\n\n" + connectionString + "\n\nException message:\n" + ex.Message;
                _blnConnIsOpen = false;
            }

            try
            {
                if (_OleDbConn.State == ConnectionState.Open)
                {
                    // The CONNX catalog table syscnxColumns gives each column's name, a numeric
                    // type code compared below against AddInUtilities.SQLType values, and a type
                    // name. The WHERE clause is completed below from the parsed table name.
                    _sqlSelectColumnSchemaInformation = "SELECT COLUMN_NAME AS ColumnName, DATA_TYPE AS DataType, TYPE_NAME AS TypeName FROM CONNXSCHEMA.dbo.syscnxColumns WHERE ";
                    // Splitting on every dot: "DB"."dbo"."Orders" gives three parts and Orders
                    // gives one; any other count is rejected below.
                    string[] tables = _fullTableName.Split(new char[] {'.'});
                    if (tables.Length == 3)
                    {
                        // Trimming removes only leading and trailing double quotes, so "DB"
                        // becomes DB, while a quote inside a name is kept.
                        _databaseName = tables[0].TrimEnd(new char[] { '"' }).TrimStart(new char[] { '"' });
                        _schemaName = tables[1].TrimEnd(new char[] { '"' }).TrimStart(new char[] { '"' });
                        _tableName = tables[2].TrimEnd(new char[] { '"' }).TrimStart(new char[] { '"' });
                        // Example: "Sales"."dbo"."Orders" yields TABLE_CAT='Sales' AND
                        // TABLE_SCHEM='dbo' AND TABLE_NAME='Orders', with each literal escaped by
                        // doubling single quotes.
                        _sqlSelectColumnSchemaInformation += "TABLE_CAT='" + EscapeSqlLiteral(_databaseName) + "' AND TABLE_SCHEM='" + 
                            EscapeSqlLiteral(_schemaName) + "' AND TABLE_NAME='" + EscapeSqlLiteral(_tableName) + "'";
                    }
                    else if (tables.Length == 1)
                    {
                        // With one part, catalog and schema are cleared so that no value from an
                        // earlier table reaches the row-count query.
                        _databaseName = "";
                        _schemaName = "";
                        _tableName = tables[0].TrimEnd(new char[] { '"' }).TrimStart(new char[] { '"' });
                        _sqlSelectColumnSchemaInformation += "TABLE_NAME='" + EscapeSqlLiteral(_tableName) + "'";
                    }
                    else
                    {
                        // For two, four or more parts the open flag is dropped. The ORDER BY and
                        // the call below still run, but GetTableColumnAndRowInformation then skips
                        // its queries because the flag is false.
                        sErrorMessage = "Could not determine table name, table name from odc file is: " + _fullTableName +
                            "\n\nThe statement to get table information failed: " + _sqlSelectColumnSchemaInformation;;
                        _blnConnIsOpen = false;
                    }
                    // Ordering by ORDINAL_POSITION makes the 1-based column numbers assigned later
                    // follow the table's column order.
                    _sqlSelectColumnSchemaInformation += " ORDER BY ORDINAL_POSITION ASC";
                    GetTableColumnAndRowInformation(odcFileSelected, ref oSourceTableSchema, ref sErrorMessage);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the name parsing, or any that escape
                // GetTableColumnAndRowInformation's own handlers, arrive here.
                sErrorMessage = "Error getting table schema information.  Table: " + _fullTableName +
                    "\n\nConnection: " + connectionString + "\n\nException message:\n" + ex.Message;
                _blnConnIsOpen = false;
            }

            // Returns the flag as every step left it, so a schema or count failure after a good
            // open still gives false.
            return _blnConnIsOpen;
        }

        /// <summary>
        /// Fills oSourceTableSchema, _ColumnCount and _RowCount for the open table. Single-table
        /// ODC files read their columns from the CONNX catalog and count rows on the quoted table
        /// name. SELECT-based files read their columns from a syntax-check run of the command over
        /// a separate CONNX connection, and count rows by wrapping the command in a subquery. Each
        /// failure writes sErrorMessage and clears the open flag, and a later failure overwrites an
        /// earlier message.
        /// </summary>
        public void GetTableColumnAndRowInformation(ODCFileAvailable odcFileSelected, ref SourceTableSchema oSourceTableSchema, ref string sErrorMessage)
        {
            try
            {
                if (_OleDbConn.State == ConnectionState.Open)
                {
                    // When the connection is open but an earlier step cleared the flag, nothing is
                    // read and no message is added.
                    if (_blnConnIsOpen)
                    {
                        // The schema and the column count are reset before reading, so a read that
                        // fails partway leaves only the columns read before the error.
                        oSourceTableSchema.Clear();
                        _ColumnCount = 0;
                        if (odcFileSelected.ODCConnectionType == ODCFileAvailable.TypeOfODCConnection.SingleTable)
                        {
                            try
                            {
                                _OleDbCmd = new OleDbCommand(_sqlSelectColumnSchemaInformation, _OleDbConn);
                                OleDbDataReader oleDbDataReader = _OleDbCmd.ExecuteReader();
                                // nColNum advances only for kept columns, so numbering stays
                                // 1-based and gapless: cnxrowid, ID, Name gives ID=1 and Name=2,
                                // with ColumnCount 2.
                                int nColNum = 1;
                                string columnName;
                                int columnDataType;
                                while (oleDbDataReader.Read())
                                {
                                    columnName = oleDbDataReader["ColumnName"].ToString();
                                    // The CONNX row-id and row-number columns, matched without
                                    // regard to case, are left out of the schema.
                                    if (!(columnName.Equals("cnxrowid", StringComparison.CurrentCultureIgnoreCase) ||
                                        columnName.Equals("cnxrownumber", StringComparison.CurrentCultureIgnoreCase)))
                                    {
                                        columnDataType = Convert.ToInt32(oleDbDataReader["DataType"]);


                                        // A signed integer type code is swapped for the matching
                                        // unsigned code when the upper-cased TypeName contains
                                        // UNSIGNED followed by a space. For example, SQL_SMALLINT
                                        // with TypeName unsigned smallint becomes
                                        // SQL_UNSIGNED_SMALLINT_QUANOZO; other types keep their
                                        // code.
                                        if (columnDataType == Convert.ToInt32(AddInUtilities.SQLType.SQL_TINYINT) &&
                                                oleDbDataReader["TypeName"].ToString().ToUpper().IndexOf("UNSIGNED ") > -1)
                                        {
                                            columnDataType = Convert.ToInt32(AddInUtilities.SQLType.SQL_UNSIGNED_TINYINT_QUANOZO);
                                        }
                                        else if (columnDataType == Convert.ToInt32(AddInUtilities.SQLType.SQL_SMALLINT) &&
                                                oleDbDataReader["TypeName"].ToString().ToUpper().IndexOf("UNSIGNED ") > -1)
                                        {
                                            columnDataType = Convert.ToInt32(AddInUtilities.SQLType.SQL_UNSIGNED_SMALLINT_QUANOZO);
                                        }
                                        else if (columnDataType == Convert.ToInt32(AddInUtilities.SQLType.SQL_INTEGER) &&
                                                oleDbDataReader["TypeName"].ToString().ToUpper().IndexOf("UNSIGNED ") > -1)
                                        {
                                            columnDataType = Convert.ToInt32(AddInUtilities.SQLType.SQL_UNSIGNED_INTEGER_QUANOZO);
                                        }
                                        else if (columnDataType == Convert.ToInt32(AddInUtilities.SQLType.SQL_BIGINT) &&
                                                oleDbDataReader["TypeName"].ToString().ToUpper().IndexOf("UNSIGNED ") > -1)
                                        {
                                            columnDataType = Convert.ToInt32(AddInUtilities.SQLType.SQL_UNSIGNED_BIGINT_QUANOZO);
                                        }

                                        oSourceTableSchema.AddColumn(nColNum, oleDbDataReader["ColumnName"].ToString(), columnDataType);
                                        _ColumnCount++;
                                        nColNum++;
                                    }
                                }
                                oleDbDataReader.Close();
                            }
                            catch (Exception ex)
                            {
                                sErrorMessage = "Error getting table schema information.  Table: " + _fullTableName +  
                                    "\n\nQuery: " + _sqlSelectColumnSchemaInformation + "\n\nException message:\n" + ex.Message;
                                // A failure reading the columns does not stop the row count below;
                                // that query still runs and may replace this message.
                                _blnConnIsOpen = false;
                            }

                            // The count uses the three-part quoted form; a one-part name, with no
                            // catalog and schema, is counted by its quoted table name alone.
                            string getTableRowCountSQL = "SELECT Count(*) FROM " + (_databaseName.Length > 0 ? "\"" + EscapeSqlIdentifier(_databaseName) + "\".\"" + 
                                EscapeSqlIdentifier(_schemaName) + "\"." : "") + "\"" + EscapeSqlIdentifier(_tableName) + "\"";
                            // Example: catalog Sales, schema dbo and table Order"s yield SELECT
                            // Count(*) FROM "Sales"."dbo"."Order""s", with each embedded double
                            // quote doubled.
                            try
                            {
                                _RowCount = 0;
                                _OleDbCmd = new OleDbCommand(getTableRowCountSQL, _OleDbConn);
                                object executeScalarResult = _OleDbCmd.ExecuteScalar();
                                // Convert.ToInt32 throws for a count beyond the int range, and the
                                // catch below reports that as a count failure.
                                _RowCount = Convert.ToInt32(executeScalarResult);
                            }
                            catch (Exception ex)
                            {
                                sErrorMessage = "Error getting table schema information.  Table: " + _fullTableName + 
                                    "\n\nQuery: " + getTableRowCountSQL + "\n\nException message:\n" + ex.Message;
                                _blnConnIsOpen = false;
                            }
                        }
                        else
                        {
                            //SELECT STATEMENT HANDLING...
                            System.Data.CONNX.CNXConnection odcConnection = null;
                            // For a SELECT, the column layout comes from a CONNX connection built
                            // from the ODC's data dictionary path and credentials, not from
                            // _OleDbConn.
                            try
                            {
                                //Get column info
                                string connString = "DD=" + odcFileSelected.DataDictionaryPathAndName + 
                                    ";Prompt=2;Persist Security Info=True" +
                                    ";UID=" + odcFileSelected.Username + ";PWD=" + odcFileSelected.Password + 
                                    ";APPLICATION=ONDEMAND;Mode=ReadWrite;";

                                //The syntaxcheckonly makes each select statement a passthrough
                                string metadataCommand = odcFileSelected.CommandText + " {syntaxcheckonly} ";

                                // Opened apart from _OleDbConn; closed here on success and in the
                                // catch below when a step fails.
                                odcConnection =
                                    new System.Data.CONNX.CNXConnection(connString);
                                odcConnection.Open();

                                System.Data.CONNX.CNXCommand odcCommand = new System.Data.CONNX.CNXCommand(
                                    metadataCommand, odcConnection);
                                System.Data.CONNX.CNXDataReader odcCommandDataReader =
                                    (System.Data.CONNX.CNXDataReader)odcCommand.ExecuteReader();

                                // GetSchemaTable yields one row per result column, carrying the
                                // ColumnName, ProviderType and BaseCatalogName that the loop
                                // reads. The reader is closed before the lookup query below runs
                                // on the same connection.
                                DataTable schema = odcCommandDataReader.GetSchemaTable();
                                odcCommandDataReader.Close();

                                int nColNum = 1;
                                int iDataType;
                                // The database type is fetched at most once per call, on the first
                                // TINYINT column and from that column's BaseCatalogName; the
                                // answer then applies to every later TINYINT column.
                                bool databaseTypeLookedUp = false;
                                bool isSQLServerDrivenDataSource = false;
                                foreach (DataRow schemaRow in schema.Rows)
                                {
                                    iDataType = Convert.ToInt32(schemaRow["ProviderType"]);
                                    if (iDataType == Convert.ToInt32(AddInUtilities.SQLType.SQL_TINYINT))
                                    {
                                        if (!databaseTypeLookedUp)
                                        {
                                            //Get driver type from connx information tables here
                                            string serverTypeSQL = "SELECT DATABASE_TYPE FROM CONNXSCHEMA.dbo.DATABASES WHERE DATABASE_NAME='" +
                                                    EscapeSqlLiteral(schemaRow["BaseCatalogName"].ToString()) + "'";
                                            System.Data.CONNX.CNXCommand getServerTypeCmd = new System.Data.CONNX.CNXCommand(
                                                         serverTypeSQL, odcConnection);
                                            object executeScalarResult = getServerTypeCmd.ExecuteScalar();
                                            // Only a DATABASE_TYPE of exactly SQLServer switches
                                            // TINYINT to the unsigned code; a null result or any
                                            // other type keeps SQL_TINYINT.
                                            if (executeScalarResult != null && executeScalarResult.ToString() == "SQLServer")
                                            {
                                                isSQLServerDrivenDataSource = true;
                                            }
                                            databaseTypeLookedUp = true;
                                        }

                                        if (isSQLServerDrivenDataSource)
                                        {
                                            iDataType = Convert.ToInt32(AddInUtilities.SQLType.SQL_UNSIGNED_TINYINT_QUANOZO);
                                        }
                                    }
                                    // Unlike the single-table path, no columns are skipped here
                                    // and only TINYINT is remapped.
                                    oSourceTableSchema.AddColumn(nColNum, schemaRow["ColumnName"].ToString(), iDataType);
                                    _ColumnCount++;
                                    nColNum++;
                                }
                                odcConnection.Close();
                            }
                            catch (Exception ex)
                            {
                                sErrorMessage = "Error getting table schema information.\n\nQuery: " + odcFileSelected.CommandText +
                                    "\n\nException message:\n" + ex.Message;
                                _blnConnIsOpen = false;
                                // odcConnection is null only when the failure came before its
                                // constructor returned, so there is nothing to close.
                                if (odcConnection != null)
                                {
                                    odcConnection.Close();
                                }
                            }

                            //Get row count
                            string rowCountSQL = "SELECT COUNT(*) FROM (" + odcFileSelected.CommandText + ") AS subquery {nopassthrough}";
                            // Example: the command SELECT a FROM t is counted as SELECT COUNT(*)
                            // FROM (SELECT a FROM t) AS subquery {nopassthrough} on _OleDbConn.
                            // The count runs even when the column read above failed.
                            try
                            {
                                _RowCount = 0;
                                _OleDbCmd = new OleDbCommand(rowCountSQL, _OleDbConn);
                                object executeScalarResult = _OleDbCmd.ExecuteScalar();
                                _RowCount = Convert.ToInt32(executeScalarResult);
                            }
                            catch (Exception ex)
                            {
                                sErrorMessage = "Error getting table schema information.\n\nQuery: " + rowCountSQL + 
                                    "\n\nException message:\n" + ex.Message;
                                _blnConnIsOpen = false;
                            }
                        }
                    }
                }
                else
                {
                    // This branch appends to, rather than replaces, any message already in
                    // sErrorMessage.
                    sErrorMessage += "\nConnection state not open, cannot get table schema information.";
                }
            }
            catch (Exception ex)
            {
                sErrorMessage = "Error getting table schema information.  Table: " + _fullTableName + "\n\nException message:\n" + ex.Message;
                _blnConnIsOpen = false;
            }
        }

        /// <summary>
        /// Doubles each single quote for use inside a '...' literal: O'Brien becomes O''Brien. Null
        /// gives an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Doubles each double quote for use inside a "..." identifier: a"b becomes a""b. Null
        /// gives an empty string.
        /// </summary>
        private static string EscapeSqlIdentifier(string value)
        {
            return value == null ? "" : value.Replace("\"", "\"\"");
        }

        /// <summary>
        /// Leaves a null or already closed connection alone, but always clears the open flag.
        /// </summary>
        public void CloseConnection()
        {
            if (_OleDbConn != null && _OleDbConn.State == ConnectionState.Open)
            {
                _OleDbConn.Close();
            }
            _blnConnIsOpen = false;
        }

        /// <summary>
        /// Needs the connection opened by OpenConnectionToTable. Each call replaces the stored
        /// transaction, so commit and rollback act on the latest one.
        /// </summary>
        public void BeginTransaction()
        {
            _OleDbTransaction = _OleDbConn.BeginTransaction();
        }

        public void CommitTransaction()
        {
            // Commit and rollback use the stored transaction, so BeginTransaction has to come
            // first.
            _OleDbTransaction.Commit();
            
        }

        public void RollbackTransaction()
        {
            _OleDbTransaction.Rollback();
        }

        /// <summary>
        /// Builds statement text from _fullTableName and the schema's columns in 1-based order.
        /// Example: table T with columns A and B gives INSERT INTO T (A, B) VALUES (?, ?), plus the
        /// prefixes UPDATE T SET, DELETE FROM T and SELECT COUNT(*) FROM T, each ending in a space.
        /// Column names go in as given, without quoting, and zero columns give empty lists.
        /// </summary>
        public void CreateSQLStatments(SourceTableSchema sourceTableColumns)
        {
            string columnQueryValues = "";

                // "INSERT INTO t1 (a, b) VALUES (1, 'One');";        
            _sqlInsertTable = "INSERT INTO " + _fullTableName + " (";
           
            for (int nColNum = 1; nColNum <= sourceTableColumns.ColumnCount; nColNum++)
            {
                 ColumnInSheet sourceSchemaColumn = sourceTableColumns.GetColumn(nColNum);

                //For Insert
                columnQueryValues += "?";
                _sqlInsertTable += sourceSchemaColumn.ColumnName;
                // The separator follows every column except the last, keeping the names and the
                // placeholders aligned.
                if (nColNum < sourceTableColumns.ColumnCount)
                {
                    _sqlInsertTable += ", ";
                    columnQueryValues += ", ";
                }

            }
            _sqlInsertTable = _sqlInsertTable + ") VALUES (" + columnQueryValues + ")";


            _sqlUpdateTablePre = "UPDATE " + _fullTableName + " SET ";
            _sqlDeleteTablePre = "DELETE FROM " + _fullTableName + " ";
            _sqlSelectRowPre = "SELECT COUNT(*) FROM " + _fullTableName + " ";
            
        }

        /// <summary>
        /// Runs the change's count statement inside the current transaction and returns true only
        /// when exactly one row matches; 0 matches or more than one sets a message asking for a
        /// refresh. When any parameter fails its conversion check, no query runs and the method
        /// returns false, with the conversion messages appended to errorMessage.
        /// </summary>
        public bool RowIsFoundAndUnique(SQLTableChange sqlTableChangeToCommit, ref string errorMessage)
        {
            bool blnReturn = false;

            //create select to find row
            //should only be one row.

            _OleDbCmd = new OleDbCommand(sqlTableChangeToCommit.SQLSelectStatement, _OleDbConn, _OleDbTransaction);
            bool goodConvert = true;
            // paramValues feeds only the error text, and the values are appended one after another
            // with no separator.
            string paramValues = "Parameters: ";
            for (int i = 0; i < sqlTableChangeToCommit.SQLSelectParameterCount; i++)
            {
                ChangeParameterData paramData = sqlTableChangeToCommit.GetSelectParameter(i);
                // Every parameter is checked before any query runs, so all bad values are reported
                // together, not just the first.
                if (!CheckParameterDataConversion(paramData, ref errorMessage))
                {
                    goodConvert = false;
                }
                // The parameter type may be replaced by VarChar through GetCorrectedOleDbType,
                // while the value is passed unchanged.
                OleDbParameter paramItem = new OleDbParameter(paramData.Name, GetCorrectedOleDbType(paramData));
                paramItem.Value = paramData.Value;
                paramValues += paramData.Value.ToString();
                _OleDbCmd.Parameters.Add(paramItem);
            }
            try
            {
                if (goodConvert)
                {
                    object executeScalarResult = _OleDbCmd.ExecuteScalar();
                    int nRowsFound = Convert.ToInt32(executeScalarResult);
                    if (nRowsFound == 0)
                    {
                        errorMessage = "No rows found, try refreshing data in excel grid.";
                    }
                    else if (nRowsFound > 1)
                    {
                        errorMessage = "This modification would cause changes to more than just one row, try refreshing grid if this row should be unique.";
                    }
                    else
                    {
                        blnReturn = true;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Error finding row, try refreshing data in excel grid.\n\nStatement=" +
                    sqlTableChangeToCommit.SQLSelectStatement +
                    "\n" + paramValues +
                    "\n\nError received:\n\n" + ex.Message;
            }

            return blnReturn;
        }

        /// <summary>
        /// Updates only after RowIsFoundAndUnique confirms that exactly one row matches; otherwise
        /// that method's message stays in errorMessage and false is returned. The modify statement
        /// then runs in the same transaction, and 0 affected rows is reported as the row not being
        /// found.
        /// </summary>
        public bool UpdateRowInDatabase(SQLTableChange sqlTableChangeToCommit, ref string errorMessage)
        {
            bool blnReturn = false;

            if (RowIsFoundAndUnique(sqlTableChangeToCommit, ref errorMessage))
            {
                //Build complete sql statement and perform modification if table currently in source table matches the original data of changed row
                _OleDbCmd = new OleDbCommand(sqlTableChangeToCommit.SQLModifyStatement, _OleDbConn, _OleDbTransaction);
                bool goodConvert = true;
                for (int i = 0; i < sqlTableChangeToCommit.SQLModifyParameterCount; i++)
                {
                    ChangeParameterData paramData = sqlTableChangeToCommit.GetModifyParameter(i);
                    // As with the select parameters, every modify parameter is checked before
                    // execution, and one bad value blocks the update, which returns false with the
                    // message appended.
                    if (!CheckParameterDataConversion(paramData, ref errorMessage))
                    {
                        goodConvert = false;
                    }
                    OleDbParameter paramItem = new OleDbParameter(paramData.Name, GetCorrectedOleDbType(paramData));
                    paramItem.Value = paramData.Value;
                    _OleDbCmd.Parameters.Add(paramItem);
                }

                try
                {
                    if (goodConvert)
                    {
                        int nRowsAffected = _OleDbCmd.ExecuteNonQuery();
                        if (nRowsAffected == 0)
                        {
                            blnReturn = false;
                            errorMessage = "Error updating row, source table changed row not found.  SQL statement tried to execute:\n\n" + sqlTableChangeToCommit.SQLModifyStatement;                            
                        }
                        else
                        {
                            blnReturn = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = "Error updating row: " + ex.Message + "\n\nSQL statement to execute:\n\n" +
                         sqlTableChangeToCommit.SQLModifyStatement;
                    blnReturn = false;
                }
            }
            else
            {
                blnReturn = false;
            }

            return blnReturn;
        }

        /// <summary>
        /// Unlike update and delete, no RowIsFoundAndUnique check runs before the insert. A failed
        /// conversion, 0 affected rows or an exception returns false, and the last two put the
        /// statement in errorMessage.
        /// </summary>
        public bool InsertRowIntoDatabase(SQLTableChange sqlTableChangeToCommit, ref string errorMessage)
        {
            bool blnReturn = false;

            //Build complete sql statement and perform modification                
            _OleDbCmd = new OleDbCommand(sqlTableChangeToCommit.SQLModifyStatement, _OleDbConn, _OleDbTransaction);
            bool goodConvert = true;
            for (int i = 0; i < sqlTableChangeToCommit.SQLModifyParameterCount; i++)
            {
                ChangeParameterData paramData = sqlTableChangeToCommit.GetModifyParameter(i);
                if (!CheckParameterDataConversion(paramData, ref errorMessage))
                {
                    goodConvert = false;
                }
                OleDbParameter paramItem = new OleDbParameter(paramData.Name, GetCorrectedOleDbType(paramData));
                paramItem.Value = paramData.Value;
                _OleDbCmd.Parameters.Add(paramItem);
            }

            try
            {
                if (goodConvert)
                {
                    int nRowsAffected = _OleDbCmd.ExecuteNonQuery();
                    if (nRowsAffected == 0)
                    {
                        blnReturn = false;
                        errorMessage = "Error inserting row.  SQL statement tried to execute:\n\n" + 
                            sqlTableChangeToCommit.SQLModifyStatement;
                    }
                    else
                    {
                        blnReturn = true;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Error inserting row. " + ex.Message + "\n\n  SQL statement to execute:\n\n" +
                     sqlTableChangeToCommit.SQLModifyStatement;
                blnReturn = false;
            }

            return blnReturn;
        }

        /// <summary>
        /// Deletes only after RowIsFoundAndUnique finds exactly one match. The modify parameters
        /// here get only the type correction, with no conversion check, so a value the provider
        /// rejects comes through the catch below.
        /// </summary>
        public bool DeleteRowInDatabase(SQLTableChange sqlTableChangeToCommit, ref string strErrorMessage)
        {
            bool blnReturn = false;

            if (RowIsFoundAndUnique(sqlTableChangeToCommit, ref strErrorMessage))
            {
                //Build complete sql statement and perform modification                
                _OleDbCmd = new OleDbCommand(sqlTableChangeToCommit.SQLModifyStatement, _OleDbConn, _OleDbTransaction);
                for (int i = 0; i < sqlTableChangeToCommit.SQLModifyParameterCount; i++)
                {
                    ChangeParameterData paramData = sqlTableChangeToCommit.GetModifyParameter(i);
                    OleDbParameter paramItem = new OleDbParameter(paramData.Name, GetCorrectedOleDbType(paramData));
                    paramItem.Value = paramData.Value;
                    _OleDbCmd.Parameters.Add(paramItem);
                }
                try
                {
                    int nRowsAffected = _OleDbCmd.ExecuteNonQuery();
                    if (nRowsAffected == 0)
                    {
                        blnReturn = false;
                        strErrorMessage = "Error deleting row, source table changed, row not found.  SQL statement tried to execute:\n\n" +
                            sqlTableChangeToCommit.SQLModifyStatement;
                    }
                    else
                    {
                        blnReturn = true;
                    }
                }
                catch (Exception ex)
                {
                    strErrorMessage = "Error deleting row: " + ex.Message + "\n\nSQL statement to execute:\n\n" +
                         sqlTableChangeToCommit.SQLModifyStatement;
                    blnReturn = false;
                }
            }
            else
            {
                blnReturn = false;
            }

            return blnReturn;
        }

        /// <summary>
        /// Stores the editable table name on the ODC object even when the check fails, leaving it
        /// empty in that case; OpenConnectionToTable reads this name for SELECT-type files.
        /// </summary>
        public bool ODCFileCanBeUsedForEdit(ODCFileAvailable odcFileToCheck)
        {
            bool boolReturn = false;
            string tableNameThatCanBeUsedForEdit = "";
            boolReturn = ODCFileCanBeUsedForEdit(odcFileToCheck.ConnectionString, odcFileToCheck.CommandText, 
                ref tableNameThatCanBeUsedForEdit);
            odcFileToCheck.TableNameForSelectODCThatCanBeUsedForEdit = tableNameThatCanBeUsedForEdit;
            return boolReturn;
        }

        /// <summary>
        /// A SELECT can be edited only when the CONNX statistics output names exactly one base
        /// table with no aggregates and no opaque view. The table name is the four-part column
        /// name without its last part, the column: a.b.c.d gives a.b.c. Any exception gives
        /// false.
        /// </summary>
        public bool ODCFileCanBeUsedForEdit(string connectionString, string commandText, 
            ref string tableNameThatCanBeUsedForEdit)
        {
            bool boolReturn = false;
            tableNameThatCanBeUsedForEdit = "";
            OleDbConnection oleDbConn = null;

            try
            {
                // Viewcheck=Yes is appended to whatever connection string the ODC holds; this
                // connection is separate from _OleDbConn and is closed after the statistics
                // query, or in the catch below when it fails.
                oleDbConn = new OleDbConnection(connectionString + ";Viewcheck=Yes");
                oleDbConn.Open();
                if (oleDbConn.State == ConnectionState.Open)
                {
                    // Set true here but overwritten by the row inspection below; only the case of
                    // one row with a four-part name ends true.
                    boolReturn = true;

                    //try statistics and {fullyqualifiedcolumnnames}
                    //the fully qualified column name tells which table the statement can be updated through
                    string selectStatement = commandText + " {statistics}  {fullyqualifiedcolumnnames}";
                    OleDbCommand testCmd = new OleDbCommand(selectStatement, oleDbConn);

                    DataTable oRowSchema = new DataTable();
                    OleDbDataAdapter da = new OleDbDataAdapter(testCmd);

                    da.Fill(oRowSchema);
                    // Closed before the inspection, because only the filled DataTable is read
                    // after this point.
                    oleDbConn.Close();

                    //only one table that we can use for the wizard...otherwise can't use
                    if (oRowSchema.Rows.Count != 1)
                    {
                        boolReturn = false;
                    }
                    else
                    {
                        // The filled table is read by position: column 1 holds the fully qualified
                        // column name and column 3 holds the table type text.
                        foreach (DataRow currRow in oRowSchema.Rows)
                        {
                            // A DBNull in column 1 gives false.
                            if (currRow[1] == DBNull.Value)
                            {
                                boolReturn = false;
                            }
                            else
                            {
                                string tableType = currRow[3].ToString();
                                // The markers are matched case-sensitively, exactly as written.
                                if (tableType.Contains("{Contains Aggregates}") || tableType.Contains("{CONTAINS AN OPAQUE VIEW}"))
                                {
                                    boolReturn = false;
                                }
                                else
                                {
                                    string sColValue = currRow[1].ToString();
                                    string[] sColValues = sColValue.Split(new char[] {'.'});
                                    // A name with any other number of parts, such as three or
                                    // five, gives false.
                                    if (sColValues.Length == 4)
                                    {
                                        tableNameThatCanBeUsedForEdit = sColValues[0] + "." + sColValues[1] + "." + sColValues[2];
                                        boolReturn = true;
                                    }
                                    else
                                    {
                                        boolReturn = false;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    boolReturn = false;
                }
            }
            catch
            {
                boolReturn = false;
                if (oleDbConn != null)
                {
                    oleDbConn.Close();
                }
            }
            return boolReturn;
        }

        /// <summary>
        /// Null values, booleans and times are bound as VarChar, and every other parameter keeps
        /// its declared OleDbType. Example: a Boolean parameter holding TRUE is bound as VarChar,
        /// with its value unchanged.
        /// </summary>
        private OleDbType GetCorrectedOleDbType(ChangeParameterData changeParam)
        {
            OleDbType paramType = changeParam.ParameterOleDbType;

            if (changeParam.Value == DBNull.Value)
            {
                //null values are passed as VarChar
                paramType = OleDbType.VarChar;
            }
            else if (paramType == OleDbType.Boolean)
            {
                paramType = OleDbType.VarChar;
            }
            else if (paramType == OleDbType.DBTime)
            {
                paramType = OleDbType.VarChar;
            }

            return paramType;
        }

        /// <summary>
        /// Tries the Convert method that matches the parameter's OleDbType and discards the result.
        /// A throw means the value does not fit, so the method appends a message naming the value
        /// and type to errorMessage and returns false; DBNull always passes. Example: 300 for
        /// UnsignedTinyInt fails Convert.ToByte and appends: Value: '300' is not a valid entry for
        /// a column of data type UnsignedTinyInt.
        /// </summary>
        public bool CheckParameterDataConversion(ChangeParameterData changeParameter, ref string errorMessage)
        {
            bool goodConvert = true;
            if (changeParameter.Value == DBNull.Value)
            {
                return true;
            }
            // msg is built before the conversion so that the catch can report the type name
            // already reached, whichever conversion threw.
            string msg = "Value: '";
            try
            {
                msg += changeParameter.Value.ToString() + "' is not a valid entry for a column of data type ";
                OleDbType paramType = changeParameter.ParameterOleDbType;
                switch (paramType)
                {
                    case OleDbType.VarChar:
                    case OleDbType.Char:
                    case OleDbType.WChar:
                    case OleDbType.BSTR:
                    case OleDbType.LongVarChar:
                    case OleDbType.VarWChar:
                    case OleDbType.LongVarWChar:
                        msg += "String";
                        // Convert.ToString accepts any value, so string columns do not fail here.
                        System.Convert.ToString(changeParameter.Value);
                        break;
                    case OleDbType.SmallInt:
                        msg += "SmallInt";
                        System.Convert.ToInt16(changeParameter.Value);
                        break;
                    case OleDbType.Integer:
                        msg += "Integer";
                        System.Convert.ToInt32(changeParameter.Value);
                        break;
                    case OleDbType.Currency:
                    case OleDbType.Decimal:
                    case OleDbType.Numeric:
                    case OleDbType.VarNumeric:
                        msg += "Decimal";
                        System.Convert.ToDecimal(changeParameter.Value);
                        break;
                    case OleDbType.Date:
                    case OleDbType.DBDate:
                    case OleDbType.DBTimeStamp:
                    case OleDbType.Filetime:
                        msg += "DateTime";
                        System.Convert.ToDateTime(changeParameter.Value);
                        break;
                    case OleDbType.Double:
                        msg += "Double";
                        System.Convert.ToDouble(changeParameter.Value);
                        break;
                    // DBTime values are not converted here; GetCorrectedOleDbType binds them as
                    // VarChar.
                    case OleDbType.DBTime:
                        msg += "TimeSpan";
                        break;
                    case OleDbType.Single:
                        msg += "Single";
                        System.Convert.ToSingle(changeParameter.Value);
                        break;
                    case OleDbType.TinyInt:
                        msg += "TinyInt";
                        // TinyInt is checked against the signed range -128 to 127, and
                        // UnsignedTinyInt below against 0 to 255.
                        System.Convert.ToSByte(changeParameter.Value);
                        break;
                    case OleDbType.UnsignedTinyInt:
                        msg += "UnsignedTinyInt";
                        System.Convert.ToByte(changeParameter.Value);
                        break;
                    case OleDbType.UnsignedSmallInt:
                        msg += "UnsignedSmallInt";
                        System.Convert.ToUInt16(changeParameter.Value);
                        break;
                    case OleDbType.UnsignedInt:
                        msg += "UnsignedInt";
                        System.Convert.ToUInt32(changeParameter.Value);
                        break;
                    case OleDbType.BigInt:
                        msg += "BigInt";
                        System.Convert.ToInt64(changeParameter.Value);
                        break;
                    case OleDbType.UnsignedBigInt:
                        msg += "UnsignedBigInt";
                        System.Convert.ToUInt64(changeParameter.Value);
                        break;
                    // A Boolean passes when its value converts to a whole number, or when it reads
                    // TRUE or FALSE in any case: 1 and false pass, yes fails.
                    case OleDbType.Boolean:
                        msg += "Boolean";
                        try
                        {
                            Convert.ToInt64(changeParameter.Value);
                        }
                        catch
                        {
                            if (changeParameter.Value.ToString().ToUpper() == "TRUE" ||
                                changeParameter.Value.ToString().ToUpper() == "FALSE")
                            {
                                //good
                            }
                            else
                            {
                                throw new Exception();
                            }
                        }                        
                        break;
                    case OleDbType.Variant:
                    case OleDbType.Error:
                    case OleDbType.IUnknown:
                    case OleDbType.IDispatch:
                    // Variant, error and COM interface types, and any type not listed, pass
                    // without a check.
                    default:
                        //no conversion required
                        break;
                    // Binary values are not converted; they are only named in the message text.
                    case OleDbType.Binary:
                    case OleDbType.VarBinary:
                    case OleDbType.LongVarBinary:
                        //binary stored as string
                        msg += "Binary";
                        break;
                }
            }
            catch
            {
                goodConvert = false;
                errorMessage = errorMessage + msg + ".\n\n";
            }
            return goodConvert;
        }



    }
}
