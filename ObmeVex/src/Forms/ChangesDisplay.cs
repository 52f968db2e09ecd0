using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using System.IO;

// CONNX added namespace.
using ObmeVex.Classes;

namespace ObmeVex.Forms
{
    public partial class ChangesDisplay : Form
    {
        DataTable _MessagesDataTable;
        CONNXWorksheet _CurrentCONNXWorksheet;
        bool _bShowQueryResults;      //flag to toggle  between "query result messages"  and "pending active excel sheet changes display.
        bool _bShowErrorColumn;      //flag to show error column for items that failed.

        /// <summary>
        /// Both flags are read when the load timer fires, so set them before showing the form.
        /// </summary>
        public bool ShowQueryResults
        {
            set
            {
                _bShowQueryResults = value;
            }
        }
        public bool ShowErrorColumn
        {
            set
            {
                _bShowErrorColumn = value;
            }
        }

        System.Windows.Forms.Timer loadTimer;

        /// <summary>
        /// This is true only after Revert Uncommitted Changes is pressed. The caller reads it after
        /// the form hides.
        /// </summary>
        bool _RevertChanges = false;

        public bool RevertChanges
        {
            get {
                return _RevertChanges;
            }
        }

        string _ObmeVexTitle = "";

        public ChangesDisplay(CONNXWorksheet currentCONNXWorksheet, bool commitAllChangesOrNone, string sObmeVexTitle)
        {
            InitializeComponent();

            _CurrentCONNXWorksheet = currentCONNXWorksheet;

            _ObmeVexTitle = sObmeVexTitle;
            this.Text = _ObmeVexTitle + " - Changes";

            // Set the Apply radio buttons based on the Mode
            if (commitAllChangesOrNone == true)
            {
                // The mode passed in only sets the initial choice. The radio buttons are read
                // again when Commit Changes is pressed, so the user's choice at that point wins.
                this.radApplyAllChangesOrNone.Checked = true;
                this.radContinueApplyingChangesOnFailure.Checked = false;
            }
            else
            {
                this.radApplyAllChangesOrNone.Checked = false;
                this.radContinueApplyingChangesOnFailure.Checked = true;
            }
        }

        /// <summary>
        /// The table's column names must match the grid's DataPropertyName values: ChangeOrder,
        /// SQLModType, ChangeResult, RowAffected, Skip, ErrorMessage, SQLTableChangeID,
        /// ChangeHasBeenCommitted. Call this before Commit Changes can be pressed.
        /// </summary>
        public void SetResponseTable(DataTable messagesToDisplay)
        {
            _MessagesDataTable = messagesToDisplay;

            // load a grid with the table passed in.
            dgrdResults.DataSource = _MessagesDataTable;

       }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The form is hidden rather than closed so the caller can still read RevertChanges
            // from it.
            this.Hide();
        }

        private void ChangesDisplay_Load(object sender, EventArgs e)
        {
            // add timer thread so our non-spinning progress bar works
            this.loadTimer = new System.Windows.Forms.Timer();
            this.loadTimer.Tick += new EventHandler(LoadChangesDisplayForm);
            // The handler runs on the first tick, after Load returns, so the column setup happens
            // once the form is on screen.
            loadTimer.Interval = 1;
            loadTimer.Start();
        }

        // this allows the form to load asynchronously
        // so we can display the non spinning loader
        private void LoadChangesDisplayForm(Object sender, EventArgs e)
        {
            // Stopping and disposing on the first tick makes the setup run only once.
            loadTimer.Stop();
            loadTimer.Dispose();

            if (_bShowQueryResults == true)
            {
                // Columns are addressed by position in the designer's AddRange order: 0 Order, 1
                // Change Type, 2 Result, 3 Row, 4 Skip, 5 Error Message, 6 SQLTableChangeID, 7
                // ChangeHasBeenCommitted. Reordering the designer columns changes what these
                // indexes touch, here and in CommitChangesInGrid.
                this.dgrdResults.Columns[2].Visible = true; // Show the Row Affected column

                if (_bShowErrorColumn == true)
                {
                    this.dgrdResults.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    this.dgrdResults.Columns[3].Width = 200;
                    this.dgrdResults.Columns[5].Visible = true; // Show the error column
                    this.dgrdResults.Columns[5].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
            }
            else
            {
                this.lblPanelTitle.Text = "Pending changes to the current open excel sheet.";
            }
        }

        private void btnCommitChanges_Click(object sender, EventArgs e)
        {
            CommitChangesInGrid();
        }

        private void CommitChangesInGrid()
        {
            this.dgrdResults.Columns[2].Visible = true; // Show the Row Affected column

            bool bStopForAllCommittedOrNothing = false;
            bool bFailureInExecution = false;
            bool bCommittedAtLeastOneStatement = false;
            bool bSkipped = false;
            string sChangeResult;
            string sErrorMessage;
            List<int> listAllStatementsJustCommitted = new List<int>();

            // In all-or-nothing mode one transaction wraps the whole loop. After the loop it is
            // rolled back if a change failed or no row was eligible, and committed otherwise. In
            // the other mode each attempted change gets its own transaction inside the loop.
            if (this.radApplyAllChangesOrNone.Checked == true)
            {
                _CurrentCONNXWorksheet.StartTransaction();
            }

            foreach (DataRow dataRow in _MessagesDataTable.Rows)
            {
                sChangeResult = "";
                sErrorMessage = "";

                // Skip and ChangeHasBeenCommitted must hold booleans, because Convert.ToBoolean
                // throws on DBNull.
                if (Convert.ToBoolean(dataRow["ChangeHasBeenCommitted"]) == true)
                {
                    // Skip this SQL table change.
                    sChangeResult = "Skipped, previously committed.";
                    sErrorMessage = "";
                }
                else if (Convert.ToBoolean(dataRow["Skip"]) == true)
                {
                    // Skip this SQL table change.
                    sChangeResult = "Skipped.";
                    // A skipped row keeps whatever error text it already had.
                    sErrorMessage = dataRow["ErrorMessage"].ToString();
                    bSkipped = true;
                }
                else
                {
                    // This is set for every row that is neither committed nor skipped, including
                    // rows never sent after a failure. So it means at least one row was eligible,
                    // not that anything reached the database.
                    bCommittedAtLeastOneStatement = true;
                    // After the first failure in all-or-nothing mode, later changes are not sent.
                    // The final rollback would undo them anyway.
                    if (bStopForAllCommittedOrNothing == true)
                    {
                        sChangeResult = "Failed.";
                        sErrorMessage = "Did not try because a previous change failed, and it is set to commit all changes or none.";
                    }
                    else
                    {
                        if (radApplyAllChangesOrNone.Checked == false)
                        {
                            _CurrentCONNXWorksheet.StartTransaction();
                        }

                        int iSQLTableChangeID = Convert.ToInt32(dataRow["SQLTableChangeID"]);
                        // SendSQLChangeToDatabase fills the result and error text by reference. On
                        // success both are replaced here; on failure its text is what the row
                        // shows.
                        if (_CurrentCONNXWorksheet.SendSQLChangeToDatabase(iSQLTableChangeID, ref sChangeResult, ref sErrorMessage))
                        {
                            sChangeResult = "Success.";
                            sErrorMessage = "";
                            if (radApplyAllChangesOrNone.Checked == false)
                            { 
                                _CurrentCONNXWorksheet.CommitTransaction();
                                // The row is marked committed at once so a later press of Commit
                                // Changes reports it as previously committed instead of sending it
                                // again.
                                dataRow["ChangeHasBeenCommitted"] = true;
                                listAllStatementsJustCommitted.Add(iSQLTableChangeID);
                            }
                        }
                        else
                        {
                            bFailureInExecution = true;
                            if (radApplyAllChangesOrNone.Checked == true)
                            {
                                bStopForAllCommittedOrNothing = true;
                            }

                            if (radApplyAllChangesOrNone.Checked == false)
                            {
                                _CurrentCONNXWorksheet.RollbackTransaction();
                            }
                        }
                    }
                }

                dataRow["ChangeResult"] = sChangeResult;
                dataRow["ErrorMessage"] = sErrorMessage;

            }

            if (bCommittedAtLeastOneStatement == true)
            {
                // Show the error messages.
                if (bFailureInExecution == true)
                {
                    this.dgrdResults.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    this.dgrdResults.Columns[3].Width = 200;
                    this.dgrdResults.Columns[5].Visible = true; // Show the error column
                    this.dgrdResults.Columns[5].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }

                // Something was executed by the database (commit or rollback executed as appropriate)
                if (radApplyAllChangesOrNone.Checked == true)
                {
                    // if we aborted a sequence, the user wants to restart it again.
                    if (bStopForAllCommittedOrNothing == true)
                    {
                        _CurrentCONNXWorksheet.RollbackTransaction();

                        // inform the user nothing has committed.
                        // change all the ones that were "Success." to "Not committed, all statements must succeed to commit."
                        foreach (DataRow drMessages in _MessagesDataTable.Rows)
                        {
                            if (drMessages["ChangeResult"].ToString() == "Success.")
                            {
                                drMessages["ErrorMessage"] = "Not committed, all statements must succeed to commit";
                            }
                        }
                    }
                    else
                    {
                        _CurrentCONNXWorksheet.CommitTransaction();

                        // if nothing was skipped, clear ALL the change statements.
                        if (bSkipped == false)
                        {
                            _CurrentCONNXWorksheet.ClearSQLTableChangeStatements();
                            //  Mark all as committed.
                            foreach (DataRow drMessages in _MessagesDataTable.Rows)
                            {
                                drMessages["ChangeHasBeenCommitted"] = true;
                            }
                        }
                        else
                        {
                            // one or more were skipped and NOT committed, so only remove the ones
                            // that were committed, leaving the skipped ones in place.
                            for (int iSQLChangeStatement = (_MessagesDataTable.Rows.Count - 1); iSQLChangeStatement >= 0; iSQLChangeStatement--)
                            {
                                DataRow drMessages = _MessagesDataTable.Rows[iSQLChangeStatement];
                                if (Convert.ToBoolean(drMessages["Skip"]) == false)
                                {
                                    drMessages["ChangeHasBeenCommitted"] = true;
                                    _CurrentCONNXWorksheet.RemoveSQLChangeStatement(Convert.ToInt32(drMessages["SQLTableChangeID"]));
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Remove all the successful ones. (marked as change has been committed)
                    for (int iSQLChangeID = listAllStatementsJustCommitted.Count - 1; 
                        iSQLChangeID >= 0; iSQLChangeID--)
                    {
                        _CurrentCONNXWorksheet.RemoveSQLChangeStatement(listAllStatementsJustCommitted[iSQLChangeID]);
                    }
                    listAllStatementsJustCommitted.Clear();
                }
            }
            else
            {
                // When no row was eligible, the transaction opened before the loop is still open,
                // so it is rolled back here to end it.
                if (radApplyAllChangesOrNone.Checked == true)
                {
                    _CurrentCONNXWorksheet.RollbackTransaction();
                }
                MessageBox.Show("No SQL Statements processed, all previously completed.", _ObmeVexTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Rows are resized to fit all cells so wrapped error text shows in full, since the
            // default cell style wraps.
            dgrdResults.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            return;
        }

        private void btnRevertChanges_Click(object sender, EventArgs e)
        {
            // show them the user wants to revert the changes.
            _RevertChanges = true;
            
            // Close the form.
            this.Hide();
        }
        
        private void btnWriteChanges_Click(object sender, EventArgs e)
        {
            // Nothing is exported from an empty grid.
            if(dgrdResults.Rows.Count > 0)
            {
                //Create an instance of the SaveFileDialog Class.
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                //Set the title for the SaveFileDialog.
                saveFileDialog1.Title = this.Text + " - Save Results";

                //Set the filter property to select comma or tab delimited files.
                if (_bShowQueryResults == true)
                {
                    saveFileDialog1.Filter = "Comma Delimited File (*.csv)|*.csv|Tab Delimited File (*.txt)|*.txt";
                }
                else
                {
                    saveFileDialog1.Filter = "Comma Delimited File (*.csv)|*.csv|Tab Delimited File (*.txt)|*.txt";
                }

                //Set the FilterIndex to select the first filter, Comma Delimited File (*.csv), by default when the Save dialog box is loaded.
                saveFileDialog1.FilterIndex = 1;
                //Prompt users for confirmation if they try to save the file with a filename that already exists in the specified directory.
                saveFileDialog1.OverwritePrompt = true;

                // show the save dlg.
                if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;

                    string sResultsFileName = saveFileDialog1.FileName;
                    string strExtension;
                    int iPosExtension = sResultsFileName.LastIndexOf(".");
                    strExtension = sResultsFileName.Remove(0, iPosExtension);

                    // remove the . and extension so we can add it correctly based on the format chosen.
                    if (strExtension.Length == 4)
                    {
                        sResultsFileName = sResultsFileName.Remove(iPosExtension, sResultsFileName.Length - iPosExtension);
                    }

                    int FilterIndex = saveFileDialog1.FilterIndex;
                    // Which filter did the user use, based on that use the extension requested.
                    switch (FilterIndex)
                    {
                        case 1:
                            sResultsFileName = sResultsFileName + ".csv";
                            break;
                        case 2:
                            sResultsFileName = sResultsFileName + ".txt";
                            break;
                    }
                    // Save based on file format.
                    switch (FilterIndex)
                    {
                        case 1:
                            this.WriteResultsCommaSeparated(sResultsFileName);
                            break;
                        case 2:
                            this.WriteResultsTabDelimited(sResultsFileName);
                            break;
                        // Only filter indexes 1 and 2 exist.
                        default:
                            break;
                    }

                    this.Cursor = Cursors.Default;
                }
            }
        }
        
        public void WriteResultsCommaSeparated(string sFile)
        {
            StreamWriter fileWriter = null;
            try
            {
                string csvrow = "";
                fileWriter = new StreamWriter(sFile);

                for (int j = 0; j < dgrdResults.Columns.Count; j++)
                {
                    // Only visible columns are exported, so the ID and committed columns never
                    // appear. Result and Error Message appear only after they are shown.
                    if (dgrdResults.Columns[j].Visible)
                    {
                        csvrow = csvrow + dgrdResults.Columns[j].HeaderText + ",";
                    }
                }

                csvrow = csvrow.TrimEnd(',');
                fileWriter.WriteLine(csvrow);

                csvrow = "";

                string csvrowSegment = "";
                for (int i = 0; i < dgrdResults.Rows.Count; i++)
                {
                    for (int j = 0; j < dgrdResults.Columns.Count; j++)
                    {
                        if (dgrdResults.Columns[j].Visible)
                        {
                            // handle multi-line data by stripping anything we can't
                            // read form it.
                            csvrowSegment = dgrdResults[j, i].Value.ToString().Trim();
                            // Quotes are doubled first, then the field is wrapped if it holds a
                            // comma or quote, so He said "hi", becomes "He said ""hi"","; line
                            // breaks become spaces so each grid row stays on one line.
                            csvrowSegment = csvrowSegment.Replace("\"", "\"\"").Replace("\n", " ").Replace("\r", "");
                            if (csvrowSegment.IndexOf(",") != -1 || csvrowSegment.IndexOf("\"") != -1)
                            {
                                csvrowSegment = "\"" + csvrowSegment + "\"";
                            }
                            csvrow = csvrow + csvrowSegment + ",";
                        }
                    }

                    csvrow = csvrow.TrimEnd(',');
                    fileWriter.WriteLine(csvrow);

                    csvrow = "";
                }
                fileWriter.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // A failed write still closes the file, so it is not left locked.
                if (fileWriter != null)
                {
                    fileWriter.Close();
                }
            }
        }

        public void WriteResultsTabDelimited(string sFile)
        {
            StreamWriter fileWriter = null;
            try
            {
                string csvrow = "";
                fileWriter = new StreamWriter(sFile);
                for (int j = 0; j < dgrdResults.Columns.Count; j++)
                {
                    if (dgrdResults.Columns[j].Visible)
                    {
                        csvrow = csvrow + dgrdResults.Columns[j].HeaderText + "\t";
                    }
                }

                csvrow = csvrow.TrimEnd('\t');
                fileWriter.WriteLine(csvrow);

                csvrow = "";

                string csvrowSegment = "";
                for (int i = 0; i < dgrdResults.Rows.Count; i++)
                {
                    for (int j = 0; j < dgrdResults.Columns.Count; j++)
                    {
                        if (dgrdResults.Columns[j].Visible)
                        {
                            // Values are written without quoting or escaping.
                            csvrowSegment = dgrdResults[j, i].Value.ToString().Trim();

                            // handle multi-line data by stripping anything we can't
                            // read form it.
                            csvrowSegment = csvrowSegment.Replace("\n", " ").Replace("\r", "");
                            csvrow = csvrow + csvrowSegment + "\t";
                        }
                    }

                    csvrow = csvrow.TrimEnd('\t');
                    fileWriter.WriteLine(csvrow);

                    csvrow = "";
                }
                fileWriter.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // A failed write still closes the file, so it is not left locked.
                if (fileWriter != null)
                {
                    fileWriter.Close();
                }
            }
        }
    }
}
