/*
 * Exercises two WinForms controls through their named child controls and checks their public
 * results. Each expression builder test opens a modal dialog over a two-column view of one table.
 * It acts on the dialog in a callback while it is shown, then reads the alias, expression and
 * cancel state after it closes. The column map tests get a fresh form and map for each test, since
 * xUnit creates a new class instance per test. They seed three columns that are both available and
 * mapped, then move, add, delete and retype rows, checking the copied source table and the grid
 * text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CustomControls;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace ObmeVex.Tests
{
    public class ExpressionBuilderTests
    {
        /// <summary>
        /// Builds the column list the builder offers: a schema-style table with catalog, schema,
        /// table and column name, holding two columns of one table, wrapped in a view.
        /// </summary>
        private static DataView Columns()
        {
            DataTable table = new DataTable();
            foreach (string name in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "COLUMN_NAME" }) table.Columns.Add(name);
            table.Rows.Add("Sales", "dbo", "CUSTOMERS", "ID");
            table.Rows.Add("Sales", "dbo", "CUSTOMERS", "NAME");
            return new DataView(table);
        }

        /// <summary>
        /// Runs act against the dialog while it is shown. ShowDialog blocks until the dialog
        /// closes, so the returned builder is read only after the callback has pressed Done or
        /// Cancel.
        /// </summary>
        private static QUANOZOExpressionBuilder Open(string expression, Action<QUANOZOExpressionBuilder> act)
        {
            QUANOZOExpressionBuilder builder = new QUANOZOExpressionBuilder(expression, Columns(), false, true, Point.Empty, -1, -1);
            Ui.OnShown<QUANOZOExpressionBuilder>(act);
            builder.ShowDialog();
            return builder;
        }

        [Fact]
        public void DoneSplitsTheExpressionFromItsAlias()
        {
            // Done on an unchanged expression splits it at AS: the part before becomes
            // ExpressionToReturnWithoutAlias and the part after becomes the alias.
            QUANOZOExpressionBuilder builder = Open("UCASE(NAME) AS UPPER_NAME", b => Ui.Click(b, "btnDone"));
            Assert.False(builder.ExpressionBuilderCanceled);
            Assert.Equal("UCASE(NAME)", builder.ExpressionToReturnWithoutAlias);
            Assert.Equal("UPPER_NAME", builder.ExpressionAlias);

            builder = Open("UCASE(NAME) AS UPPER_NAME", b =>
            {
                RichTextBox alias = Ui.Find<RichTextBox>(b, "txtAlias");
                // OnEnter is protected, so reflection raises the alias box's Enter event as
                // focusing it would, letting the builder react to entry before the text is
                // replaced.
                typeof(Control).GetMethod("OnEnter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(alias, new object[] { EventArgs.Empty });
                // The alias is typed with a leading AS. The asserts expect the alias without it,
                // and the full expression rebuilt as expression, AS, alias.
                alias.Text = "AS UPPER";
                Ui.Click(b, "btnDone");
            });
            Assert.Equal("UCASE(NAME) AS UPPER", builder.ExpressionToReturn);
            Assert.Equal("UPPER", builder.ExpressionAlias);
        }

        [Fact]
        public void ArgumentMissingFromTheTextBeforeTheOneEditedLeavesTheExpression()
        {
            string error = null, expression = null;
            Open("LOCATE('x')", b =>
            {
                RichTextBox text = Ui.Find<RichTextBox>(b, "txtExpression");
                // Caret index 8 lands inside the quoted argument of LOCATE('x'), so the grid lists
                // that call's arguments.
                text.Select(8, 0);
                UltraGrid grid = Ui.Find<UltraGrid>(b, "dgrdExpressionValues");
                // Row 2 is the third argument, while the text holds only the first. Editing it
                // must neither change the text nor report an error.
                grid.ActiveCell = grid.Rows[2].Cells["Value"];
                grid.PerformAction(UltraGridAction.EnterEditMode);
                // Anything the guard reports is kept in error, which the test expects to stay
                // null. The guard is stopped right after the edit so that the Cancel click below
                // is not caught.
                Timer guard = Ui.OnMessage(DialogResult.OK, shown => error = shown);
                grid.EditingControl.Text = "1";
                guard.Stop();
                expression = text.Text;
                Ui.Click(b, "btnCancel");
            });
            Assert.Null(error);
            Assert.Equal("LOCATE('x')", expression);
        }

        [Fact]
        public void QuotedTextWithCommasParenthesesAndAsStaysOneArgument()
        {
            string[] arguments = null;
            QUANOZOExpressionBuilder builder = Open("CONCAT('x AS y, (z)', NAME) AS LABEL", b =>
            {
                // Index 9 falls inside the quoted first argument, which places the caret within
                // the CONCAT call.
                Ui.Find<RichTextBox>(b, "txtExpression").Select(9, 0);
                UltraGrid grid = Ui.Find<UltraGrid>(b, "dgrdExpressionValues");
                // Reads every argument row's Value text, trimmed, in grid order.
                arguments = Enumerable.Range(0, grid.Rows.Count).Select(i => grid.Rows[i].Cells["Value"].Text.Trim()).ToArray();
                Ui.Click(b, "btnDone");
            });
            // The quoted text keeps its comma, parentheses and AS as one argument, and the alias
            // split ignores the AS inside the quotes.
            Assert.Equal(new[] { "'x AS y, (z)'", "NAME" }, arguments);
            Assert.Equal("CONCAT('x AS y, (z)', NAME)", builder.ExpressionToReturnWithoutAlias);
            Assert.Equal("LABEL", builder.ExpressionAlias);
        }

        [Fact]
        public void FunctionChosenInTheTreeIsAddedWithItsArguments()
        {
            QUANOZOExpressionBuilder builder = Open("", b =>
            {
                UltraTree tree = Ui.Find<UltraTree>(b, "treeQUANOZOFunctions");
                // Functions sit one level below the tree's top nodes, so the search flattens only
                // that level and takes the first node named LEFT.
                tree.ActiveNode = tree.Nodes.SelectMany(n => n.Nodes).First(n => n.Text == "LEFT");
                UltraGrid grid = Ui.Find<UltraGrid>(b, "dgrdExpressionValues");
                grid.Rows[0].Cells["Value"].Value = "NAME";
                grid.Rows[1].Cells["Value"].Value = "3";
                Ui.Click(b, "btnAddFuncToText");
                Ui.Find<RichTextBox>(b, "txtAlias").Text = "INITIALS";
                Ui.Click(b, "btnDone");
            });
            // The inserted call is formatted with spaces inside the parentheses and a comma and
            // space between arguments.
            Assert.Equal("LEFT ( NAME, 3 )", builder.ExpressionToReturnWithoutAlias);
            Assert.Equal("INITIALS", builder.ExpressionAlias);
        }

        [Fact]
        public void CancelLeavesTheBuilderCancelled()
        {
            Assert.True(Open("NAME AS N", b => Ui.Click(b, "btnCancel")).ExpressionBuilderCanceled);
        }
    }

    public class ColumnMapTests
    {
        private readonly Form _form = new Form();
        /// <summary>
        /// Maps to a new target table with editable source columns, all drawn from source table 1.
        /// </summary>
        private readonly ColumnMap _map = new ColumnMap { Dock = DockStyle.Fill, TargetTableIsNew = true, CanModifySourceColumns = true, SourceTableID = 1 };

        /// <summary>
        /// Seeds ID, NAME and BORN both as available columns of CUSTOMERS and as mapped rows with
        /// T_ target names. They get target order 0, 1, 2 and lengths 10, 20 and 30.
        /// </summary>
        public ColumnMapTests()
        {
            string[] names = { "ID", "NAME", "BORN" };
            int[] types = { 4, 12, 9 };
            for (int i = 0; i < names.Length; i++)
            {
                ColumnMap.AvailableColumnsRow available = _map.NewAvailableColumnsRow();
                available.TableID = 1;
                available.TableName = "CUSTOMERS";
                available.ColumnName = names[i];
                available.ColumnDatatype = types[i];
                available.ColumnLength = 10 * (i + 1);
                _map.AddAvailableColumnsRow(available);
                ColumnMap.ColumnMapSourceRow row = _map.NewColumnMapSourceRow();
                row.SourceColumnName = names[i];
                row.SourceColumnDatatype = types[i];
                row.TargetColumnName = "T_" + names[i];
                row.TargetTableOrder = i;
                _map.AddColumnMapSourceRow(row);
            }
            _form.Controls.Add(_map);
            // The form is shown before SetupColumnMap, and DoEvents then runs pending window
            // messages before any test reads the grid.
            _form.Show();
            _map.SetupColumnMap("CUSTOMERS", "CLIENTS", false);
            Application.DoEvents();
        }

        private string[] SourceNames()
        {
            // Reads SourceColumnName from a copy of the map's source table, in row order, so
            // asserts see the order the buttons produced.
            return _map.GetCopyOfColumnMapSource().Rows.Cast<DataRow>().Select(r => r[ColumnMap.ColumnMap_SourceColumnName].ToString()).ToArray();
        }

        [Fact]
        public void DataTypeCodesHaveNames()
        {
            Assert.Equal("INTEGER", _map.GetSQLDataTypeStringFromInt(4));
            Assert.Equal("VARCHAR", _map.GetSQLDataTypeStringFromInt(12));
            // A code with no name, such as 4711, maps to UNKNOWN.
            Assert.Equal("UNKNOWN", _map.GetSQLDataTypeStringFromInt(4711));
            UltraGrid grid = _map.ColumnMapUltraGrid;
            // The grid's datatype column shows the name for the stored code 12, not the number.
            Assert.Equal("VARCHAR", grid.Rows[1].Cells[ColumnMap.ColumnMap_SourceColumnDatatype].Text);
        }

        [Fact]
        public void RowsMoveUpAndDownAndDeleteRenumbers()
        {
            UltraGrid grid = _map.ColumnMapUltraGrid;
            // Trace: moving row 0 down turns ID, NAME, BORN into NAME, ID, BORN, and the active
            // row follows ID to index 1. The next down then up moves ID to index 2 and back,
            // restoring that order.
            grid.Rows[0].Activate();
            Ui.Click(_map, "btnMoveRowDown");
            Assert.Equal(new[] { "NAME", "ID", "BORN" }, SourceNames());
            Assert.Equal(1, grid.ActiveRow.Index);
            Ui.Click(_map, "btnMoveRowDown");
            Ui.Click(_map, "btnMoveRowUp");
            Assert.Equal(new[] { "NAME", "ID", "BORN" }, SourceNames());

            // Deleting NAME at index 0 leaves ID and BORN. The asserts expect their target orders
            // renumbered to 0 and 1 with no gap.
            grid.Rows[0].Activate();
            Ui.Click(_map, "btnDeleteRow");
            Assert.Equal(new[] { "ID", "BORN" }, SourceNames());
            Assert.Equal(new[] { 0, 1 }, _map.GetCopyOfColumnMapSource().Rows.Cast<DataRow>().Select(r => (int)r[ColumnMap.ColumnMap_TargetTableOrder]));
        }

        [Fact]
        public void RowsAddedToAnEmptyMapAreNumberedFromZeroAndMove()
        {
            // A separate map with no rows replaces the seeded one on the form, so the add button
            // starts from empty.
            ColumnMap map = new ColumnMap { Dock = DockStyle.Fill, TargetTableIsNew = true, CanModifySourceColumns = true, SourceTableID = 1 };
            _form.Controls.Clear();
            _form.Controls.Add(map);
            map.SetupColumnMap("CUSTOMERS", "CLIENTS", false);
            Ui.Click(map, "btnAddRow");
            Ui.Click(map, "btnAddRow");
            map.ColumnMapUltraGrid.Rows[0].Activate();
            Ui.Click(map, "btnMoveRowDown");
            // After the two added rows are swapped, the orders still read 0 and 1 in row order.
            Assert.Equal(new[] { 0, 1 }, map.GetCopyOfColumnMapSource().Rows.Cast<DataRow>().Select(r => (int)r[ColumnMap.ColumnMap_TargetTableOrder]));
        }

        [Fact]
        public void RowsOfAnotherSourceTableAreDeleted()
        {
            // PRICE is not among the available columns of CUSTOMERS, so deleting rows not in that
            // source table removes only this row.
            ColumnMap.ColumnMapSourceRow stray = _map.NewColumnMapSourceRow();
            stray.SourceColumnName = "PRICE";
            _map.AddColumnMapSourceRow(stray);
            _map.DeleteColumnMapSourceRowsNotInSourceTable("CUSTOMERS");
            Assert.Equal(new[] { "ID", "NAME", "BORN" }, SourceNames());
        }

        [Fact]
        public void SourceColumnTypedIntoANewRowTakesItsTypeFromTheAvailableColumns()
        {
            // Adds a fourth row, at index 3, after the three seeded ones.
            Ui.Click(_map, "btnAddRow");
            UltraGrid grid = _map.ColumnMapUltraGrid;
            grid.ActiveCell = grid.Rows[3].Cells[ColumnMap.ColumnMap_SourceColumnName];
            grid.PerformAction(UltraGridAction.EnterEditMode);
            // Typing a source column name into the editor looks the name up among the available
            // columns. NAME has type 12 and length 10 * (1 + 1) = 20, which the new row takes, and
            // the grid shows VARCHAR.
            grid.EditingControl.Text = "NAME";
            DataRow added = _map.GetCopyOfColumnMapSource().Rows[3];
            Assert.Equal(12, added[ColumnMap.ColumnMap_SourceColumnDatatype]);
            Assert.Equal(20, added[ColumnMap.ColumnMap_SourceColumnLength]);
            Assert.Equal("VARCHAR", grid.Rows[3].Cells[ColumnMap.ColumnMap_SourceColumnDatatype].Text);
        }
    }
}
