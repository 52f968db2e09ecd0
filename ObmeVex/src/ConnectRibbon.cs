/*
 * Handles the ribbon's events for Excel. On load it reads the major number from the Excel version
 * string and shows the data pane group only above Excel 2007, enabling its toggle only when a
 * license request returns nonzero. The two import buttons open dialogs that yield an ODC file
 * path, and LoadDataIntoSpreadsheet turns that path into a query-backed table at A1 of the active
 * sheet. Afterwards the task pane may be hidden and reshown to refresh it, and the license object
 * obtained on load is released when the ribbon closes.
 */
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using ObmeVex.Forms;
using ObmeVex.Classes;
using CNXLicense;

namespace ObmeVex
{
    public partial class ConnectRibbon
    {
        public const int EXCEL_2007_MAJOR_VERSION = 12;

        /// <summary>
        /// Set on load and used as the caption for both dialogs and for the error message box.
        /// </summary>
        private string _ObmeVexTitle;
        /// <summary>
        /// Created only when Excel is newer than 2007 and stays null otherwise, which
        /// ConnectRibbon_Close checks before releasing it.
        /// </summary>
        private LicenseServer _LicenseServerObject;
        private bool _ExcelProfessionalLicensePresent;

        #region Private Functions

        private void ConnectRibbon_Load(object sender, RibbonUIEventArgs e)
        {
            string ExcelVersion;
            int DotLocation;
            int VersionNumberOnly;

            ExcelVersion = Globals.ThisAddIn.Application.Version;//Excel 12.0 is for Excel 2007
            _ObmeVexTitle = "CONNX Data Access";
            // Example: "14.0" gives DotLocation 2 and prefix "14", which parses to 14 > 12, so the
            // group shows, while "12.0" hides it. With no dot at all, the flag stays true.
            DotLocation = ExcelVersion.IndexOf(".");
            bool versionGreaterThanExcel2007 = true;

            if (DotLocation > -1)
            {
                string OnlyVersionNumber;
                OnlyVersionNumber = ExcelVersion.Substring(0, DotLocation);
                try
                {
                    VersionNumberOnly = int.Parse(OnlyVersionNumber);
                    if (VersionNumberOnly <= EXCEL_2007_MAJOR_VERSION)
                    {
                        versionGreaterThanExcel2007 = false;
                    }
                }
                catch 
                {
                    // A prefix that doesn't parse as an integer is treated like Excel 2007 or
                    // older.
                    versionGreaterThanExcel2007 = false;
                }
            }

            if (versionGreaterThanExcel2007) //Find if user is using Excel 2010 or greater which is required for the datapane to be used
            {
                group3.Visible = true;
                // The toggle starts disabled and is enabled only if GetLicense returns nonzero.
                btnToggleDataTaskPane.Enabled = false;
                _LicenseServerObject = new LicenseServerClass();
                _ExcelProfessionalLicensePresent = false;

                int lic = _LicenseServerObject.GetLicense((short)LicensingCodes.EXCEL);
                if ( lic != 0) //See if the right license is present
                {
                    _ExcelProfessionalLicensePresent = true;
                }
                
                if (_ExcelProfessionalLicensePresent)
                {
                    btnToggleDataTaskPane.Enabled = true;
                }
            }
            else
            {
                group3.Visible = false;
            }

        }

        private void btnCONNXConn_Click(object sender, RibbonControlEventArgs e)
        {
            // The form is shown modally, and its ODC path is loaded only when the user did not
            // cancel.
            CDDInfoEntry NewInputForm = new CDDInfoEntry(false, _ObmeVexTitle);
            NewInputForm.ShowDialog();
            if (!NewInputForm.MakeConnectionCanceled)
            {
                LoadDataIntoSpreadsheet(NewInputForm.ODCFullPathAndFileName);

                if (Globals.ThisAddIn.TaskPane.Visible)//If the taskpane is already visible we want to "refresh" it
                {
                    // Hiding and then reshowing the pane makes it reload; a pane that is already
                    // hidden is left hidden.
                    Globals.ThisAddIn.TaskPane.Visible = false;
                    Globals.ThisAddIn.TaskPane.Visible = true;
                }
            }
            NewInputForm.Close();
            // A dialog shown with ShowDialog is not disposed by Close.
            NewInputForm.Dispose();
        }

        /// <summary>
        /// Simple wrapper to load data into a worksheet
        /// </summary>
        /// <param name="sODCFileAndLocation">the fileaname and location of the odc</param>
        private void LoadDataIntoSpreadsheet(string sODCFileAndLocation)
        {
            try
            {
                Excel.Worksheet WorkSheet = (Excel.Worksheet)Globals.ThisAddIn.Application.ActiveSheet;//Active sheet is current sheet

                // The "FINDER;" prefix makes the query source the ODC file. The table is anchored
                // at A1, and xlGuess lets Excel decide whether the first row holds headers.
                Excel.ListObject CONNXListObject = WorkSheet.ListObjects.Add(Excel.XlListObjectSourceType.xlSrcQuery,
                    "FINDER;" + sODCFileAndLocation
                    , false, Excel.XlYesNoGuess.xlGuess, WorkSheet.get_Range("A1", Type.Missing));

                // Table names are shared by the whole workbook, so each import takes a free number.
                CONNXListObject.Name = AddInUtilities.WorkbookUniqueTableName(CONNXListObject, WorkSheet, "CONNX Data Table");
                CONNXListObject.TableStyle = "TableStyleMedium16";

                CONNXListObject.QueryTable.FillAdjacentFormulas = false;
                CONNXListObject.QueryTable.PreserveFormatting = true;
                CONNXListObject.QueryTable.RefreshOnFileOpen = false;
                CONNXListObject.QueryTable.BackgroundQuery = true;
                // Rows added by a refresh insert whole worksheet rows, pushing content below the
                // table down.
                CONNXListObject.QueryTable.RefreshStyle = Excel.XlCellInsertionMode.xlInsertEntireRows;
                CONNXListObject.QueryTable.SavePassword = true;
                CONNXListObject.QueryTable.SaveData = true;
                CONNXListObject.QueryTable.AdjustColumnWidth = true;
                CONNXListObject.QueryTable.RefreshPeriod = 0;
                CONNXListObject.QueryTable.PreserveColumnInfo = true;

                // Passing false runs this first load in the foreground even though BackgroundQuery
                // is true, so its errors reach the catch below.
                CONNXListObject.QueryTable.Refresh(false);
            }
            catch (Exception Err)
            {
                // Any failure, from adding the table through the refresh, is shown to the user
                // instead of being thrown to Excel.
                MessageBox.Show(Err.Message, _ObmeVexTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        private void btnExistingConnection_Click(object sender, RibbonControlEventArgs e)
        {
            FindExistingConnections ExistingODCs = new FindExistingConnections(false, _ObmeVexTitle);

            // Data loads only on OK. The pane refresh below depends separately on
            // ListOfODCFilesNeedsToBeReloaded, so it can still happen after a cancel.
            if (ExistingODCs.ShowDialog() == DialogResult.OK)
            {
                LoadDataIntoSpreadsheet(ExistingODCs.ODCFileSelectedByUser.FilePathAndName);
            }

            if (ExistingODCs.ListOfODCFilesNeedsToBeReloaded)
            {
                if (Globals.ThisAddIn.TaskPane.Visible)//If the taskpane is already visible we want to "refresh" it
                {
                    Globals.ThisAddIn.TaskPane.Visible = false;
                    Globals.ThisAddIn.TaskPane.Visible = true;
                }
            }
            ExistingODCs.Dispose();
        }

        private void btnToggleDataTaskPane_Click(object sender, RibbonControlEventArgs e)
        {
            // The pane's visibility follows the toggle's checked state.
            Globals.ThisAddIn.TaskPane.Visible = ((RibbonToggleButton)sender).Checked;
        }

        private void ConnectRibbon_Close(object sender, EventArgs e)
        {
            if (_LicenseServerObject != null)
            {
                _LicenseServerObject.ReleaseLicense();//Release license
            }
        }

    }
}
