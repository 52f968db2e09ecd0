/*
 * End-to-end tests of editing a database table from a worksheet. Each test gets a fresh fixture
 * that has already loaded CUSTOMERS into a protected sheet through the task pane. Tests type into
 * cells, then drive the Show Changes dialog to list, commit, skip, export or revert the pending
 * changes. ShowChanges registers a handler for the dialog, reads its grid as pipe-joined strings
 * and closes it with OK. Table reads the SQLite file directly, so the database state is checked
 * independently of the add-in.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObmeVex.Forms;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace ObmeVex.Tests
{
    public class EditingTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own fixture,
        /// which Dispose releases.
        /// </summary>
        private readonly AddInFixture _addIn = new AddInFixture();
        private readonly DataTaskPane _pane;

        /// <summary>
        /// Customers loaded for editing through the pane's Edit Data tab: a table connection.
        /// </summary>
        public EditingTests()
        {
            _pane = _addIn.LoadCustomersForEditing();
        }

        public void Dispose() { _addIn.Dispose(); }

        private Excel.Worksheet Sheet { get { return _addIn.Sheet; } }

        private void Select(Excel.Range range) { Sheet.Select(range); }

        private void Type(int row, int column, string text)
        {
            // The cell is selected before typing, as a user would do; the assert requires
            // Sheet.Type to report success.
            Excel.Range cell = Sheet.Cells[row, column];
            Select(cell);
            Assert.True(Sheet.Type(cell, text));
        }

        private string Table(string where = "")
        {
            // Opens Sales.db directly so the asserts see only what was really committed.
            using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + Path.Combine(_addIn.Data.Folder, "Sales.db")))
            {
                connection.Open();
                // Ordering by ID, then NAME, keeps the string stable; Ann's row, for example,
                // reads "1|Ann|1980-03-15|12.5|200".
                var reader = new Mono.Data.Sqlite.SqliteCommand("SELECT ID, NAME, BORN, BALANCE, LEVEL FROM CUSTOMERS " + where + " ORDER BY ID, NAME", connection).ExecuteReader();
                var rows = new System.Collections.Generic.List<string>();
                while (reader.Read()) rows.Add(string.Join("|", Enumerable.Range(0, 5).Select(i => reader.IsDBNull(i) ? "" : reader.GetValue(i) is DateTime ? ((DateTime)reader.GetValue(i)).ToString("yyyy-MM-dd") : Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture))));
                return string.Join(";", rows);
            }
        }

        [Fact]
        public void LoadingForEditingFormatsAndProtectsTheSheet()
        {
            // Row 1 holds the headers and data starts at row 2, so row 4 is customer 3, whose null
            // BORN shows as empty.
            Assert.Equal("ID|NAME|BORN|BALANCE|LEVEL", _addIn.Row(1, 5));
            Assert.Equal("3|Cy||7.25|3", _addIn.Row(4, 5));
            // Row 5, the first empty row under the three customers, is bordered on top and bottom.
            Assert.Equal(Excel.XlLineStyle.xlContinuous, Sheet.Cells[5, 1].Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle);
            Assert.Equal(Excel.XlLineStyle.xlContinuous, Sheet.Cells[5, 5].Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle);
            Assert.Equal("mm/dd/yyyy", Sheet.Cells[2, 3].NumberFormat);
            Assert.True(Sheet.ProtectContents);
            // The header is locked, data cells are unlocked, row 5 is unlocked even in column 9,
            // and row 6 below it is locked.
            Assert.Equal(new object[] { true, false, false, true }, new[] { Sheet.Cells[1, 1].Locked, Sheet.Cells[2, 1].Locked, Sheet.Cells[5, 9].Locked, Sheet.Cells[6, 1].Locked });
            Assert.True(Ui.Find<Control>(_pane, "lblCurrentlyInEditMode").Visible);
            // While a sheet is in edit mode, the connection buttons are disabled and the change
            // buttons are enabled.
            Assert.Equal(new[] { false, false, true, true }, new[] { "btnPaneEditDataUseExistingConnection", "btnPaneEditDataCreateNewConnection", "btnShowChanges", "btnRevertChanges" }.Select(n => Ui.IsEnabled(Ui.Find<Control>(_pane, n))));
        }

        /// <summary>
        /// Opens Show Changes from the pane, hands its grid to act and closes it with OK.
        /// </summary>
        private string[] ShowChanges(Action<ChangesDisplay> act)
        {
            string[] rows = null;
            // The rows are captured inside the shown-handler and returned only after Ui.Run has
            // finished the button click.
            Ui.OnShown<ChangesDisplay>(d =>
            {
                act(d);
                DataGridView grid = Ui.Find<DataGridView>(d, "dgrdResults");
                // Each grid row becomes "order|type|result|row|error", which is the shape the
                // asserts compare against.
                rows = grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", new[] { "ChangeOrder", "SQLModType", "ChangeResult", "RowAffected", "ErrorMessage" }.Select(c => Convert.ToString(r.Cells[c].Value)))).ToArray();
                Ui.Click(d, "btnOK");
            });
            Ui.Run(() => Ui.Click(_pane, "btnShowChanges"));
            return rows;
        }

        [Fact]
        public void UpdateInsertAndDeleteAreCommittedTogether()
        {
            // Editing two cells of Ann's row makes one update change listing both columns.
            Type(2, 2, "Anna");
            Type(2, 3, "04/01/1981");
            Select(Sheet.Cells[3, 1]);
            // Filling bordered row 5 column by column makes an insert of customer 4.
            foreach (var value in new[] { "4", "Dee", "12/24/1990", "1.5", "9" }.Select((text, i) => new { text, column = i + 1 }))
            {
                Type(5, value.column, value.text);
            }
            Select(Sheet.Cells[2, 1]);
            // Once the insert row is used, the border moves down to row 6.
            Assert.Equal(Excel.XlLineStyle.xlContinuous, Sheet.Cells[6, 1].Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle);
            Select(Sheet.Rows[3]);
            // Clearing the whole of row 3 deletes Bob; the rows below shift up, so Cy is now row 3
            // and Dee row 4.
            Assert.True(Sheet.Type(Sheet.Rows[3], ""));
            Assert.Equal("3|Cy||7.25|3", _addIn.Row(3, 5));
            Assert.Equal("4|Dee|12/24/1990|1.5|9", _addIn.Row(4, 5));

            string[] pending = ShowChanges(d => { });
            // Changes are listed in the order they were made. An update shows the changed columns
            // in parentheses, followed by the original row.
            Assert.Equal(new[] { "1|Update||(NAME=Anna, BORN=04/01/1981)   Row Changed: 1, Ann, 03/15/1980, 12.5, 200|", "2|Insert||4, Dee, 12/24/1990, 1.5, 9|", "3|Delete||2, Bob, 11/02/1975, 0, 1|" }, pending);
            string[] results = ShowChanges(d => Ui.Click(d, "btnCommitChanges"));
            Assert.All(results, r => Assert.Contains("|Success.|", r));
            // After the commit, Bob is gone and Ann carries the new name and birth date.
            Assert.Equal("1|Anna|1981-04-01|12.5|200;3|Cy||7.25|3;4|Dee|1990-12-24|1.5|9", Table());
        }

        private void InsertRow(int row, params string[] values)
        {
            for (int i = 0; i < values.Length; i++) Type(row, i + 1, values[i]);
            Select(Sheet.Cells[2, 1]);
        }

        [Fact]
        public void AllOrNoneKeepsTheDatabaseWhenOneChangeFailsAndSaveEachCommitsTheRest()
        {
            // Bob's balance is changed in the database only, so the sheet's copy of his row no
            // longer matches and the update finds no row.
            _addIn.Data.Run("Sales.db", "UPDATE CUSTOMERS SET BALANCE = 99 WHERE ID = 2");
            string before = Table();
            Type(3, 2, "Robert");
            // The empty BORN cell reaches the insert as <null>, as the next asserts show.
            InsertRow(5, "4", "Dee", "", "1", "2");

            // The default mode is all or none: once the update fails, the insert is not tried and
            // the table is left as it was.
            string[] allOrNone = ShowChanges(d => Ui.Click(d, "btnCommitChanges"));
            Assert.Equal("1|Update|Failed.|(NAME=Robert)   Row Changed: 2, Bob, 11/02/1975, 0, 1|No rows found, try refreshing data in excel grid.", allOrNone[0]);
            Assert.Equal("2|Insert|Failed.|4, Dee, <null>, 1, 2|Did not try because a previous change failed, and it is set to commit all changes or none.", allOrNone[1]);
            Assert.Equal(before, Table());

            // In continue-on-failure mode the insert still succeeds after the failed update.
            string[] each = ShowChanges(d =>
            {
                Ui.Find<RadioButton>(d, "radContinueApplyingChangesOnFailure").Checked = true;
                Ui.Click(d, "btnCommitChanges");
            });
            Assert.StartsWith("1|Update|Failed.|", each[0]);
            Assert.StartsWith("2|Insert|Success.|", each[1]);
            Assert.Equal("1|Ann|1980-03-15|12.5|200;2|Bob|1975-11-02|99|1;3|Cy||7.25|3;4|Dee||1|2", Table());
            // Only the failed update remains pending afterwards.
            Assert.Single(ShowChanges(d => { }));
        }

        [Fact]
        public void SkippedChangeStaysAndChangesAreWrittenToFiles()
        {
            // A comma and quotes in the name test CSV quoting: the field is wrapped in quotes and
            // inner quotes are doubled.
            Type(2, 2, "Ann, \"the first\"");
            Type(3, 2, "Bobby");
            Select(Sheet.Cells[4, 1]);
            string csv = Path.Combine(_addIn.Data.Folder, "changes.csv");
            string txt = Path.Combine(_addIn.Data.Folder, "changes.txt");
            string[] results = ShowChanges(d =>
            {
                ((DataTable)Ui.Find<DataGridView>(d, "dgrdResults").DataSource).Rows[1]["Skip"] = true;
                Ui.Click(d, "btnCommitChanges");
                // The file dialog answer is registered before each write click; the second write
                // produces the tab-separated file.
                Ui.OnFileDialog(csv);
                Ui.Click(d, "btnWriteChanges");
                Ui.OnFileDialog(txt, 1);
                Ui.Click(d, "btnWriteChanges");
            });
            Assert.StartsWith("1|Update|Success.|", results[0]);
            Assert.StartsWith("2|Update|Skipped.|", results[1]);
            Assert.Equal("Order,Change Type,Result,Row,Skip", File.ReadAllLines(csv)[0]);
            Assert.Equal("1,Update,Success.,\"(NAME=Ann, \"\"the first\"\")   Row Changed: 1, Ann, 03/15/1980, 12.5, 200\",False", File.ReadAllLines(csv)[1]);
            // The text file has the same layout as the CSV, a header and then one line per change,
            // so index 2 is change 2.
            Assert.Equal("2\tUpdate\tSkipped.\t(NAME=Bobby)   Row Changed: 2, Bob, 11/02/1975, 0, 1\tTrue", File.ReadAllLines(txt)[2]);
            // The successful change is removed from the pending list, while the skipped one stays.
            Assert.Equal(new[] { "1|Update||(NAME=Bobby)   Row Changed: 2, Bob, 11/02/1975, 0, 1|" }, ShowChanges(d => { }));
        }

        [Fact]
        public void RevertReloadsTheTableAndTypingOutsideItIsUndone()
        {
            // Column 8 lies outside the table, so text typed there is undone.
            Type(2, 8, "note");
            Assert.Equal("", Sheet.Cells[2, 8].Text);
            Type(2, 2, "Zed");
            // Reverting from the pane reloads the table and drops the pending edit.
            Ui.Run(() => Ui.Click(_pane, "btnRevertChanges"));
            Assert.Equal("1|Ann|03/15/1980|12.5|200", _addIn.Row(2, 5));
            Assert.Empty(ShowChanges(d => { }));

            // Cy is deleted behind the sheet, so the reload through the Changes dialog brings back
            // only two rows.
            _addIn.Data.Run("Sales.db", "DELETE FROM CUSTOMERS WHERE ID = 3");
            Type(2, 2, "Zed");
            Ui.OnShown<ChangesDisplay>(d => Ui.Click(d, "btnRevertChanges"));
            Ui.Run(() => Ui.Click(_pane, "btnShowChanges"));
            Assert.Equal("1|Ann|03/15/1980|12.5|200", _addIn.Row(2, 5));
            Assert.Equal("", _addIn.Row(4, 1));
            // With only two rows loaded, the border of the empty insert row moves up to row 4.
            Assert.Equal(Excel.XlLineStyle.xlContinuous, Sheet.Cells[4, 1].Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle);

            // Renaming the table makes the schema read fail during revert, and the failure is
            // reported in a message.
            _addIn.Data.Run("Sales.db", "ALTER TABLE CUSTOMERS RENAME TO CLIENTS");
            string error = null;
            Ui.OnMessage(DialogResult.OK, text => error = text);
            Ui.Run(() => Ui.Click(_pane, "btnRevertChanges"));
            Assert.StartsWith("Error getting table schema information.", error);
            // Events are switched back on even after the failed reload.
            Assert.True(Sheet.Application.EnableEvents);
        }

        [Fact]
        public void EditTableLoadsByDoubleClickOrANewConnectionOncePerSheet()
        {
            ListBox editable = Ui.Find<ListBox>(_pane, "lstEditDataFriendlyNames");
            // Sheet 1 is not in edit mode, so the edit label is hidden there.
            _addIn.Host.Application.ActiveWorkbook.Worksheets[1].Activate();
            Assert.False(Ui.Find<Control>(_pane, "lblCurrentlyInEditMode").Visible);
            editable.SelectedIndex = 0;
            // Double-clicking an editable connection loads its table into the active sheet.
            Ui.Run(() => Ui.DoubleClick(editable));
            Assert.Equal("1|Ann|03/15/1980|12.5|200", _addIn.Row(2, 5));
            string refusal = null;
            Ui.OnMessage(DialogResult.OK, text => refusal = text);
            // A second load into the same sheet is refused.
            Ui.Run(() => Ui.DoubleClick(editable));
            Assert.Equal("This worksheet is already in use to edit a table.  Each worksheet can only be used once for editing data.", refusal);

            _addIn.Host.Application.ActiveWorkbook.Worksheets[2].Activate();
            string notEditable = null, oneTable = null;
            // In the wizard, an aggregate SQL statement is refused first, then a pick of two
            // tables, and finally a single table is accepted.
            Ui.OnShown<CDDInfoEntry>(w =>
            {
                _addIn.LogOn(w);
                Ui.Find<TabControl>(w, "tabSourceSelections").SelectedIndex = 1;
                Ui.Find<Control>(w, "txtSQLStatement").Text = "SELECT NAME, COUNT(*) FROM Sales.dbo.CUSTOMERS GROUP BY NAME";
                Ui.OnMessage(DialogResult.OK, text => notEditable = text);
                Ui.Click(w, "btnNext");
                Ui.Find<TabControl>(w, "tabSourceSelections").SelectedIndex = 0;
                AddInFixture.Choose(w, "ITEMS", "CUSTOMERS");
                Ui.OnMessage(DialogResult.OK, text => oneTable = text);
                Ui.Click(w, "btnNext");
                AddInFixture.Choose(w, "ITEMS");
                Ui.Click(w, "btnNext");
                Ui.Click(w, "btnFinish");
            });
            Ui.Run(() => Ui.Click(_pane, "btnPaneEditDataCreateNewConnection"));
            Assert.Equal("This ODC Connection cannot be used for editing data, odc connections must contain only one table and cannot have aggregates.", notEditable);
            Assert.Equal("Only one table can be used when creating an ODC for editing data in the table.", oneTable);
            Assert.Equal("CODE|PRICE", _addIn.Row(1, 2));
            Assert.True(Sheet.ProtectContents);
            // The new connection is added to the edit list and selected, named from its table.
            Assert.Equal("QUANOZO_ITEMS", editable.SelectedItem.ToString());
        }
    }
}
