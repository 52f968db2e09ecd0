/*
 * Keeps a free-text expression box and a grid of function arguments in step inside an
 * expression-builder form. Each parse first records every single quote and parenthesis of the
 * expression text in m_dtblSearchChars. It then pairs doubled quotes, pairs string quotes, marks
 * everything inside strings as deleted and pairs the remaining parentheses. Later code reads those
 * pairings to find the function call, its arguments and the " AS " alias. Grid edits write back
 * into the text, and clicks in the text refill the grid; m_blnParseExpression is switched off
 * while the code writes the text itself, and CNXPREFERENCE gets extra handling because its first
 * argument sets how many like-clause rows follow.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ActiveDatabaseSoftware.ActiveQueryBuilder;
using Infragistics.Win.UltraWinGrid;
using UltraWinTree = Infragistics.Win.UltraWinTree;


namespace CustomControls
{
    public partial class QUANOZOExpressionBuilder : System.Windows.Forms.Form
    {
        #region Event Handlers and related functions
        /// <summary>
        /// Dragging a function node drags that function's syntax text rather than its name.
        /// Dropping onto the argument grid is switched off and the column flag is cleared, so
        /// txtExpression_DragDrop records no length for this drag. Root-level nodes start no drag.
        /// </summary>
        private void treeQUANOZOFunctions_SelectionDragStart(object sender, System.EventArgs e)
        {
            m_blnDragDropFromColumnsList = false;
            dgrdExpressionValues.AllowDrop = false;
            
            UltraWinTree.UltraTree oTree = sender as UltraWinTree.UltraTree;
            if (this.treeQUANOZOFunctions.SelectedNodes.Count > 0 && !oTree.SelectedNodes[0].IsRootLevelNode)
            {
                string strFunctionName = oTree.SelectedNodes[0].Text;

                // The filter matches the node text against the Name column. If several rows match,
                // the last row's syntax is dragged; if none match, the plain node text is dragged.
                DataRow[] drs = m_dtblCnxFuncs.Select("Name='" + strFunctionName + "'");
                foreach (DataRow dr in drs)
                {
                    strFunctionName = dr[CnxFuncs_Syntax].ToString();
                }
                oTree.DoDragDrop(strFunctionName, DragDropEffects.All);
            }
        }


        /// <summary>
        /// Unlike function drags, column drags allow dropping onto the argument grid and set
        /// m_blnDragDropFromColumnsList, so the text box records the length of the dropped text.
        /// </summary>
        private void treeColumnsAvailable_SelectionDragStart(object sender, System.EventArgs e)
        {
            UltraWinTree.UltraTree oTree = sender as UltraWinTree.UltraTree;
            if (this.treeColumnsAvailable.SelectedNodes.Count > 0 && !oTree.SelectedNodes[0].IsRootLevelNode)
            {
                dgrdExpressionValues.AllowDrop = true;
                m_blnDragDropFromColumnsList = true;
                oTree.DoDragDrop(oTree.SelectedNodes[0].Text, DragDropEffects.All);
            }
        }


        /// <summary>
        /// The builder is marked as not cancelled and closed only when ValidateForDone passes; a
        /// failed validation leaves the form open and the flag unchanged.
        /// </summary>
        private void btnDone_Click(object sender, System.EventArgs e)
        {
            if (ValidateForDone())
            {
                m_blnExpressionBuilderCancelled = false;
                this.Close();
            }
        }

        /// <summary>
        /// When the expression is blank and the add button is enabled, the selected function is
        /// first inserted through AddFunctionToText, so pressing Done with only a function chosen
        /// still yields text. The alias check then blocks closing whenever aliases are enabled and
        /// the box is blank or whitespace, showing a message and moving focus to the alias box.
        /// </summary>
        private bool ValidateForDone()
        {
            bool blnCanExitExpressionBuilder = true;

            if (this.txtExpression.Text.Trim().Length == 0 && btnAddFuncToText.Enabled)
            {
                AddFunctionToText();
            }

            if (this.txtAlias.Text.Trim().Length == 0 && m_blnAliasEnabled)
            {
                MessageBox.Show("Please provide an alias", "Warning", MessageBoxButtons.OK);
                txtAlias.Focus();
                blnCanExitExpressionBuilder = false;
            }

            return blnCanExitExpressionBuilder;
        }


        /// <summary>
        /// Only drops that began in the column tree store the dropped text's length in
        /// m_nLengthToSelectAfterDragDrop; function drops leave the stored length as it was.
        /// </summary>
        private void txtExpression_DragDrop(object sender, DragEventArgs e)
        {
            if (m_blnDragDropFromColumnsList)
            {
                string strData = e.Data.GetData(DataFormats.Text).ToString();
                m_nLengthToSelectAfterDragDrop = strData.Length;
            }
        }


        private void treeColumnsAvailable_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {

        }


        private void dgrdExpressionValues_CellChange(object sender, CellEventArgs e)
        {
            ChangetxtExpressionfromCellChange(e.Cell);
        }

        /// <summary>
        /// Routes a grid edit to the expression text according to the selected function node. For
        /// CNXPREFERENCE, row 0 holds the like-clause count, so editing it resizes the grid instead
        /// of writing a value. Every other row, and every row of other functions, is written into
        /// the text through SetParameterInExpressionText, but only while
        /// m_blnUpdateExpressionFromParamGrid is set, which ParseExpression turns on. A node must
        /// be selected in the function tree.
        /// </summary>
        private void ChangetxtExpressionfromCellChange(UltraGridCell aCell)
        {
            if (this.treeQUANOZOFunctions.SelectedNodes[0].Text.ToUpper() == "CNXPREFERENCE")
            {
                if (aCell.Row.Index == 0)
                {
                    try
                    {
                        // A non-numeric count throws here and is swallowed, so the grid and the
                        // stored previous count stay unchanged. The stored count is advanced only
                        // after the grid has been resized from the old value to the new one; for
                        // example, going from 1 to 3 adds two like-clause rows.
                        int nLikeClauseCount = Convert.ToInt32(aCell.Text);
                        AddCNXPREFERENCELikeClauseArgsToGrid(m_nCNXPREFERENCEOriginalLikeClauseCount, nLikeClauseCount);
                        m_nCNXPREFERENCEOriginalLikeClauseCount = nLikeClauseCount;
                        
                    }
                    catch
                    {
                        //do nothing for now
                    }

                }
                else if (m_blnUpdateExpressionFromParamGrid)
                {
                    SetParameterInExpressionText(aCell.Row.Index, aCell.Text);
                }
            
            }
            else if ((this.treeQUANOZOFunctions.SelectedNodes[0].Text.ToUpper() == "DECODE") || (this.treeQUANOZOFunctions.SelectedNodes[0].Text.ToUpper() == "SWITCH"))
            {
                if (m_blnUpdateExpressionFromParamGrid)
                {
                    SetParameterInExpressionText(aCell.Row.Index, aCell.Text);
                }
            }
            else if (m_blnUpdateExpressionFromParamGrid)
            {
                SetParameterInExpressionText(aCell.Row.Index, aCell.Text);
            }
        }


        /// <summary>
        /// Clicking in the expression text reparses it, which refills the function selection and
        /// alias from the current text.
        /// </summary>
        private void txtExpression_Click(object sender, System.EventArgs e)
        {
            AddDebugString("txtExpression_Click");
            ParseExpression();
        }


        /// <summary>
        /// Empties the argument and function-name tables. When a non-root function node is
        /// selected, selection and the active node move up to its parent, so no function stays
        /// chosen once the text holds no parseable call.
        /// </summary>
        private void ClearFunctionSelection()
        {
            this.m_dtblFunctionArgs.Clear();
            this.m_dtblFunctionName.Clear();
            if (this.treeQUANOZOFunctions.SelectedNodes.Count > 0 && !this.treeQUANOZOFunctions.SelectedNodes[0].IsRootLevelNode)
            {
                UltraWinTree.UltraTreeNode otnParentNode = this.treeQUANOZOFunctions.SelectedNodes[0].Parent;
                this.treeQUANOZOFunctions.ActiveNode = otnParentNode;
                otnParentNode.Selected = true;
            }
        }

        /// <summary>
        /// Runs the parse pipeline unless m_blnParseExpression is off, which the methods below do
        /// while they write the text. The order matters: doubled quotes are paired before ordinary
        /// string quotes so they are not taken as string ends, and string contents are marked
        /// deleted before parentheses are matched so parentheses inside strings are skipped. An odd
        /// quote count means an unfinished string, so the function selection is cleared and nothing
        /// else runs. Errors are shown in a message box.
        /// </summary>
        private void ParseExpression()
        {
            try
            {
                if (m_blnParseExpression)
                {
                    m_dtblSearchChars.Clear();
                    int nSingleQuoteCount = 0;
                    FillCharacterLocations(ref m_dtblSearchChars, ref nSingleQuoteCount);

                    //test for odd number of single quotes.
                    if ((nSingleQuoteCount % 2) != 0)
                    {
                        ClearFunctionSelection();
                        return;
                    }
                    MatchSingleQuoteEscapeChars(ref m_dtblSearchChars);
                    MatchSingleQuotesAfterEscapesMatched(ref m_dtblSearchChars);
                    MarkSingleQuotesAsDeleted(ref m_dtblSearchChars);
                    MatchParenthesis(ref m_dtblSearchChars);
                    // At least two recorded characters are needed before any pair can exist; with
                    // zero or one, the function selection is cleared instead.
                    if (m_dtblSearchChars.Rows.Count > 1)
                    {
                        FillFunctionDatagridFromExpressionLocation(ref m_dtblSearchChars);
                    }
                    else
                    {
                        ClearFunctionSelection();
                    }
                    // The alias box is refilled from the parse whether or not a function call was
                    // found.
                    FillAliasTextbox(ref m_dtblSearchChars);

                    // After a parse, the add-function button is disabled and grid edits are
                    // allowed to update the text.
                    this.btnAddFuncToText.Enabled = false;
                    m_blnUpdateExpressionFromParamGrid = true;
                }
            }
            catch(Exception oEx)
            {
                MessageBox.Show(oEx.Message + Environment.NewLine + Environment.NewLine + oEx.StackTrace);
            }
        }


        /// <summary>
        /// Writes the alias box value after " AS " in the expression, replacing any alias already
        /// there. The position of " AS " is looked up only while m_blnSetLocationOfAlias is set and
        /// is cached in m_nLocationOf_AS_InExpression for later calls. Parsing is switched off
        /// while the text is rewritten.
        /// </summary>
        private void SetAliasInExpressionText()
        {
            try
            {
                string strAlias = txtAlias.Text;
                // A leading "AS " typed into the alias box is removed, case-insensitively, so the
                // expression gets one AS.
                if (strAlias.Length >= 3)
                {
                    string strAliasStart = strAlias.Substring(0, 3).ToUpper();
                    if (strAliasStart == "AS ")
                    {
                        strAlias = txtAlias.Text.Substring(3, txtAlias.Text.Length - 3);
                    }
                }

                if (this.m_blnSetLocationOfAlias)
                {
                    //do not set as single quote or parenthesis can be part of the alias since it is not a string per se
                    //and thus the compare with the escaped quotes and start, would make the if condition test fail.  It 
                    //is more complex and doesn't seem quite correct so not sure if comparison against escape character is warranted at this time
                    m_dtblSearchChars.Clear();
                    int nSingleQuoteCount = 0;
                    FillCharacterLocations(ref m_dtblSearchChars, ref nSingleQuoteCount);

                    //test for odd number of single quotes.
                    if ((nSingleQuoteCount % 2) != 0)
                    {
                        // With an unbalanced quote, the cached location is reset to -1 and the
                        // text is left untouched.
                        this.m_nLocationOf_AS_InExpression = -1;
                        return;
                    }
                    MatchSingleQuoteEscapeChars(ref m_dtblSearchChars);
                    MatchSingleQuotesAfterEscapesMatched(ref m_dtblSearchChars);
                    MarkSingleQuotesAsDeleted(ref m_dtblSearchChars);
                    MatchParenthesis(ref m_dtblSearchChars);

                    // Inside each quoted span "AS" is replaced by "XX", which has the same length,
                    // so positions still line up with the real text and only an " AS " outside
                    // strings is found. Example: 'HAS' AS N becomes 'HXX' AS N, and IndexOf(" AS
                    // ") returns 5. Each pair is seen twice, once from each quote, but only the
                    // row whose start comes before its match rewrites the text.
                    string strExpression = this.txtExpression.Text.ToUpper();
                    foreach (DataRow dr in m_dtblSearchChars.Rows)
                    {
                        if ((int)dr[ParseTable_CharType] == (int)SearchChar.SINGLEQUOTE)
                        {
                            int nStart = (int)dr[ParseTable_Location];
                            int nEnd = (int)dr[ParseTable_MatchLocation];
                            if (nStart < nEnd)
                            {
                                string strLeft = strExpression.Substring(0, nStart);
                                string strRight = strExpression.Substring(nEnd);
                                string strMid = strExpression.Substring(nStart, nEnd - nStart);
                                strExpression = strLeft + strMid.Replace("AS", "XX") + strRight;
                            }
                        }
                    }
                    // Only the first " AS " outside strings counts. Clearing the flag makes later
                    // alias edits reuse this position without rescanning.
                    m_nLocationOf_AS_InExpression = strExpression.IndexOf(" AS ");
                    m_blnSetLocationOfAlias = false;
                }
                m_blnParseExpression = false;
                // When there is no " AS " yet, the old text length is stored as the location and "
                // AS alias" is appended, so the next call keeps location + 4 characters. Example:
                // A+B with alias X becomes A+B AS X and stores 3; a later alias Y gives
                // Substring(0, 7) + Y, which is A+B AS Y.
                if (m_nLocationOf_AS_InExpression == -1)
                {
                    this.m_nLocationOf_AS_InExpression = this.txtExpression.Text.Length;
                    this.txtExpression.Text = this.txtExpression.Text + " AS " + strAlias;
                }
                else
                {
                    // The cut uses the original text rather than the upper-cased copy, so the
                    // expression keeps its case; only the new alias is trimmed.
                    this.txtExpression.Text = this.txtExpression.Text.Substring(0, m_nLocationOf_AS_InExpression + 4) + strAlias.Trim(); //4 includes " AS "
                }
                m_blnParseExpression = true;
            }
            catch(Exception oEx)
            {
                MessageBox.Show(oEx.Message + Environment.NewLine + Environment.NewLine + oEx.StackTrace);
            }
        }



        /// <summary>
        /// Writes one grid value into the expression text at argument nParamIndex. When
        /// m_blnSetLocationOfParam is set, the text is rescanned and
        /// FillParameterInExpressionTextVars is called for that index; the flag is then cleared so
        /// later edits reuse the stored split. The text is rebuilt as
        /// m_strStartOfParamExpressionSplit + value + m_strEndOfParamInExpressionSplit, and nothing
        /// is written while the start split is empty.
        /// </summary>
        private void SetParameterInExpressionText(int nParamIndex, string strParamFromGrid)
        {
            try
            {
                if (m_blnSetLocationOfParam)
                {
                    m_dtblSearchChars.Clear();
                    int nSingleQuoteCount = 0;
                    FillCharacterLocations(ref m_dtblSearchChars, ref nSingleQuoteCount);

                    //test for odd number of single quotes.
                    if ((nSingleQuoteCount % 2) != 0)
                    {
                        // Unbalanced quotes stop the update and leave both the text and the
                        // location flag as they were.
                        return;
                    }
                    MatchSingleQuoteEscapeChars(ref m_dtblSearchChars);
                    MatchSingleQuotesAfterEscapesMatched(ref m_dtblSearchChars);
                    MarkSingleQuotesAsDeleted(ref m_dtblSearchChars);
                    MatchParenthesis(ref m_dtblSearchChars);

                    // FillParameterInExpressionTextVars runs only when at least two characters
                    // were recorded; the flag is cleared either way, so a failed lookup leaves the
                    // earlier split in use.
                    if (m_dtblSearchChars.Rows.Count > 1)
                    {
                        FillParameterInExpressionTextVars(ref m_dtblSearchChars, nParamIndex);
                    }

                    m_blnSetLocationOfParam = false;
                }

                // ParseExpression does nothing while this flag is off, so assigning the text below
                // does not trigger a reparse through it.
                m_blnParseExpression = false;
                if (m_strStartOfParamExpressionSplit.Length > 0)
                {
                    switch (this.treeQUANOZOFunctions.SelectedNodes[0].Text.ToUpper())
                    {
                        case "CNXPREFERENCE":
                            {
                                break;
                            }
                        // For LOCATE the third argument (index 2), and for DECODE and SWITCH the
                        // last grid row, gets a leading ", " when it is non-empty. An empty
                        // trailing argument therefore adds no comma, and a filled one brings its
                        // own separator.
                        case "LOCATE":
                            {
                                if (nParamIndex == 2)
                                {
                                    if (strParamFromGrid.Trim().Length > 0)
                                    {
                                        strParamFromGrid = ", " + strParamFromGrid;
                                    }
                                }
                                break;
                            }
                        case "DECODE":
                        case "SWITCH":
                            {
                                // The last row's index is Rows.Count - 1, so only the final DECODE
                                // or SWITCH argument is treated as optional here.
                                if (nParamIndex == this.dgrdExpressionValues.Rows.Count - 1)
                                {
                                    if (strParamFromGrid.Trim().Length > 0)
                                    {
                                        strParamFromGrid = ", " + strParamFromGrid;
                                    }
                                }
                                break;
                            }
                    }

                    this.txtExpression.Text = m_strStartOfParamExpressionSplit + strParamFromGrid + m_strEndOfParamInExpressionSplit;
                }
                m_blnParseExpression = true;
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message + Environment.NewLine + Environment.NewLine + oEx.StackTrace);
            }
        }

        /// <summary>
        /// Rewrites the whole argument list of the current call from the grid values, but only
        /// while m_blnSetLocationOfParam is set. Values are trimmed and joined with ", ", and the
        /// last row is left out when it is blank. Example: rows 2, 'a', 'b', x and a blank last row
        /// give "2, 'a', 'b', x". That string replaces everything between the open and close paren
        /// whose locations FillParameterInExpressionTextVars fills in.
        /// </summary>
        private void RebuildParametersFromFunctionArgsGrid()
        {
            try
            {
                if (m_blnSetLocationOfParam)
                {
                    m_dtblSearchChars.Clear();
                    int nSingleQuoteCount = 0;
                    FillCharacterLocations(ref m_dtblSearchChars, ref nSingleQuoteCount);

                    //test for odd number of single quotes.
                    if ((nSingleQuoteCount % 2) != 0)
                    {
                        return;
                    }
                    MatchSingleQuoteEscapeChars(ref m_dtblSearchChars);
                    MatchSingleQuotesAfterEscapesMatched(ref m_dtblSearchChars);
                    MarkSingleQuotesAsDeleted(ref m_dtblSearchChars);
                    MatchParenthesis(ref m_dtblSearchChars);

                    if (m_dtblSearchChars.Rows.Count > 1)
                    {
                        int nLocOfOpenParen = 0;
                        int nLocOfCloseParen = 0;
                        if (FillParameterInExpressionTextVars(ref m_dtblSearchChars, 1, ref nLocOfOpenParen, ref nLocOfCloseParen))
                        {
                            string strParamExpression = "";
                            for (int nIndex = 0; nIndex < this.dgrdExpressionValues.Rows.Count; nIndex++)
                            {
                                UltraGridRow uwgrRow = this.dgrdExpressionValues.Rows[nIndex];
                                if (nIndex == this.dgrdExpressionValues.Rows.Count - 1)
                                {
                                    if (uwgrRow.Cells["Value"].Text.Trim().Length > 0)
                                    {
                                        strParamExpression = strParamExpression + uwgrRow.Cells["Value"].Text.Trim() + ", ";
                                    }
                                }
                                else
                                {
                                    strParamExpression = strParamExpression + uwgrRow.Cells["Value"].Text.Trim() + ", ";
                                }
                            }

                            //remove the last ", " (i.e. remove last two chars.)  because if we have 3 items there are only 2 commas needed.
                            if (this.dgrdExpressionValues.Rows.Count > 0 && strParamExpression.Length >= 2)
                            {
                                strParamExpression = strParamExpression.Remove(strParamExpression.Length - 2);
                            }
                            // strLeft ends with the open paren and strRight starts with the close
                            // paren, so both parens are kept and only the argument list changes.
                            string strLeft = this.txtExpression.Text.Substring(0, nLocOfOpenParen + 1);
                            string strRight = this.txtExpression.Text.Substring(nLocOfCloseParen, this.txtExpression.Text.Length - nLocOfCloseParen);

                            // Parsing is off during the assignment so the rewrite is not reparsed
                            // midway.
                            m_blnParseExpression = false;
                            this.txtExpression.Text = strLeft + strParamExpression + strRight;
                            m_blnParseExpression = true;
                        }
                    }
                }
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message + Environment.NewLine + Environment.NewLine + oEx.StackTrace);
            }

        }
        #endregion

        #region Parsing functions

        /// <summary>
        /// Builds the table the parse steps share. Each row is one quote or parenthesis and holds
        /// its text position, its SearchChar type, its partner's position and row index (both -1
        /// while unmatched) and whether it lies inside a string.
        /// </summary>
        private void InitializeSearchCharacterDatatable()
        {
            m_dtblSearchChars = new DataTable();
            m_dtblSearchChars.Columns.Add(ParseTable_Location, typeof(Int32));
            m_dtblSearchChars.Columns.Add(ParseTable_CharType, typeof(Int32));
            m_dtblSearchChars.Columns.Add(ParseTable_MatchLocation, typeof(Int32));
            m_dtblSearchChars.Columns.Add(ParseTable_MatchIndex, typeof(Int32));
            m_dtblSearchChars.Columns.Add(ParseTable_Deleted, typeof(Boolean));
        }

        /// <summary>
        /// Appends a row for each ', ( and ) in the expression text, in text order, so row order
        /// follows position order; the matching passes rely on this. Every new row starts unmatched
        /// and not deleted. Quotes are added to the caller's counter, so the callers shown start it
        /// at 0 and clear the table first.
        /// </summary>
        private void FillCharacterLocations(ref DataTable dtblChar, ref int nSingleQuoteCount)
        {
            int nCurrentLocationInExpression = 0;
            int nCharType = -1;
            char chrToSave;
            DataRow drNewRow;
            string strExpression = txtExpression.Text;
            int nLen = strExpression.Length;

            for (int nIndex = 0; nIndex < nLen; nIndex++)
            {
                chrToSave = strExpression[nIndex];
                nCharType = -1;
                if (chrToSave == '\'')
                {
                    nSingleQuoteCount = nSingleQuoteCount + 1;
                    nCharType = (int)SearchChar.SINGLEQUOTE;
                }
                else if (chrToSave == '(')
                {
                    nCharType = (int)SearchChar.POPENCHAR;
                }
                else if (chrToSave == ')')
                {
                    nCharType = (int)SearchChar.PCLOSECHAR;
                }
                if (nCharType > -1)
                {
                    drNewRow = dtblChar.NewRow();
                    drNewRow[ParseTable_Location] = nCurrentLocationInExpression;
                    drNewRow[ParseTable_CharType] = nCharType;
                    drNewRow[ParseTable_MatchLocation] = -1;
                    drNewRow[ParseTable_MatchIndex] = -1;
                    drNewRow[ParseTable_Deleted] = false;
                    dtblChar.Rows.Add(drNewRow);
                }
                nCurrentLocationInExpression++;
            }
        }

        /// <summary>
        /// This function marks any adjacent single quotes as being escaped
        /// and filled in with the partner index information.  It is presumptive that all
        /// matching locations have been filled in with -1
        /// </summary>
        /// <param name="dtblChar"></param>
        private void MatchSingleQuoteEscapeChars(ref DataTable dtblChar)
        {
            // Pairs two unmatched quotes only when they sit next to each other, which is how a
            // doubled quote inside a string appears. Each round takes the first unmatched quote at
            // or after nStart and the next unmatched quote after it; the loop ends when either one
            // is missing.
            bool blnDone = false;
            int nLocOfFirst = -1;
            int nLocOfSecond = -1;
            int nIndexOfFirst = -1;
            int nIndexOfSecond = -1;
            int nStart = 0;
            do
            {
                nLocOfFirst = -1;
                nLocOfSecond = -1;
                nIndexOfFirst = -1;
                nIndexOfSecond = -1;

                for (int nIndex = nStart; nIndex < dtblChar.Rows.Count; nIndex++)
                {
                    DataRow dr = dtblChar.Rows[nIndex];
                    if (((int)dr[ParseTable_CharType] == (int)SearchChar.SINGLEQUOTE) && ((int)dr[ParseTable_MatchLocation] == -1))
                    {
                        nLocOfFirst = (int)dr[ParseTable_Location];
                        nIndexOfFirst = nIndex;
                        break;
                    }
                }
                if (nLocOfFirst > -1)
                {
                    nStart = nIndexOfFirst + 1;
                    for (int nIndex = nStart; nIndex < dtblChar.Rows.Count; nIndex++)
                    {
                        DataRow dr = dtblChar.Rows[nIndex];
                        if (((int)dr[ParseTable_CharType] == (int)SearchChar.SINGLEQUOTE) && ((int)dr[ParseTable_MatchLocation] == -1))
                        {
                            nLocOfSecond = (int)dr[ParseTable_Location];
                            nIndexOfSecond = nIndex;
                            break;
                        }
                    }
                    if (nLocOfSecond > -1)
                    {
                        // Example: 'it''s' has quotes at 0, 3, 4 and 6. Quotes 0 and 3 are not
                        // adjacent, so the search moves on; 3 and 4 are paired; then 6 has no
                        // unmatched partner and the loop stops, leaving 0 and 6 for the next pass.
                        if ((nLocOfSecond - nLocOfFirst) == 1)
                        {
                            //This is an escape character so fill in the positions so we can
                            //mark these as not being applicable.
                            DataRow dr = dtblChar.Rows[nIndexOfFirst];
                            dr[ParseTable_MatchLocation] = nLocOfSecond;
                            dr[ParseTable_MatchIndex] = nIndexOfSecond;
                            dr = dtblChar.Rows[nIndexOfSecond];
                            dr[ParseTable_MatchLocation] = nLocOfFirst;
                            dr[ParseTable_MatchIndex] = nIndexOfFirst;
                            // After a pair, the search resumes past the second quote. Otherwise
                            // nStart is already one past the first quote, so the second quote
                            // becomes the next candidate.
                            nStart = nIndexOfSecond + 1;
                        }
                    }
                    else
                    {
                        blnDone = true;
                    }
                }
                else
                {
                    blnDone = true;
                }
            } while (!blnDone);
        }

        /// <summary>
        /// This function matches first pairs and thus those without
        /// matches location and that are not part of adjacent escape pairs
        /// are matched.  It is presumptive the all the adjacent escape pairs
        /// have been determined and filled in.  Those that are matched
        /// are filled in with match locations.
        /// </summary>
        /// <param name="dtblChars"></param>
        private void MatchSingleQuotesAfterEscapesMatched(ref DataTable dtblChars)
        {
            // Pairs the remaining unmatched quotes in order, first with second and third with
            // fourth, skipping the doubled-quote pairs already set. Continuing the example, 0 is
            // paired with 6 while 3 and 4 stay paired with each other. With an even quote count,
            // the doubled-quote pass removes quotes two at a time, so every quote ends up matched.
            bool blnDone = false;
            int nLocOfFirst = -1;
            int nLocOfSecond = -1;
            //first and second may not match first and second in table but this makes it easier to understand the logic
            int nIndexOfFirst = -1;
            int nIndexOfSecond = -1;
            int nStart = 0;
            do
            {
                nLocOfFirst = -1;
                nLocOfSecond = -1;
                nIndexOfFirst = -1;
                nIndexOfSecond = -1;

                for (int nIndex = nStart; nIndex < dtblChars.Rows.Count; nIndex++)
                {
                    DataRow dr = dtblChars.Rows[nIndex];
                    if (((int)dr[ParseTable_CharType] == (int)SearchChar.SINGLEQUOTE) && ((int)dr[ParseTable_MatchLocation] == -1))
                    {
                        nLocOfFirst = (int)dr[ParseTable_Location];
                        nIndexOfFirst = nIndex;
                        break;
                    }
                }
                if (nLocOfFirst > -1)
                {
                    nStart = nIndexOfFirst + 1;
                    for (int nIndex = nStart; nIndex < dtblChars.Rows.Count; nIndex++)
                    {
                        DataRow dr = dtblChars.Rows[nIndex];
                        if (((int)dr[ParseTable_CharType] == (int)SearchChar.SINGLEQUOTE) && ((int)dr[ParseTable_MatchLocation] == -1))
                        {
                            nLocOfSecond = (int)dr[ParseTable_Location];
                            nIndexOfSecond = nIndex;
                            break;
                        }
                    }
                    if (nLocOfSecond > -1)
                    {
                        //fill in the match info.
                        DataRow dr = dtblChars.Rows[nIndexOfFirst];
                        dr[ParseTable_MatchLocation] = nLocOfSecond;
                        dr[ParseTable_MatchIndex] = nIndexOfSecond;
                        dr = dtblChars.Rows[nIndexOfSecond];
                        dr[ParseTable_MatchLocation] = nLocOfFirst;
                        dr[ParseTable_MatchIndex] = nIndexOfFirst;
                        nStart = nIndexOfSecond + 1;
                    }
                    else
                    {
                        blnDone = true;
                    }
                }
                else
                {
                    blnDone = true;
                }
            } while (!blnDone);
        }
        /// <summary>
        /// This function marks all characters that are in the match pairs as
        /// being deleted.  It is presumptive that all the matched pairs are set.
        /// </summary>
        /// <param name="dtblChars"></param>
        private void MarkSingleQuotesAsDeleted(ref DataTable dtblChars)
        {
            // Finds the first quote row that is not yet deleted and marks every row from it up to
            // its partner's row index as deleted. That range covers the closing quote, any doubled
            // quotes and any parentheses inside the string. The loop repeats until all quote rows
            // are deleted and relies on each quote having a partner index from the two passes
            // above. Example: the rows for '(x)' are quote, paren, paren, quote, and all four are
            // marked.
            bool blnDone = false;
            int nStartIndex = -1;
            int nEndIndex = -1;
            int nStart = 0;
            do
            {
                nStartIndex = -1;
                nEndIndex = -1;

                for (int nIndex = nStart; nIndex < dtblChars.Rows.Count; nIndex++)
                {
                    DataRow dr = dtblChars.Rows[nIndex];
                    if (((int)dr[ParseTable_CharType] == (int)SearchChar.SINGLEQUOTE) && (!(bool)dr[ParseTable_Deleted]))
                    {
                        nStartIndex = nIndex;
                        nEndIndex = (int)dr[ParseTable_MatchIndex];
                        break;
                    }
                }
                if (nStartIndex > -1)
                {
                    for (int nIndex = nStartIndex; nIndex <= nEndIndex; nIndex++)
                    {
                        DataRow dr = dtblChars.Rows[nIndex];
                        dr[ParseTable_Deleted] = true;
                    }
                }
                else
                {
                    blnDone = true;
                }
            } while (!blnDone);

        }

        /// <summary>
        /// This function matches all parenthesis in a similar
        /// fasion to Valgen.  It does not match the first open
        /// paren until it finds the related close paren and does 
        /// not match the first close paren until it encounters the open parent to it.
        /// It is presumptive that the elemetns table has been filled with all the locations
        /// of the parenthesis.
        /// </summary>
        /// <param name="dtblChars"></param>
        private void MatchParenthesis(ref DataTable dtblChars)
        {
            // Pairs parentheses from the inside out. Each round takes the last unmatched,
            // non-deleted open paren and pairs it with the first unmatched, non-deleted close
            // paren after it; because every later open is already matched, that close is its
            // partner. Example: f(g(a)) has opens at 1 and 3 and closes at 5 and 6, so round one
            // pairs 3 with 5 and round two pairs 1 with 6. The loop stops once the last remaining
            // open has no close after it, which leaves the rest unmatched.
            bool blnDone = false;
            int nStart = 0;
            int nIndexOfOpenMatched = 0;
            int nIndexOfCloseMatched = 0;
            int nLocationOfOpenMatched = 0;
            int nLocationOfCloseMatched = 0;
            int nIndex = -1;

            do
            {
                nIndex = -1;
                nIndexOfOpenMatched = -1;
                nIndexOfCloseMatched = -1;
                nLocationOfOpenMatched = -1;
                nLocationOfCloseMatched = -1;
                for (int nIndexInTable = nStart; nIndexInTable < dtblChars.Rows.Count; nIndexInTable++)
                {
                    DataRow dr = dtblChars.Rows[nIndexInTable];
                    if ((((int)dr[ParseTable_MatchLocation] == -1) && !(bool)dr[ParseTable_Deleted])
                      && ((int)dr[ParseTable_CharType] == (int)SearchChar.POPENCHAR))
                    {
                        nIndexOfOpenMatched = nIndexInTable;
                        nLocationOfOpenMatched = (int)dr[ParseTable_Location];
                    }
                }
                if (nIndexOfOpenMatched > -1)
                {
                    nStart = nIndexOfOpenMatched + 1;
                    for (int nIndexInTable = nStart; nIndexInTable < dtblChars.Rows.Count; nIndexInTable++)
                    {
                        DataRow dr = dtblChars.Rows[nIndexInTable];
                        if (((int)dr[ParseTable_CharType] == (int)SearchChar.PCLOSECHAR) && ((int)dr[ParseTable_MatchLocation] == -1))
                        {
                            if (!(bool)dr[ParseTable_Deleted])
                            {
                                nIndexOfCloseMatched = nIndexInTable;
                                nLocationOfCloseMatched = (int)dr[ParseTable_Location];
                                break;
                            }
                        }
                    }
                    if (nLocationOfCloseMatched > -1)
                    {
                        //fill in the match info.
                        DataRow dr = dtblChars.Rows[nIndexOfOpenMatched];
                        dr[ParseTable_MatchLocation] = nLocationOfCloseMatched;
                        dr[ParseTable_MatchIndex] = nIndexOfCloseMatched;
                        dr = dtblChars.Rows[nIndexOfCloseMatched];
                        dr[ParseTable_MatchLocation] = nLocationOfOpenMatched;
                        dr[ParseTable_MatchIndex] = nIndexOfOpenMatched;
                        nStart = nIndex + 1;
                    }
                    else
                    {
                        blnDone = true;
                    }
                }
                else
                {
                    blnDone = true;
                }
            } while (!blnDone);

        }


        /// <summary>
        /// This function uses the expression text cursor position
        /// to fill the datagrid of function argument values/output args.
        /// </summary>
        /// <param name="dtblChars"></param>
        private void SetParameterInGrid(ref DataTable dtblChars, int nLocOfOpenParen, int nLocOfCloseParen, int nCursorLocation)
        {
            //now create the string that has the commas replaced with 'x'.  
            //WE DO NOT DELIMIT THESE xs (i.e. need to be report in the substring calls.).
            string strExpressionCheck = txtExpression.Text;
            // Only parentheses that open after the call's own open paren are masked, so the call's
            // own top-level commas stay. Paren rows inside strings are deleted and skipped. Quote
            // rows are used from the earlier end of each pair, because the later end has its match
            // before it.
            foreach (DataRow dr in dtblChars.Rows)
            {
                // Quote rows are marked deleted, so they are taken whatever that flag says.
                if (!(bool)dr[ParseTable_Deleted] || (int)dr[ParseTable_CharType] == (int)SearchChar.SINGLEQUOTE)
                {
                    int nLoc1st = (int)dr[ParseTable_Location];
                    int nLoc2nd = (int)dr[ParseTable_MatchLocation];
                    // Parentheses nested inside the function call and quoted strings are masked;
                    // their commas become 'x' with the same length, so positions still match the
                    // real text.
                    if ((nLocOfOpenParen < nLoc1st) && (((int)dr[ParseTable_CharType] == (int)SearchChar.POPENCHAR) ||
                        ((int)dr[ParseTable_CharType] == (int)SearchChar.SINGLEQUOTE && nLoc1st < nLoc2nd)))
                    {
                        // Example: F(a, G(b, c), 'd,e') becomes F(a, G(bx c), 'dxe'), keeping only
                        // the two top-level commas.
                        string strLeftOfCloseParen = strExpressionCheck.Substring(0, nLoc1st);
                        string strRightOfCloseParen = strExpressionCheck.Substring(nLoc2nd);
                        string strBetweenParens = strExpressionCheck.Substring(nLoc1st, nLoc2nd - nLoc1st);
                        strExpressionCheck = strLeftOfCloseParen + strBetweenParens.Replace(",", "x") + strRightOfCloseParen;
                    }
                }
            }

            // Counts the top-level commas before the caret to find which argument it sits in. The
            // caret offset is measured from the first character after the open paren, and each
            // comma found shortens both the text and the offset. Example: in F(a, b, c) with the
            // caret before b at position 5, the offset starts at 3. The comma at 1 counts and the
            // offset drops to 1; the next comma at 2 is past it, so the count is 1 and the second
            // grid row is activated.
            int nCountOfCommas = 0;
            int nIndex = -1;
            bool blnDone = false;
            string strCommaDelimited = ",";
            string strText = strExpressionCheck.Substring(nLocOfOpenParen + 1, nLocOfCloseParen - nLocOfOpenParen - 1);
            int nNextCursorLocation = nCursorLocation - (nLocOfOpenParen + 1);
            do
            {
                nIndex = strText.IndexOf(strCommaDelimited);
                if ((nIndex == -1) || (nIndex >= nNextCursorLocation))
                {
                    blnDone = true;
                }
                else
                {
                    nCountOfCommas++;
                    strText = strText.Substring(nIndex + 1);
                    nNextCursorLocation = nNextCursorLocation - (nIndex + 1);
                }
            } while (!blnDone);

            //here to fill the function arguments grid to correspond with this parameter.
            string strMaskedParams = strExpressionCheck.Substring(nLocOfOpenParen + 1, nLocOfCloseParen - nLocOfOpenParen - 1);
            // The split runs on the masked copy so nested commas do not split arguments, and each
            // value is cut from the real text by length because both strings are the same length.
            // Example: in F(x, 'a,b') the masked parts are x and 'axb', and the grid gets 'a,b'
            // back.
            string strExpressionText = txtExpression.Text.Substring(nLocOfOpenParen + 1, nLocOfCloseParen - nLocOfOpenParen - 1);
            string[] strArray;
            strArray = strMaskedParams.Split(strCommaDelimited.ToCharArray());

            // For SWITCH, DECODE and CNXPREFERENCE, the argument rows are rebuilt to fit the
            // number of arguments found in the text; other functions keep their existing rows.
            // SWITCH and DECODE get at least 3 rows. If no function row matches the name, the
            // table is left as it was; any exception empties it.
            switch (this.treeQUANOZOFunctions.SelectedNodes[0].Text.ToUpper())
            {
                case "SWITCH":
                case "DECODE":
                    {
                        try
                        {
                            int nNumberOfArgsToUse = 3;
                            if (strArray.Length > 3)
                            {
                                nNumberOfArgsToUse = strArray.Length;
                            }
                            DataRow[] drs = m_dtblCnxFuncs.Select("Name = '" + this.treeQUANOZOFunctions.SelectedNodes[0].Text + "'");
                            foreach (DataRow drFunc in drs)
                            {
                                this.m_dtblFunctionArgs.Clear();
                                SetUpFunctionDatagridForSWITCHDECODE(drFunc, nNumberOfArgsToUse, false);
                            }
                        }
                        catch
                        {
                            this.m_dtblFunctionArgs.Clear();
                        }
                        break;
                    }
                case "CNXPREFERENCE":
                    {
                        // The first CNXPREFERENCE argument is the like-clause count. With more
                        // than 4 parts, the parts after the count and its like clauses form pairs,
                        // so their number is rounded up to even. Example: 2, 'a', 'b', x, y, z has
                        // 6 parts; 6 - 3 = 3 pair arguments, rounded up to 4, gives 1 + 2 + 4 = 7
                        // rows. With 4 or fewer parts, 4 rows are requested. An empty or
                        // non-numeric first part empties the table.
                        int nNumberOfArgsToUse = 4;
                        try
                        {
                            if (strArray[0].Length > 0)
                            {
                                int nLikeClauseCount = Convert.ToInt32(strArray[0]);
                                if (strArray.Length > 4)
                                {
                                    int nPairArgCount = strArray.Length - (1 + nLikeClauseCount);
                                    long lRemainder = 0;
                                    Math.DivRem((long)nPairArgCount, 2L, out lRemainder);
                                    if (lRemainder > 0)
                                    {
                                        nPairArgCount++;
                                    }
                                    nNumberOfArgsToUse = 1 + nLikeClauseCount + nPairArgCount;
                                }
                                DataRow[] drs = m_dtblCnxFuncs.Select("Name = '" + this.treeQUANOZOFunctions.SelectedNodes[0].Text + "'");
                                foreach (DataRow drFunc in drs)
                                {
                                    this.m_dtblFunctionArgs.Clear();
                                    SetUpFunctionDatagridForCNXPREFERENCE(nLikeClauseCount, drFunc, nNumberOfArgsToUse, false);
                                }
                            }
                            else
                            {
                                this.m_dtblFunctionArgs.Clear();
                            }
                        }
                        catch
                        {
                            this.m_dtblFunctionArgs.Clear();
                        }
                        break;
                    }
            }

            // The bounds check keeps activation inside the grid when the caret sits past the
            // argument the last row represents.
            if ((nCountOfCommas > -1) && (nCountOfCommas < this.dgrdExpressionValues.Rows.Count))
            {
                dgrdExpressionValues.Rows[nCountOfCommas].Activate();
            }

            // Copies each argument into column 0 of the matching row, in order, and drops any
            // arguments beyond the row count. The + 1 steps over the comma that Split removed.
            int nCountOfStringArray = 0;
            int nLocationInString = 0;
            foreach (string strCandidateParam in strArray)
            {
                if (nCountOfStringArray >= this.m_dtblFunctionArgs.Rows.Count)
                {
                    break;
                }
                DataRow dr = this.m_dtblFunctionArgs.Rows[nCountOfStringArray];
                dr[0] = strExpressionText.Substring(nLocationInString, strCandidateParam.Length); //needed in case more than one consecutive space exist (i.e. a short space.
                nLocationInString = nLocationInString + strCandidateParam.Length + 1;
                nCountOfStringArray++;
            }
        }


        /// <summary>
        /// Fills the CNXPREFERENCE argument table. Row 0 holds the like-clause count with the type
        /// and description of the function's first parameter, then come the like-clause rows, then
        /// pairs of string and any rows. The like-clause loop runs at least once, so a count of 0
        /// still yields one like-clause row; otherwise it adds exactly nLikeClauseCount rows. Pairs
        /// are added two rows at a time until nNumberOfArgsToUse is reached, with at least one
        /// pair. Example: a count of 2 with 7 arguments gives 1 + 2 + 4 rows.
        /// </summary>
        private void SetUpFunctionDatagridForCNXPREFERENCE(int nLikeClauseCount, DataRow dr, int nNumberOfArgsToUse, bool bUseHighlightedText)
        {
            int nStartOfParams = 0;

            DataRow drArg = this.m_dtblFunctionArgs.NewRow();
            drArg[0] = nLikeClauseCount;
            drArg[1] = dr[CnxFuncs_Parm1type].ToString();
            drArg[2] = dr[CnxFuncs_Parm1desc].ToString();
            this.m_dtblFunctionArgs.Rows.Add(drArg);
            nStartOfParams++;

            int nLikeClauseNumber = 1;
            do
            {
                drArg = this.m_dtblFunctionArgs.NewRow();
                drArg[0] = "string";
                drArg[1] = "string";
                drArg[2] = "The" + GetNameForIntegerPlaceValue(nLikeClauseNumber) + "like clause to be used for comparison.";
                this.m_dtblFunctionArgs.Rows.Add(drArg);
                nLikeClauseNumber++;
                nStartOfParams++;
            } while (nStartOfParams - 1 < nLikeClauseCount);

            int nPairNumber = 1;
            bool blnFirstPair = true;
            do
            {
                drArg = this.m_dtblFunctionArgs.NewRow();
                // Only the first pair's string argument may take the text selected in the
                // expression box, and only when bUseHighlightedText is true; every other cell gets
                // the "string" or "any" placeholder.
                if (bUseHighlightedText && txtExpression.SelectedText.Length > 0 && blnFirstPair)
                {
                    drArg[0] = txtExpression.SelectedText;
                }
                else
                {
                    drArg[0] = "string";
                }
                drArg[1] = "string";
                drArg[2] = "The string expression for the" + GetNameForIntegerPlaceValue(nPairNumber) + "pair that will be compared against the like clauses.";
                this.m_dtblFunctionArgs.Rows.Add(drArg);
                nStartOfParams++;

                drArg = this.m_dtblFunctionArgs.NewRow();
                drArg[0] = "any";
                drArg[1] = "any";
                drArg[2] = "The expression that will be returned if the criteria for the" + GetNameForIntegerPlaceValue(nPairNumber) + "pair matches.";
                this.m_dtblFunctionArgs.Rows.Add(drArg);
                nStartOfParams++;

                blnFirstPair = false;
                nPairNumber++;
            } while (nStartOfParams < nNumberOfArgsToUse);
        }

        /// <summary>
        /// Appends one more string and any pair to the CNXPREFERENCE grid. The ordinal in the
        /// descriptions is the number of existing pairs plus one, counted from the rows after the
        /// count and the like clauses. Example: 7 rows with a count of 2 give (7 - 3) / 2 = 2
        /// pairs, so the new pair is the third. An unreadable count in row 0, or an empty table,
        /// counts as 0.
        /// </summary>
        private void AddMoreArgumentsForCNXPREFERENCEToGrid()
        {
            int nLikeClauseCount;
            try
            {
                DataRow dr = m_dtblFunctionArgs.Rows[0];
                nLikeClauseCount = Convert.ToInt32(dr[0]);
            }
            catch
            {
                nLikeClauseCount = 0;
            }
            // The descriptions add no spaces around the ordinal, so the fallback is a single space
            // that keeps the words apart.
            string strOrdinalDesig = " ";
            if (nLikeClauseCount > 0)
            {
                try
                {
                    int nTimesToRepeat = (m_dtblFunctionArgs.Rows.Count - (1 + nLikeClauseCount)) / 2;
                    strOrdinalDesig = GetNameForIntegerPlaceValue(nTimesToRepeat + 1);
                }
                catch
                {
                    strOrdinalDesig = " ";
                }
            }
            int nRowIndex = m_dtblFunctionArgs.Rows.Count;

            DataRow dr2 = m_dtblFunctionArgs.NewRow();
            dr2[0] = "string";
            dr2[1] = "string";
            dr2[2] = "The string expression for the" + strOrdinalDesig + "pair that will be compared against the like clauses.";
            m_dtblFunctionArgs.Rows.Add(dr2);

            // Each new row is also written into the expression text at its row index.
            // m_blnSetLocationOfParam is set first so the text is rescanned for the new position
            // instead of reusing the split of an earlier argument.
            if (m_blnUpdateExpressionFromParamGrid)
            {
                m_blnSetLocationOfParam = true;
                SetParameterInExpressionText(nRowIndex, "string");
            }

            nRowIndex = m_dtblFunctionArgs.Rows.Count;

            dr2 = m_dtblFunctionArgs.NewRow();
            dr2[0] = "any";
            dr2[1] = "any";
            dr2[2] = "The expression that will be returned if the criteria for the" + strOrdinalDesig + "pair matches.";
            m_dtblFunctionArgs.Rows.Add(dr2);

            if (m_blnUpdateExpressionFromParamGrid)
            {
                m_blnSetLocationOfParam = true;
                SetParameterInExpressionText(nRowIndex, "any");
            }
        }

        /// <summary>
        /// Resizes the like-clause block of the CNXPREFERENCE grid when row 0's count changes,
        /// keeping the existing values. The table is copied, cleared and refilled with row 0
        /// holding the new count, the first min(old, new) like-clause rows, any new numbered
        /// like-clause rows, and every pair row that followed the old like clauses. Example: going
        /// from 1 to 3 keeps row 1, adds the second and third like clauses, then copies the pair
        /// rows from index 2 on. The expression text is then rebuilt from the grid.
        /// </summary>
        private void AddCNXPREFERENCELikeClauseArgsToGrid(int nPreviousLikeClauseCount, int nLikeClauseCount)
        {
            //first test to make sure at least the cnxpreference count of like clauses value is present.
            try
            {
                DataRow dr;
                // Reading row 0 throws on an empty table and the catch swallows it, so nothing
                // changes when the grid has no count row.
                dr = m_dtblFunctionArgs.Rows[0];

                if (nPreviousLikeClauseCount != nLikeClauseCount)
                {
                    //now get temp copy of grid so we can use to refill the grid.
                    DataTable dtblTemp = m_dtblFunctionArgs.Copy();

                    //clear the grid so we can fill it after working with the datatable try copy.
                    m_dtblFunctionArgs.Clear();

                    DataRow drSource = dtblTemp.Rows[0];
                    DataRow drTarget = m_dtblFunctionArgs.NewRow();
                    drTarget[0] = nLikeClauseCount;
                    drTarget[1] = drSource[1];
                    drTarget[2] = drSource[2];
                    m_dtblFunctionArgs.Rows.Add(drTarget);

                    if (nPreviousLikeClauseCount > nLikeClauseCount)
                    {
                        //we need less LikeClauses
                        for (int nRow = 1; nRow <= nLikeClauseCount; nRow++)
                        {
                            drSource = dtblTemp.Rows[nRow];
                            drTarget = m_dtblFunctionArgs.NewRow();
                            drTarget[0] = drSource[0];
                            drTarget[1] = drSource[1];
                            drTarget[2] = drSource[2];
                            m_dtblFunctionArgs.Rows.Add(drTarget);
                        }
                    }
                    else
                    {
                        //we need more LikeClauses.
                        int nLikeClauseNumber = 1;
                        for (int nRow = 1; nRow <= nPreviousLikeClauseCount; nRow++)
                        {
                            drSource = dtblTemp.Rows[nRow];
                            drTarget = m_dtblFunctionArgs.NewRow();
                            drTarget[0] = drSource[0];
                            drTarget[1] = drSource[1];
                            drTarget[2] = drSource[2];
                            m_dtblFunctionArgs.Rows.Add(drTarget);
                            nLikeClauseNumber++;
                        }

                        //add the new need clauses.
                        for (int nRow = 1; nRow <= (nLikeClauseCount - nPreviousLikeClauseCount); nRow++)
                        {
                            drTarget = m_dtblFunctionArgs.NewRow();
                            drTarget[0] = "string";
                            drTarget[1] = "string";
                            drTarget[2] = "The" + GetNameForIntegerPlaceValue(nLikeClauseNumber) + "like clause to be used for comparison.";
                            m_dtblFunctionArgs.Rows.Add(drTarget);
                            nLikeClauseNumber++;
                        }
                    }

                    // Pair rows are read starting right after the old like-clause block in the
                    // copy, whatever the new count is.
                    int nStart = 1 + nPreviousLikeClauseCount;
                    for (int nRow = nStart; nRow < dtblTemp.Rows.Count; nRow++)
                    {
                        drSource = dtblTemp.Rows[nRow];
                        drTarget = m_dtblFunctionArgs.NewRow();
                        drTarget[0] = drSource[0];
                        drTarget[1] = drSource[1];
                        drTarget[2] = drSource[2];
                        m_dtblFunctionArgs.Rows.Add(drTarget);
                    }

                    //ALWAYS UPDATE THE EXPRESSION TEXT WHEN WE UPDATE THE GRID UNLESS WE ARE NOT CHANGING THE EXPRESSION FROM THE GRID.
                    if (m_blnUpdateExpressionFromParamGrid)
                    {
                        RebuildParametersFromFunctionArgsGrid();
                    }
                }
            }
            catch
            {
                nLikeClauseCount = 0;
            }

        }
        #endregion
    }
}
