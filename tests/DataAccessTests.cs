/*
 * Tests the data access layer against databases and connection files written by TestData, which
 * xUnit creates fresh for each test. A connection file is parsed into ODCFileAvailable, and
 * DataAccess opens it to fill a SourceTableSchema and count rows. CreateSQLStatments must then run
 * before the insert, update, delete and select prefixes are used. Each change is an SQLTableChange
 * whose positional parameters follow the ? marks in its statements. Each change runs inside a
 * transaction that the test commits or rolls back before checking the database directly.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using ObmeVex.Classes;
using Xunit;
using SQLType = ObmeVex.Classes.AddInUtilities.SQLType;
using RowModificationType = ObmeVex.Classes.AddInUtilities.RowModificationType;

namespace ObmeVex.Tests
{
    public class DataAccessTests
    {
        private readonly TestData _data = new TestData();
        /// <summary>
        /// Three-part name with each part in double quotes, used both as the file's command text
        /// and in the expected insert statement.
        /// </summary>
        private const string CustomersTable = "\"Sales\".\"dbo\".\"CUSTOMERS\"";

        /// <summary>
        /// Writes a single-table connection file, opens it and builds the statements. The error
        /// text is passed as the assert message, so a failed open shows its reason.
        /// </summary>
        private DataAccess OpenCustomers(out SourceTableSchema schema)
        {
            DataAccess dataAccess = new DataAccess(true);
            ODCFileAvailable odc = new ODCFileAvailable(_data.WriteOdc("Customers.odc", "Customers", CustomersTable));
            schema = new SourceTableSchema();
            string error = "";
            Assert.True(dataAccess.OpenConnectionToTable(odc, ref schema, ref error), error);
            dataAccess.CreateSQLStatments(schema);
            return dataAccess;
        }

        [Fact]
        public void TableConnectionReadsColumnsInOrderAndCountsRows()
        {
            SourceTableSchema schema;
            DataAccess dataAccess = OpenCustomers(out schema);
            // Schema columns are numbered from 1, in table order; column 3 is BORN and column 5 is
            // LEVEL.
            Assert.Equal(5, schema.ColumnCount);
            Assert.Equal(new[] { "ID", "NAME", "BORN", "BALANCE", "LEVEL" },
                new[] { 1, 2, 3, 4, 5 }.Select(i => schema.GetColumn(i).ColumnName));
            Assert.Equal(SQLType.SQL_TYPE_DATE, schema.ColumnANSIDataType(3));
            Assert.Equal(SQLType.SQL_UNSIGNED_TINYINT_QUANOZO, schema.ColumnANSIDataType(5));
            Assert.Equal(3, dataAccess.RowCount);
            // The insert names every column in schema order with one positional ? each, so
            // parameters must be added in that order.
            Assert.Equal("INSERT INTO " + CustomersTable + " (ID, NAME, BORN, BALANCE, LEVEL) VALUES (?, ?, ?, ?, ?)", dataAccess.SQLInsertTableStatement);
        }

        [Fact]
        public void SelectConnectionEditsThroughItsOneTable()
        {
            ODCFileAvailable odc = new ODCFileAvailable(_data.WriteOdc("Select.odc", "Rich", "SELECT ID, NAME FROM Sales.dbo.CUSTOMERS WHERE BALANCE > 1"));
            // A SELECT as command text marks the file as a select connection rather than a single
            // table.
            Assert.Equal(ODCFileAvailable.TypeOfODCConnection.SelectStatement, odc.ODCConnectionType);
            DataAccess dataAccess = new DataAccess(true);
            // A select over one table with no aggregate qualifies for editing, and the table it
            // reads is taken from its FROM clause.
            Assert.True(dataAccess.ODCFileCanBeUsedForEdit(odc));
            Assert.Equal("Sales.dbo.CUSTOMERS", odc.TableNameForSelectODCThatCanBeUsedForEdit);
            SourceTableSchema schema = new SourceTableSchema();
            string error = "";
            Assert.True(dataAccess.OpenConnectionToTable(odc, ref schema, ref error), error);
            // The schema holds only the two selected columns, and the count of 2 reflects the
            // WHERE filter rather than the table's three rows.
            Assert.Equal(2, schema.ColumnCount);
            Assert.Equal(SQLType.SQL_INTEGER, schema.ColumnANSIDataType(1));
            Assert.Equal(SQLType.SQL_VARCHAR, schema.ColumnANSIDataType(2));
            Assert.Equal(2, dataAccess.RowCount);
        }

        [Fact]
        public void OnePartTableNameInAFileWithoutCatalogIsReadAndCounted()
        {
            string path = _data.WriteOdc("Plain.odc", "Plain", "CUSTOMERS");
            // Drops the Catalog meta line, so the file names the table by one part only with no
            // catalog to qualify it.
            System.IO.File.WriteAllLines(path, System.IO.File.ReadAllLines(path).Where(line => !line.StartsWith("<meta name=Catalog")));
            ODCFileAvailable odc = new ODCFileAvailable(path);
            Assert.Equal("CUSTOMERS", odc.TableSaved);
            DataAccess dataAccess = new DataAccess(true);
            SourceTableSchema schema = new SourceTableSchema();
            string error = "";
            Assert.True(dataAccess.OpenConnectionToTable(odc, ref schema, ref error), error);
            Assert.Equal(3, dataAccess.RowCount);
        }

        [Fact]
        public void MissingDictionaryFailsTheOpenWithItsReason()
        {
            ODCFileAvailable odc = new ODCFileAvailable(_data.WriteOdc("Customers.odc", "Customers", CustomersTable));
            // With the dictionary file gone, the open returns false and the error names both the
            // failure and the dictionary file.
            System.IO.File.Delete(_data.Dictionary);
            SourceTableSchema schema = new SourceTableSchema();
            string error = "";
            Assert.False(new DataAccess(true).OpenConnectionToTable(odc, ref schema, ref error));
            Assert.Contains("Connection Failed", error);
            Assert.Contains("Main.cdd", error);
        }

        [Theory]
        [InlineData("SELECT NAME, ORDER_ID FROM Sales.dbo.CUSTOMERS, Archive.dbo.ORDERS WHERE ID = CUSTOMER_ID")]
        [InlineData("SELECT NAME, COUNT(*) FROM Sales.dbo.CUSTOMERS GROUP BY NAME")]
        [InlineData("SELECT COUNT(*) FROM Sales.dbo.CUSTOMERS")]
        public void JoinsAndAggregatesCannotBeEdited(string select)
        {
            // A placeholder for the ref output. Only the false result is checked, for a join of
            // two tables, a GROUP BY and an aggregate without one.
            string table = "unset";
            Assert.False(new DataAccess(false).ODCFileCanBeUsedForEdit(_data.ConnectionString, select, ref table));
        }

        /// <summary>
        /// Builds an update whose modify parameters are the new NAME followed by ID, NAME and BORN,
        /// matching the four ? marks in order. The same three where values go to the select that
        /// first locates the row, each given as a string with its OLE DB type.
        /// </summary>
        private SQLTableChange Update(DataAccess dataAccess, string newName, string whereName, string whereBorn)
        {
            SQLTableChange change = new SQLTableChange(1) { RowModType = RowModificationType.Update };
            change.SQLModifyStatement = dataAccess.SQLUpdateTablePreStatement + "NAME=? WHERE ID=? AND NAME=? AND BORN=?";
            change.SQLSelectStatement = dataAccess.SQLSelectRowPreStatement + "WHERE ID=? AND NAME=? AND BORN=?";
            change.AddModifyParameter("@NAME", newName, OleDbType.VarChar);
            // Adds the where values to both parameter lists in one loop, so their order is the
            // same in each.
            foreach (Action<string, object, OleDbType> add in new Action<string, object, OleDbType>[] { change.AddSelectParameter, change.AddModifyParameter })
            {
                add("@ID", "1", OleDbType.Integer);
                add("@NAME", whereName, OleDbType.VarChar);
                add("@BORN", whereBorn, OleDbType.DBDate);
            }
            return change;
        }

        [Fact]
        public void UpdateFindsItsRowByTheValuesReadAndRollsBack()
        {
            SourceTableSchema schema;
            DataAccess dataAccess = OpenCustomers(out schema);
            string error = "";
            dataAccess.BeginTransaction();
            // The where values match row 1, so the update succeeds, and after the rollback the
            // stored name is unchanged.
            Assert.True(dataAccess.UpdateRowInDatabase(Update(dataAccess, "Anna", "Ann", "3/15/1980"), ref error), error);
            dataAccess.RollbackTransaction();
            Assert.Equal("Ann", _data.Scalar("Sales.db", "SELECT NAME FROM CUSTOMERS WHERE ID = 1"));

            dataAccess.BeginTransaction();
            // A where name that matches no row makes the update fail with the refresh message, and
            // nothing is changed.
            Assert.False(dataAccess.UpdateRowInDatabase(Update(dataAccess, "Anna", "Zed", "3/15/1980"), ref error));
            Assert.Equal("No rows found, try refreshing data in excel grid.", error);
            dataAccess.CommitTransaction();

            // Inserts a second row with ID 1 and the same name and birth date, so the where clause
            // now matches two rows and the update is refused.
            _data.Run("Sales.db", "INSERT INTO CUSTOMERS VALUES (1, 'Ann', '1980-03-15', 1, 1, 9)");
            dataAccess.BeginTransaction();
            Assert.False(dataAccess.UpdateRowInDatabase(Update(dataAccess, "Anna", "Ann", "1980-03-15"), ref error));
            Assert.StartsWith("This modification would cause changes to more than just one row", error);
            dataAccess.RollbackTransaction();
        }

        [Fact]
        public void InsertAndDeleteCommitAndABadValueRunsNoSql()
        {
            SourceTableSchema schema;
            DataAccess dataAccess = OpenCustomers(out schema);
            SQLTableChange insert = new SQLTableChange(1) { RowModType = RowModificationType.Insert, SQLModifyStatement = dataAccess.SQLInsertTableStatement };
            insert.AddModifyParameter("@ID", "4", OleDbType.Integer);
            insert.AddModifyParameter("@NAME", "Dee", OleDbType.VarChar);
            // DBNull leaves BORN empty; 2.75 is a decimal, and 250 fits the unsigned tinyint range
            // of 0 to 255.
            insert.AddModifyParameter("@BORN", DBNull.Value, OleDbType.DBDate);
            insert.AddModifyParameter("@BALANCE", "2.75", OleDbType.Decimal);
            insert.AddModifyParameter("@LEVEL", "250", OleDbType.UnsignedTinyInt);
            SQLTableChange delete = new SQLTableChange(2) { RowModType = RowModificationType.Delete };
            // The delete locates row 3 by ID and BALANCE through the select first, with the same
            // two values in both parameter lists.
            delete.SQLModifyStatement = dataAccess.SQLDeleteRowPreStatement + "WHERE ID=? AND BALANCE=?";
            delete.SQLSelectStatement = dataAccess.SQLSelectRowPreStatement + "WHERE ID=? AND BALANCE=?";
            foreach (Action<string, object, OleDbType> add in new Action<string, object, OleDbType>[] { delete.AddSelectParameter, delete.AddModifyParameter })
            {
                add("@ID", "3", OleDbType.Integer);
                add("@BALANCE", "7.25", OleDbType.Decimal);
            }
            string error = "";
            dataAccess.BeginTransaction();
            Assert.True(dataAccess.InsertRowIntoDatabase(insert, ref error), error);
            Assert.True(dataAccess.DeleteRowInDatabase(delete, ref error), error);
            dataAccess.CommitTransaction();
            Assert.Equal("Dee", _data.Scalar("Sales.db", "SELECT NAME FROM CUSTOMERS WHERE ID = 4"));
            // After the commit the new row exists and row 3 is gone. COUNT comes back as a long,
            // hence 0L.
            Assert.Equal(0L, _data.Scalar("Sales.db", "SELECT COUNT(*) FROM CUSTOMERS WHERE ID = 3"));

            SQLTableChange bad = new SQLTableChange(3) { RowModType = RowModificationType.Insert, SQLModifyStatement = dataAccess.SQLInsertTableStatement };
            // Both bad values are reported in one error text: five is not an integer and 300 is
            // above 255. Every parameter is checked before the call returns false.
            bad.AddModifyParameter("@ID", "five", OleDbType.Integer);
            foreach (string column in new[] { "@NAME", "@BORN", "@BALANCE" }) bad.AddModifyParameter(column, DBNull.Value, OleDbType.VarChar);
            bad.AddModifyParameter("@LEVEL", "300", OleDbType.UnsignedTinyInt);
            error = "";
            dataAccess.BeginTransaction();
            Assert.False(dataAccess.InsertRowIntoDatabase(bad, ref error));
            dataAccess.RollbackTransaction();
            Assert.Contains("Value: 'five' is not a valid entry for a column of data type Integer", error);
            Assert.Contains("Value: '300' is not a valid entry for a column of data type UnsignedTinyInt", error);
            // Three rows before, plus one inserted and one deleted, leaves the count at 3 after
            // the failed insert is rolled back.
            Assert.Equal(3L, _data.Scalar("Sales.db", "SELECT COUNT(*) FROM CUSTOMERS"));
        }

        [Fact]
        public void OdcFileIsReadTagByTag()
        {
            // Each property comes from its own tag in the written file, including the connection
            // string, dictionary path and login fields, and each matches what TestData wrote.
            ODCFileAvailable odc = new ODCFileAvailable(_data.WriteOdc("Customers.odc", "Customers", CustomersTable));
            Assert.Equal("Customers", odc.FriendlyName);
            Assert.Equal("Customers of the shop", odc.Description);
            Assert.Equal("Table", odc.CommandType);
            Assert.Equal(CustomersTable, odc.CommandText);
            Assert.Equal(ODCFileAvailable.TypeOfODCConnection.SingleTable, odc.ODCConnectionType);
            Assert.Equal("CUSTOMERS", odc.TableSaved);
            Assert.Equal("Sales", odc.CatalogSaved);
            Assert.True(odc.QUANOZOConnStringFound);
            Assert.Equal(_data.ConnectionString, odc.ConnectionString);
            Assert.Equal(_data.Dictionary, odc.DataDictionaryPathAndName);
            Assert.Equal("ann", odc.Username);
            Assert.Equal("secret", odc.Password);
        }
    }
}
