/*
 * Keeps the add-in's state for one workbook: an ID, a worksheet manager, and a data task pane
 * built over that same manager, so the pane and the workbook share one view of the sheets. When
 * the custom task pane's visibility changes, it updates the ribbon toggle and reloads the
 * connection list. It offers to restore a connection saved in a worksheet once the user agrees,
 * and asks before closing when worksheets hold changes that have not been committed. Most of the
 * work is handed to the task pane and the worksheet manager.
 */
using System;
using System.Windows.Forms;

using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Excel;

using ObmeVex.Classes;
using ObmeVex.Forms;
using Microsoft.Office.Core;

namespace ObmeVex.Classes
{
    public class QUANOZOWorkbook
    {
        private int _workbookID;
        public int WorkbookID
        {
            get { return _workbookID; }
        }

        private QUANOZOWorksheetManager _WorksheetManager;
        public QUANOZOWorksheetManager WorksheetManager
        {
            get { return _WorksheetManager; }
        }

        private DataTaskPane _workbookDataTaskPane;
        public DataTaskPane WorkbookDataTaskPane
        {
            get { return _workbookDataTaskPane; }
        }

        private bool _QUANOZOTaskPaneIsVisible;
         /// <summary>
        /// Is the Custom Task Pane visible
        /// </summary>
        public bool QUANOZOTaskPaneIsVisible
        {
            get { return _QUANOZOTaskPaneIsVisible; }
            set { _QUANOZOTaskPaneIsVisible = value; }
        }


        /// <summary>
        /// The manager is created first because the pane's constructor takes it; the pane also
        /// receives the workbook ID and the title text.
        /// </summary>
        public QUANOZOWorkbook(int workbookID, string fullNameOfWorkbookSaveFile, string sObmeVexTitle)
        {
            _workbookID = workbookID;
            _WorksheetManager = new QUANOZOWorksheetManager();
            _workbookDataTaskPane = new DataTaskPane(_WorksheetManager, workbookID, sObmeVexTitle);
        }


        /// <summary>
        /// Expects the sender to be a CustomTaskPane, since ctp is used without a null check. The
        /// ribbon button and the field take the pane's new visibility, and only a change to visible
        /// reloads the connection list.
        /// </summary>
        public void QUANOZOTaskPaneVisibleChanged(object sender, EventArgs e)
        {
            Microsoft.Office.Tools.CustomTaskPane ctp = sender as Microsoft.Office.Tools.CustomTaskPane;
            Globals.Ribbons.ConnectRibbon.btnToggleDataTaskPane.Checked = ctp.Visible;
            _QUANOZOTaskPaneIsVisible = ctp.Visible;
            if (_QUANOZOTaskPaneIsVisible)
            {
                // refresh the data source tables to load
                _workbookDataTaskPane.LoadCONNXODCConnectionsIntoFriendlyNameList();
            }
        }

        public void SetDataTaskPaneForCurrentWorksheet()
        {
            _workbookDataTaskPane.ShowDataTaskPaneInEditMode(true);
        }

        /// <summary>
        /// Returns true only when the pane finds a saved connection, the user answers Yes and
        /// setting up the sheet succeeds. The command and DSN found by the check are passed to the
        /// setup, and the connection list is reloaded just before it.
        /// </summary>
        public bool CheckWorksheetForSavedConnection(Worksheet ws)
        {
            bool reapplyDataChangeSettings = false;
            string sqlCommand = "";
            string dsn = "";
            if (_workbookDataTaskPane.CheckWorksheetForSavedConnection(ws, ref sqlCommand, ref dsn))
            {
                DialogResult dr = _workbookDataTaskPane.ShowMessageQuestion("Restore data connection to this worksheet?");
                if (dr == DialogResult.Yes)
                {
                    _workbookDataTaskPane.LoadCONNXODCConnectionsIntoFriendlyNameList();
                    if (_workbookDataTaskPane.SetUpWorksheetFromExcelListObject(ws, sqlCommand, dsn))
                    {
                        reapplyDataChangeSettings = true;
                    }
                }
            }
            return reapplyDataChangeSettings;
        }




        public void ClearDataTaskPaneForNoCurrentWorksheet()
        {
                _workbookDataTaskPane.ClearEditDescriptionFields();
        }

        /// <summary>
        /// A true result tells the caller to cancel closing, which needs both uncommitted changes
        /// and a Yes answer; the sheet names shown come from the manager through the ref string.
        /// </summary>
        public bool CancelCloseIfUserWantsToCommitChanges()
        {
            bool returnValue = false;
            string worksheetsWithChanges = "";
            if (_WorksheetManager.WorksheetsHaveUncommittedChanges(ref worksheetsWithChanges))
            {
                string MsgStr = string.Format("There are changes in worksheets that have not been committed to the database.  Do you wish to cancel closing Excel and commit the changes?\n\nThe worksheets with changes are: {0}", worksheetsWithChanges);

                if (DialogResult.Yes == _workbookDataTaskPane.ShowMessageQuestion(MsgStr))
                {
                    returnValue = true;
                }
            }
            return returnValue;
        }

    }
}
