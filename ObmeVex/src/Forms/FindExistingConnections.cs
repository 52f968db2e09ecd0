using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace ObmeVex.Forms
{
    public partial class FindExistingConnections : Form
    {
        private string _sDefaultODCPath;

        /// <summary>
        /// These two flags stop the list and the text box from echoing each other's change events.
        /// Setting the text from the list raises TextChanged, and selecting from the text raises
        /// SelectedIndexChanged; without the guards each handler would undo the other.
        /// </summary>
        private bool _bFromlistSelectionChange = false;
        private bool _bFromtextFileNameChange = false;

        private bool _AllowEditODCConnectionsOnly;

        private ObmeVex.Classes.ODCFileAvailable _ODCFileSelected;
        public ObmeVex.Classes.ODCFileAvailable ODCFileSelectedByUser
        {
            get { return _ODCFileSelected; }
        }

        /// <summary>
        /// This is set after any edit or delete so the caller knows its own copy of the list is
        /// stale.
        /// </summary>
        private bool _ListOfODCFilesNeedsToBeReloaded = false;
        public bool ListOfODCFilesNeedsToBeReloaded
        {
            get { return _ListOfODCFilesNeedsToBeReloaded; }
        }

        private string _ObmeVexTitle = "";

        /// <summary>
        /// When allowEditODCConnectionsOnly is true, a connection is accepted only if it passes the
        /// edit check.
        /// </summary>
        public FindExistingConnections(bool allowEditODCConnectionsOnly, string sObmeVexTitle)
        {
            InitializeComponent();
            _AllowEditODCConnectionsOnly = allowEditODCConnectionsOnly;
            _ObmeVexTitle = sObmeVexTitle;
        }

        private void FindExistingConnections_Load(object sender, EventArgs e)
        {
            this.Text = _ObmeVexTitle + " - Find connection";
            //see if default path exists...
            _sDefaultODCPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            _sDefaultODCPath = Path.Combine(_sDefaultODCPath, "My Data Sources");
            // An empty path means no list is shown, and Browse opens in the dialog's default
            // folder.
            if (!Directory.Exists(_sDefaultODCPath))
            {
                _sDefaultODCPath = "";
            }

            LoadCONNXODCConnectionsIntoFriendlyNameList();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            //open dialog, goto specified path, select odc file type, 
            //load those files only to start. enable the ok button
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = "CONNX Excel Add In - File Location";
            fileDialog.DefaultExt = "odc";
            fileDialog.Filter = "Office Database Connections (*.odc)|*.odc";
            if (_sDefaultODCPath.Length > 0)
            {
                fileDialog.InitialDirectory = _sDefaultODCPath;
            }

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // Setting the text raises TextChanged, which selects the matching list entry if
                // there is one.
                txtODCPathAndFileName.Text = fileDialog.FileName;
            }
        }

        private void LoadCONNXODCConnectionsIntoFriendlyNameList()
        {
            //Load odc files, if CONNX odc's then Load it up with name=connection string
            string[] sODCFiles;
            lstFriendlyNames.Items.Clear();
            if (string.IsNullOrEmpty(_sDefaultODCPath))
            {
                return;
            }
            // Only the top folder is searched. On Windows a three-letter extension pattern also
            // matches longer extensions that begin with it.
            sODCFiles = System.IO.Directory.GetFiles(_sDefaultODCPath, "*.odc");
            foreach (string sODCFile in sODCFiles)
            {
                ObmeVex.Classes.ODCFileAvailable odcFile = new ObmeVex.Classes.ODCFileAvailable(sODCFile);
                //only add connections with a CONNX ConnectionString and a Friendly Name
                if (odcFile.FriendlyName.Length > 0 && odcFile.QUANOZOConnStringFound)
                {
                    lstFriendlyNames.Items.Add(odcFile);
                }
            }
        }

        private void lstFriendlyNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            //if we typed in the file name, no need to do that logic...
            if (!_bFromtextFileNameChange)
            {
                _bFromlistSelectionChange = true;
                //show the value we should use on the text box
                if (lstFriendlyNames.SelectedItems.Count > 0)
                {
                    _ODCFileSelected = (ObmeVex.Classes.ODCFileAvailable)lstFriendlyNames.SelectedItem;
                    txtODCPathAndFileName.Text = _ODCFileSelected.FilePathAndName;
                }
                _bFromlistSelectionChange = false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            //if any of the controls contain a file name its ok, validate it later in code
            string sMessage = "";
            //if nothing selected, and there is no text, then can't continue
            if (lstFriendlyNames.SelectedItems.Count == 0 && txtODCPathAndFileName.Text.Trim().Length == 0)
            {
                sMessage = "Please select an existing connection to use.";
            }
            else
            {
                //wasn't a selected item, so what is the chance the file is in the list, anyway?
                if (lstFriendlyNames.SelectedItems.Count == 0)
                {
                    bool bFileWasFoundAlready = false;
                    ObmeVex.Classes.ODCFileAvailable BrowsedODCChoice;
                    for (int nODCFile = 0; nODCFile < lstFriendlyNames.Items.Count; nODCFile++)
                    {
                        BrowsedODCChoice = (ObmeVex.Classes.ODCFileAvailable)lstFriendlyNames.Items[nODCFile];
                        // This is an exact, case-sensitive match. A path that differs only in case
                        // is not found here, and the file is read again as a new entry.
                        if (BrowsedODCChoice.FilePathAndName == txtODCPathAndFileName.Text)
                        {
                            lstFriendlyNames.SetSelected(nODCFile, true);
                            bFileWasFoundAlready = true;
                            _ODCFileSelected = BrowsedODCChoice;
                            break;
                        }
                    }

                    if (!bFileWasFoundAlready)
                    {
                        //not in list, but still valid?
                        try
                        {
                            // If the constructor throws, the assignment is skipped and the dialog
                            // stays open with the error. In that case _ODCFileSelected keeps
                            // whatever it held before.
                            _ODCFileSelected = new ObmeVex.Classes.ODCFileAvailable(txtODCPathAndFileName.Text);
                        } catch (Exception ex) { sMessage = "File specified could not be read, is it a valid ODC file.\n\n" + ex.Message; }
                    }
                }

                //Last: if we are selecting an ODC connection to use for editing purposes only
                //then check that this connection can be used
                if (sMessage.Length == 0 && _AllowEditODCConnectionsOnly)
                {
                    ObmeVex.Classes.DataAccess da = new ObmeVex.Classes.DataAccess(false);
                    if (!da.ODCFileCanBeUsedForEdit(_ODCFileSelected))
                    {
                       sMessage = "This ODC Connection cannot be used for editing data, odc connections must contain only one table and cannot have aggregates.";
                    }
                }
            }

            if (sMessage.Length > 0)
            {
                MessageBox.Show(sMessage, _ObmeVexTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                // The form is hidden, not disposed, so the caller can still read
                // ODCFileSelectedByUser and ListOfODCFilesNeedsToBeReloaded.
                this.Hide();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Hide();
        }

        private void txtODCPathAndFileName_TextChanged(object sender, EventArgs e)
        {
            if (!_bFromlistSelectionChange)
            {
                _bFromtextFileNameChange = true;
                // Setting the text from the list raises TextChanged, and the flag keeps this from
                // clearing the selection the user just made. When the user types, the selection is
                // cleared first, and a list item is selected again only if its path equals the
                // text exactly, case included.
                lstFriendlyNames.SelectedItems.Clear();
                ObmeVex.Classes.ODCFileAvailable BrowsedODCChoice;
                //if this odc file is in the list, mark it as found and select it
                for (int nODCFile = 0; nODCFile < lstFriendlyNames.Items.Count; nODCFile++)
                {
                    BrowsedODCChoice = (ObmeVex.Classes.ODCFileAvailable)lstFriendlyNames.Items[nODCFile];
                    if (BrowsedODCChoice.FilePathAndName == txtODCPathAndFileName.Text)
                    {
                        lstFriendlyNames.SetSelected(nODCFile, true);
                        _ODCFileSelected = BrowsedODCChoice;
                        break;
                    }
                }
                _bFromtextFileNameChange = false;
            }
        }

        private void lstFriendlyNames_DoubleClick(object sender, EventArgs e)
        {
            // A double click on empty space, with no connection selected, chooses nothing.
            if (lstFriendlyNames.SelectedItems.Count == 0)
            {
                return;
            }
            string sMessage = "";
            //if we are selecting an ODC connection to use for editing purposes only
            //then check that this connection can be used
            if (_AllowEditODCConnectionsOnly)
            {
                ObmeVex.Classes.DataAccess da = new ObmeVex.Classes.DataAccess(false);
                // _ODCFileSelected was already set by the SelectedIndexChanged that the first
                // click of the double-click raised.
                if (!da.ODCFileCanBeUsedForEdit(_ODCFileSelected))
                {
                    sMessage = "This ODC Connection cannot be used for editing data, odc connections must contain only one table and cannot have aggregates.";
                }
            }

            if (sMessage.Length > 0)
            {
                MessageBox.Show(sMessage, _ObmeVexTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Hide();
            }
        }

        private void btnEditExistingFile_Click(object sender, EventArgs e)
        {
            EditExistingODC();
        }

        private void lstFriendlyNames_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click selects the item under the pointer so the context menu acts on
                // that item. Over empty space IndexFromPoint returns -1, which clears the
                // selection, and the Opening handler then cancels the menu.
                lstFriendlyNames.SelectedIndex = lstFriendlyNames.IndexFromPoint(e.Location);
            }
        }


        private void EditExistingODC()
        {
            string sMessage = "";
            //if nothing selected, then can't continue
            if (lstFriendlyNames.SelectedItems.Count == 0)
            {
                sMessage = "Please select an existing connection to edit.";
            }
            else if (lstFriendlyNames.SelectedItems.Count > 1)
            {
                sMessage = "Please select just one existing connection to edit at a time.";
            }
            else
            {
                //a single selection then, edit that friendly name - well path and friendly name are the same
                CDDInfoEntry infoEnter = new CDDInfoEntry(_ODCFileSelected, _AllowEditODCConnectionsOnly, _ObmeVexTitle);
                infoEnter.ShowDialog();
                if (!infoEnter.MakeConnectionCanceled)
                {
                    //you may have changed the friendly name, you may have updated a file
                    _ListOfODCFilesNeedsToBeReloaded = true;
                    // The list is rebuilt from disk because the edit may have renamed or rewritten
                    // a file. Old item references are gone afterwards, so the edited entry is
                    // found again by name.
                    LoadCONNXODCConnectionsIntoFriendlyNameList();

                    //find the one we just edited then:
                    for (int nFriendlyNames = 0; nFriendlyNames < lstFriendlyNames.Items.Count; nFriendlyNames++)
                    {
                        // This relies on the item's ToString matching the FriendlyName from the
                        // edit dialog. If nothing matches, nothing is selected.
                        if (lstFriendlyNames.Items[nFriendlyNames].ToString() == infoEnter.FriendlyName)
                        {
                            //selected, that should trigger the update for the path
                            lstFriendlyNames.SelectedIndex = nFriendlyNames;
                            break;
                        }
                    }
                }
                // The edit dialog is closed only after its FriendlyName and MakeConnectionCanceled
                // have been read.
                infoEnter.Close();
            }

            if (sMessage.Length > 0)
            {
                MessageBox.Show(sMessage, _ObmeVexTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void contextMenuItemEdit_Click(object sender, EventArgs e)
        {
            EditExistingODC();
        }

        private void contextMenuItemDelete_Click(object sender, EventArgs e)
        {
            string sMessage = "";
            //if nothing selected, then can't continue
            if (lstFriendlyNames.SelectedItems.Count == 0)
            {
                sMessage = "Please select an existing connection to delete.";
            }
            else if (lstFriendlyNames.SelectedItems.Count > 1)
            {
                sMessage = "Please select just one existing connection to delete at a time.";
            }
            else
            {
                //you selected one, so are you sure
                string sFilePath = ((ObmeVex.Classes.ODCFileAvailable)lstFriendlyNames.SelectedItem).FilePathAndName;
                string sMessageLine;

                sMessageLine = "Confirm deletion of file: " + sFilePath;
                if (DialogResult.Yes == MessageBox.Show(sMessageLine, _ObmeVexTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    //delete the file, remove from list, clear the filename to indicate can't use connection:
                    System.IO.File.Delete(sFilePath);
                    // The index is read before the selection is cleared, because clearing it sets
                    // SelectedIndex to -1.
                    int nToDelete = lstFriendlyNames.SelectedIndex;
                    lstFriendlyNames.SelectedItems.Clear();
                    lstFriendlyNames.Items.RemoveAt(nToDelete);
                    // Clearing the text shows that no connection is chosen any more. It raises
                    // TextChanged, which finds no match in the list.
                    txtODCPathAndFileName.Text = "";
                    _ListOfODCFilesNeedsToBeReloaded = true;
                }
            }

            if (sMessage.Length > 0)
            {
                MessageBox.Show(sMessage, _ObmeVexTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void contextMenuStripForFriendlyNames_Opening(object sender, CancelEventArgs e)
        {
            if (lstFriendlyNames.SelectedItem == null)
            {
                e.Cancel = true;
            }
        }
    }
}
