/*
 * Runs a three-step wizard dialog that connects to a .cdd data dictionary through OLE DB, lets the
 * user pick one or more tables or write a SELECT statement, and writes an .odc connection file
 * from a text template. The Next, Back and side toolstrip buttons move between three docked panels
 * through SetConnectionFormPanel, and each forward move first runs the current panel's validator,
 * which may open or query the shared m_connOleDb. m_TablesInList holds every table read from the
 * schema catalog and is refiltered into m_dtblTablesForSelection, the grid's source, whenever the
 * database, filter text or system-table choice changes. Finish validates the file name and table
 * access, confirms overwriting, calls SaveConnectionInfo and hides the form, so the caller reads
 * FriendlyName, ODCFullPathAndFileName and MakeConnectionCanceled afterwards. When built with an
 * existing file description, Load fills all three panels up front and step navigation skips the
 * per-panel validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using ObmeVex.Classes;
using CustomControls;
using System.IO;
using System.Drawing;

namespace ObmeVex.Forms
{
    public partial class CDDInfoEntry : Form
    {
        /// <summary>
        /// Header title and description pairs that SetConnectionFormPanel writes into lblPanelTitle
        /// and lblPanelTitleDesc for each of the three steps; the first pair matches the designer's
        /// initial label text.
        /// </summary>
        private string m_PanelTitle_ConnecttoCDD = "Connect to QUANOZO Data Dictionary";
        private string m_PanelTitle_ConnecttoCDD_Desc = "Enter the information required to connect to the QUANOZO Data Dictionary.";
        private string m_PanelTitle_SelectDBAndTable = "Select Database and Table";
        private string m_PanelTitle_SelectDBAndTable_Desc = "Select the Database and Table which contains the data you want.";
        private string m_PanelTitle_SaveDataConnFile = "Save Data Connection File and Finish";
        private string m_PanelTitle_SaveDataConnFile_Desc = "Enter a name and description for your new Data Connection file, and press Finish to save.";

        /// <summary>
        /// Held copies of the dictionary location, user name and password that
        /// ValidateConnecttoCDDPanel compares with the text boxes; any difference makes it close
        /// and reopen the connection. Showing the login step resets all three to empty.
        /// </summary>
        private string m_CDDLocationHold = "";
        private string m_CDDUsernameHold = "";
        private string m_CDDPasswordHold = "";

        /// <summary>
        /// TableType value, as read from the schema catalog, whose rows FillTablesDataGridView
        /// hides unless the system-table box is checked or one database is selected.
        /// </summary>
        private const string TABLE_TYPE_SYSTEM_NAME = "SYSTEM TABLE";
        /// <summary>
        /// Single connection shared by the table list, the SQL syntax check, the table access test
        /// and the query builder's column load; OpenConnetionToCDD replaces this instance on each
        /// reconnect.
        /// </summary>
        private OleDbConnection m_connOleDb = new OleDbConnection();
        /// <summary>
        /// Documents\My Data Sources folder set by PopulatePanelSaveDataConnFileAndFinish, or empty
        /// when that folder does not exist; a bare file name is combined with it when saving.
        /// </summary>
        private string m_UserMyDataSourcesLocation = "";
        /// <summary>
        /// Rows shown in the grid, with columns Table, Database and Owner in that order, so grid
        /// cells 0, 1 and 2 hold table, database and owner everywhere below.
        /// </summary>
        private DataTable m_dtblTablesForSelection;
        //This holds all the tables pulled into the control that can be selected to be used in the spreadsheet, once loaded
        //their database names, owners and tablenames are stored here.  This list is used to add to the grid based on if the
        //show system table button is clicked, and if a filter is typed in.
        private List<TableInSelection> m_TablesInList = new List<TableInSelection>();
        /// <summary>
        /// Set while cmbDatabaseSelect is filled or selected in code, so its SelectedIndexChanged
        /// handler does not refilter the grid mid-load.
        /// </summary>
        private bool m_blnLoadingComboBox = false;
        /// <summary>
        /// Checked by chkShowSystemTables_CheckedChanged; while true, a check change does not
        /// refilter the grid.
        /// </summary>
        private bool m_blnCheckChangedFromComboBox = false;
        /// <summary>
        /// Starts true and becomes false only after Finish writes the file, so closing or hiding
        /// the window any other way reports a cancel to the caller.
        /// </summary>
        private bool m_blnFormCancelled = true;
        /// <summary>
        /// True once txtFileNameOfODC holds a full path, from the save dialog or an edited file;
        /// false means the text is a bare name to combine with m_UserMyDataSourcesLocation.
        /// </summary>
        private bool m_blnFullFileNameInTextBox = false;
        /// <summary>
        /// True during Load so the grid's Resize handler does not size columns before the form is
        /// set up.
        /// </summary>
        private bool m_blnIsLoading = true;

        /// <summary>
        /// Provider, data source and mode part of the connection string, kept apart from the
        /// credentials so the saved file can carry either the typed UID and PWD or empty ones.
        /// </summary>
        private string m_stringBaseOleDbConnection = "";
        /// <summary>
        /// The UID=...;PWD=...; part built from the login text boxes at the last connection
        /// attempt.
        /// </summary>
        private string m_stringConnInfoOleDbConnection = "";

        /// <summary>
        /// Folder offered as the starting directory when browsing for a .cdd file; read from the
        /// registry on Load for a new connection.
        /// </summary>
        private string m_sLastCDDOpenedLocation = "";
        /// <summary>
        /// Full path last chosen in the save dialog; Finish skips its overwrite prompt when saving
        /// to exactly this path.
        /// </summary>
        private string m_sLastFileAndLocationFromOpenODCFileDialog = "";
        /// <summary>
        /// Column metadata for the query builder, loaded on the first click and reused for the life
        /// of the form; m_dvwColumns is its sorted view.
        /// </summary>
        private DataTable m_dtblQBColumns = null;
        private DataView m_dvwColumns = null;

        /// <summary>
        /// Set by the chosen constructor: _ExistingODCFileAvailable supplies the values to load,
        /// _ODCToBeUsedForEditing makes source validation refuse several tables and SQL that
        /// DataAccess rejects, and _ObmeVexTitle titles the window and every message box.
        /// </summary>
        private bool _EditingExistingODCFile = false;
        private ODCFileAvailable _ExistingODCFileAvailable;
        private string _ObmeVexTitle = "";
        private bool _ODCToBeUsedForEditing = false;

        /// <summary>
        /// Friendly name as typed on the last step, read by the caller after the dialog is hidden.
        /// </summary>
        public string FriendlyName
        {
            get { return txtFriendlyName.Text; }   
        }

        /// <summary>
        /// A read only access to see if this form should open the make connection wizard again on form close.
        /// </summary>
        public bool MakeConnectionCanceled
        {
            // Reads m_blnFormCancelled, which only a successful Finish clears.
            get { return m_blnFormCancelled; }
        }

        /// <summary>
        /// Returns the same path SaveConnectionInfo writes to: the text as typed when it is already
        /// a full path, otherwise the name combined with the My Data Sources folder. Example:
        /// Sales.odc becomes ...\Documents\My Data Sources\Sales.odc; when that folder was missing
        /// the location is empty and Path.Combine returns the bare name.
        /// </summary>
        public string ODCFullPathAndFileName
        {
            get 
            {
                string oDCFullFilePath = this.txtFileNameOfODC.Text;
                if (m_blnFullFileNameInTextBox == false)
                {
                    oDCFullFilePath = Path.Combine(m_UserMyDataSourcesLocation, oDCFullFilePath);
                }
                return oDCFullFilePath;
            }
        }

        /// <summary>
        /// Constructor for a new connection; Load then starts the wizard on the login step with
        /// Finish disabled.
        /// </summary>
        public CDDInfoEntry(bool oDCToBeUsedForEditing, string sObmeVexTitle)
        {
            InitializeComponent();
            
            _EditingExistingODCFile = false;

            _ODCToBeUsedForEditing = oDCToBeUsedForEditing;
            _ObmeVexTitle = sObmeVexTitle;
            this.Text = _ObmeVexTitle + " - New Connection";
        }
        /// <summary>
        /// Constructor for editing an existing file; Load then fills every panel from
        /// existingODCFileToEdit instead of starting empty, while the title still gets the New
        /// Connection suffix.
        /// </summary>
        public CDDInfoEntry(ODCFileAvailable existingODCFileToEdit, bool oDCToBeUsedForEditing, string sObmeVexTitle)
        {
            InitializeComponent();

            _EditingExistingODCFile = true;
            _ExistingODCFileAvailable = existingODCFileToEdit;

            _ODCToBeUsedForEditing = oDCToBeUsedForEditing;
            _ObmeVexTitle = sObmeVexTitle;
            this.Text = _ObmeVexTitle + " - New Connection";
        }

        /// <summary>
        /// Builds the grid's table, sets defaults and either loads the edited file or opens the
        /// login step; a missing registry install marker disables Next and shows a warning instead,
        /// with no step selected here.
        /// </summary>
        private void CDDInfoEntry_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            m_blnIsLoading = true;

            ToolTip tip = new ToolTip();
            tip.SetToolTip(txtDataDictionaryLocation, "Browse to the location of the QUANOZO Data Dictionary (.CDD) previously created in the QUANOZO Data Dictionary manager.");

            // The three columns created here generate the grid's columns in the same order;
            // SetdgrdDatabaseAndTableListColumnWidths and every Cells[n] lookup below depend on
            // it.
            m_dtblTablesForSelection = new DataTable();
            m_dtblTablesForSelection.Columns.Add("Table");
            m_dtblTablesForSelection.Columns.Add("Database");
            m_dtblTablesForSelection.Columns.Add("Owner");
            // Bound at once, so the grid has its three columns whenever it is resized.
            dgrdDatabaseAndTableList.DataSource = m_dtblTablesForSelection;
            
            dgrdDatabaseAndTableList.ReadOnly = true;

            txtODCFileNameLocationWarning.Visible = false;

            chkShowSystemTables.Text = "Show System" + Environment.NewLine + "   Tables";
            // Save password defaults to on; when editing, LoadODCConnectionInfo sets it again from
            // the stored user name.
            chkSavePasswordInFile.Checked = true;
			
			if(QUANOZOIsInstalled() == false)
			{
				btnNext.Enabled = false;
				ShowErrorMessage("Warning, it does not appear that QUANOZO is installed on this machine.  To access all your data from Excel, install QUANOZO and create a data dictionary that can be referenced here.  Please contact us at 1-(555) 010-0199 or sales@vendor.example to get an evaluation or purchase QUANOZO.");
			}
			else
			{
				if(_EditingExistingODCFile == true)
				{
					// Fills all three panels from the file being edited and leaves the login step
					// showing.
					LoadODCConnectionInfo();
				}
				else
				{
					SetConnectionFormPanel(ConnectionFormPanels.ConnecttoCDD);
					btnFinish.Enabled = false;
					// Reads the starting folder for the .cdd browse dialog from the registry.
					GetLastCDDOpenedLocation();
				}
			}

            m_blnIsLoading = false;

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Step numbers in wizard order; SetConnectionFormPanel switches on them.
        /// </summary>
        private enum ConnectionFormPanels
        {
            ConnecttoCDD = 0,
            SelectDBAndTable = 1,
            SaveDataConnFile = 2,
        }
        /// <summary>
        /// Hides all three panels, then shows one and sets the header text, Back/Next/Finish state,
        /// resize behaviour, Enter key target, focus and toolstrip highlight for that step. Finish
        /// is enabled in the last case and no case here disables it again, so it stays enabled
        /// after going Back.
        /// </summary>
        private void SetConnectionFormPanel(ConnectionFormPanels panelToShow)
        {
            pnlConnectToCDD.Visible = false;
            pnlSelectDatabaseTable.Visible = false;
            pnlSaveDataConnFileAndFinish.Visible = false;

            switch (panelToShow)
            {
                case ConnectionFormPanels.ConnecttoCDD:
                    {
                        lblPanelTitle.Text = m_PanelTitle_ConnecttoCDD;
                        lblPanelTitleDesc.Text = m_PanelTitle_ConnecttoCDD_Desc;
                        pnlConnectToCDD.Visible = true;
                        btnBack.Enabled = false;
                        btnNext.Enabled = true;
                        
                        //reset cdd info
                        m_CDDLocationHold = "";
                        m_CDDUsernameHold = "";
                        m_CDDPasswordHold = "";
                        
                        this.FormBorderStyle = FormBorderStyle.FixedDialog;
                        this.SizeGripStyle = SizeGripStyle.Hide;

                        // Enter presses Next on the first two steps and Finish on the last.
                        this.AcceptButton = btnNext;

                        this.txtDataDictionaryLocation.Focus();

                        // The current step's toolstrip button gets the Control colour and the
                        // others ControlLight, the same as the strip background.
                        btnToolStripCDDLogin.BackColor = SystemColors.Control;
                        btnToolStripSelectData.BackColor = SystemColors.ControlLight;
                        btnToolStripSaveInfo.BackColor = SystemColors.ControlLight;

                        break;
                    }
                case ConnectionFormPanels.SelectDBAndTable:
                    {
                        lblPanelTitle.Text = m_PanelTitle_SelectDBAndTable;
                        lblPanelTitleDesc.Text = m_PanelTitle_SelectDBAndTable_Desc;
                        pnlSelectDatabaseTable.Visible = true;
                        btnBack.Enabled = true;
                        btnNext.Enabled = true;

                        // Only the table step can be resized so the grid can grow; the other steps
                        // switch back to a fixed border and hide the size grip.
                        this.FormBorderStyle = FormBorderStyle.Sizable;
                        this.SizeGripStyle = SizeGripStyle.Show;

                        this.AcceptButton = btnNext;

                        this.cmbDatabaseSelect.Focus();

                        btnToolStripCDDLogin.BackColor = SystemColors.ControlLight;
                        btnToolStripSelectData.BackColor = SystemColors.Control;
                        btnToolStripSaveInfo.BackColor = SystemColors.ControlLight;

                        break;
                    }
                case ConnectionFormPanels.SaveDataConnFile:
                    {
                        lblPanelTitle.Text = m_PanelTitle_SaveDataConnFile;
                        lblPanelTitleDesc.Text = m_PanelTitle_SaveDataConnFile_Desc;
                        pnlSaveDataConnFileAndFinish.Visible = true;
                        btnBack.Enabled = true;
                        btnNext.Enabled = false;
                        btnFinish.Enabled = true;

                        this.FormBorderStyle = FormBorderStyle.FixedDialog;
                        this.SizeGripStyle = SizeGripStyle.Hide;

                        this.AcceptButton = btnFinish;

                        this.txtFileNameOfODC.Focus();

                        btnToolStripCDDLogin.BackColor = SystemColors.ControlLight;
                        btnToolStripSelectData.BackColor = SystemColors.ControlLight;
                        btnToolStripSaveInfo.BackColor = SystemColors.Control;

                        break;
                    }
                 default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Hides rather than closes, so the caller can still read the form's properties;
        /// m_blnFormCancelled is still true here. The designer also gives this button
        /// DialogResult.Cancel and makes it the form's CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Moves one step back based on which panel is visible; on the login step nothing happens,
        /// and no validation runs going back.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            if (pnlSelectDatabaseTable.Visible == true)
            {
                SetConnectionFormPanel(ConnectionFormPanels.ConnecttoCDD);
            }
            else if (pnlSaveDataConnFileAndFinish.Visible == true)
            {
                SetConnectionFormPanel(ConnectionFormPanels.SelectDBAndTable);
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Moves one step forward. When editing, Load already filled every panel, so the step
        /// changes without validation; for a new connection the current panel must validate first,
        /// and the next panel is filled before it is shown.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            if (_EditingExistingODCFile == true)
            {
                if (pnlConnectToCDD.Visible == true)
                {
                    SetConnectionFormPanel(ConnectionFormPanels.SelectDBAndTable);
                }
                else if (pnlSelectDatabaseTable.Visible == true)
                {
                    SetConnectionFormPanel(ConnectionFormPanels.SaveDataConnFile);
                }
            }
            else
            {
                if (pnlConnectToCDD.Visible == true)
                {
                    if (ValidateConnecttoCDDPanel())
                    {
                        // Reads the table list from the connection just opened, so this must
                        // follow a successful validation.
                        FillSelectDBAndTablePanelSourceTables();
                        SetConnectionFormPanel(ConnectionFormPanels.SelectDBAndTable);
                    }
                }
                else if (pnlSelectDatabaseTable.Visible == true)
                {
                    if (ValidateSelectDBAndTablePanel())
                    {
                        // Reads the first selected grid row in table mode, which the validation
                        // just required to exist.
                        PopulatePanelSaveDataConnFileAndFinish();
                        SetConnectionFormPanel(ConnectionFormPanels.SaveDataConnFile);
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Edited files skip the per-step checks on Next, so the source is validated here before
        /// saving; new connections were validated on the way in.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            //validate select statement odc file can be used for editing.
            if (_EditingExistingODCFile == true)
            {
                if (ValidateSelectDBAndTablePanel() == false)
                {
                    return;
                }
            }

            // Also appends .odc to the name when missing and checks read access to each selected
            // table.
            if (ValidateSaveDataConnFileAndFinishPanel())
            {
                bool blnSaveFile = true;
                // Same path as ODCFullPathAndFileName; it is compared with the last save-dialog
                // path to decide whether to prompt.
                string sFullODCNameSaveTo = txtFileNameOfODC.Text;
                if (m_blnFullFileNameInTextBox == false)
                {
                    sFullODCNameSaveTo = Path.Combine(m_UserMyDataSourcesLocation, sFullODCNameSaveTo);
                }
                //if the opened file is the saved file, we dont need to confirm overwrite
                if (m_sLastFileAndLocationFromOpenODCFileDialog.Length == 0 || (m_sLastFileAndLocationFromOpenODCFileDialog.Length > 0 && m_sLastFileAndLocationFromOpenODCFileDialog != sFullODCNameSaveTo))
                {
                    // The prompt appears only when the target exists and is not the exact path
                    // just picked in the save dialog; answering No leaves the wizard open without
                    // saving. Editing and new files differ only in the question text.
                    if (System.IO.File.Exists(sFullODCNameSaveTo))
                    {
                        string mBoxText = "";
                        if (_EditingExistingODCFile == true)
                        {
                            mBoxText = "Write changes to file?";
                        }
                        else
                        {
                            mBoxText = "This file already exists, overwrite?";
                        }
                        DialogResult dr = MessageBox.Show(mBoxText, _ObmeVexTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes)
                        {
                            blnSaveFile = true;
                        }
                        else
                        {
                            blnSaveFile = false;
                        }
                    }
                }

                // Only a save reached through Finish clears the cancel flag; a failed save keeps
                // the wizard open.
                if (blnSaveFile == true && SaveConnectionInfo())
                {
                    m_blnFormCancelled = false;
                    this.Hide();
                }
            }
        }

        /// <summary>
        /// Marker strings that SaveConnectionInfo replaces in the resource template with catalog,
        /// schema, friendly name, description, connection string, table or SQL text, Table or
        /// TableCollection, and an optional always-use element.
        /// </summary>
        private const string QUANOZO_REPLACE_CONTENT_CATALOG = "12345QUANOZOCatalogContentReplace12345";
        private const string QUANOZO_REPLACE_CONTENT_SCHEMA = "12345QUANOZOSchemaContentReplace12345";
        private const string QUANOZO_REPLACE_FRIENDLYNAME = "12345QUANOZOFriendlyNameReplace12345";
        private const string QUANOZO_REPLACE_DESCRIPTION = "12345QUANOZODescriptionReplace12345";
        private const string QUANOZO_REPLACE_PROVIDERSTRING = "12345QUANOZOProviderStringReplace12345";
        private const string QUANOZO_REPLACE_FULLTABLENAME = "12345QUANOZOFullTableNameReplace12345";
        private const string QUANOZO_REPLACE_TABLECOLLECTION = "12345QUANOZOTableCollectionTableReplace12345";
        private const string QUANOZO_REPLACE_ALWAYSUSECONNECTIONFILE = "12345QUANOZOAlwaysUseConnectionFileReplace12345";

        /// <summary>
        /// Builds the file text from the template and writes it, returning false after showing the
        /// message if anything throws. In table mode it reads the selected grid rows, so at least
        /// one must be selected; in SQL mode the catalog and schema markers become empty.
        /// </summary>
        private bool SaveConnectionInfo()
        {
            try
            {
                string oDCFullFilePath = this.txtFileNameOfODC.Text;
                if (m_blnFullFileNameInTextBox == false)
                {
                    oDCFullFilePath = Path.Combine(m_UserMyDataSourcesLocation, oDCFullFilePath);
                }
                // The template is a string resource; String.Replace below replaces every
                // occurrence of each marker, not just the first.
                string saveContents = ObmeVex.Properties.Resources.CONNXODCTemplate;

                string saveDatabaseName = "";
                string saveSchemaName = "";
                if (tabSourceSelections.SelectedTab == tabTableSelect)
                {
                    // Catalog and schema come from the first selected row only, even when several
                    // tables are selected.
                    saveDatabaseName = dgrdDatabaseAndTableList.SelectedRows[0].Cells[1].Value.ToString();
                    saveSchemaName = dgrdDatabaseAndTableList.SelectedRows[0].Cells[2].Value.ToString();
                }
                
                saveContents = saveContents.Replace(QUANOZO_REPLACE_CONTENT_CATALOG, saveDatabaseName);
                saveContents = saveContents.Replace(QUANOZO_REPLACE_CONTENT_SCHEMA, saveSchemaName);
                saveContents = saveContents.Replace(QUANOZO_REPLACE_FRIENDLYNAME, txtFriendlyName.Text.Trim());
                string descriptionToSave = txtDescription.Text.Trim();
                //backup, this text normallay wont be saved to the description, the description added on the screen is just to help people know how to make the description
                //word more then one word long.
                if (descriptionToSave == "(To help others understand what your data connection points to)")
                {
                    descriptionToSave = "";
                }
                saveContents = saveContents.Replace(QUANOZO_REPLACE_DESCRIPTION, descriptionToSave); 

                string sOleDbConnectionString = m_stringBaseOleDbConnection;
                // With the box checked the credentials typed at login go into the saved connection
                // string; unchecked, UID and PWD are written empty. Example: base part plus
                // UID=u1;PWD=p1; versus base part plus UID=;PWD=;.
                if (chkSavePasswordInFile.Checked == true)
                {
                    sOleDbConnectionString = sOleDbConnectionString + m_stringConnInfoOleDbConnection;
                }
                else
                {
                    sOleDbConnectionString = sOleDbConnectionString + "UID=;PWD=;";
                }
                saveContents = saveContents.Replace(QUANOZO_REPLACE_PROVIDERSTRING, sOleDbConnectionString);

                if (tabSourceSelections.SelectedTab == tabTableSelect)
                {
                    // Several rows become a comma-separated list of quoted names such as
                    // "Sales"."dbo"."Orders","Sales"."dbo"."Items" with TableCollection and no
                    // always-use element; one row becomes a single quoted name with Table and the
                    // always-use element.
                    if (dgrdDatabaseAndTableList.SelectedRows.Count > 1)
                    {
                        bool blnFirstVal = true;
                        string sQuotedFullTableName = "";
                        foreach (DataGridViewRow drw in dgrdDatabaseAndTableList.SelectedRows)
                        {
                            if (!blnFirstVal)
                            {
                                sQuotedFullTableName = sQuotedFullTableName + ",";
                            }
                            sQuotedFullTableName = sQuotedFullTableName + "\"" + drw.Cells[1].Value.ToString() + "\".\"" + drw.Cells[2].Value.ToString() + "\".\"" + drw.Cells[0].Value.ToString() + "\"";
                            blnFirstVal = false;
                        }
                        saveContents = saveContents.Replace(QUANOZO_REPLACE_FULLTABLENAME, sQuotedFullTableName);
                        saveContents = saveContents.Replace(QUANOZO_REPLACE_TABLECOLLECTION, "TableCollection");
                        saveContents = saveContents.Replace(QUANOZO_REPLACE_ALWAYSUSECONNECTIONFILE, "");
                    }
                    else
                    {
                        saveContents = saveContents.Replace(QUANOZO_REPLACE_FULLTABLENAME, "\"" + dgrdDatabaseAndTableList.SelectedRows[0].Cells[1].Value.ToString() + "\".\"" + dgrdDatabaseAndTableList.SelectedRows[0].Cells[2].Value.ToString() + "\".\"" + dgrdDatabaseAndTableList.SelectedRows[0].Cells[0].Value.ToString() + "\"");
                        saveContents = saveContents.Replace(QUANOZO_REPLACE_TABLECOLLECTION, "Table");
                        saveContents = saveContents.Replace(QUANOZO_REPLACE_ALWAYSUSECONNECTIONFILE, "<odc:AlwaysUseConnectionFile/>");
                    }
                }
                else
                {
                    // In SQL mode the statement text goes where the table name would go, marked
                    // Table, without the always-use element.
                    saveContents = saveContents.Replace(QUANOZO_REPLACE_FULLTABLENAME, txtSQLStatement.Text);
                    saveContents = saveContents.Replace(QUANOZO_REPLACE_TABLECOLLECTION, "Table");
                    saveContents = saveContents.Replace(QUANOZO_REPLACE_ALWAYSUSECONNECTIONFILE, "");
                }

                // StreamWriter(path) creates or overwrites the file; a missing folder or denied
                // access throws and is reported by the catch below.
                using (StreamWriter outfile = new StreamWriter(oDCFullFilePath))
                {
                    outfile.Write(saveContents);
                    outfile.Close();
                }
                return true;
            }
            catch (Exception e)
            {
                // Errors are shown here and reported as false; nothing is rethrown.
                ShowErrorMessage(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Fills the three steps from the stored file description, leaving the login step showing.
        /// If the stored connection string is marked invalid nothing is filled; if it opens no
        /// connection, only the login fields are filled and the error is shown.
        /// </summary>
        private void LoadODCConnectionInfo()
        {

            SetConnectionFormPanel(ConnectionFormPanels.ConnecttoCDD);

            if (_ExistingODCFileAvailable.ConnectionStringIsValid == true)
            {
                //fill connection screen
                txtDataDictionaryLocation.Text = _ExistingODCFileAvailable.DataDictionaryPathAndName;
                txtUserName.Text = _ExistingODCFileAvailable.Username;
                txtPassword.Text = _ExistingODCFileAvailable.Password;

                if (ValidateConnecttoCDDPanel())
                {
                    FillSelectDBAndTablePanelSourceTables();

                    // The flag stops SelectedIndexChanged from refiltering while the stored
                    // catalog is selected, so the grid keeps the rows from the fill above and the
                    // stored row can be found among them; the handler still toggles the
                    // system-table box. If no item matches, the combo stays on -All-.
                    m_blnLoadingComboBox = true;
                    for (int iv=0; iv < cmbDatabaseSelect.Items.Count; iv++)
                    {
                        if (cmbDatabaseSelect.Items[iv].ToString() == _ExistingODCFileAvailable.CatalogSaved)
                        {
                            cmbDatabaseSelect.SelectedIndex = iv;
                            break;
                        }
                    }
                    m_blnLoadingComboBox = false;

                    if (_ExistingODCFileAvailable.ODCConnectionType == ODCFileAvailable.TypeOfODCConnection.SingleTable)
                    {
                        // Selects each grid row whose database, owner and table equal the stored
                        // ones, with cells looked up by the bound column names.
                        for (int iw = 0; iw < dgrdDatabaseAndTableList.Rows.Count; iw++)
                        {
                            DataGridViewRow drTable = dgrdDatabaseAndTableList.Rows[iw];
                            if (drTable.Cells["Database"].Value.ToString() == _ExistingODCFileAvailable.CatalogSaved &&
                                drTable.Cells["Owner"].Value.ToString() == _ExistingODCFileAvailable.SchemaSaved &&
                                drTable.Cells["Table"].Value.ToString() == _ExistingODCFileAvailable.TableSaved)
                            {
                                dgrdDatabaseAndTableList.Rows[iw].Selected = true;
                            }
                        }
                    }
                    else if (_ExistingODCFileAvailable.ODCConnectionType == ODCFileAvailable.TypeOfODCConnection.SelectStatement)
                    {
                        // A stored SELECT goes into the SQL tab, which is made active so
                        // validation and saving run in SQL mode.
                        txtSQLStatement.Text = _ExistingODCFileAvailable.CommandText;
                        tabSourceSelections.SelectedTab = tabSQLSelect;
                    }

                    //fill save file and description screen
                    txtFileNameOfODC.Text = _ExistingODCFileAvailable.FilePathAndName;
                    // The stored path is already complete, so it is not combined with My Data
                    // Sources when saving.
                    m_blnFullFileNameInTextBox = true;
                    // The password box is checked whenever the stored file has a non-empty user
                    // name.
                    if (_ExistingODCFileAvailable.Username.Length > 0)
                    {
                        chkSavePasswordInFile.Checked = true;
                    }
                    else
                    {
                        chkSavePasswordInFile.Checked = false;
                    }
                    txtDescription.Text = _ExistingODCFileAvailable.Description;
                    txtFriendlyName.Text = _ExistingODCFileAvailable.FriendlyName;
                }
            }

        }

        /// <summary>
        /// Lets the user pick a .cdd file, puts its full path in the location box and remembers its
        /// folder in the registry for the next browse. Example: C:\Dicts\main.cdd stores C:\Dicts.
        /// </summary>
        private void btnFindCDD_Click(object sender, EventArgs e)
        {
            OpenFileDialog oFD = new OpenFileDialog();
            oFD.Title = this.Text + " - Open the Data Dictionary";
            oFD.DefaultExt = "cdd";
            oFD.Filter = "Data Dictionary (*.cdd)|*.cdd";
            oFD.Multiselect = false;
            if (m_sLastCDDOpenedLocation.Length > 0)
            {
                oFD.InitialDirectory = m_sLastCDDOpenedLocation;
            }

            if (oFD.ShowDialog(this) == DialogResult.OK)
            {
                txtDataDictionaryLocation.Text = oFD.FileName;
                string sCDDFolder = oFD.FileName;
                int iLocation = sCDDFolder.LastIndexOf(Path.DirectorySeparatorChar);
                // A path with no separator keeps the whole name as the folder.
                if (iLocation > -1 && iLocation < sCDDFolder.Length)
                {
                    sCDDFolder = sCDDFolder.Substring(0, iLocation);
                }
                SetLastCDDOpenedLocation(sCDDFolder);
            }
        }

        /// <summary>
        /// Requires a non-empty location, then closes any open connection and opens a new one from
        /// the typed location, user and password whenever they differ from the held values. Both
        /// connection string parts are rebuilt first, so they reflect the last attempt even when it
        /// fails. Errors are shown here; callers only see the bool.
        /// </summary>
        private bool ValidateConnecttoCDDPanel()
        {
            bool blnReturnVal = true;
            string sError = "";

            //if something doesnt pass validation, the pre-validation check for if CDD connection info was already validated needs to be completed again
            //on the next attempt to come into validation for the first panel.
            if (txtDataDictionaryLocation.Text.Trim().Length == 0)
            {
                blnReturnVal = false;
                sError = "Please enter a cdd to connect to.";
            }
            else if (m_CDDLocationHold != txtDataDictionaryLocation.Text || m_CDDUsernameHold != txtUserName.Text || m_CDDPasswordHold != txtPassword.Text)
            {
                // The old connection is closed before OpenConnetionToCDD replaces the field.
                CloseConnection();

                m_stringBaseOleDbConnection = @"Provider=CONNXOLEDB.1;Persist Security Info=True;Data Source=" + txtDataDictionaryLocation.Text + @";Prompt=2;Persist Security Info=True;APPLICATION=ONDEMAND;Mode=ReadWrite;";
                m_stringConnInfoOleDbConnection = "UID=" + txtUserName.Text + ";PWD=" + txtPassword.Text + ";";
                blnReturnVal = OpenConnetionToCDD(m_stringBaseOleDbConnection + m_stringConnInfoOleDbConnection, ref sError);
            }

            if (blnReturnVal == false)
            {
                ShowErrorMessage(sError);
            }
            return blnReturnVal;
        }

        /// <summary>
        /// Replaces m_connOleDb with a new connection and opens it; any exception becomes a false
        /// result with the provider's message in errorMessage, and a connection not in the Open
        /// state afterwards gets a generic message.
        /// </summary>
        private bool OpenConnetionToCDD(string connectionString, ref string errorMessage)
        {
            bool blnReturnVal = true;
            
            try
            {
                m_connOleDb = new OleDbConnection(connectionString);
                m_connOleDb.Open();
            
                if (m_connOleDb.State != ConnectionState.Open)
                {
                    blnReturnVal = false;
                    errorMessage = "Connection failed, check the Data Dictionary location, username and password.";
                }
            }
            catch (Exception err)
            {
                blnReturnVal = false;
                errorMessage = "Connection failed:\n\n" + err.Message;
            }

            return blnReturnVal;
        }

        /// <summary>
        /// Reads every table from the schema catalog, ordered by catalog, into m_TablesInList and
        /// fills the database combo with -All- plus each distinct catalog, then sorts the list by
        /// table name and refills the grid. When the connection is not open the list and combo are
        /// left as they were and only the grid is refilled.
        /// </summary>
        private void FillSelectDBAndTablePanelSourceTables()
        {
            if (m_connOleDb.State == ConnectionState.Open)
            {
                m_blnLoadingComboBox = true;
                cmbDatabaseSelect.Items.Clear();
                // Index 0 is always -All-; FillTablesDataGridView and the combo handler treat
                // index 0 as no database filter.
                cmbDatabaseSelect.Items.Add("-All-");
                
                m_TablesInList.Clear();
                
                DataTable dsSysTables = new DataTable(); //listing of all tables in the datadictionary (including system tables)
                int iRowCount = 0;

                string sCurrentDatabase = "";
                string sDatabaseHold = "";
                //Query that pulls all tables into this combobox from the CONNXSCHEMA database, no joins to any table in the schema since QUANOZO.dll will not know of the table and
                //will throw an error
                OleDbCommand cmdSysTables = new OleDbCommand("SELECT TABLE_CAT AS 'Database', TABLE_SCHEM AS 'Owner', TABLE_NAME AS 'Table', TABLE_TYPE AS 'TableType' FROM CONNXSCHEMA.dbo.syscnxTables ORDER BY TABLE_CAT {nopassthrough}", m_connOleDb);
                OleDbDataReader rdrSysTables = cmdSysTables.ExecuteReader();

                while (rdrSysTables.Read())
                {
                    sDatabaseHold = rdrSysTables.GetString(0); //database, the catalog
                    // Because rows arrive ordered by catalog, a catalog is added to the combo when
                    // a later row's catalog differs, and the last one after the loop. Example:
                    // catalogs A, A, B add A on the third row and B after the loop, giving -All-,
                    // A, B.
                    if (iRowCount == 0)
                    {
                        sCurrentDatabase = sDatabaseHold;
                    }
                    TableInSelection tableHold = new TableInSelection();
                    tableHold.DatabaseName = sDatabaseHold;
                    tableHold.OwnerName = rdrSysTables.GetString(1);
                    tableHold.TableName = rdrSysTables.GetString(2);
                    tableHold.TableType = rdrSysTables.GetString(3);

                    m_TablesInList.Add(tableHold);

                    iRowCount++;

                    if (sCurrentDatabase != sDatabaseHold)
                    {
                        this.cmbDatabaseSelect.Items.Add(sCurrentDatabase);
                        sCurrentDatabase = sDatabaseHold;
                    }
                }

                rdrSysTables.Close();
                if (iRowCount > 0)
                {
                    this.cmbDatabaseSelect.Items.Add(sCurrentDatabase);
                }

                // Selecting -All- here does not refilter because the loading flag is still set;
                // the grid is filled once below.
                cmbDatabaseSelect.SelectedIndex = 0;
            }
            m_blnLoadingComboBox = false;

            // Sorting by ToString, which returns the table name, puts tables of the same name next
            // to each other; the duplicate check in ValidateSelectDBAndTablePanel walks
            // neighbouring entries and relies on this order.
            m_TablesInList.Sort((d1, d2) => d1.ToString().CompareTo(d2.ToString()));

            FillTablesDataGridView();
        }

        /// <summary>
        /// Rebuilds the grid rows from m_TablesInList using the database combo, the filter text and
        /// the system-table box, then resizes the columns and clears the selection, so any refilter
        /// drops the user's current pick.
        /// </summary>
        private void FillTablesDataGridView()
        {
            m_dtblTablesForSelection.Rows.Clear();

            //filter the data table to only return tables based on filters typed in.
            Regex txtFilterRegEx = null;
            if (txtDatabaseAndTableFilter.Text.Length > 0)
            {
                try
                {
                    //this function Regex.Replace replaces any character on this Regex that is not in the a-zA-Z0-9_ categories with a wildcard
                    //its a regex because it matches single char, the string version would be "*"
                    string sExpression = Regex.Replace(txtDatabaseAndTableFilter.Text, "[^_a-zA-Z0-9]", ".");
                    // Example: filter ord-2 becomes ord.2, which matches ORD_2, ord-2 or ordX2
                    // anywhere in a name, since IsMatch is not anchored and case is ignored.
                    txtFilterRegEx = new Regex(sExpression, RegexOptions.IgnoreCase);
                }
                catch (Exception)
                {
                    // If the pattern cannot be built the text filter is off and every row passes
                    // it.
                    txtFilterRegEx = null;
                }
            }

            //build a filter row for the database filter combobox.
            string sDatabaseSelectFilter = "";
            if (cmbDatabaseSelect.SelectedIndex > 0)
            {
                sDatabaseSelectFilter = cmbDatabaseSelect.SelectedItem.ToString();
            }

            bool blnRowInDatabaseFilter = false;
            bool blnRowMatchesFilterAndShowSystemTableSettings = false;
            // Rows were cleared at the top, so the count test holds whenever m_TablesInList has
            // entries; this first loop then handles every case and the second loop runs only with
            // an empty list.
            if (txtFilterRegEx != null || cmbDatabaseSelect.SelectedIndex > 0 || (m_dtblTablesForSelection.Rows.Count < m_TablesInList.Count))
            {
                    foreach (TableInSelection aTableInSelection in m_TablesInList)
                    {
                        blnRowInDatabaseFilter = false;
                        blnRowMatchesFilterAndShowSystemTableSettings = false;

                        // With one database chosen, its rows pass whatever their table type,
                        // matching the disabled system-table box; with -All- chosen, system tables
                        // pass only when the box is checked.
                        if (cmbDatabaseSelect.SelectedIndex > 0)
                        {
                            if (sDatabaseSelectFilter == aTableInSelection.DatabaseName)
                            {
                                blnRowInDatabaseFilter = true;
                            }
                            else
                            {
                                blnRowInDatabaseFilter = false;
                            }
                        }
                        else if (chkShowSystemTables.Checked)
                        {
                            blnRowInDatabaseFilter = true;
                        }
                        else if (aTableInSelection.TableType != TABLE_TYPE_SYSTEM_NAME)
                        {
                            blnRowInDatabaseFilter = true;
                        }
                        else
                        {
                            blnRowInDatabaseFilter = false;
                        }

                        if (blnRowInDatabaseFilter == true)
                        {
                            if (txtFilterRegEx != null)
                            {
                                // The text filter passes a row if it matches the table, owner or
                                // database name.
                                if (txtFilterRegEx.IsMatch(aTableInSelection.TableName) || txtFilterRegEx.IsMatch(aTableInSelection.OwnerName) || txtFilterRegEx.IsMatch(aTableInSelection.DatabaseName))
                                {
                                    blnRowMatchesFilterAndShowSystemTableSettings = true;
                                }
                            }
                            else
                            {
                                blnRowMatchesFilterAndShowSystemTableSettings = true;
                            }
                        }

                        if (blnRowInDatabaseFilter == true)
                        {
                            if (blnRowMatchesFilterAndShowSystemTableSettings == true)
                            {
                                DataRow drNew = m_dtblTablesForSelection.NewRow();
                                drNew["Table"] = aTableInSelection.TableName;
                                drNew["Database"] = aTableInSelection.DatabaseName;
                                drNew["Owner"] = aTableInSelection.OwnerName;
                                m_dtblTablesForSelection.Rows.Add(drNew);
                            }
                        }
                    }
            }
            else
            {
                foreach (TableInSelection aTableInSelection in m_TablesInList)
                {
                    blnRowInDatabaseFilter = false;

                    if (chkShowSystemTables.Checked)
                    {
                        blnRowInDatabaseFilter = true;
                    }
                    else if (aTableInSelection.TableType != TABLE_TYPE_SYSTEM_NAME)
                    {
                        blnRowInDatabaseFilter = true;
                    }
                    else
                    {
                        blnRowInDatabaseFilter = false;
                    }

                    if (blnRowInDatabaseFilter == true)
                    {
                        DataRow drNew = m_dtblTablesForSelection.NewRow();
                        drNew["Table"] = aTableInSelection.TableName;
                        drNew["Database"] = aTableInSelection.DatabaseName;
                        drNew["Owner"] = aTableInSelection.OwnerName;
                        m_dtblTablesForSelection.Rows.Add(drNew);
                    }
                }
            }

            // Re-assigning the same table keeps the binding; column widths are then recomputed for
            // the current grid width.
            dgrdDatabaseAndTableList.DataSource = m_dtblTablesForSelection;
            SetdgrdDatabaseAndTableListColumnWidths();

            // Clearing the selection means the user must pick a row again after any filter change
            // before Next will pass in table mode.
            dgrdDatabaseAndTableList.ClearSelection();
        }

        /// <summary>
        /// Closes and drops the shared connection only when it is open; a closed or null connection
        /// is left as is.
        /// </summary>
        private void CloseConnection()
        {
            if (m_connOleDb != null && m_connOleDb.State == ConnectionState.Open)
            {
                m_connOleDb.Close();
                m_connOleDb = null;
            }
        }


        //Load Data window events
        private void cmbDatabaseSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refilters unless the combo is being filled in code; the system-table box is enabled
            // or disabled below in either case.
            if (m_blnLoadingComboBox == false)
            {
                FillTablesDataGridView();
            }
            

            //These have been moved from check changed event, that event never fired due to asynchronicity of model, 
            //also this matches in all the other places where you had to pick a databases combobox index with chkShowSystemTables is enabled, ie:
            //quanoZo table list
           if (cmbDatabaseSelect.SelectedIndex == 0)
           {
               chkShowSystemTables.Enabled = true;
           }
           else
           {
               chkShowSystemTables.Enabled = false;
               //preserve the check state while its disabled, for filtering the list by one database.
               //However if all-tables is chosen, this selection should override the checked state.
           }
            
        }

        /// <summary>
        /// Every key release other than Enter, including arrows and Shift, rebuilds the grid and
        /// clears its selection.
        /// </summary>
        private void txtDatabaseAndTableFilter_KeyUp(object sender, KeyEventArgs e)
        {
            //prevent the ding sound from happening.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                return;
            }
            else
            {
                FillTablesDataGridView();
            }
        }

        private void txtDatabaseAndTableFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Refilters on each check change unless m_blnCheckChangedFromComboBox is set.
        /// </summary>
        private void chkShowSystemTables_CheckedChanged(object sender, EventArgs e)
        {
            if (m_blnCheckChangedFromComboBox == false)
            {
                FillTablesDataGridView();
            }
        }

        /// <summary>
        /// Gives the Table column half and Database a quarter of the grid width less 21 pixels, and
        /// lets Owner fill the rest. Example: a 580-wide grid leaves 559, so Table gets 279 and
        /// Database 139 after integer division. Needs the three bound columns to exist.
        /// </summary>
        private void SetdgrdDatabaseAndTableListColumnWidths()
        {
            int iWidthForOnlyTableAndDatabase = dgrdDatabaseAndTableList.Width - 21;
            this.dgrdDatabaseAndTableList.Columns[0].Width = iWidthForOnlyTableAndDatabase / 2;
            this.dgrdDatabaseAndTableList.Columns[1].Width = iWidthForOnlyTableAndDatabase / 4;
            this.dgrdDatabaseAndTableList.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Keeps the proportional split as the grid changes size, except while Load is running.
        /// </summary>
        private void dgrdDatabaseAndTableList_Resize(object sender, EventArgs e)
        {
            if (!m_blnIsLoading)
            {
                SetdgrdDatabaseAndTableListColumnWidths();
            }
        }

        /// <summary>
        /// Checks the chosen source and shows any error. In table mode at least one row is needed;
        /// several rows are refused for an editing file and otherwise checked for table names
        /// repeated across databases. In SQL mode the text must start with SELECT, pass the
        /// provider's check and, for editing, pass DataAccess.ODCFileCanBeUsedForEdit.
        /// </summary>
        private bool ValidateSelectDBAndTablePanel()
        {
            bool blnReturnVal = true;
            string strErrVal = "";

            if (tabSourceSelections.SelectedTab == tabTableSelect)
            {
                if (dgrdDatabaseAndTableList.SelectedRows.Count < 1)
                {
                    blnReturnVal = false;
                    strErrVal = "Select a table to be used with the connection.";
                }

                else if (dgrdDatabaseAndTableList.SelectedRows.Count > 1)
                {
                    if (_ODCToBeUsedForEditing == true)
                    {
                        blnReturnVal = false;
                        strErrVal = "Only one table can be used when creating an ODC for editing data in the table.";
                    }
                    else
                    {
                        string strDupeTables = "";
                        //Iterate the select rows testing if two rows in the selected row collection are the same
                        bool blnDupes = false;
                        // For each selected row the walk finds the first list entry with that
                        // table name, compared in upper case, then steps through following entries
                        // of the same name; one with the same owner marks a duplicate and names
                        // both databases. iv tracks the index of aTableInSelection and the inner
                        // loop advances it.
                        foreach (DataGridViewRow drw in dgrdDatabaseAndTableList.SelectedRows)
                        {
                            //Test if there is a duplicate table name
                            int iv = 0;
                            foreach (TableInSelection aTableInSelection in m_TablesInList)
                            {
                                if (drw.Cells[0].Value.ToString().ToUpper() == aTableInSelection.TableName.ToUpper())
                                {
                                    //compare with the following tables of the same name, the list is sorted by table name
                                    while (iv + 1 < m_TablesInList.Count)
                                    {
                                        // Example: with Orders in A owned by dbo followed by
                                        // Orders in B owned by dbo, selecting Orders adds Table
                                        // Orders is found in two databases, A and B.
                                        if (aTableInSelection.TableName.ToUpper() != m_TablesInList[iv + 1].TableName.ToUpper())
                                        {
                                            break;
                                        }
                                        if (aTableInSelection.OwnerName.ToUpper() == m_TablesInList[iv + 1].OwnerName.ToUpper())
                                        {
                                            blnDupes = true;
                                            strDupeTables = strDupeTables + "Table " + aTableInSelection.TableName + " is found in two databases, " + aTableInSelection.DatabaseName + " and " + m_TablesInList[iv + 1].DatabaseName + ".\n";
                                            break;
                                        }
                                        iv = iv + 1;
                                    }
                                    break;
                                }
                                iv = iv + 1;
                            }
                        }
                        if (blnDupes == true)
                        {
                            blnReturnVal = false;
                            strErrVal = strDupeTables + "\nDue to a limitation in how Excel retrieves data to the spreadsheet, a table name cannot be the same in two different databases.  QUANOZO can still be used to return data, to get around this limitation one of the table names must be changed in the QUANOZO Data Dictionary manager.  This will not affect the actual table name on the database, just the name of it in the QUANOZO Data Dictionary.";
                        }
                    }
                }
            }
            else 
            {
                string sSQLstatement = txtSQLStatement.Text.Trim();
                // Length is measured after trimming, so whitespace-only text counts as empty.
                if (sSQLstatement.Length < 1)
                {
                    strErrVal = "Please enter a valid SQL Select statement to use as the source of data for the connection.";
                    blnReturnVal = false;
                }
                else
                {
                    // SELECT followed by a space must occur, and its first occurrence must start
                    // within the first seven characters of the trimmed text. Example: (SELECT a
                    // FROM t) finds it at 1 and passes; WITH x AS (SELECT ... finds it at 10 and
                    // fails; SELECT*FROM t fails for want of the space.
                    int iSelectIndex = sSQLstatement.ToUpper().IndexOf("SELECT ");
                    if (iSelectIndex == -1 || iSelectIndex > 6)
                    {
                        strErrVal = "Please enter a valid SQL Select statement to use as the source of data for the connection.  Update, Insert or Delete SQL statements are not valid.";
                        blnReturnVal = false;
                    }
                    else
                    {
                        try
                        {
                            // The statement runs with a suffix appended and fills a throwaway
                            // table; any provider error becomes the message shown.
                            OleDbCommand cmdTemp = new OleDbCommand(sSQLstatement + " { syntaxcheckonly }", m_connOleDb);
                            OleDbDataAdapter adpTemp = new OleDbDataAdapter(cmdTemp);
                            DataTable dtblTemp = new DataTable();
                            adpTemp.Fill(dtblTemp);

                            if (_ODCToBeUsedForEditing == true)
                            {
                                // For an editing file the statement must also pass
                                // DataAccess.ODCFileCanBeUsedForEdit, which is given the open
                                // connection's string.
                                ObmeVex.Classes.DataAccess clsDataAccess = new Classes.DataAccess(false);
                                string tableNameThatCanBeUsedForEdit = "";
                                if (clsDataAccess.ODCFileCanBeUsedForEdit(m_connOleDb.ConnectionString, sSQLstatement, ref tableNameThatCanBeUsedForEdit) == false)
                                {
                                    strErrVal = "This ODC Connection cannot be used for editing data, odc connections must contain only one table and cannot have aggregates.";
                                    blnReturnVal = false;
                                }
                            }
                        }
                        catch (Exception err)
                        {
                            strErrVal = err.Message;
                            blnReturnVal = false;
                        }
                    }
                }
            }

            if (blnReturnVal == false)
            {
                ShowErrorMessage(strErrVal);
            }
            return blnReturnVal;
        }

        /// <summary>
        /// Proposes a file name and friendly name from the dictionary file name and the source,
        /// then locates the user's My Data Sources folder. It overwrites whatever names were typed
        /// before, each time this step is entered by moving forward.
        /// </summary>
        private void PopulatePanelSaveDataConnFileAndFinish()
        {
            string dataSourceName = txtDataDictionaryLocation.Text;
            // strip off path till CDD file
            int iLastBackSlashLoc = dataSourceName.LastIndexOf(Path.DirectorySeparatorChar);
            string lastThreeChars;
            if (iLastBackSlashLoc > -1)
            {
                dataSourceName = dataSourceName.Substring(iLastBackSlashLoc + 1);
                // strip off ending ".CDD"
                if (dataSourceName.Length > 3)
                {
                    lastThreeChars = dataSourceName.Substring(dataSourceName.Length - 4).ToUpper();
                    if (lastThreeChars == ".CDD")
                    {
                        // Example: C:\Dicts\My Dict.cdd gives "My Dict", which becomes "My_Dict"
                        // below. A name with no folder separator keeps its extension, so main.cdd becomes
                        // "main_cdd".
                        dataSourceName = dataSourceName.Remove(dataSourceName.Length - 4);
                    }
                }
            }
            // Dots, backslashes and spaces all become underscores.
            dataSourceName = dataSourceName.Replace('.', '_');
            dataSourceName = dataSourceName.Replace('\\', '_');
            dataSourceName = dataSourceName.Replace(' ', '_');

            string sDatabaseName;
            string sTableName;

            // Example: dictionary My Dict.cdd, database Sales and table Orders give the fixed
            // prefix followed by My_Dict_Sales_Orders.odc, and a friendly name of the prefix plus
            // Orders; only the first selected row is used. The SQL tab gives a fixed
            // SelectSQLStatementSource name.
            if (tabSourceSelections.SelectedTab == tabTableSelect)
            {
                sDatabaseName = dgrdDatabaseAndTableList.SelectedRows[0].Cells[1].Value.ToString();
                sTableName = dgrdDatabaseAndTableList.SelectedRows[0].Cells[0].Value.ToString();
                txtFileNameOfODC.Text = "QUANOZO_" + dataSourceName + "_" + sDatabaseName + "_" + sTableName + ".odc";
                txtFriendlyName.Text = "QUANOZO_" + sTableName;
            }
            else
            {
                txtFileNameOfODC.Text = "QUANOZO_" + dataSourceName + "_SelectSQLStatementSource.odc";
                txtFriendlyName.Text = "QUANOZO_SelectSQL";
            }

            // SpecialFolder.Personal is the Documents folder; if its My Data Sources subfolder is
            // missing the location is cleared and the warning is shown, so a bare name stays
            // relative when saved.
            string myDocs = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            m_UserMyDataSourcesLocation = Path.Combine(myDocs, "My Data Sources");

            if (Directory.Exists(m_UserMyDataSourcesLocation) == false)
            {
                m_UserMyDataSourcesLocation = "";
                txtODCFileNameLocationWarning.Visible = true;
                txtODCFileNameLocationWarning.Text = "* Warning: The Documents\\My Data Sources folder could not be found, please use the browse button to select a directory to save the Office Data Connection file.";
            }
        }

        /// <summary>
        /// Lets the user choose the save path; the chosen full path marks the text box as holding a
        /// full path and is remembered so Finish does not ask again about overwriting it. The
        /// warning shows whenever the path does not contain My Data Sources, compared
        /// case-sensitively.
        /// </summary>
        private void btnBrowseForodcLocation_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = this.Text + " - File Location";
            sfd.DefaultExt = "odc";
            sfd.Filter = "Office Database Connections (*.odc)|*.odc";
            sfd.FileName = txtFileNameOfODC.Text;
            if (m_UserMyDataSourcesLocation.Length > 0)
            {
                sfd.InitialDirectory = m_UserMyDataSourcesLocation;
            }
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                txtFileNameOfODC.Text = sfd.FileName;
                m_blnFullFileNameInTextBox = true;
                m_sLastFileAndLocationFromOpenODCFileDialog = sfd.FileName;

                if (txtFileNameOfODC.Text.IndexOf("My Data Sources") == -1)
                {
                    txtODCFileNameLocationWarning.Visible = true;
                    txtODCFileNameLocationWarning.Text = "* Warning: When saving to a different folder then the Documents\\My Data Sources folder, the connection will not automatically appear in the connection list.";
                }
                else
                {
                    txtODCFileNameLocationWarning.Visible = false;
                }

            }
        }

        /// <summary>
        /// Fixes up the file name, then in table mode opens a reader on each selected table to
        /// prove it can be read. Only an empty name or a failed table read return false, with the
        /// message shown.
        /// </summary>
        private bool ValidateSaveDataConnFileAndFinishPanel()
        {
            bool blnReturnVal = true;
            string sError = "";

            if (txtFileNameOfODC.Text.Length == 0)
            {
                blnReturnVal = false;
                sError = "A file name must be specified." + "\n\n"; ;
            }
            else if (txtFileNameOfODC.Text.Length < 5)
            {
                // Names shorter than five characters get .odc added without trimming. Example: abc
                // becomes abc.odc, and a.od becomes a.od.odc.
                txtFileNameOfODC.Text = txtFileNameOfODC.Text + ".odc";
            }
            else
            {
                string sLastFourChars = txtFileNameOfODC.Text.Trim();

                // Adds .odc unless the trimmed name already ends with it, matched
                // case-sensitively. Example: report becomes report.odc, report.odc is kept, and
                // report.ODC becomes report.ODC.odc.
                int iOdcpos = sLastFourChars.LastIndexOf(".odc");
                if (iOdcpos != sLastFourChars.Length - 4)
                {
                    txtFileNameOfODC.Text = sLastFourChars + ".odc";
                }
            }

            // The first table that cannot be read stops the loop, and its quoted name goes into
            // the message.
            if (tabSourceSelections.SelectedTab == tabTableSelect)
            {
                //Test for access to each table being selected
                string sTestSQLForTableAccess = "SELECT * FROM ";
                string sFullTableName = "";
                try
                {
                    foreach (DataGridViewRow drTableAccess in dgrdDatabaseAndTableList.SelectedRows)
                    {
                        // Append Catalog and Owner to get a query we can use to go to SQL
                        sFullTableName = "\"" + drTableAccess.Cells[1].Value.ToString() + "\".\"" + drTableAccess.Cells[2].Value.ToString() + "\".\"" + drTableAccess.Cells[0].Value.ToString() + "\"";
                        OleDbCommand cmdTestTableAccess = new OleDbCommand(sTestSQLForTableAccess + sFullTableName, m_connOleDb);
                        OleDbDataReader rdrTestTableAccess = cmdTestTableAccess.ExecuteReader();
                        rdrTestTableAccess.Close();
                    }
                }
                catch (Exception err)
                {
                    blnReturnVal = false;
                    sError = sError + "Error Connecting to table " + sFullTableName + ".\n\n" + err.Message;
                }
            }

            if (blnReturnVal == false)
            {
                ShowErrorMessage(sError);
            }
            return blnReturnVal;
        }

		/// <summary>
		/// Treats the install as present when the LICENSESERVER value exists under the HKLM key;
		/// Registry.GetValue returns null when the key is missing and, with the null default passed
		/// here, when the value is missing.
		/// </summary>
		private bool QUANOZOIsInstalled()
		{
			bool blnQuanoZoIsInstalled = false;

			Object LicenseserverRegistryValue = Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\QUANOZO Solutions\\QUANOZO", "LICENSESERVER", null);

			if (LicenseserverRegistryValue != null)
			{
				blnQuanoZoIsInstalled = true;
			}
    
			return blnQuanoZoIsInstalled;
		}

        /// <summary>
        /// Registry key paths used by this form; the current-user key holds the remembered
        /// dictionary folder and the query builder's window state.
        /// </summary>
        public struct RegistryKeyPath
        {
            public const string HLMCONNX = @"HKEY_LOCAL_MACHINE\Software\QUANOZO Solutions\QUANOZO";
            public const string HCUExcelAddInLocation = @"HKEY_CURRENT_USER\Software\QUANOZO Solutions\ExcelAddIn";
            public const string HLMCONNXWow3264 = @"HKEY_LOCAL_MACHINE\Software\Wow6432Node\QUANOZO Solutions\QUANOZO";
        }

        /// <summary>
        /// Value names read and written under those keys.
        /// </summary>
        public struct RegistryKeyName
        {
            public const string QUANOZOInstall32Location = "INST32";
            public const string LicenseServer = "LICENSESERVER";
            public const string LastCDDOpenLocation = "LASTCDDOPENEDLOCATION";
            public const string FormQueryBuilderHeight = "FORMQUERYBUILDERHEIGHT";
            public const string FormQueryBuilderWidth = "FORMQUERYBUILDERWIDTH";
            public const string FormQueryBuilderLeft = "FORMQUERYBUILDERLEFT";
            public const string FormQueryBuilderTop = "FORMQUERYBUILDERTOP";
            public const string QueryBuilderShowSystemTables = "QBSHOWSYSTEMTABLES";
        }

		/// <summary>
		/// Sets the browse start folder from the value saved under the current user's key, or, when
		/// that key does not exist, the UTILS subfolder of the install folder read from the
		/// Wow6432Node key. Example: an install folder of C:\Prog gives C:\Prog\UTILS. If the key
		/// exists without the value, GetValue returns the empty default and the dialog opens at its
		/// own default location.
		/// </summary>
		private void GetLastCDDOpenedLocation()
		{
            object regValLastCDDSavedLocation = Registry.GetValue(RegistryKeyPath.HCUExcelAddInLocation, RegistryKeyName.LastCDDOpenLocation, "");
            if (regValLastCDDSavedLocation == null)
            {
                object regInst32Location = Registry.GetValue(RegistryKeyPath.HLMCONNXWow3264, RegistryKeyName.QUANOZOInstall32Location, "");
                if (regInst32Location != null)
                {
                    m_sLastCDDOpenedLocation = Path.Combine(regInst32Location.ToString(), "UTILS");
                }
            }
            else
            {
                m_sLastCDDOpenedLocation = regValLastCDDSavedLocation.ToString();
            }



		}

        /// <summary>
        /// Registry.SetValue creates the current-user key if needed, so the first browse also
        /// creates what GetLastCDDOpenedLocation later reads.
        /// </summary>
        private void SetLastCDDOpenedLocation(string sCDDFolder)
        {
            Registry.SetValue(RegistryKeyPath.HCUExcelAddInLocation, RegistryKeyName.LastCDDOpenLocation, sCDDFolder);
        }

        /// <summary>
        /// Opens the query builder on the cached column metadata and a fresh table list built from
        /// m_TablesInList, restoring its size, position and system-table setting from the registry,
        /// then copies back the SQL unless cancelled and saves the window state. Any exception is
        /// shown as a message.
        /// </summary>
        private void btnQueryBuilder_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_dtblQBColumns == null)
                {
                    // Runs only on the first click; later clicks reuse these tables even after a
                    // reconnect to another dictionary.
                    m_dtblQBColumns = FillSourceColumnData();
                    m_dvwColumns = new DataView(m_dtblQBColumns);
                    // The sort groups columns by catalog, schema and table, in ordinal order
                    // within each table.
                    m_dvwColumns.Sort = "TABLE_CATALOG ASC, TABLE_SCHEMA ASC, TABLE_NAME ASC, ORDINAL_POSITION ASC ";
                }

                DataTable dtblQBTables = new DataTable();
                dtblQBTables.Columns.Add("TABLE_CATALOG", typeof(string));
                dtblQBTables.Columns.Add("TABLE_SCHEMA", typeof(string));
                dtblQBTables.Columns.Add("TABLE_NAME", typeof(string));
                dtblQBTables.Columns.Add("TABLE_TYPE", typeof(string));

                DataRow drwNewQBTables;

                foreach (TableInSelection aTableInSelection in m_TablesInList)
                {
                    drwNewQBTables = dtblQBTables.NewRow();
                    drwNewQBTables["TABLE_CATALOG"] = aTableInSelection.DatabaseName;
                    drwNewQBTables["TABLE_SCHEMA"] = aTableInSelection.OwnerName;
                    drwNewQBTables["TABLE_NAME"] = aTableInSelection.TableName;
                    drwNewQBTables["TABLE_TYPE"] = aTableInSelection.TableType;
                    dtblQBTables.Rows.Add(drwNewQBTables);
                }

                DataView dvwTables = new DataView(dtblQBTables);

                // Defaults when nothing is stored: 701 high, 813 wide, at 0,0.
                int iHeight = Convert.ToInt32(Registry.GetValue(RegistryKeyPath.HCUExcelAddInLocation, RegistryKeyName.FormQueryBuilderHeight, 701));
                int iWidth = Convert.ToInt32(Registry.GetValue(RegistryKeyPath.HCUExcelAddInLocation, RegistryKeyName.FormQueryBuilderWidth, 813));
                int iLeft = Convert.ToInt32(Registry.GetValue(RegistryKeyPath.HCUExcelAddInLocation, RegistryKeyName.FormQueryBuilderLeft, 0));
                int iTop = Convert.ToInt32(Registry.GetValue(RegistryKeyPath.HCUExcelAddInLocation, RegistryKeyName.FormQueryBuilderTop, 0));
                Point ptFormLocation = new Point(iLeft, iTop);

                int iLastShowSystemTablesSetting = Convert.ToInt32(Registry.GetValue(RegistryKeyPath.HCUExcelAddInLocation, RegistryKeyName.QueryBuilderShowSystemTables, 0));
                bool blnShowSystemTables = false;
                if (iLastShowSystemTablesSetting > 0)
                {
                    blnShowSystemTables = true;
                }

                // The builder receives the full connection string, including the credentials from
                // the last login attempt.
                CustomControls.QueryBuilder qbQuery = new CustomControls.QueryBuilder(m_dvwColumns, dvwTables, txtSQLStatement.Text, ptFormLocation, iHeight, iWidth, m_stringBaseOleDbConnection + m_stringConnInfoOleDbConnection, blnShowSystemTables);
                
                // Passes the window title and the names of the catalog and schema columns used in
                // both views.
                qbQuery.SetQueryBuilderForExcelAddIn(this.Text, "TABLE_CATALOG", "TABLE_SCHEMA");

                qbQuery.ShowDialog(this);
                 
                if (qbQuery.QueryCancelled == false)
                { 
                    txtSQLStatement.Text = qbQuery.SQLString;
                }

                // The system-table choice is stored as 1 or 0 and read back as on when greater
                // than 0.
                blnShowSystemTables = qbQuery.ShowSystemTables;
                iLastShowSystemTablesSetting = 0;
                if (blnShowSystemTables == true)
                {
                    iLastShowSystemTablesSetting = 1;
                }

                ptFormLocation = qbQuery.Location;

                // Window state is saved whether or not the builder was cancelled.
                Registry.SetValue(RegistryKeyPath.HCUExcelAddInLocation, RegistryKeyName.FormQueryBuilderHeight, qbQuery.Height);
                Registry.SetValue(RegistryKeyPath.HCUExcelAddInLocation, RegistryKeyName.FormQueryBuilderWidth, qbQuery.Width);
                Registry.SetValue(RegistryKeyPath.HCUExcelAddInLocation, RegistryKeyName.FormQueryBuilderLeft, ptFormLocation.X);
                Registry.SetValue(RegistryKeyPath.HCUExcelAddInLocation, RegistryKeyName.FormQueryBuilderTop, ptFormLocation.Y);
                Registry.SetValue(RegistryKeyPath.HCUExcelAddInLocation, RegistryKeyName.QueryBuilderShowSystemTables, iLastShowSystemTablesSetting);

                // The builder is closed and disposed only after its values are read.
                qbQuery.Close();
                qbQuery.Dispose();
            }
            catch(Exception err)
            {
                ShowErrorMessage(err.Message);
            }
        }

        /// <summary>
        /// Loads every column of every table from the schema catalog and adds two derived columns:
        /// DataDbType, the DbType mapped from the numeric DATA_TYPE, and IS_NULLABLE, true only
        /// when the text column is YES in any case; anything else, including an empty value, gives
        /// false.
        /// </summary>
        public DataTable FillSourceColumnData()
        {
            DataTable dtblSourceColumns = new DataTable();
            OleDbDataAdapter dadpSourceColumns = new OleDbDataAdapter("SELECT TABLE_CAT as 'TABLE_CATALOG', TABLE_SCHEM as 'TABLE_SCHEMA', TABLE_NAME, COLUMN_NAME, DATA_TYPE, ORDINAL_POSITION, BUFFER_LENGTH as 'DataLength', IS_NULLABLE as 'IS_NULLABLE_STRING' "
           + "FROM CONNXSCHEMA.dbo.syscnxColumns {nopassthrough}", m_connOleDb);
            dadpSourceColumns.Fill(dtblSourceColumns);
            
            dtblSourceColumns.Columns.Add("DataDbType", typeof(int));
            dtblSourceColumns.Columns.Add("IS_NULLABLE", typeof(bool));

            QueryBuilder.Sql_DataTypes SqlDataType;

            string sTestNullable;

            foreach (DataRow drSchemaRow in dtblSourceColumns.Rows)
            {
                // DATA_TYPE holds the numeric type code, cast to the Sql_DataTypes enum before
                // mapping.
                SqlDataType = (QueryBuilder.Sql_DataTypes)Convert.ToInt32(drSchemaRow["DATA_TYPE"]);
                drSchemaRow["DataDbType"] = ConvertSQLDataTypeToSystemDBType(SqlDataType);

                //Set Actual IsNullable boolean value
                sTestNullable = drSchemaRow["IS_NULLABLE_STRING"].ToString().ToUpper();
                if (sTestNullable == "YES")
                {
                    drSchemaRow["IS_NULLABLE"] = true;
                }
                else
                {
                    drSchemaRow["IS_NULLABLE"] = false;
                }   
            }

            return dtblSourceColumns;
        }

        /// <summary>
        /// Maps each Sql_DataTypes value handled below to a DbType; any other value, and
        /// SQL_UNKNOWN_TYPE, gives DbType.Object. FLOAT and REAL both map to Single, DOUBLE to
        /// Double.
        /// </summary>
        private DbType ConvertSQLDataTypeToSystemDBType(QueryBuilder.Sql_DataTypes nSQLDataType)
        {
            DbType dbtypeReturnVal = DbType.Object;
            switch (nSQLDataType)
            {
                //Alphanumeric types
                case QueryBuilder.Sql_DataTypes.SQL_GUID:
                    {
                        dbtypeReturnVal = DbType.Guid;
                        break;
                    }
                case QueryBuilder.Sql_DataTypes.SQL_CHAR:
                case QueryBuilder.Sql_DataTypes.SQL_VARCHAR:
                case QueryBuilder.Sql_DataTypes.SQL_LONGVARCHAR:
                    {
                        dbtypeReturnVal = DbType.AnsiString;
                        break;
                    }
                case QueryBuilder.Sql_DataTypes.SQL_BIT:
                    {
                        dbtypeReturnVal = DbType.Boolean;
                        break;
                    }
                case QueryBuilder.Sql_DataTypes.SQL_TINYINT:
                    {
                        dbtypeReturnVal = DbType.Byte;
                        break;
                    }
                case QueryBuilder.Sql_DataTypes.SQL_BIGINT:  //64-bit integer
                    {
                        dbtypeReturnVal = DbType.Int64;
                        break;
                    }
                case QueryBuilder.Sql_DataTypes.SQL_LONGVARBINARY://Get data differently 
                case QueryBuilder.Sql_DataTypes.SQL_BINARY://Get data differently 
                case QueryBuilder.Sql_DataTypes.SQL_VARBINARY://Get data differently 
                    {
                        dbtypeReturnVal = DbType.Binary;
                        break;
                    }
                case QueryBuilder.Sql_DataTypes.SQL_WCHAR: //doublebyte 
                case QueryBuilder.Sql_DataTypes.SQL_WVARCHAR: //nchar 
                case QueryBuilder.Sql_DataTypes.SQL_WLONGVARCHAR: //xml 
                    {
                        dbtypeReturnVal = DbType.String;
                        break;
                    }
                case QueryBuilder.Sql_DataTypes.SQL_UNKNOWN_TYPE: 
                    {
                        dbtypeReturnVal = DbType.Object;
                        break;
                    }
                case QueryBuilder.Sql_DataTypes.SQL_NUMERIC: 
                case QueryBuilder.Sql_DataTypes.SQL_DECIMAL: //packed
                    {
                        dbtypeReturnVal = DbType.Decimal;
                        break;
                    }
                case QueryBuilder.Sql_DataTypes.SQL_INTEGER: //32 bit int
                    {
                        dbtypeReturnVal = DbType.Int32;
                        break;
                    }
                case QueryBuilder.Sql_DataTypes.SQL_SMALLINT: //16 bit int
                    {
                        dbtypeReturnVal = DbType.Int16;
                        break;
                    }
                case QueryBuilder.Sql_DataTypes.SQL_FLOAT : 
                case QueryBuilder.Sql_DataTypes.SQL_REAL : 
                    {
                        dbtypeReturnVal = DbType.Single;
                        break;
                    }
                case QueryBuilder.Sql_DataTypes.SQL_DOUBLE: 
                    {
                        dbtypeReturnVal = DbType.Double;
                        break;
                    }
                case QueryBuilder.Sql_DataTypes.SQL_TYPE_DATE : 
                    {
                        dbtypeReturnVal = DbType.Date;
                        break;
                    }
                case QueryBuilder.Sql_DataTypes.SQL_TYPE_TIME : 
                    {
                        dbtypeReturnVal = DbType.Time;
                        break;
                    }
                case QueryBuilder.Sql_DataTypes.SQL_TYPE_TIMESTAMP: 
                    {
                        dbtypeReturnVal = DbType.DateTime;
                        break;
                    }
            }
            return dbtypeReturnVal;
        }

        /// <summary>
        /// Enter in the grid acts as Next, running the same validation and step change.
        /// </summary>
        private void dgrdDatabaseAndTableList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                btnNext_Click(sender, e);
            }
        }

        /// <summary>
        /// One schema-catalog row; ToString returns only the table name, which is the key
        /// m_TablesInList is sorted on.
        /// </summary>
        private class TableInSelection
        {
            public string DatabaseName;
            public string OwnerName;
            public string TableName;
            public string TableType;

            public TableInSelection() { }
            public TableInSelection(string databasename, string ownername, string tablename, string tabletype)
            {
                this.DatabaseName = databasename;
                this.OwnerName = ownername;
                this.TableName = tablename;
                this.TableType = tabletype;
            }

            public override string ToString()
            {
                return this.TableName;
            }
        }
    #region Navigation Buttons

        /// <summary>
        /// Jumps straight to the login step without checks, which also clears the held login
        /// values.
        /// </summary>
        private void btnToolStripCDDLogin_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            SetConnectionFormPanel(ConnectionFormPanels.ConnecttoCDD);

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Editing jumps straight to the table step. For a new connection, from the login step it
        /// validates and fills the table list as Next does, from the save step it goes back without
        /// checks, and on the table step it does nothing.
        /// </summary>
        private void btnToolStripSelectData_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            if (_EditingExistingODCFile == true)
            {
                SetConnectionFormPanel(ConnectionFormPanels.SelectDBAndTable);
            }
            else
            {
                if (pnlConnectToCDD.Visible == true)
                {
                    if (ValidateConnecttoCDDPanel())
                    {
                        FillSelectDBAndTablePanelSourceTables();
                        SetConnectionFormPanel(ConnectionFormPanels.SelectDBAndTable);
                    }
                }
                else if (pnlSaveDataConnFileAndFinish.Visible == true)
                {
                    SetConnectionFormPanel(ConnectionFormPanels.SelectDBAndTable);
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Editing jumps straight to the save step. For a new connection this moves only one step
        /// forward, from login to the table step or from the table step to the save step, each with
        /// the same checks as Next.
        /// </summary>
        private void btnToolStripSaveInfo_Click(object sender, EventArgs e)
        {
            if (_EditingExistingODCFile == true)
            {
                SetConnectionFormPanel(ConnectionFormPanels.SaveDataConnFile);
            }
            else
            {
                if (pnlConnectToCDD.Visible == true)
                {
                    if (ValidateConnecttoCDDPanel())
                    {
                        FillSelectDBAndTablePanelSourceTables();
                        SetConnectionFormPanel(ConnectionFormPanels.SelectDBAndTable);
                    }
                }
                else if (pnlSelectDatabaseTable.Visible == true)
                {
                    if (ValidateSelectDBAndTablePanel())
                    {
                        PopulatePanelSaveDataConnFileAndFinish();
                        SetConnectionFormPanel(ConnectionFormPanels.SaveDataConnFile);
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }
    #endregion

    #region Utilities
        /// <summary>
        /// Shows a modal error box titled with the title passed to the constructor.
        /// </summary>
        private void ShowErrorMessage(string errorMessage)
        {
            MessageBox.Show(errorMessage, _ObmeVexTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    #endregion	
    }
}
