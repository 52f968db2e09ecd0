/*
 * Unit tests for the in-memory edit-tracking classes. The row manager keeps original and new
 * column values for each sheet row. The source table schema is keyed by column ordinal, and a
 * table change holds separate, ordered select and modify parameters. The static mapping from SQL
 * type codes to OLE DB types and the string-type rules are also checked. No workbook or database
 * is involved: the objects are built directly and checked through their public getters.
 */
using System.Data.OleDb;
using ObmeVex.Classes;
using Xunit;
using SQLType = ObmeVex.Classes.AddInUtilities.SQLType;
using RowModificationType = ObmeVex.Classes.AddInUtilities.RowModificationType;

namespace ObmeVex.Tests
{
    public class DataStoreTests
    {
        [Fact]
        public void CurrentRowKeepsOriginalsAndRecordsEdits()
        {
            DataStoreRowManager manager = new DataStoreRowManager();
            Assert.False(manager.CurrentDataStoreRowExists());
            // Setting row 3 as current creates it, and the original values set next go to that
            // row.
            manager.SetCurrentDataStoreRow(3);
            manager.SetCurrentRowOriginalValue(2, "42");
            // Originals are set out of column order (2 before 1); the count of 2 below shows both
            // are kept.
            manager.SetCurrentRowOriginalValue(1, "Ann");

            Assert.True(manager.DataStoreRowIsCurrent(3));
            // The comparison is against the held original, so "42" matches and "43" differs.
            Assert.False(manager.NewColumnValueIsDifferentThenHoldValue(2, "42"));
            Assert.True(manager.NewColumnValueIsDifferentThenHoldValue(2, "43"));

            manager.RecordNewValueInCurrentDataStoreRow(2, "43", RowModificationType.Update);
            DataStoreRow row = manager.GetDataStoreRow(3);
            Assert.Equal(2, row.OriginalValuesCount);
            Assert.Equal(RowModificationType.Update, row.RowChangeType);
            // Column 1 was never edited, so its new value reports no change.
            Assert.False(row.GetNewValue(1).ValueHasChanged);
            Assert.Equal("43", row.GetNewValue(2).ToString());

            // Copying takes every new value, edited or not. Column 1 had no edit, so its original
            // "Ann" is replaced by an empty string, and the change flags are cleared.
            row.CopyAllNewValuesToOriginalValues();
            Assert.Equal("43", row.GetOriginalValue(2));
            Assert.Equal("", row.GetOriginalValue(1));
            Assert.False(row.GetNewValue(2).ValueHasChanged);
        }

        [Fact]
        public void RowDeleteRenumbersTheRowsBelow()
        {
            DataStoreRowManager manager = new DataStoreRowManager();
            foreach (int rowNumber in new[] { 2, 3, 4, 5 })
            {
                manager.SetCurrentDataStoreRow(rowNumber);
                manager.SetCurrentRowOriginalValue(1, "row" + rowNumber);
            }

            // Removing a row and renumbering the rows below are two separate calls; both are
            // needed for rows 4 and 5 to move up to 3 and 4.
            manager.RemoveDataStoreRow(3);
            manager.UpdateStoredRowsFromRowDelete(3);

            Assert.Equal("row2", manager.GetDataStoreRow(2).GetOriginalValue(1));
            Assert.Equal("row4", manager.GetDataStoreRow(3).GetOriginalValue(1));
            Assert.Equal("row5", manager.GetDataStoreRow(4).GetOriginalValue(1));
            Assert.False(manager.DataStoreRowExists(5));
            // Row 5 was current and moved up with its number.
            Assert.True(manager.DataStoreRowIsCurrent(4));
        }

        [Fact]
        public void SchemaLooksUpColumnsByOrdinal()
        {
            SourceTableSchema schema = new SourceTableSchema();
            // Types go in as integer SQLType codes and come back as the enum from
            // ColumnANSIDataType.
            schema.AddColumn(1, "NAME", (int)SQLType.SQL_VARCHAR);
            schema.AddColumn(2, "BORN", (int)SQLType.SQL_TYPE_DATE);
            Assert.Equal(2, schema.ColumnCount);
            Assert.Equal("BORN", schema.GetColumn(2).ColumnName);
            Assert.Equal(SQLType.SQL_VARCHAR, schema.ColumnANSIDataType(1));
            schema.Clear();
            Assert.Equal(0, schema.ColumnCount);
        }

        [Fact]
        public void ChangeKeepsParametersInOrder()
        {
            SQLTableChange change = new SQLTableChange(7);
            change.RowModType = RowModificationType.Delete;
            change.AddSelectParameter("@A", "1", OleDbType.Integer);
            change.AddSelectParameter("@B", "x", OleDbType.VarChar);
            // Select and modify parameters are kept in separate lists, so the repeated name "@B"
            // does not collide.
            change.AddModifyParameter("@B", "y", OleDbType.VarChar);
            Assert.Equal("Delete", change.RowModTypeDescription);
            Assert.Equal(2, change.SQLSelectParameterCount);
            // Index 1 is the second parameter added, which shows that insertion order is kept.
            Assert.Equal("@B", change.GetSelectParameter(1).Name);
            Assert.Equal("y", change.GetModifyParameter(0).Value);
            // A change built without an argument reports -1 as its ID.
            Assert.Equal(-1, new SQLTableChange().SQLTableChangeID);
        }

        /// <summary>
        /// These cases pin mappings that are not one to one: SQL_REAL and SQL_FLOAT both give
        /// Double, an interval type falls back to VarWChar, and a timestamp with offset gives
        /// DBTimeStamp.
        /// </summary>
        [Theory]
        [InlineData(SQLType.SQL_TYPE_DATE, OleDbType.DBDate)]
        [InlineData(SQLType.SQL_REAL, OleDbType.Double)]
        [InlineData(SQLType.SQL_FLOAT, OleDbType.Double)]
        [InlineData(SQLType.SQL_UNSIGNED_TINYINT_QUANOZO, OleDbType.UnsignedTinyInt)]
        [InlineData(SQLType.SQL_TINYINT, OleDbType.TinyInt)]
        [InlineData(SQLType.SQL_INTERVAL_DAY, OleDbType.VarWChar)]
        [InlineData(SQLType.SQL_SS_TIMESTAMPOFFSET, OleDbType.DBTimeStamp)]
        public void SqlTypesMapToOleDbTypes(SQLType sqlType, OleDbType expected)
        {
            Assert.Equal(expected, AddInUtilities.GetOleDbTypeFromAnsiSQLType(sqlType));
        }

        [Fact]
        public void StringTypeRulesDifferBetweenColumnsAndParameters()
        {
            // Columns and parameters judge strings differently: a CLOB column counts but a Unicode
            // VARCHAR column does not, while a LongVarWChar parameter counts and a BSTR parameter
            // does not.
            Assert.True(new ColumnInSheet("C", (int)SQLType.SQL_CLOB).ColumnIsString());
            Assert.False(new ColumnInSheet("C", (int)SQLType.SQL_UNICODE_VARCHAR).ColumnIsString());
            Assert.False(new ColumnInSheet("C", (int)SQLType.SQL_INTEGER).ColumnIsString());
            Assert.True(new ChangeParameterData("@C", "", OleDbType.LongVarWChar).ParameterIsStringType());
            Assert.False(new ChangeParameterData("@C", "", OleDbType.BSTR).ParameterIsStringType());
        }
    }
}
