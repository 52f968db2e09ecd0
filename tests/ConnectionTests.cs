using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExcelHost;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Win32;
using ObmeVex.Classes;
using ObmeVex.Forms;
using Xunit;

namespace ObmeVex.Tests
{
    /// <summary>
    /// The add-in started in the Excel stand-in, with the CONNX install check passed and an empty
    /// My Data Sources.
    /// </summary>
    public class AddInFixture : IDisposable
    {
        /// <summary>
        /// InstallCheckKeepsTheWizardAtItsFirstStep deletes this key's tree, which takes away the
        /// value that the constructor writes to pass the check.
        /// </summary>
        public const string InstallKey = @"HKEY_LOCAL_MACHINE\Software\QUANOZO Solutions\QUANOZO";
        public readonly TestData Data = new TestData();
        public readonly Host Host;
        public readonly HostWindow Window;
        /// <summary>
        /// This is the folder Host.Start creates, and the wizard writes its .odc files there.
        /// </summary>
        public readonly string MyDataSources = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "My Data Sources");

        public AddInFixture()
        {
            // Written before Host.Start, so the value is already in place when the add-in's
            // Startup runs.
            Registry.SetValue(InstallKey, "LICENSESERVER", "localhost");
            Host = Host.Start("16.0");
            // Emptying the folder lets NewConnection and the tests find their file with Single and
            // assert on the count of files.
            foreach (string odc in Directory.GetFiles(MyDataSources)) File.Delete(odc);
            // The window must be shown: its timer's Sync docks a visible pane's control into the
            // window, which Pane waits for, and it re-enables the window after each modal dialog
            // hides itself.
            Window = new HostWindow(Host);
            Window.Show();
        }

        public void Dispose()
        {
            Window.Dispose();
        }

        public Microsoft.Office.Interop.Excel.Worksheet Sheet { get { return Host.Application.ActiveSheet; } }

        public void Ribbon(string label)
        {
            // The button is looked up by label across every group of the first tab; Single throws
            // when no button or more than one has that label. PerformClick raises Click, so the
            // ribbon's handler runs before this returns.
            Host.Ribbons.Single().Tabs[0].Groups.SelectMany(g => g.Items).OfType<RibbonButton>().Single(b => b.Label == label).PerformClick();
        }

        /// <summary>
        /// The data pane of the active workbook, shown as the user shows it when the licence allows.
        /// </summary>
        public DataTaskPane Pane()
        {
            // Only the active workbook's pane is made visible; Single throws if that workbook has
            // no pane or more than one.
            Host.AddIn.CustomTaskPanes.Single(p => p.Window == Host.Application.ActiveWorkbook).Visible = true;
            DataTaskPane pane = (DataTaskPane)Host.VisiblePane.Control;
            // The control gains a Parent once the host window's 250 ms timer runs Sync, so this
            // polls up to 100 times, 20 ms apart (about 2 seconds), pumping messages each time. It
            // returns the pane even if it is still not docked by then.
            for (int i = 0; i < 100 && pane.Parent == null; i++)
            {
                System.Threading.Thread.Sleep(20);
                Application.DoEvents();
            }
            return pane;
        }

        /// <summary>
        /// Loads a table connection to CUSTOMERS for editing through the pane's Edit Data tab.
        /// </summary>
        public DataTaskPane LoadCustomersForEditing()
        {
            // The connection points at CUSTOMERS through the quoted three-part name that the
            // wizard also saves (checked in WizardWritesTheOdcAndImportsTheTable).
            string odc = Data.WriteOdc(Path.Combine(MyDataSources, "Customers.odc"), "Customers", "\"Sales\".\"dbo\".\"CUSTOMERS\"");
            DataTaskPane pane = Pane();
            Ui.OnShown<FindExistingConnections>(f =>
            {
                Ui.Find<Control>(f, "txtODCPathAndFileName").Text = odc;
                Ui.Click(f, "btnOK");
            });
            // The pane button opens FindExistingConnections, where the step above enters the file
            // path and presses OK.
            Ui.Run(() => Ui.Click(pane, "btnPaneEditDataUseExistingConnection"));
            return pane;
        }

        public void LogOn(CDDInfoEntry wizard)
        {
            // WizardWritesTheOdcAndImportsTheTable checks that this dictionary, user name and
            // password end up saved in the .odc file.
            Ui.Find<Control>(wizard, "txtDataDictionaryLocation").Text = Data.Dictionary;
            Ui.Find<Control>(wizard, "txtUserName").Text = "ann";
            Ui.Find<Control>(wizard, "txtPassword").Text = "secret";
            Ui.Click(wizard, "btnNext");
        }

        public static void Choose(CDDInfoEntry wizard, params string[] tables)
        {
            // With no table names every row is left unselected, which WizardRefusesWhatItCannotUse
            // uses to make Next complain that no table was chosen.
            DataGridView grid = Ui.Find<DataGridView>(wizard, "dgrdDatabaseAndTableList");
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
            {
                // Rows are matched on the text of their first cell, so names must be given exactly
                // as the grid lists them, e.g. CUSTOMERS.
                row.Selected = tables.Contains(row.Cells[0].Value.ToString());
            }
        }

        /// <summary>
        /// Makes a new table connection through the wizard from the ribbon and returns its file.
        /// </summary>
        public string NewConnection(string table)
        {
            Ui.OnShown<CDDInfoEntry>(w =>
            {
                LogOn(w);
                Choose(w, table);
                Ui.Click(w, "btnNext");
                Ui.Click(w, "btnFinish");
            });
            Ui.Run(() => Ribbon("Create New Connection Wizard"));
            // The file is found by a name containing the table, e.g. CUSTOMERS matches
            // QUANOZO_Main_Sales_CUSTOMERS.odc; Single relies on the folder being emptied when the
            // fixture is built.
            return Directory.GetFiles(MyDataSources).Single(f => f.Contains(table));
        }

        public string Row(int row, int columns)
        {
            // Joins the shown text of columns 1 to columns with "|"; Row(2, 5) gives
            // "1|Ann|03/15/1980|12.5|200" after the CUSTOMERS import, and an empty A1 makes Row(n,
            // 1) return "", which the tests use to show that nothing was imported.
            return string.Join("|", Enumerable.Range(1, columns).Select(c => Sheet.Cells[row, c].Text));
        }
    }

    public class ConnectionTests : IDisposable
    {
        /// <summary>
        /// Built per test, because xUnit makes a new instance of this class for each test and
        /// disposes it afterwards.
        /// </summary>
        private readonly AddInFixture _addIn = new AddInFixture();

        public void Dispose() { _addIn.Dispose(); }

        [Fact]
        public void WizardWritesTheOdcAndImportsTheTable()
        {
            string[] names = null, databases = null;
            var lists = new System.Collections.Generic.List<string>();
            Ui.OnShown<CDDInfoEntry>(w =>
            {
                _addIn.LogOn(w);
                ComboBox database = Ui.Find<ComboBox>(w, "cmbDatabaseSelect");
                databases = database.Items.Cast<object>().Select(i => i.ToString()).ToArray();
                DataGridView grid = Ui.Find<DataGridView>(w, "dgrdDatabaseAndTableList");
                Func<string> tables = () => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                Control filter = Ui.Find<Control>(w, "txtDatabaseAndTableFilter");
                filter.Text = "ord";
                // Setting Text raises no key event, so OnKeyUp is invoked by reflection to make
                // the wizard apply the filter; "ord" leaves only ORDERS.
                filter.GetType().GetMethod("OnKeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(filter, new object[] { new KeyEventArgs(Keys.D) });
                lists.Add(tables());
                filter.Text = "";
                // With the filter cleared and system tables shown, the syscnx tables and DATABASES
                // join the list, as the second expected list at the assertions shows.
                Ui.Find<CheckBox>(w, "chkShowSystemTables").Checked = true;
                lists.Add(tables());
                // Picking Sales narrows the list to that database's tables, CUSTOMERS and ITEMS.
                database.SelectedItem = "Sales";
                lists.Add(tables());
                AddInFixture.Choose(w, "CUSTOMERS");
                Ui.Click(w, "btnNext");
                // These are the file name and friendly name the wizard proposes for CUSTOMERS in
                // Sales, captured before Finish.
                names = new[] { Ui.Find<Control>(w, "txtFileNameOfODC").Text, Ui.Find<Control>(w, "txtFriendlyName").Text };
                Ui.Find<Control>(w, "txtDescription").Text = "Customers of the shop";
                Ui.Click(w, "btnFinish");
            });
            Ui.Run(() => _addIn.Ribbon("Create New Connection Wizard"));

            Assert.Equal(new[] { "-All-", "Archive", "CONNXSCHEMA", "Sales" }, databases);
            // The three lists are in order: filtered on "ord", all databases with system tables,
            // then Sales alone.
            Assert.Equal(new[] { "ORDERS", "CUSTOMERS,DATABASES,ITEMS,ORDERS,syscnxColumns,syscnxTables", "CUSTOMERS,ITEMS" }, lists);
            Assert.Equal(new[] { "QUANOZO_Main_Sales_CUSTOMERS.odc", "QUANOZO_CUSTOMERS" }, names);
            Assert.Equal("ID|NAME|BORN|BALANCE|LEVEL", _addIn.Row(1, 5));
            // Row 1 holds the column names and row 2 the first record, with the date shown as
            // month/day/year and the balance as 12.5.
            Assert.Equal("1|Ann|03/15/1980|12.5|200", _addIn.Row(2, 5));
            ODCFileAvailable odc = new ODCFileAvailable(Path.Combine(_addIn.MyDataSources, names[0]));
            Assert.Equal("QUANOZO_CUSTOMERS", odc.FriendlyName);
            Assert.Equal("Customers of the shop", odc.Description);
            Assert.Equal("\"Sales\".\"dbo\".\"CUSTOMERS\"", odc.CommandText);
            Assert.Equal(ODCFileAvailable.TypeOfODCConnection.SingleTable, odc.ODCConnectionType);
            Assert.Equal("CUSTOMERS", odc.TableSaved);
            // The catalog and schema come from the quoted name "Sales"."dbo"."CUSTOMERS", and the
            // rest from LogOn.
            Assert.Equal(new[] { "Sales", "dbo", _addIn.Data.Dictionary, "ann", "secret" },
                new[] { odc.CatalogSaved, odc.SchemaSaved, odc.DataDictionaryPathAndName, odc.Username, odc.Password });
        }

        [Fact]
        public void InstallCheckKeepsTheWizardAtItsFirstStep()
        {
            // Removes the key the fixture wrote, so the install check fails for this wizard.
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\QUANOZO Solutions\QUANOZO");
            string warning = null;
            bool nextEnabled = true;
            // The warning box is answered with OK and its text is kept, so the test can check that
            // the warning came up.
            Ui.OnMessage(DialogResult.OK, text => warning = text);
            Ui.OnShown<CDDInfoEntry>(w =>
            {
                // Read while the wizard is still open, before Cancel closes it.
                nextEnabled = Ui.IsEnabled(Ui.Find<Button>(w, "btnNext"));
                Ui.Click(w, "btnCancel");
            });
            Ui.Run(() => _addIn.Ribbon("Create New Connection Wizard"));
            Assert.StartsWith("Warning, it does not appear that QUANOZO is installed on this machine.", warning);
            Assert.False(nextEnabled);
        }

        [Fact]
        public void WizardRefusesWhatItCannotUse()
        {
            var messages = new System.Collections.Generic.List<string>();
            bool openAfterFailedSave = false;
            Timer guard = null;
            Ui.OnShown<CDDInfoEntry>(w =>
            {
                // A message step is given before each action expected to raise a box, and each
                // box's text is appended to messages; the first one comes from Next with no
                // dictionary entered.
                Ui.OnMessage(DialogResult.OK, messages.Add);
                Ui.Click(w, "btnNext");
                // A dictionary file that does not exist makes Next fail with a "Connection
                // failed:" message.
                Ui.Find<Control>(w, "txtDataDictionaryLocation").Text = Path.Combine(_addIn.Data.Folder, "Missing.cdd");
                Ui.OnMessage(DialogResult.OK, messages.Add);
                Ui.Click(w, "btnNext");
                _addIn.LogOn(w);
                // Logged on properly but with no table selected, Next gives the third message.
                AddInFixture.Choose(w);
                Ui.OnMessage(DialogResult.OK, messages.Add);
                Ui.Click(w, "btnNext");
                // Tab 1 is the SQL statement tab; an UPDATE statement is refused there with the
                // fourth message.
                Ui.Find<TabControl>(w, "tabSourceSelections").SelectedIndex = 1;
                Ui.Find<Control>(w, "txtSQLStatement").Text = "UPDATE Sales.dbo.CUSTOMERS SET NAME = 'x'";
                Ui.OnMessage(DialogResult.OK, messages.Add);
                Ui.Click(w, "btnNext");
                Ui.Find<TabControl>(w, "tabSourceSelections").SelectedIndex = 0;
                AddInFixture.Choose(w, "CUSTOMERS");
                Ui.Click(w, "btnNext");
                // The file is placed in a Missing folder, so saving fails with a path error while
                // the wizard stays open.
                Ui.Find<Control>(w, "txtFileNameOfODC").Text = Path.Combine("Missing", "Customers.odc");
                Ui.OnMessage(DialogResult.OK, messages.Add);
                Ui.Click(w, "btnFinish");
                // Visible is read right after the failed Finish to prove the wizard did not close.
                openAfterFailedSave = w.Visible;
                // This last step only catches any box that Cancel raises; it is stopped after the
                // run, and the count of five shows that none came.
                guard = Ui.OnMessage(DialogResult.OK, messages.Add);
                Ui.Click(w, "btnCancel");
            });
            Ui.Run(() => _addIn.Ribbon("Create New Connection Wizard"));
            guard.Stop();
            Assert.True(openAfterFailedSave);
            Assert.Equal(5, messages.Count);
            Assert.Equal("Please enter a cdd to connect to.", messages[0]);
            Assert.StartsWith("Connection failed:", messages[1]);
            Assert.Equal("Select a table to be used with the connection.", messages[2]);
            Assert.EndsWith("Update, Insert or Delete SQL statements are not valid.", messages[3]);
            Assert.StartsWith("Could not find a part of the path", messages[4]);
            // Every refusal happened before a file was written or rows were placed in the sheet.
            Assert.Empty(Directory.GetFiles(_addIn.MyDataSources));
            Assert.Equal("", _addIn.Row(1, 1));
        }

        [Fact]
        public void SqlStatementConnectionImportsItsRowsAndAnExistingFileIsOverwrittenOnlyWhenAsked()
        {
            string question = null;
            // Only a No answer sets a message step, which answers the overwrite question with No
            // and keeps its text; with Yes no question is expected, since the folder starts empty.
            Action<DialogResult> wizard = answer => Ui.OnShown<CDDInfoEntry>(w =>
            {
                _addIn.LogOn(w);
                Ui.Find<TabControl>(w, "tabSourceSelections").SelectedIndex = 1;
                Ui.Find<Control>(w, "txtSQLStatement").Text = "SELECT NAME, BALANCE FROM Sales.dbo.CUSTOMERS WHERE BALANCE > 1";
                Ui.Click(w, "btnNext");
                // Set before Finish because the overwrite question comes up while Finish runs.
                if (answer == DialogResult.No) Ui.OnMessage(DialogResult.No, text => question = text);
                Ui.Click(w, "btnFinish");
                Ui.Click(w, "btnCancel");
            });
            wizard(DialogResult.Yes);
            Ui.Run(() => _addIn.Ribbon("Create New Connection Wizard"));
            Assert.Equal("NAME|BALANCE", _addIn.Row(1, 2));
            Assert.Equal("Ann|12.5", _addIn.Row(2, 2));
            Assert.Equal("Cy|7.25", _addIn.Row(3, 2));
            // Only Ann (12.5) and Cy (7.25) pass BALANCE > 1, so row 4 stays empty.
            Assert.Equal("", _addIn.Row(4, 1));
            string odc = Directory.GetFiles(_addIn.MyDataSources).Single();
            // A statement connection gets this fixed file name, so the second run hits the same
            // file and is asked whether to overwrite it.
            Assert.EndsWith("QUANOZO_Main_SelectSQLStatementSource.odc", odc);
            Assert.Equal(ODCFileAvailable.TypeOfODCConnection.SelectStatement, new ODCFileAvailable(odc).ODCConnectionType);

            // Another sheet is made active, so the empty A1 checked at the end shows that
            // answering No imported nothing.
            _addIn.Host.Application.ActiveWorkbook.Worksheets[1].Activate();
            wizard(DialogResult.No);
            Ui.Run(() => _addIn.Ribbon("Create New Connection Wizard"));
            Assert.Equal("This file already exists, overwrite?", question);
            Assert.Equal("", _addIn.Row(1, 1));
        }

        [Fact]
        public void QueryBuilderFillsTheStatementAndKeepsItsPlace()
        {
            string statement = null;
            int height = 0;
            Action<bool> open = addField => Ui.OnShown<CDDInfoEntry>(w =>
            {
                _addIn.LogOn(w);
                Ui.Find<TabControl>(w, "tabSourceSelections").SelectedIndex = 1;
                Ui.OnShown<CustomControls.QueryBuilder>(q =>
                {
                    height = q.Height;
                    if (addField)
                    {
                        // The tree of tables and fields comes from the query builder control
                        // inside the form, cast to a TreeView.
                        TreeView tree = (TreeView)Ui.Find<ActiveDatabaseSoftware.ActiveQueryBuilder.QueryBuilder>(q, "queryBuilder1").MetadataTree;
                        TreeNode name = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Sales.dbo.CUSTOMERS").Nodes.Cast<TreeNode>().Single(n => n.Text == "NAME");
                        // OnNodeMouseDoubleClick is protected, so the double-click on NAME is
                        // raised by reflection; it adds NAME to the query, as the expected
                        // statement shows.
                        tree.GetType().GetMethod("OnNodeMouseDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                            .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(name, MouseButtons.Left, 2, 0, 0) });
                        // The new height is set before the form closes, so it is stored as
                        // FORMQUERYBUILDERHEIGHT = 600.
                        q.Height = 600;
                        // Clicks the first entry of the form's second menu; the check below
                        // expects QBSHOWSYSTEMTABLES to be stored as 1 afterwards.
                        q.Menu.MenuItems[1].MenuItems[0].PerformClick();
                    }
                    Ui.Click(q, "btnWriteSQLToMain");
                });
                Ui.Click(w, "btnQueryBuilder");
                statement = Ui.Find<Control>(w, "txtSQLStatement").Text;
                Ui.Click(w, "btnCancel");
            });
            open(true);
            Ui.Run(() => _addIn.Ribbon("Create New Connection Wizard"));
            Assert.Equal("SELECT \"Sales\".\"dbo\".\"CUSTOMERS\".\"NAME\"\r\nFROM \"Sales\".\"dbo\".\"CUSTOMERS\"", statement);
            string key = @"HKEY_CURRENT_USER\Software\QUANOZO Solutions\ExcelAddIn";
            Assert.Equal(600, Registry.GetValue(key, "FORMQUERYBUILDERHEIGHT", 0));
            Assert.Equal(1, Registry.GetValue(key, "QBSHOWSYSTEMTABLES", 0));
            // The second opening changes nothing and only records the form's height when shown,
            // which should be the 600 saved by the first run.
            open(false);
            Ui.Run(() => _addIn.Ribbon("Create New Connection Wizard"));
            Assert.Equal(600, height);
        }

        [Fact]
        public void BrowseRemembersTheDictionaryFolder()
        {
            Ui.OnShown<CDDInfoEntry>(w =>
            {
                // The file dialog that Browse opens is answered with the dictionary path.
                Ui.OnFileDialog(_addIn.Data.Dictionary);
                Ui.Click(w, "btnFindCDD");
                Assert.Equal(_addIn.Data.Dictionary, Ui.Find<Control>(w, "txtDataDictionaryLocation").Text);
                Ui.Click(w, "btnCancel");
            });
            Ui.Run(() => _addIn.Ribbon("Create New Connection Wizard"));
            // Only the folder holding the chosen dictionary is stored, not the file itself.
            Assert.Equal(_addIn.Data.Folder, Registry.GetValue(@"HKEY_CURRENT_USER\Software\QUANOZO Solutions\ExcelAddIn", "LASTCDDOPENEDLOCATION", ""));
        }
    }
}
