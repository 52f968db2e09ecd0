/*
 * Tests of how the add-in follows Excel workbook and sheet events. Each test gets a fresh
 * AddInFixture with Customers loaded for editing, and Dispose tears it down after the test. The
 * tests cover four behaviours: per-sheet edit state and per-workbook panes, restoring a saved edit
 * table when its sheet is activated, marking tracked sheets saved, and the prompt on closing with
 * uncommitted changes. Dialogs are answered through Ui timers registered before the call that
 * shows them, and Ui.Run then rethrows any failure raised inside those dialogs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObmeVex.Classes;
using ObmeVex.Forms;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace ObmeVex.Tests
{
    public class WorkbookEventTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own fixture and pane
        /// and no state carries over.
        /// </summary>
        private readonly AddInFixture _addIn = new AddInFixture();
        private readonly DataTaskPane _pane;

        public WorkbookEventTests()
        {
            _pane = _addIn.LoadCustomersForEditing();
        }

        public void Dispose() { _addIn.Dispose(); }

        private Excel.Worksheet Sheet(int index) { return _addIn.Host.Application.ActiveWorkbook.Worksheets[index]; }

        /// <summary>
        /// Edit mode is judged by whether the pane shows its edit-mode label, not by any add-in
        /// field.
        /// </summary>
        private bool EditMode(DataTaskPane pane) { return Ui.Find<Control>(pane, "lblCurrentlyInEditMode").Visible; }

        [Fact]
        public void EachSheetKeepsItsEditStateAndEachWorkbookItsPane()
        {
            // Sheet(1) is not the edit sheet, so the same pane must leave edit mode there and
            // offer the existing-connection button.
            Sheet(1).Activate();
            Assert.False(EditMode(_pane));
            Assert.True(Ui.IsEnabled(Ui.Find<Control>(_pane, "btnPaneEditDataUseExistingConnection")));
            Sheet(0).Activate();
            Assert.True(EditMode(_pane));
            Assert.Equal("Customers", Ui.Find<ListBox>(_pane, "lstEditDataFriendlyNames").SelectedItem.ToString());

            Excel.Application excel = _addIn.Host.Application;
            Excel.Workbook book1 = excel.ActiveWorkbook;
            // The data sources directory is deleted before Book2 opens, so Book2's pane is
            // expected to list no existing friendly names.
            Directory.Delete(_addIn.MyDataSources, true);
            excel.Activate(excel.AddWorkbook("Book2", "Sheet1"));
            DataTaskPane book2Pane = _addIn.Pane();
            Assert.NotSame(_pane, book2Pane);
            Assert.Empty(Ui.Find<ListBox>(book2Pane, "lstPaneExistingFriendlyNames").Items);
            Assert.False(EditMode(book2Pane));
            // Going back to book1 must return the very same pane, still in edit mode.
            excel.Activate(book1);
            Assert.Same(_pane, _addIn.Pane());
            Assert.True(EditMode(_pane));
        }

        /// <summary>
        /// Builds the edit table on a sheet the add-in does not track, the way a reopened
        /// workbook holds it, and activates that sheet.
        /// </summary>
        private string Restore(DialogResult answer, Action<string> error, Action beforeActivating = null)
        {
            // Sheet(2) is not tracked, so activating it exercises the restore path rather than the
            // tracked edit state.
            Excel.Worksheet sheet = Sheet(2);
            Excel.ListObject table = sheet.ListObjects.Add(Excel.XlListObjectSourceType.xlSrcQuery, "FINDER;" + Path.Combine(_addIn.MyDataSources, "Customers.odc"), false, Excel.XlYesNoGuess.xlGuess, sheet.Range["A1"]);
            table.Name = "QUANOZO Data Table2";
            table.Comment = "CONNXFOREDIT";
            table.QueryTable.Refresh(false);
            // The hook runs after the refresh, so the table already holds data even if, as at 233,
            // its .odc file is then deleted.
            if (beforeActivating != null) beforeActivating();
            string question = null;
            // The error handler is registered only once the question has been answered. Its timer
            // then matches the next message box rather than the question box that is already
            // showing.
            Ui.OnMessage(answer, text =>
            {
                question = text;
                if (error != null) Ui.OnMessage(DialogResult.OK, error);
            });
            Ui.Run(() => sheet.Activate());
            return question;
        }

        [Fact]
        public void SavedEditTableIsRestoredWhenTheUserAgrees()
        {
            Assert.Equal("Restore data connection to this worksheet?", Restore(DialogResult.Yes, null));
            Assert.True(EditMode(_pane));
            Assert.True(_addIn.Sheet.ProtectContents);
            Assert.Equal("1|Ann|03/15/1980|12.5|200", _addIn.Row(2, 5));
            Assert.Equal(Excel.XlLineStyle.xlContinuous, _addIn.Sheet.Cells[5, 1].Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle);
        }

        [Fact]
        public void SavedEditTableWhoseConnectionIsGoneCannotBeRestored()
        {
            string error = null;
            Restore(DialogResult.Yes, text => error = text, () => File.Delete(Path.Combine(_addIn.MyDataSources, "Customers.odc")));
            Assert.Equal("The ODC File this sheet uses is no longer found.  It cannot be opened for editing.", error);
            Assert.False(_addIn.Sheet.ProtectContents);
        }

        [Fact]
        public void SavingMarksTheTrackedSheetsSaved()
        {
            object manager = typeof(ObmeVex.ThisAddIn).GetField("_WorkbookManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_addIn.Host.AddIn);
            // The private workbook manager is read by reflection to reach the sheet object whose
            // saved flag is checked.
            CONNXWorksheet sheet = ((QUANOZOWorkbookManager)manager).CurrentQUANOZOWorkbook.WorksheetManager.CurrentQUANOZOWorksheet;
            Assert.False(sheet.WorksheetConnectionInSavedList);
            _addIn.Host.Application.Save(_addIn.Host.Application.ActiveWorkbook);
            Assert.True(sheet.WorksheetConnectionInSavedList);
        }

        [Fact]
        public void ClosingWithUncommittedChangesAsksToStay()
        {
            Excel.Worksheet sheet = _addIn.Sheet;
            // Typing into B2 and then moving the selection away leaves Sheet1 with an uncommitted
            // change.
            sheet.Select(sheet.Cells[2, 2]);
            sheet.Type(sheet.Cells[2, 2], "Anna");
            sheet.Select(sheet.Cells[3, 2]);
            string question = null;
            Ui.OnMessage(DialogResult.Yes, text => question = text);
            Ui.Run(() => _addIn.Window.Close());
            Assert.StartsWith("There are changes in worksheets that have not been committed to the database.", question);
            Assert.EndsWith("The worksheets with changes are: Sheet1", question);
            Assert.True(_addIn.Window.Visible);
            Ui.OnMessage(DialogResult.No, text => { });
            Ui.Run(() => _addIn.Window.Close());
            Assert.Empty(_addIn.Host.Application.Workbooks);
        }
    }
}
