/*
 * Tests the dialogs and pane lists that work with .odc files. The constructor writes two files
 * into the fixture's data sources folder: Customers names a single table, and Orders joins tables
 * in two databases. The tests list, import, rename, delete and refuse these connections through
 * FindExistingConnections, the CDDInfoEntry wizard and the task pane. Ui.OnShown and Ui.OnMessage
 * handlers drive the modal forms and messages that Ui.Run sets off, and the values they capture
 * are asserted afterwards.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObmeVex.Classes;
using ObmeVex.Forms;
using Xunit;

namespace ObmeVex.Tests
{
    public class ExistingConnectionTests : System.IDisposable
    {
        private readonly AddInFixture _addIn = new AddInFixture();
        private readonly string _customers, _join;

        public ExistingConnectionTests()
        {
            // A quoted three-part table name is accepted for editing, while the cross-database
            // join in Orders can be imported but not edited.
            _customers = _addIn.Data.WriteOdc(Path.Combine(_addIn.MyDataSources, "Customers.odc"), "Customers", "\"Sales\".\"dbo\".\"CUSTOMERS\"");
            _join = _addIn.Data.WriteOdc(Path.Combine(_addIn.MyDataSources, "Orders.odc"), "Orders",
                "SELECT NAME, ORDER_ID FROM Sales.dbo.CUSTOMERS, Archive.dbo.ORDERS WHERE ID = CUSTOMER_ID");
        }

        public void Dispose() { _addIn.Dispose(); }

        /// <summary>
        /// The friendly names listed, in order of name (the list keeps the folder's order).
        /// </summary>
        private static string[] Names(ListBox list)
        {
            // Sorting makes the asserts independent of the order in which files are found in the
            // folder.
            return list.Items.Cast<ODCFileAvailable>().Select(o => o.FriendlyName).OrderBy(n => n).ToArray();
        }

        private static void Select(ListBox list, string friendlyName)
        {
            list.SelectedItem = list.Items.Cast<ODCFileAvailable>().Single(o => o.FriendlyName == friendlyName);
        }

        [Fact]
        public void ListedConnectionIsImportedEditedAndDeleted()
        {
            string[] listed = null, afterEdit = null;
            string noChoice = null, confirm = null, tableInWizard = null;
            bool openAfterDoubleClick = false;
            Ui.OnShown<FindExistingConnections>(f =>
            {
                ListBox list = Ui.Find<ListBox>(f, "lstFriendlyNames");
                listed = Names(list);
                // Double-clicking with nothing selected leaves the dialog open, as
                // openAfterDoubleClick shows.
                Ui.DoubleClick(list);
                openAfterDoubleClick = f.Visible;
                Ui.OnMessage(DialogResult.OK, text => noChoice = text);
                Ui.Click(f, "btnOK");

                Select(list, "Customers");
                Ui.OnShown<CDDInfoEntry>(w =>
                {
                    DataGridView tables = Ui.Find<DataGridView>(w, "dgrdDatabaseAndTableList");
                    // The wizard opens with the connection's table already selected.
                    tableInWizard = tables.SelectedRows.Cast<DataGridViewRow>().Single().Cells[0].Value.ToString();
                    Ui.Find<Control>(w, "txtFriendlyName").Text = "Clients";
                    // Answers Yes to the question that Finish raises, so the edit goes through.
                    Ui.OnMessage(DialogResult.Yes, text => { });
                    Ui.Click(w, "btnFinish");
                });
                // Editing rewrites the friendly name in the file, and the list shows the new name.
                Ui.ClickMenu(list, "contextMenuItemEdit");
                afterEdit = Names(list);

                Select(list, "Orders");
                Ui.OnMessage(DialogResult.Yes, text => confirm = text);
                Ui.ClickMenu(list, "contextMenuItemDelete");

                Select(list, "Clients");
                // OK on Clients imports the customers into the active sheet.
                Ui.Click(f, "btnOK");
            });
            Ui.Run(() => _addIn.Ribbon("Use Existing Connection"));

            Assert.Equal(new[] { "Customers", "Orders" }, listed);
            Assert.True(openAfterDoubleClick);
            Assert.Equal("Please select an existing connection to use.", noChoice);
            Assert.Equal("CUSTOMERS", tableInWizard);
            Assert.Equal(new[] { "Clients", "Orders" }, afterEdit);
            Assert.Equal("Confirm deletion of file: " + _join, confirm);
            Assert.False(File.Exists(_join));
            // Reading the file again shows that the rename was saved to disk.
            Assert.Equal("Clients", new ODCFileAvailable(_customers).FriendlyName);
            Assert.Equal("1|Ann|03/15/1980", _addIn.Row(2, 3));

            // A second import into the same workbook, on another sheet.
            _addIn.Host.Application.ActiveWorkbook.Worksheets[1].Activate();
            string error = null;
            Timer guard = null;
            Ui.OnShown<FindExistingConnections>(f =>
            {
                Select(Ui.Find<ListBox>(f, "lstFriendlyNames"), "Clients");
                // OnMessage returns a timer; it is stopped after the run so it cannot catch a
                // later message, and error stays null only if no message appeared.
                guard = Ui.OnMessage(DialogResult.OK, text => error = text);
                Ui.Click(f, "btnOK");
            });
            Ui.Run(() => _addIn.Ribbon("Use Existing Connection"));
            guard.Stop();
            Assert.Null(error);
            Assert.Equal("1|Ann|03/15/1980", _addIn.Row(2, 3));
        }

        [Fact]
        public void ConnectionThatCannotBeEditedIsRefusedForEditing()
        {
            string refusal = null;
            Ui.OnShown<FindExistingConnections>(f =>
            {
                // The path is typed in directly instead of picked from the list.
                Ui.Find<Control>(f, "txtODCPathAndFileName").Text = _join;
                Ui.OnMessage(DialogResult.OK, text => refusal = text);
                Ui.Click(f, "btnOK");
                // The refusal leaves the dialog open, so Cancel closes it.
                Ui.Click(f, "btnCancel");
            });
            Ui.Run(() => Ui.Click(_addIn.Pane(), "btnPaneEditDataUseExistingConnection"));
            Assert.Equal("This ODC Connection cannot be used for editing data, odc connections must contain only one table and cannot have aggregates.", refusal);
        }

        [Fact]
        public void PaneImportTabListsImportsEditsAndDeletes()
        {
            DataTaskPane pane = _addIn.Pane();
            ListBox list = Ui.Find<ListBox>(pane, "lstPaneExistingFriendlyNames");
            Assert.Equal(new[] { "Customers", "Orders" }, Names(list));
            // Only the single-table connection is listed for editing.
            Assert.Equal(new[] { "Customers" }, Names(Ui.Find<ListBox>(pane, "lstEditDataFriendlyNames")));

            Select(list, "Orders");
            Ui.Run(() => Ui.DoubleClick(list));
            Assert.Equal("NAME|ORDER_ID", _addIn.Row(1, 2));
            Assert.Equal("Ann|10", _addIn.Row(2, 2));

            string sqlInWizard = null;
            Ui.OnShown<CDDInfoEntry>(w =>
            {
                sqlInWizard = Ui.Find<Control>(w, "txtSQLStatement").Text;
                Ui.Click(w, "btnCancel");
            });
            // Editing from the import tab opens the wizard with the file's SQL text.
            Ui.Run(() => Ui.ClickMenu(list, "toolStripMenuItemImportEdit"));
            Assert.StartsWith("SELECT NAME, ORDER_ID FROM", sqlInWizard);

            Select(list, "Customers");
            Ui.OnMessage(DialogResult.Yes, text => { });
            Ui.Run(() => Ui.ClickMenu(list, "toolStripMenuItemImportDelete"));
            Assert.Equal(new[] { "Orders" }, Names(list));
            Assert.False(File.Exists(_customers));

            _addIn.Host.Application.ActiveWorkbook.Worksheets[1].Activate();
            Ui.OnShown<CDDInfoEntry>(w =>
            {
                _addIn.LogOn(w);
                AddInFixture.Choose(w, "ITEMS");
                Ui.Click(w, "btnNext");
                Ui.Click(w, "btnFinish");
            });
            // A connection created from the pane is added to the import list, named from its
            // table.
            Ui.Run(() => Ui.Click(pane, "btnPaneCreateNewConnection"));
            Assert.Equal("CODE|PRICE", _addIn.Row(1, 2));
            Assert.Equal(new[] { "Orders", "QUANOZO_ITEMS" }, Names(list));
        }
    }
}
