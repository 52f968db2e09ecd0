/*
 * Builds a window whose column map is pre-filled from the Columns table, then runs it until Done
 * or Cancel closes it. Each entry of Columns becomes an available column of CUSTOMERS and a
 * mapping row to a CLIENT_-prefixed column of CLIENTS. The same entries, in the same order, feed
 * ColumnList and QueryColumns, which the two builder buttons pass to their dialogs. Every result
 * is printed to the console.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CustomControls;

namespace CustomControlsExample
{
    /// <summary>
    /// Maps the columns of a source table CUSTOMERS to a new table CLIENTS; Done prints the
    /// mapped rows. The buttons open the expression builder and the query builder on the same
    /// columns and print what they return.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Each entry is a name, a type code taken from ColumnMap.Sql_DataTypes, and a length. An
        /// entry's index i becomes ColumnID i + 1, ordinal i and row i of the views built below, so
        /// QueryColumns depends on this order matching the rows of ColumnList.
        /// </summary>
        static readonly object[][] Columns =
        {
            new object[] { "ID", (int)ColumnMap.Sql_DataTypes.SQL_INTEGER, 4 },
            new object[] { "NAME", (int)ColumnMap.Sql_DataTypes.SQL_VARCHAR, 30 },
            new object[] { "BORN", (int)ColumnMap.Sql_DataTypes.SQL_DATE, 10 },
        };

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for OLE features such as the clipboard,
        /// drag and drop and the common dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Must run before any control is created for the visual styles to apply to them.
            Application.EnableVisualStyles();
            Form form = new Form { Text = "CustomControls example", Size = new Size(820, 560) };
            // SourceTableID 1 is the TableID that each available row is given below.
            ColumnMap columnMap = new ColumnMap { Dock = DockStyle.Fill, TargetTableIsNew = true, CanModifySourceColumns = true, SourceTableID = 1 };
            for (int i = 0; i < Columns.Length; i++)
            {
                // Every column is added twice: as an available CUSTOMERS column and as a mapping
                // row. For i = 1 (NAME), that gives ColumnID 2, ordinal 1, and a row mapping NAME
                // VARCHAR 30 to CLIENT_NAME VARCHAR 30 with TargetTableOrder 1.
                ColumnMap.AvailableColumnsRow available = columnMap.NewAvailableColumnsRow();
                available.TableID = 1;
                available.TableName = "CUSTOMERS";
                available.ColumnID = i + 1;
                available.ColumnName = (string)Columns[i][0];
                available.ColumnDatatype = (int)Columns[i][1];
                available.ColumnLength = (int)Columns[i][2];
                available.ColumnOrdinal = i;
                columnMap.AddAvailableColumnsRow(available);

                ColumnMap.ColumnMapSourceRow row = columnMap.NewColumnMapSourceRow();
                row.SourceColumnID = i + 1;
                row.SourceColumnName = available.ColumnName;
                row.SourceColumnDatatype = available.ColumnDatatype;
                row.SourceColumnLength = available.ColumnLength;
                row.TargetColumnName = "CLIENT_" + available.ColumnName;
                row.TargetColumnDatatype = available.ColumnDatatype;
                row.TargetColumnLength = available.ColumnLength;
                row.TargetTableName = "CLIENTS";
                row.TargetTableOrder = i;
                columnMap.AddColumnMapSourceRow(row);
            }
            // Called once both row sets are filled, with the same source and target table names
            // that the rows carry.
            columnMap.SetupColumnMap("CUSTOMERS", "CLIENTS", false);
            columnMap.OnDoneClicked += () =>
            {
                // Prints one line per mapping row, for example NAME and its type name, an arrow,
                // then CLIENT_NAME and its type name. The stored int codes are turned back into
                // names by GetSQLDataTypeStringFromInt.
                foreach (DataRow row in columnMap.GetCopyOfColumnMapSource().Rows)
                {
                    Console.WriteLine("{0} {1} -> {2} {3}", row[ColumnMap.ColumnMap_SourceColumnName],
                        columnMap.GetSQLDataTypeStringFromInt((int)row[ColumnMap.ColumnMap_SourceColumnDatatype]),
                        row[ColumnMap.ColumnMap_TargetColumnName], columnMap.GetSQLDataTypeStringFromInt((int)row[ColumnMap.ColumnMap_TargetColumnDatatype]));
                }
                // Closing the main form ends Application.Run, so the program exits after printing.
                form.Close();
            };
            // Cancel closes the form without printing anything.
            columnMap.OnCancelClicked += form.Close;

            Button expression = new Button { Text = "Expression Builder...", Dock = DockStyle.Bottom };
            expression.Click += (s, e) =>
            {
                // Opens on the expression UCASE(NAME) AS UPPER_NAME over the three CUSTOMERS
                // columns of ColumnList.
                QUANOZOExpressionBuilder builder = new QUANOZOExpressionBuilder("UCASE(NAME) AS UPPER_NAME", ColumnList(), false, false, Point.Empty, -1, -1);
                builder.ShowDialog(form);
                // Output comes only when the dialog is confirmed, and the expression and its alias
                // come back as separate properties.
                if (!builder.ExpressionBuilderCanceled)
                {
                    Console.WriteLine("Expression: " + builder.ExpressionToReturnWithoutAlias + "  Alias: " + builder.ExpressionAlias);
                }
            };
            Button query = new Button { Text = "Query Builder...", Dock = DockStyle.Bottom };
            query.Click += (s, e) =>
            {
                // Gets the typed column view and the table list, so the catalog table is offered
                // alongside Sales.dbo.CUSTOMERS.
                QueryBuilder builder = new QueryBuilder(QueryColumns(), TableList(), "", new Point(10, 10), 700, 1000, "");
                // The two names given match the catalog and schema columns of TableList and
                // ColumnList.
                builder.SetQueryBuilderForExcelAddIn("CustomControls example", "TABLE_CATALOG", "TABLE_SCHEMA");
                builder.ShowDialog(form);
                // The query builder ends by hiding itself, after which Mono leaves this window
                // disabled and the keyboard focus with none of its controls.
                form.Enabled = true;
                query.Focus();
                if (!builder.QueryCancelled)
                {
                    Console.WriteLine("SQL: " + builder.SQLString);
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here, after SQLString has been read.
                builder.Dispose();
            };
            // The column map is added first, so it sits at the front of the z-order. Windows Forms
            // docks from the back, so query takes the bottom edge, expression sits above it, and
            // the map fills what is left.
            form.Controls.Add(columnMap);
            form.Controls.Add(expression);
            form.Controls.Add(query);
            // Blocks, pumping messages, until the form closes.
            Application.Run(form);
        }

        /// <summary>
        /// The tables and columns as the query builder takes them, with a catalog table of
        /// CONNXSCHEMA that only Show System Tables lists.
        /// </summary>
        static DataView TableList()
        {
            DataTable table = new DataTable();
            // DataColumnCollection.Add with only a name makes string columns, so every value in
            // this view is text.
            foreach (string name in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" }) table.Columns.Add(name);
            table.Rows.Add("Sales", "dbo", "CUSTOMERS", "TABLE");
            table.Rows.Add("CONNXSCHEMA", "dbo", "syscnxTables", "SYSTEM TABLE");
            return new DataView(table);
        }

        static DataView QueryColumns()
        {
            // ColumnList builds a fresh table on each call, so the columns added here don't reach
            // the view the expression builder gets.
            DataTable table = ColumnList().Table;
            table.Columns.Add("DATA_TYPE", typeof(int));
            table.Columns.Add("DataLength", typeof(int));
            table.Columns.Add("DataDbType", typeof(DbType));
            table.Columns.Add("IS_NULLABLE", typeof(bool));
            // Row i of ColumnList holds Columns[i], so each type code and length lands on the
            // right column. Every column gets DbType.String and is marked nullable whatever its
            // SQL type.
            for (int i = 0; i < Columns.Length; i++)
            {
                table.Rows[i]["DATA_TYPE"] = Columns[i][1];
                table.Rows[i]["DataLength"] = Columns[i][2];
                table.Rows[i]["DataDbType"] = DbType.String;
                table.Rows[i]["IS_NULLABLE"] = true;
            }
            return new DataView(table);
        }

        /// <summary>
        /// The columns as the builders take them: catalog, schema, table, column.
        /// </summary>
        static DataView ColumnList()
        {
            DataTable table = new DataTable();
            foreach (string name in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "COLUMN_NAME" }) table.Columns.Add(name);
            // One row per Columns entry, in order, all under Sales.dbo.CUSTOMERS, the same names
            // as the first row of TableList.
            foreach (object[] column in Columns) table.Rows.Add("Sales", "dbo", "CUSTOMERS", column[0]);
            return new DataView(table);
        }
    }
}
