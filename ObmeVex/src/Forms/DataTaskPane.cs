/*
 * Loads ODC connection files from the user's My Data Sources folder into query-backed tables on
 * the active Excel worksheet, from an Excel task pane with two tabs. The Import Data tab adds a
 * plain formatted table. The Edit Data tab first registers the sheet with QUANOZOWorksheetManager
 * and has its current worksheet object check the file. FormatWorksheetforEdit then marks the
 * table, sets its formats and borders, and locks the sheet, using that object's insert row, last
 * column and column types. LoadCONNXODCConnectionsIntoFriendlyNameList rebuilds both friendly-name
 * lists together, and most flows reload a list and then reselect an entry by its friendly name.
 * Commit and revert act on the manager's current worksheet, and ShowDataTaskPaneInEditMode and
 * ClearEditDescriptionFields switch the Edit Data buttons between their two states.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using ObmeVex.Classes;
using System.IO;

namespace ObmeVex.Forms
{
    /// <summary>
    /// Task pane for importing data and editing table data through ODC connection files
    /// </summary>
    public partial class DataTaskPane : UserControl
    {
        #region Constants

        /// <summary>
        /// FormatWorksheetforEdit writes this marker into ListObject.Comment.
        /// CheckWorksheetForSavedConnection looks for it anywhere in the comment to tell an edit
        /// table from an import table, because both are named "QUANOZO Data Table" and a number.
        /// </summary>
        private const string ListObjectCONNXFOREDIT = "CONNXFOREDIT";

        #endregion
        #region member variables

        /// <summary>
        /// Set once in the constructor and exposed read-only through DataTaskPaneWorkbookID.
        /// </summary>
        private int _dataTaskPaneWorkbookID;
        /// <summary>
        /// Folder searched for *.odc files; the constructor leaves it empty when that folder does
        /// not exist, and the list loader then reads no files.
        /// </summary>
        private string m_sDefaultODCPath = "";
        /// <summary>
        /// Decides whether SelectStatement ODC files, and files made through Create Table
        /// Connection, may be used for editing.
        /// </summary>
        private DataAccess _DataAccessForODCCheck = null;
        /// <summary>
        /// Supplies CurrentQUANOZOWorksheet, which the edit, commit and revert flows act on; the
        /// edit entry points call SetCurrentWorksheetOrCreateIfNotInList before they use it.
        /// </summary>
        private QUANOZOWorksheetManager _WorksheetManager = null;
        /// <summary>
        /// Passed to every dialog this pane opens; the message boxes use Text as their caption
        /// instead.
        /// </summary>
        private string _ObmeVexTitle = "";

        #endregion

        #region Events

        /// <summary>
        /// Raised only from FormatWorksheetforEdit, which attaches the current worksheet's handler
        /// just for that one raise.
        /// </summary>
        public event EventHandler WorksheetEditEnabled;

        #endregion

        #region Properties

        public int DataTaskPaneWorkbookID
        {
            get { return _dataTaskPaneWorkbookID; }
        }

        #endregion

        #region constructors
        /// <summary>
        /// Instantiates a new instance of the <see cref="DataTaskPane"/> class.
        /// </summary>
        public DataTaskPane(QUANOZOWorksheetManager worksheetManager, int dataTaskPaneWorkbookID, string sObmeVexTitle)
        {
            // The designer controls must exist before anything below uses them.
            InitializeComponent();
            // ShowMessageInfo, ShowMessageQuestion and ShowMessageError all use this as their
            // caption.
            Text = "QUANOZO Excel Add In";
            _WorksheetManager = worksheetManager;
            _dataTaskPaneWorkbookID = dataTaskPaneWorkbookID;
            _ObmeVexTitle = sObmeVexTitle;


            //Set up the default folder path to look for .odc files
            m_sDefaultODCPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            _DataAccessForODCCheck = new DataAccess(false);
            m_sDefaultODCPath = Path.Combine(m_sDefaultODCPath, "My Data Sources");

            // For example, with no My Data Sources folder under Documents, the path becomes empty
            // and both lists stay empty.
            if (!Directory.Exists(m_sDefaultODCPath))
            {
                m_sDefaultODCPath = "";
            }
        }
        #endregion

        /// <summary>
        /// The context menus are attached here and not in the designer. A right click first runs
        /// the MouseDown handler, which selects the item under the pointer, and then the menu's
        /// Opening handler, which cancels the menu when nothing is selected.
        /// </summary>
        private void DataTaskPane_Load(object sender, EventArgs e)
        {
            lstPaneExistingFriendlyNames.ContextMenuStrip = contextMenuForImportFriendlyNames;
            lstEditDataFriendlyNames.ContextMenuStrip = contextMenuForEditDataFriendlyNames;
        }

        #region CDD File Related
        /// <summary>
        /// Get a list of all QUANOZO ODC connection files that are in the My Data Sources subfolder.
        /// Only files with a QUANOZO connection string are listed.
        /// </summary>
        public void LoadCONNXODCConnectionsIntoFriendlyNameList()
        {
            // Only *.odc files directly in this folder are read; subfolders are not searched. With
            // no My Data Sources folder the path is empty and there are no files.
            string[] fileEntries = m_sDefaultODCPath.Length > 0 ? Directory.GetFiles(m_sDefaultODCPath, "*.odc") : new string[0];

            // Both lists are cleared before they are refilled, so any selection is lost; callers
            // that reload then select an entry again by friendly name.
            lstPaneExistingFriendlyNames.Items.Clear();
            lstEditDataFriendlyNames.Items.Clear();
            foreach (string file in fileEntries)
            {
                ODCFileAvailable oDCFileAvailable = new ODCFileAvailable(file);

                // Files with no friendly name or no QUANOZO connection string appear in neither
                // list.
                if (oDCFileAvailable.FriendlyName.Length > 0 && oDCFileAvailable.QUANOZOConnStringFound)
                {
                    // SingleTable files always qualify for editing, while SelectStatement files
                    // qualify only if the data-access check accepts them; any other connection
                    // type stays import-only.
                    bool addThisToEditList = false;
                    if (oDCFileAvailable.ODCConnectionType == ODCFileAvailable.TypeOfODCConnection.SingleTable)
                    {
                        addThisToEditList = true;
                    }
                    else if (oDCFileAvailable.ODCConnectionType == ODCFileAvailable.TypeOfODCConnection.SelectStatement &&
                        _DataAccessForODCCheck.ODCFileCanBeUsedForEdit(oDCFileAvailable))
                    {
                        addThisToEditList = true;
                    }
                    if (addThisToEditList)
                    {
                        lstEditDataFriendlyNames.Items.Add(oDCFileAvailable);
                    }
                    // Every file that passes the filter goes into the import list, whether or not
                    // it also went into the edit list.
                    lstPaneExistingFriendlyNames.Items.Add(oDCFileAvailable);
                }
            }
        }

        #endregion CDD File Related

        #region Button Events
        /// <summary>
        /// Import through the existing-connections dialog; the false argument is the same flag that
        /// the edit variant passes as true.
        /// </summary>
        private void btnPaneUseExistingConnection_Click(object sender, EventArgs e)
        {
            FindExistingConnections existingOdc = new FindExistingConnections(false, _ObmeVexTitle);
            // Only OK loads data; any other result just disposes the dialog.
            if (DialogResult.OK == existingOdc.ShowDialog())
                LoadDataIntoSpreadsheet(existingOdc.ODCFileSelectedByUser);
            // The modal form is disposed here because ShowDialog does not dispose it on close.
            existingOdc.Dispose();
        }

        /// <summary>
        /// Creates a connection file through CDDInfoEntry and imports it straight away.
        /// </summary>
        private void btnPaneCreateNewConnection_Click(object sender, EventArgs e)
        {
            CDDInfoEntry cddEntry = new CDDInfoEntry(false, _ObmeVexTitle);

            cddEntry.ShowDialog();
            // MakeConnectionCanceled is checked instead of a DialogResult, because ShowDialog's
            // result is ignored here.
            if (!cddEntry.MakeConnectionCanceled)
            {
                ODCFileAvailable oDCFileAvailable = new ODCFileAvailable(cddEntry.ODCFullPathAndFileName);
                LoadDataIntoSpreadsheet(oDCFileAvailable);
            }
            cddEntry.Close();
            // The lists are reloaded even after a cancel, so a file the dialog saved appears in
            // both lists.
            LoadCONNXODCConnectionsIntoFriendlyNameList();
        }

        /// <summary>
        /// Load existing CDD data into the edit data table. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPaneEditDataUseExistingConnection_Click(object sender, EventArgs e)
        {
            // The dialog gets true here, unlike the import button, which passes false.
            FindExistingConnections existingOdc = new FindExistingConnections(true, _ObmeVexTitle);
            if (DialogResult.OK == existingOdc.ShowDialog())
            {
                LoadDataIntoSpreadsheetForEditing(existingOdc.ODCFileSelectedByUser);

                // Selects the loaded file in the edit list by friendly name; without a match the
                // selection is left as it was. The list is not reloaded first.
                ODCFileAvailable oDCFileAvailableItem = null;
                for (int i = 0; i < lstEditDataFriendlyNames.Items.Count; i++)
                {
                    oDCFileAvailableItem = (ODCFileAvailable)lstEditDataFriendlyNames.Items[i];
                    if (oDCFileAvailableItem.FriendlyName == existingOdc.ODCFileSelectedByUser.FriendlyName)
                    {
                        lstEditDataFriendlyNames.SelectedIndex = i;
                        break;
                    }
                }
            }
            existingOdc.Dispose();
        }

        /// <summary>
        /// Unlike the import variant, this creates the file and then loads it for editing only when
        /// the data-access check accepts it. A rejected file gets no message, and the lists are not
        /// reloaded in that case.
        /// </summary>
        private void btnPaneEditDataCreateNewConnection_Click(object sender, EventArgs e)
        {
            CDDInfoEntry cddEntry = new CDDInfoEntry(true, _ObmeVexTitle);

            cddEntry.ShowDialog();
            if (!cddEntry.MakeConnectionCanceled)
            {
                ODCFileAvailable oDCFileAvailable = new ODCFileAvailable(cddEntry.ODCFullPathAndFileName);
                if (_DataAccessForODCCheck.ODCFileCanBeUsedForEdit(oDCFileAvailable))
                {
                    LoadDataIntoSpreadsheetForEditing(oDCFileAvailable);
                    // The reload clears the list, so the new file is looked up by friendly name
                    // afterwards to select it.
                    LoadCONNXODCConnectionsIntoFriendlyNameList();

                    ODCFileAvailable oDCFileAvailableItem = null;
                    for (int i = 0; i < lstEditDataFriendlyNames.Items.Count; i++)
                    {
                        oDCFileAvailableItem = (ODCFileAvailable)lstEditDataFriendlyNames.Items[i];
                        if (oDCFileAvailableItem.FriendlyName == oDCFileAvailable.FriendlyName)
                        {
                            lstEditDataFriendlyNames.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            cddEntry.Close();
        }

        private void btnRevertChanges_Click(object sender, EventArgs e)
        {
            RevertChangesAndResetTable();
        }

        /// <summary>
        /// Clears the edit area between the header row and the insert row, resets the table
        /// information and refreshes every QUANOZO table again. The bold insert-row border is drawn
        /// again only when no error occurred.
        /// </summary>
        private void RevertChangesAndResetTable()
        {
            Worksheet ws = Globals.ThisAddIn.Application.ActiveSheet as Worksheet;
            // The old insert-row borders are removed first, because after the reset and refresh
            // the insert row may sit elsewhere; the new row is read again further down.
            Range insertRowRange = ws.Range[ws.Cells[_WorksheetManager.CurrentQUANOZOWorksheet.InsertRowNumber, 1], ws.Cells[_WorksheetManager.CurrentQUANOZOWorksheet.InsertRowNumber, _WorksheetManager.CurrentQUANOZOWorksheet.LastColumnNumber]];
            insertRowRange.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlLineStyleNone;
            insertRowRange.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlLineStyleNone;
            // Events are off while cells are cleared and refreshed, so the sheet's change handlers
            // do not react to these edits. The catch below handles every exception, so events are
            // always turned back on.
            ws.Application.EnableEvents = false;
            string sError = "";
            try
            {
                _WorksheetManager.CurrentQUANOZOWorksheet.UnProtectAndUnLockCells(ws);

                // Row 1 is kept as the header. For example, InsertRowNumber 12 and
                // LastColumnNumber 5 clear A2:E12, the insert row included.
                Range cells = ws.Range[ws.Cells[2, 1], ws.Cells[_WorksheetManager.CurrentQUANOZOWorksheet.InsertRowNumber, _WorksheetManager.CurrentQUANOZOWorksheet.LastColumnNumber]];
                cells.Clear();
                // This may write a message into sError without throwing; that message is shown
                // below in place of any exception text.
                _WorksheetManager.CurrentQUANOZOWorksheet.ResetAllTableInformation(ref sError);
                foreach (ListObject listObjQUANOZO in ws.ListObjects)
                {
                    if (listObjQUANOZO.Name.StartsWith("QUANOZO Data Table"))
                    {
                        // Refresh(false) waits for the query to finish, so the formatting that
                        // follows sees the new rows.
                        listObjQUANOZO.QueryTable.Refresh(false);

                        //Format the worksheet to be read-only with the exception of the columns marked as SQL_YESDATE
                        FormatWorksheetforEdit(ws, listObjQUANOZO);
                    }
                }
            }
            catch (Exception ex)
            {
                // A clear or refresh that fails is shown like a reset error; the reset's own
                // error, when there is one, already tells why.
                if (sError.Length == 0)
                {
                    sError = ex.Message;
                }
            }
            ws.Application.EnableEvents = true;

            // After an error the insert row keeps no border, because its old borders were removed
            // above.
            if (sError.Length > 0)
            {
                ShowMessageError(sError);
            }
            else
            {
                Range newInsertRowRange = ws.Range[ws.Cells[_WorksheetManager.CurrentQUANOZOWorksheet.InsertRowNumber, 1], ws.Cells[_WorksheetManager.CurrentQUANOZOWorksheet.InsertRowNumber, _WorksheetManager.CurrentQUANOZOWorksheet.LastColumnNumber]];
                newInsertRowRange.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
                newInsertRowRange.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlMedium;
                newInsertRowRange.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
                newInsertRowRange.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlMedium;
            }
        }

        /// <summary>
        /// Commits through ChangesDisplay. Its second argument is whether Save All or None is
        /// checked; Save each change is the other radio button in the same panel.
        /// </summary>
        private void btnShowChanges_Click(object sender, EventArgs e)
        {
            // A pending edit in the current row is saved first, so that it is included in the
            // change descriptions collected below.
            _WorksheetManager.CurrentQUANOZOWorksheet.SaveCurrentRowDataChangeIfNeeded();
            ChangesDisplay changesDisplay = new ChangesDisplay(_WorksheetManager.CurrentQUANOZOWorksheet, radAllOrNoChanges.Checked, _ObmeVexTitle);
            // A new, empty table with the eight result columns from ChangeResultsTableNew, which
            // GetChangeDescriptions fills in.
            System.Data.DataTable responseTable = this.ChangeResultsTableNew();
            _WorksheetManager.CurrentQUANOZOWorksheet.GetChangeDescriptions(responseTable);
            changesDisplay.SetResponseTable(responseTable);
            changesDisplay.ShowQueryResults = false;
            changesDisplay.ShowDialog();
            // The dialog's RevertChanges flag, read after it closes, runs the same reset as the
            // Revert Changes button.
            if (changesDisplay.RevertChanges)
            {
                RevertChangesAndResetTable();
            }
            changesDisplay.Close();
        }

        #endregion

        #region Worksheet Related
        /// <summary>
        /// When the import CDD is double-clicked, load the data into a new or empty spreadsheet.
        /// Load a single CDD data file to a predefined worksheet. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstPaneExistingFriendlyNames_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on empty space leaves no selection, and then nothing is loaded.
            if (lstPaneExistingFriendlyNames.SelectedItems.Count > 0)
            {
                ODCFileAvailable odcFileSelected = (ODCFileAvailable)lstPaneExistingFriendlyNames.SelectedItem;
                LoadDataIntoSpreadsheet(odcFileSelected);
            }
        }

        /// <summary>
        /// When the edit CDD is double-clicked, load the data into a new or empty spreadsheet.
        /// Load a single CDD data file to a predefined worksheet.  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstEditDataFriendlyNames_DoubleClick(object sender, EventArgs e)
        {
            if (lstEditDataFriendlyNames.SelectedItems.Count > 0)
            {
                ODCFileAvailable odcFileSelected = (ODCFileAvailable)lstEditDataFriendlyNames.SelectedItem;
                LoadDataIntoSpreadsheetForEditing(odcFileSelected);
            }
        }

        /// <summary>
        /// Adds a query table at A1 of the active sheet, sourced from the ODC file path after a
        /// "FINDER;" prefix. If a chart sheet is active, the cast gives null, and the resulting
        /// exception is caught and shown like any other error.
        /// </summary>
        private void LoadDataIntoSpreadsheet(ODCFileAvailable odcFileSelected)
        {
            try
            {
                Worksheet ws = Globals.ThisAddIn.Application.ActiveSheet as Worksheet;
                ListObject listObjQUANOZO = ws.ListObjects.Add(XlListObjectSourceType.xlSrcQuery,
                    "FINDER;" + odcFileSelected.FilePathAndName, false, XlYesNoGuess.xlGuess,
                    ws.Range["A1"]);
                // Other methods find the table by this name and the workbook's free number after
                // it. No comment marker is set here, so CheckWorksheetForSavedConnection returns
                // false for import tables.
                listObjQUANOZO.Name = AddInUtilities.WorkbookUniqueTableName(listObjQUANOZO, ws, "QUANOZO Data Table");
                // Compared with FormatWorksheetforEdit, the import keeps the cell formatting and
                // column info (PreserveFormatting and PreserveColumnInfo are true) and sets no
                // comment marker.
                listObjQUANOZO.TableStyle = "TableStyleMedium16";
                listObjQUANOZO.QueryTable.FillAdjacentFormulas = false;
                listObjQUANOZO.QueryTable.PreserveFormatting = true;
                listObjQUANOZO.QueryTable.RefreshOnFileOpen = false;
                listObjQUANOZO.QueryTable.BackgroundQuery = true;
                listObjQUANOZO.QueryTable.RefreshStyle = XlCellInsertionMode.xlInsertEntireRows;
                listObjQUANOZO.QueryTable.SavePassword = true;
                listObjQUANOZO.QueryTable.SaveData = true;
                listObjQUANOZO.QueryTable.AdjustColumnWidth = true;
                listObjQUANOZO.QueryTable.RefreshPeriod = 0;
                listObjQUANOZO.QueryTable.PreserveColumnInfo = true;
                // Refresh(false) runs the query in the foreground, even though BackgroundQuery is
                // true for later refreshes.
                listObjQUANOZO.QueryTable.Refresh(false);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex.Message);
            }
        }

        /// <summary>
        /// Each worksheet holds at most one edit table, tracked by worksheet name. Either the
        /// in-use check or CheckForValidConnAndTableInODCFile, through its ref argument, can set
        /// the message, which is shown once at the end.
        /// </summary>
        private void LoadDataIntoSpreadsheetForEditing(ODCFileAvailable odcFileSelected)
        {
            try
            {
                string sErrorMessage = "";
                Worksheet ws = Globals.ThisAddIn.Application.ActiveSheet as Worksheet;

                if (_WorksheetManager.WorksheetIsAlreadyUsedForEdit(ws.Name))
                {
                    sErrorMessage = "This worksheet is already in use to edit a table.  Each worksheet can only be used once for editing data.";
                }
                else
                {
                    // The sheet is made current before the check, because the check runs on
                    // CurrentQUANOZOWorksheet.
                    _WorksheetManager.SetCurrentWorksheetOrCreateIfNotInList(ws);

                    if (_WorksheetManager.CurrentQUANOZOWorksheet.CheckForValidConnAndTableInODCFile(odcFileSelected, ref sErrorMessage))
                    {
                        ListObject listObjQUANOZO = ws.ListObjects.Add(XlListObjectSourceType.xlSrcQuery,
                            "FINDER;" + odcFileSelected.FilePathAndName, false, XlYesNoGuess.xlGuess,
                            ws.Range["A1"]);

                        FormatWorksheetforEdit(ws, listObjQUANOZO);
                    }
                    else
                    {
                        // When the check fails, the manager is told to clear its current worksheet
                        // and delete the entry under this sheet's name, so the failed attempt does
                        // not leave this sheet current.
                        _WorksheetManager.ClearCurrentWorksheet();
                        _WorksheetManager.DeleteWorksheet(ws.Name);
                    }
                }

                if (sErrorMessage.Length > 0)
                {
                    ShowMessageError(sErrorMessage);
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex.Message);
            }
        }

        /// <summary>
        /// Restores edit mode for the active sheet from an ODC path. The path must match an entry
        /// already in the edit list, so LoadCONNXODCConnectionsIntoFriendlyNameList has to have run
        /// first; with an empty list this returns false. Failures show no message here.
        /// </summary>
        public bool SetUpWorksheetFromSavedConnectionData(string oDCConnectionFullName)
        {
            bool bReturn = false;


            Worksheet ws = Globals.ThisAddIn.Application.ActiveSheet as Worksheet;
            _WorksheetManager.SetCurrentWorksheetOrCreateIfNotInList(ws);
            string sErrorMessage = "";
            bool bFoundODCInTaskPane = false;
            ODCFileAvailable odcFileSelected = null;

            // After the loop the variable still holds the last item even when nothing matched, so
            // bFoundODCInTaskPane decides, not the null test.
            for (int i = 0; i < lstEditDataFriendlyNames.Items.Count; i++)
            {
                odcFileSelected = (ODCFileAvailable)lstEditDataFriendlyNames.Items[i];
                if (odcFileSelected.FilePathAndName == oDCConnectionFullName)
                {
                    lstEditDataFriendlyNames.SelectedIndex = i;
                    bFoundODCInTaskPane = true;
                    break;
                }
            }

            if (bFoundODCInTaskPane && odcFileSelected != null && _WorksheetManager.CurrentQUANOZOWorksheet.CheckForValidConnAndTableInODCFile(odcFileSelected, ref sErrorMessage))
            {
                // Every QUANOZO table on the sheet is unlocked and formatted for edit, and one
                // such table is enough for true.
                foreach (ListObject listObjQUANOZO in ws.ListObjects)
                {
                    if (listObjQUANOZO.Name.StartsWith("QUANOZO Data Table"))
                    {
                        _WorksheetManager.CurrentQUANOZOWorksheet.UnProtectAndUnLockCells(ws);
                        FormatWorksheetforEdit(ws, listObjQUANOZO);
                        bReturn = true;
                    }
                }
            }

            return bReturn;
        }

        /// <summary>
        /// check worksheet to see if it has a listobject that is a QUANOZO Excel data table
        /// </summary>
        /// <param name="ws">the worksheet to be checked</param>
        /// <param name="excelSavedConnectionString">out parameter</param>
        /// <param name="commandText">out parameter</param>
        /// <returns></returns>
        public bool CheckWorksheetForSavedConnection(Worksheet ws, ref string excelSavedConnectionString, ref string commandText)
        {
            bool bReturn = false;

            foreach (ListObject listObjQUANOZO in ws.ListObjects)
            {
                if (listObjQUANOZO.Name.StartsWith("QUANOZO Data Table"))
                {
                    excelSavedConnectionString = listObjQUANOZO.QueryTable.Connection;
                    commandText = listObjQUANOZO.QueryTable.CommandText;

                    if (listObjQUANOZO.Comment.IndexOf(ListObjectCONNXFOREDIT) > -1)
                    {
                        bReturn = true;
                        break;
                    }
                }
            }

            return bReturn;
        }

        /// <summary>
        /// Take the worksheet and put it into read write mode based on data in the ODC file defined by the connection and command
        /// </summary>
        /// <param name="ws">worksheet to be formatted</param>
        /// <param name="excelSavedConnectionString">excel saved connection string to look up the ODC file on</param>
        /// <param name="commandText">excel saved command text used to match up the ODC file that has the SQL statement</param>
        /// <returns>True if successful</returns>
        public bool SetUpWorksheetFromExcelListObject(Worksheet ws, string excelSavedConnectionString, string commandText)
        {
            _WorksheetManager.SetCurrentWorksheetOrCreateIfNotInList(ws);

            bool bReturn = false;
            bool bFoundODCInTaskPane = false;
            ODCFileAvailable odcFileSeleted = null;

            // The first edit-list entry whose CompareSavedExcelConnectionToThisODC accepts the
            // saved values wins, and it is selected in the list.
            for (int i = 0; i < lstEditDataFriendlyNames.Items.Count; i++)
            {
                odcFileSeleted = (ODCFileAvailable)lstEditDataFriendlyNames.Items[i];
                if (odcFileSeleted.CompareSavedExcelConnectionToThisODC(excelSavedConnectionString, commandText))
                {
                    lstEditDataFriendlyNames.SelectedIndex = i;
                    bFoundODCInTaskPane = true;
                    break;
                }
            }

            if (!bFoundODCInTaskPane)
            {
                this.ShowMessageError("The ODC File this sheet uses is no longer found.  It cannot be opened for editing.");
            }
            else
            {
                string sErrorMessage = "";

                if (_WorksheetManager.CurrentQUANOZOWorksheet.CheckForValidConnAndTableInODCFile(odcFileSeleted, ref sErrorMessage))
                {
                    // Events stay off while the sheet is cleared and the new table is loaded, and
                    // are turned on again after the catch whatever the outcome.
                    ws.Application.EnableEvents = false;
                    try
                    {
                        _WorksheetManager.CurrentQUANOZOWorksheet.UnProtectAndUnLockCells(ws);
                        // Everything in the used range is cleared, the old table's cells included,
                        // before a new query table is added at A1.
                        ws.UsedRange.Cells.Clear();
                        ListObject listObjQUANOZO = ws.ListObjects.Add(XlListObjectSourceType.xlSrcQuery,
                        "FINDER;" + odcFileSeleted.FilePathAndName, false, XlYesNoGuess.xlGuess,
                        ws.Range["A1"]);

                        FormatWorksheetforEdit(ws, listObjQUANOZO);
                        bReturn = true;
                    }
                    catch (Exception ex)
                    {
                        sErrorMessage = ex.Message;
                    }
                    ws.Application.EnableEvents = true;
                    if (sErrorMessage.Length > 0)
                    {
                        this.ShowMessageError(sErrorMessage);
                    }
                }
            }
            return bReturn;
        }

        /// <summary>
        /// Format and lock the edit fields so that the user doesn't move the column layout
        /// and only allow them to edit the data columns that are set as SQLYESDATE 
        /// </summary>
        /// <param name="ws">current worksheet to edit</param>
        /// <param name="listObjQUANOZO">listobject on this worksheet that is the QUANOZO excel alter table</param>
        private void FormatWorksheetforEdit(Worksheet ws, ListObject listObjQUANOZO)
        {
            // The current worksheet's handler is subscribed before the event is raised further
            // down, so it receives that raise, and is removed again after it, so earlier
            // worksheets' handlers are not raised again.
            this.WorksheetEditEnabled += new EventHandler(_WorksheetManager.CurrentQUANOZOWorksheet.Worksheet_EditDataEnabled);
            // Renaming comes first, so that the table always carries the QUANOZO prefix that the
            // loops over ListObjects look for.
            listObjQUANOZO.Name = AddInUtilities.WorkbookUniqueTableName(listObjQUANOZO, ws, "QUANOZO Data Table");
            // Any existing comment is replaced by the marker, which
            // CheckWorksheetForSavedConnection later uses to recognise edit tables.
            listObjQUANOZO.Comment = ListObjectCONNXFOREDIT;
            listObjQUANOZO.TableStyle = "TableStyleMedium16";
            listObjQUANOZO.QueryTable.FillAdjacentFormulas = false;
            // Unlike the import, the cell formatting and column info are not preserved on refresh;
            // the number formats below are set again after each call.
            listObjQUANOZO.QueryTable.PreserveFormatting = false;
            listObjQUANOZO.QueryTable.RefreshOnFileOpen = false;
            listObjQUANOZO.QueryTable.BackgroundQuery = true;
            listObjQUANOZO.QueryTable.RefreshStyle = XlCellInsertionMode.xlInsertEntireRows;
            listObjQUANOZO.QueryTable.SavePassword = true;
            listObjQUANOZO.QueryTable.SaveData = true;
            listObjQUANOZO.QueryTable.AdjustColumnWidth = true;
            listObjQUANOZO.QueryTable.RefreshPeriod = 0;
            listObjQUANOZO.QueryTable.PreserveColumnInfo = false;
            // The synchronous refresh finishes before the event is raised and the insert row and
            // column count are read.
            listObjQUANOZO.QueryTable.Refresh(false);
            OnWorksheetEditEnabled(EventArgs.Empty);
            // Removing works with a new delegate because delegates for the same target object and
            // method compare equal.
            this.WorksheetEditEnabled -= new EventHandler(_WorksheetManager.CurrentQUANOZOWorksheet.Worksheet_EditDataEnabled);

            //Turn on the data edit pane and select the currently loaded friendly name
            ShowDataTaskPaneInEditMode(false);

            // Both are 1-based. For example, insertRow = 12 and lastColumn = 5 give the bordered
            // range A12:E12.
            int insertRow = _WorksheetManager.CurrentQUANOZOWorksheet.InsertRowNumber;
            int lastColumn = _WorksheetManager.CurrentQUANOZOWorksheet.LastColumnNumber;

            Range insertRowRange = ws.Range[ws.Cells[insertRow, 1], ws.Cells[insertRow, lastColumn]];
            insertRowRange.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
            insertRowRange.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlMedium;
            insertRowRange.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
            insertRowRange.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlMedium;

            //Walk the columns checking the data type to find date and timestamp which need to be formatted for dates
            for (int i = 1; i <= lastColumn; i++)
            {
                if (_WorksheetManager.CurrentQUANOZOWorksheet.ColumnANSIDataType(i) == AddInUtilities.SQLType.SQL_DATE ||
                    _WorksheetManager.CurrentQUANOZOWorksheet.ColumnANSIDataType(i) == AddInUtilities.SQLType.SQL_TYPE_DATE)
                {
                    // Cells[1, i] is relative to the one-row range, so it addresses row insertRow,
                    // column i. EntireColumn then formats the header and all data rows of that
                    // column.
                    insertRowRange.Cells[1, i].EntireColumn.NumberFormat = this.ShortDateStringLocalized(ws);
                }

                else if (_WorksheetManager.CurrentQUANOZOWorksheet.ColumnANSIDataType(i) == AddInUtilities.SQLType.SQL_TYPE_TIMESTAMP ||
                    _WorksheetManager.CurrentQUANOZOWorksheet.ColumnANSIDataType(i) == AddInUtilities.SQLType.SQL_SS_TIMESTAMPOFFSET)
                {
                    insertRowRange.Cells[1, i].EntireColumn.NumberFormat = this.ShortDateStringLocalized(ws) + " HH:MM:SS";

                }

                else if (_WorksheetManager.CurrentQUANOZOWorksheet.ColumnANSIDataType(i) == AddInUtilities.SQLType.SQL_TIME ||
                    _WorksheetManager.CurrentQUANOZOWorksheet.ColumnANSIDataType(i) == AddInUtilities.SQLType.SQL_TYPE_TIME ||
                    _WorksheetManager.CurrentQUANOZOWorksheet.ColumnANSIDataType(i) == AddInUtilities.SQLType.SQL_SS_TIME2)
                {
                    insertRowRange.Cells[1, i].EntireColumn.NumberFormat = "HH:MM:SS";
                }
            }

            // Protection is applied only after all formatting and borders are in place, and it
            // uses the same insertRow.
            _WorksheetManager.CurrentQUANOZOWorksheet.ProtectAndLockCells(ws, insertRow);
        }

        #endregion Worksheet Related

        #region Messages

        /// <summary>
        /// Asterisk shows the information icon; all three helpers block until the user answers and
        /// return the button pressed.
        /// </summary>
        public DialogResult ShowMessageInfo(string message)
        {
            return MessageBox.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Yes or No; the delete handlers act only on Yes.
        /// </summary>
        public DialogResult ShowMessageQuestion(string message)
        {
            return MessageBox.Show(message, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Hand shows the error (stop) icon; used for every failure in this pane.
        /// </summary>
        public DialogResult ShowMessageError(string message)
        {
            return MessageBox.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        #endregion

        /// <summary>
        /// Excel's number format for a short date in the user's culture: the culture's pattern in
        /// Excel's lower-case codes, so M/d/yyyy becomes m/d/yyyy.
        /// </summary>
        private string ShortDateStringLocalized(Worksheet ws)
        {
            return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.ToLower();
        }

        /// <summary>
        /// The handler is copied to a local before the null test, so a handler removed between the
        /// test and the call cannot cause a null call.
        /// </summary>
        protected virtual void OnWorksheetEditEnabled(EventArgs e)
        {
            EventHandler handler = WorksheetEditEnabled;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Builds a new empty table on each call. The collection initializer on Columns calls
        /// Columns.Add(name, type) once for each of the eight entries.
        /// </summary>
        private System.Data.DataTable ChangeResultsTableNew()
        {
            return new System.Data.DataTable()
            {
                Columns = {
                    { "ChangeOrder", typeof (int)},
                    { "SQLModType", typeof (string)},
                    { "ChangeResult", typeof (string)},
                    { "RowAffected", typeof (string)},
                    { "Skip",typeof (bool)},
                    { "ErrorMessage",typeof (string)},
                    { "SQLTableChangeID",typeof (int)},
                    { "ChangeHasBeenCommitted",typeof (bool)}
                }
            };
        }

        /// <summary>
        /// Opens CDDInfoEntry on the selected edit-list file, with true for edit, and reselects the
        /// entry after a reload.
        /// </summary>
        private void toolStripMenuItemEdit_Click(object sender, EventArgs e)
        {
            string sErrMessage = "";
            if (lstEditDataFriendlyNames.SelectedItems.Count == 0)
            {
                sErrMessage = "Please select an existing connection to edit.";
            }
            else if (lstEditDataFriendlyNames.SelectedItems.Count > 1)
            {
                sErrMessage = "Please select just one existing connection to edit at a time.";
            }
            else
            {
                CDDInfoEntry dlg = new CDDInfoEntry((ODCFileAvailable)lstEditDataFriendlyNames.SelectedItem, true, _ObmeVexTitle);
                dlg.ShowDialog();
                if (!dlg.MakeConnectionCanceled)
                {
                    LoadCONNXODCConnectionsIntoFriendlyNameList();
                    for (int i = 0; i < lstEditDataFriendlyNames.Items.Count; i++)
                    {
                        // Matched by the item's display text (ToString) against the dialog's
                        // FriendlyName, which may have been changed in the dialog.
                        if (lstEditDataFriendlyNames.Items[i].ToString() == dlg.FriendlyName)
                        {
                            lstEditDataFriendlyNames.SelectedIndex = i;
                            break;
                        }
                    }
                }

                dlg.Close();
            }
            if (sErrMessage.Length > 0)
            {
                ShowMessageError(sErrMessage);
            }
        }

        /// <summary>
        /// Same flow as the edit-list menu, but on the import list and with false passed to the
        /// dialog.
        /// </summary>
        private void toolStripMenuItemImportEdit_Click(object sender, EventArgs e)
        {
            string sErrMessage = "";
            if (lstPaneExistingFriendlyNames.SelectedItems.Count == 0)
            {
                sErrMessage = "Please select an existing connection to edit.";
            }
            else if (lstPaneExistingFriendlyNames.SelectedItems.Count > 1)
            {
                sErrMessage = "Please select just one existing connection to edit at a time.";
            }
            else
            {
                CDDInfoEntry dlg = new CDDInfoEntry((ODCFileAvailable)lstPaneExistingFriendlyNames.SelectedItem, false, _ObmeVexTitle);
                dlg.ShowDialog();
                if (!dlg.MakeConnectionCanceled)
                {
                    LoadCONNXODCConnectionsIntoFriendlyNameList();
                    for (int i = 0; i < lstPaneExistingFriendlyNames.Items.Count; i++)
                    {
                        if (lstPaneExistingFriendlyNames.Items[i].ToString() == dlg.FriendlyName)
                        {
                            lstPaneExistingFriendlyNames.SelectedIndex = i;
                            break;
                        }
                    }
                }

                dlg.Close();
            }
            if (sErrMessage.Length > 0)
            {
                ShowMessageError(sErrMessage);
            }
        }

        /// <summary>
        /// Deletes the selected file from disk after a Yes to the confirmation, then updates both
        /// lists.
        /// </summary>
        private void toolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            string sErrMessage = "";
            if (lstEditDataFriendlyNames.SelectedItems.Count == 0)
            {
                sErrMessage = "Please select an existing connection to delete.";
            }
            else if (lstEditDataFriendlyNames.SelectedItems.Count > 1)
            {
                sErrMessage = "Please select just one existing connection to delete at a time.";
            }
            else
            {
                ODCFileAvailable odcFileSelected = (ODCFileAvailable)lstEditDataFriendlyNames.SelectedItem;
                string sFilename = odcFileSelected.FilePathAndName;
                string sPromptText = "Confirm deletion of file: " + sFilename;
                if (DialogResult.Yes == this.ShowMessageQuestion(sPromptText))
                {
                    System.IO.File.Delete(sFilename);
                    // The index is read before the selection is cleared, because clearing sets
                    // SelectedIndex to -1.
                    int i = lstEditDataFriendlyNames.SelectedIndex;
                    lstEditDataFriendlyNames.SelectedItems.Clear();
                    lstEditDataFriendlyNames.Items.RemoveAt(i);
                    // The file also leaves the import list.
                    LoadCONNXODCConnectionsIntoFriendlyNameList();
                }
            }
            if (sErrMessage.Length > 0)
            {
                ShowMessageError(sErrMessage);
            }
        }

        /// <summary>
        /// Mirror of the edit-list delete, acting on the import list.
        /// </summary>
        private void toolStripMenuItemImportDelete_Click(object sender, EventArgs e)
        {
            string sErrMessage = "";
            if (lstPaneExistingFriendlyNames.SelectedItems.Count == 0)
            {
                sErrMessage = "Please select an existing connection to delete.";
            }
            else if (lstPaneExistingFriendlyNames.SelectedItems.Count > 1)
            {
                sErrMessage = "Please select just one existing connection to delete at a time.";
            }
            else
            {
                ODCFileAvailable odcFileSelected = (ODCFileAvailable)lstPaneExistingFriendlyNames.SelectedItem;
                string sFilename = odcFileSelected.FilePathAndName;
                string sPromptText = "Confirm deletion of file: " + sFilename;
                if (DialogResult.Yes == this.ShowMessageQuestion(sPromptText))
                {
                    System.IO.File.Delete(sFilename);
                    int i = lstPaneExistingFriendlyNames.SelectedIndex;
                    lstPaneExistingFriendlyNames.SelectedItems.Clear();
                    lstPaneExistingFriendlyNames.Items.RemoveAt(i);
                    // The file also leaves the edit list.
                    LoadCONNXODCConnectionsIntoFriendlyNameList();
                }
            }
            if (sErrMessage.Length > 0)
            {
                ShowMessageError(sErrMessage);
            }
        }

        /// <summary>
        /// A right click selects the item under the pointer before the context menu opens.
        /// IndexFromPoint gives -1 on empty space, which clears the selection, and the Opening
        /// handler then cancels the menu.
        /// </summary>
        private void lstEditDataFriendlyNames_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                lstEditDataFriendlyNames.SelectedIndex = lstEditDataFriendlyNames.IndexFromPoint(e.Location);
            }
        }

        /// <summary>
        /// Same right-click selection for the import list.
        /// </summary>
        private void lstPaneExistingFriendlyNames_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                lstPaneExistingFriendlyNames.SelectedIndex = lstPaneExistingFriendlyNames.IndexFromPoint(e.Location);
            }
        }

        /// <summary>
        /// With nothing selected the menu does not open at all, so Edit and Delete always have an
        /// item to act on.
        /// </summary>
        private void contextMenuForEditDataFriendlyNames_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (lstEditDataFriendlyNames.SelectedItem == null) 
            {
                e.Cancel = true;
            }

        }

        private void contextMenuForImportFriendlyNames_Opening(object sender, CancelEventArgs e)
        {
            if (lstPaneExistingFriendlyNames.SelectedItem == null)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Exact reverse of ShowDataTaskPaneInEditMode: no selection, the label hidden, the
        /// connection buttons enabled, and the commit, revert and save-mode controls disabled, as
        /// in the designer.
        /// </summary>
        public void ClearEditDescriptionFields()
        {
            this.lstEditDataFriendlyNames.SelectedItems.Clear();
            lblCurrentlyInEditMode.Visible = false;
            btnPaneEditDataCreateNewConnection.Enabled = true;
            btnPaneEditDataUseExistingConnection.Enabled = true;
            btnRevertChanges.Enabled = false;
            btnShowChanges.Enabled = false;
            radAllOrNoChanges.Enabled = false;
            radSaveEachChange.Enabled = false;
        }

        /// <summary>
        /// In edit mode new connections are blocked, commit, revert and the save-mode choice are
        /// enabled, and the Edit Data tab is brought to the front.
        /// </summary>
        public void ShowDataTaskPaneInEditMode(bool selectCurrentODCInList)
        {
            lblCurrentlyInEditMode.Visible = true;
            this.btnPaneEditDataCreateNewConnection.Enabled = false;
            this.btnPaneEditDataUseExistingConnection.Enabled = false;
            this.btnRevertChanges.Enabled = true;
            this.btnShowChanges.Enabled = true;
            radAllOrNoChanges.Enabled = true;
            radSaveEachChange.Enabled = true;
            tabControl1.SelectedTab = tabPage1;

            if (selectCurrentODCInList)
            {
                // With true, the entry is looked up by the current worksheet's ODC friendly name;
                // without a match the selection is unchanged.
                ODCFileAvailable oDCFileAvailableItem = null;
                for (int i = 0; i < lstEditDataFriendlyNames.Items.Count; i++)
                {
                    oDCFileAvailableItem = (ODCFileAvailable)lstEditDataFriendlyNames.Items[i];
                    if (oDCFileAvailableItem.FriendlyName == _WorksheetManager.CurrentQUANOZOWorksheet.WorksheetODCFriendlyName)
                    {
                        lstEditDataFriendlyNames.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Hides the header image below 400 pixels and shows it again above 530; between the two
        /// the state does not change, so small resizes do not flip it. For example, 350 hides it,
        /// 450 changes nothing and 600 restores it.
        /// </summary>
        private void DataTaskPane_Resize(object sender, EventArgs e)
        {
            int paneHeight = this.Height;
            if (pictureBox1.Visible && paneHeight > 0 && paneHeight < 400)
            {
                // The splitter is unlocked to move it and locked again afterwards. Panel1MinSize
                // is lowered to 1 first, because SplitContainer rejects a SplitterDistance below
                // that minimum.
                this.splitTopLevelWithHeader.FixedPanel = FixedPanel.None;
                this.splitTopLevelWithHeader.IsSplitterFixed = false;
                this.splitTopLevelWithHeader.Panel1MinSize = 1;
                this.splitTopLevelWithHeader.SplitterDistance = 2;
                this.splitTopLevelWithHeader.FixedPanel = FixedPanel.Panel1;
                this.splitTopLevelWithHeader.IsSplitterFixed = true;
                pictureBox1.Visible = false;
                pictureBox1.Height = 1;
            }

            if (!pictureBox1.Visible && paneHeight > 530)
            {
                // Restores the 129-pixel header used in the designer; Panel1MinSize stays at 1,
                // which 129 satisfies.
                pictureBox1.Visible = true;
                pictureBox1.Height = 129;

                this.splitTopLevelWithHeader.FixedPanel = FixedPanel.None;
                this.splitTopLevelWithHeader.IsSplitterFixed = false;
                this.splitTopLevelWithHeader.SplitterDistance = 129;
                this.splitTopLevelWithHeader.FixedPanel = FixedPanel.Panel1;
                this.splitTopLevelWithHeader.IsSplitterFixed = true;
            }
        }
    }
}
