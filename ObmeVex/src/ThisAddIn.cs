using System;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools;
using ObmeVex.Classes;

namespace ObmeVex
{
    /// <summary>
    /// Starts the add-in: one QUANOZOWorkbook per open workbook, each with a custom task pane for
    /// its data pane, and Excel's workbook and sheet events joined to them.
    /// </summary>
    public sealed partial class ThisAddIn
    {
        private const string ObmeVexTitle = "CONNX Data Access";
        private QUANOZOWorkbookManager _WorkbookManager;
        private Dictionary<int, CustomTaskPane> _TaskPanes = new Dictionary<int, CustomTaskPane>();

        /// <summary>
        /// The data pane of the current workbook.
        /// </summary>
        public CustomTaskPane TaskPane
        {
            get { return _TaskPanes[_WorkbookManager.CurrentQUANOZOWorkbook.WorkbookID]; }
        }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            _WorkbookManager = new QUANOZOWorkbookManager(ObmeVexTitle);
            this.Application.WorkbookActivate += new Excel.AppEvents_WorkbookActivateEventHandler(Application_WorkbookActivate);
            this.Application.SheetActivate += new Excel.AppEvents_SheetActivateEventHandler(Application_SheetActivate);
            this.Application.WorkbookBeforeClose += new Excel.AppEvents_WorkbookBeforeCloseEventHandler(Application_WorkbookBeforeClose);
            this.Application.WorkbookAfterSave += new Excel.AppEvents_WorkbookAfterSaveEventHandler(Application_WorkbookAfterSave);
            if (this.Application.ActiveWorkbook != null)
            {
                Application_WorkbookActivate(this.Application.ActiveWorkbook);
            }
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            this.CustomTaskPanes.Clear();
            _TaskPanes.Clear();
        }

        private static int WorkbookID(Excel.Workbook workbook)
        {
            return workbook.GetHashCode();
        }

        /// <summary>
        /// The activated workbook becomes current, with its own data pane, and its active sheet is
        /// taken as activated.
        /// </summary>
        private void Application_WorkbookActivate(Excel.Workbook workbook)
        {
            int workbookID = WorkbookID(workbook);
            _WorkbookManager.SelectWorkbookAndAddIfNecessary(workbookID, workbook.FullName);
            if (!_TaskPanes.ContainsKey(workbookID))
            {
                QUANOZOWorkbook quanozoWorkbook = _WorkbookManager.CurrentQUANOZOWorkbook;
                CustomTaskPane taskPane = this.CustomTaskPanes.Add(quanozoWorkbook.WorkbookDataTaskPane, ObmeVexTitle, workbook);
                taskPane.VisibleChanged += new EventHandler(quanozoWorkbook.QUANOZOTaskPaneVisibleChanged);
                _TaskPanes.Add(workbookID, taskPane);
            }
            if (workbook.ActiveSheet != null)
            {
                Application_SheetActivate(workbook.ActiveSheet);
            }
        }

        /// <summary>
        /// A sheet already used for editing shows the pane in edit mode; any other sheet clears
        /// it and is checked for an edit table saved with the workbook.
        /// </summary>
        private void Application_SheetActivate(object sheet)
        {
            Excel.Worksheet worksheet = sheet as Excel.Worksheet;
            QUANOZOWorkbook quanozoWorkbook = _WorkbookManager.CurrentQUANOZOWorkbook;
            if (worksheet == null || quanozoWorkbook == null)
            {
                return;
            }
            if (quanozoWorkbook.WorksheetManager.SetCurrentWorksheetIfAlreadyInList(worksheet.Name))
            {
                quanozoWorkbook.SetDataTaskPaneForCurrentWorksheet();
            }
            else
            {
                quanozoWorkbook.WorksheetManager.ClearCurrentWorksheet();
                quanozoWorkbook.ClearDataTaskPaneForNoCurrentWorksheet();
                quanozoWorkbook.CheckWorksheetForSavedConnection(worksheet);
            }
        }

        private void Application_WorkbookBeforeClose(Excel.Workbook workbook, ref bool cancel)
        {
            int workbookID = WorkbookID(workbook);
            QUANOZOWorkbook quanozoWorkbook = _WorkbookManager.QUANOZOWorkbookByID(workbookID);
            if (quanozoWorkbook != null && quanozoWorkbook.CancelCloseIfUserWantsToCommitChanges())
            {
                cancel = true;
                return;
            }
            _WorkbookManager.RemoveWorkbook(workbookID);
            CustomTaskPane taskPane;
            if (_TaskPanes.TryGetValue(workbookID, out taskPane))
            {
                this.CustomTaskPanes.Remove(taskPane);
                _TaskPanes.Remove(workbookID);
            }
        }

        private void Application_WorkbookAfterSave(Excel.Workbook workbook, bool success)
        {
            QUANOZOWorkbook quanozoWorkbook = _WorkbookManager.QUANOZOWorkbookByID(WorkbookID(workbook));
            if (success && quanozoWorkbook != null)
            {
                quanozoWorkbook.WorksheetManager.MarkWorksheetsSavedSuccessfully();
            }
        }

        #region VSTO generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        #endregion
    }
}
