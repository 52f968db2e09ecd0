/*
 * Builds and edits the function-argument grid from the expression text box, and finds the argument
 * the cursor sits in. Positions come from a parse table of character rows with CharType, Location,
 * MatchLocation and Deleted. The code finds the open parenthesis that encloses the cursor, or else
 * the next one after it. It then matches the text just before that parenthesis against the rows of
 * m_dtblCnxFuncs and selects that function in the tree. After that it either fills the grid or
 * works out the expression text before and after one argument, so that a new value can be put
 * between the two pieces. SWITCH and DECODE use a variable list of compare/result pairs followed
 * by a default row. The event handlers share state: the tree's Click saves and zeroes
 * m_nCursorHoldLocation, and the DoubleClick that follows puts it back. Flags such as
 * m_blnUpdateExpressionFromParamGrid and m_blnUpdateExpressionFromAlias decide whether edits flow
 * back into the expression text.
 */
namespace CustomControls
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinTree;

    public partial class QUANOZOExpressionBuilder : Form
    {
        /// <summary>
        /// Appends the SWITCH/DECODE argument rows to m_dtblFunctionArgs; it does not clear the
        /// table first. Column 0 holds the value, column 1 the type and column 2 the description.
        /// The first row comes from the Parm1 fields of dr. Next come compare/result pairs with
        /// type "any". The last row is a blank default whose type and description come from the
        /// Parm6 fields.
        /// </summary>
        private void SetUpFunctionDatagridForSWITCHDECODE(DataRow dr, int nNumberOfArgsToUse, bool bUseHighlightedText)
        {
            int nRowCount = 0;
            DataRow row = this.m_dtblFunctionArgs.NewRow();
            // If the user asked for it and text is highlighted, that text becomes the first
            // argument's value. Otherwise the parameter's type name goes in as a placeholder.
            if (bUseHighlightedText && (this.txtExpression.SelectedText.Length > 0))
            {
                row[0] = this.txtExpression.SelectedText;
            }
            else
            {
                row[0] = dr["Parm1type"].ToString();
            }
            row[1] = dr["Parm1type"].ToString();
            row[2] = dr["Parm1desc"].ToString();
            this.m_dtblFunctionArgs.Rows.Add(row);
            nRowCount++;
            int nArgsAfterFirst = nNumberOfArgsToUse - 1;
            long lRemainder = 0L;
            // nRowCountBeforeDefault is the row count at which the compare/result pairs stop:
            // nNumberOfArgsToUse, less one when the arguments after the first are odd in number.
            // Examples: 4 args give 3, one pair, 4 rows in all; 5 args give 5, two pairs, 6 rows
            // in all.
            Math.DivRem(nArgsAfterFirst, 2L, out lRemainder);
            int nRowCountBeforeDefault = nNumberOfArgsToUse;
            if (lRemainder > 0L)
            {
                nRowCountBeforeDefault--;
            }
            // nPlace numbers the pairs from 1 and picks the ordinal word put into each
            // description.
            int nPlace = 1;
            // The loop checks its exit only after adding a pair, so at least one pair is always
            // added. Example with nNumberOfArgsToUse 2: one argument after the first gives
            // remainder 1, so the limit is 1. After the first pair nRowCount is 3, which is at
            // least 1, so the loop stops with 4 rows.
            while (true)
            {
                row = this.m_dtblFunctionArgs.NewRow();
                row[0] = "any";
                row[1] = "any";
                // GetNameForIntegerPlaceValue pads its word with a space on each side, so "The"
                // joined to " second " and "expression" reads as normal words.
                row[2] = "The" + this.GetNameForIntegerPlaceValue(nPlace) + "expression to be compared to criteria_exp.";
                this.m_dtblFunctionArgs.Rows.Add(row);
                nRowCount++;
                row = this.m_dtblFunctionArgs.NewRow();
                row[0] = "any";
                row[1] = "any";
                row[2] = "The expression to be returned if criteria_exp equals the" + this.GetNameForIntegerPlaceValue(nPlace) + "compare exppression.";
                this.m_dtblFunctionArgs.Rows.Add(row);
                nRowCount++;
                nPlace++;
                if (nRowCount >= nRowCountBeforeDefault)
                {
                    break;
                }
            }
            // The default row starts with an empty value. Its type and description come from the
            // Parm6 fields, not from the pair rows.
            row = this.m_dtblFunctionArgs.NewRow();
            row[0] = "";
            row[1] = dr["Parm6type"].ToString();
            row[2] = dr["Parm6desc"].ToString();
            this.m_dtblFunctionArgs.Rows.Add(row);
            nRowCount++;
        }

        /// <summary>
        /// Adds one more compare/result pair while keeping the default as the last row. It copies
        /// the table, clears it, re-adds every row but the last, adds the new pair and then re-adds
        /// the old last row. It expects the table to hold at least that last row.
        /// </summary>
        private void AddMoreArgumentsForSWITCHDECODEToGrid()
        {
            string nameForIntegerPlaceValue = " ";
            try
            {
                // The first and last rows are the criterion and the default, so the remaining rows
                // divided by two give the pair count. Example: 6 rows hold 2 pairs, so the new
                // pair is called " third ".
                int nPairCount = (this.m_dtblFunctionArgs.Rows.Count - 2) / 2;
                nameForIntegerPlaceValue = this.GetNameForIntegerPlaceValue(nPairCount + 1);
            }
            catch
            {
                nameForIntegerPlaceValue = " ";
            }
            // The copy is needed because Clear empties the live table, and the old rows must still
            // be read after that.
            DataTable table = this.m_dtblFunctionArgs.Copy();
            this.m_dtblFunctionArgs.Clear();
            // The loop stops one row short so that the old default row is left out here and added
            // again after the new pair.
            for (int i = 0; i < (table.Rows.Count - 1); i++)
            {
                DataRow row = table.Rows[i];
                DataRow drCopy = this.m_dtblFunctionArgs.NewRow();
                drCopy[0] = row[0];
                drCopy[1] = row[1];
                drCopy[2] = row[2];
                this.m_dtblFunctionArgs.Rows.Add(drCopy);
            }
            DataRow drPair = this.m_dtblFunctionArgs.NewRow();
            drPair[0] = "any";
            drPair[1] = "any";
            drPair[2] = "The" + nameForIntegerPlaceValue + "expression to be compared to criteria_exp.";
            this.m_dtblFunctionArgs.Rows.Add(drPair);
            drPair = this.m_dtblFunctionArgs.NewRow();
            drPair[0] = "any";
            drPair[1] = "any";
            drPair[2] = "The expression to be returned if criteria_exp equals the" + nameForIntegerPlaceValue + "compare exppression.";
            this.m_dtblFunctionArgs.Rows.Add(drPair);
            DataRow drDefault = table.Rows[table.Rows.Count - 1];
            DataRow drDefaultCopy = this.m_dtblFunctionArgs.NewRow();
            drDefaultCopy[0] = drDefault[0];
            drDefaultCopy[1] = drDefault[1];
            drDefaultCopy[2] = drDefault[2];
            this.m_dtblFunctionArgs.Rows.Add(drDefaultCopy);
            // The expression text is rebuilt from the grid only when grid-to-expression updates
            // are switched on. That flag is set after a function has been added to the text.
            if (this.m_blnUpdateExpressionFromParamGrid)
            {
                this.RebuildParametersFromFunctionArgsGrid();
            }
        }

        /// <summary>
        /// Returns the ordinal word for 1 through 11, padded with a space on each side. Any other
        /// number returns a single space, so joined descriptions keep their word spacing but have
        /// no ordinal.
        /// </summary>
        private string GetNameForIntegerPlaceValue(int nPlace)
        {
            switch (nPlace)
            {
                case 1:
                    return " first ";

                case 2:
                    return " second ";

                case 3:
                    return " third ";

                case 4:
                    return " fourth ";

                case 5:
                    return " fifth ";

                case 6:
                    return " sixth ";

                case 7:
                    return " seventh ";

                case 8:
                    return " eighth ";

                case 9:
                    return " ninth ";

                case 10:
                    return " tenth ";

                case 11:
                    return " eleventh ";
            }
            return " ";
        }

        /// <summary>
        /// Fills the argument grid for the function at the cursor (SelectionStart). First it looks
        /// for a parenthesis pair that contains the cursor. If there is none, it takes the first
        /// open parenthesis at or after the cursor, and accepts it only when the cursor lies on the
        /// function name in front of it. If neither way finds a function, the function selection is
        /// cleared. The grid is rebound in every case.
        /// </summary>
        private void FillFunctionDatagridFromExpressionLocation(ref DataTable dtblChars)
        {
            int selectionStart = this.txtExpression.SelectionStart;
            int nLoc = -1;
            int nLocOfCloseParen = -1;
            // Every non-deleted open-paren row whose span covers the cursor overwrites nLoc, so
            // the last such row in table order is the one used.
            for (int i = 0; i < dtblChars.Rows.Count; i++)
            {
                DataRow row = dtblChars.Rows[i];
                int nCharType = (int) row["CharType"];
                int nLocation = (int) row["Location"];
                int nMatchLocation = (int) row["MatchLocation"];
                if (((nCharType == ParseTable_TypeOpenParen) && ((nLocation <= selectionStart) && (selectionStart <= nMatchLocation))) && !((bool) row["Deleted"]))
                {
                    nLoc = (int) row["Location"];
                    nLocOfCloseParen = (int) row["MatchLocation"];
                }
            }
            bool blnFound = false;
            if ((nLoc > -1) && (nLocOfCloseParen > -1))
            {
                int nParameterCount = 0;
                foreach (DataRow funcRow in this.m_dtblCnxFuncs.Rows)
                {
                    int length = funcRow["Name"].ToString().Length;
                    string sFunctionName = funcRow["Name"].ToString();
                    // The text before the parenthesis is trimmed and its tail is compared to each
                    // function name, ignoring case. nNameStart is where a name of that length
                    // would begin.
                    string sTextBeforeParen = this.txtExpression.Text.Substring(0, nLoc).Trim();
                    int nNameStart = sTextBeforeParen.Length - length;
                    // A name longer than the text before the parenthesis cannot match, and
                    // Substring would throw on a negative start, so that function is skipped.
                    if (nNameStart <= -1)
                    {
                        continue;
                    }
                    sTextBeforeParen = sTextBeforeParen.Substring(nNameStart, length);
                    if (sTextBeforeParen.Equals(sFunctionName, StringComparison.OrdinalIgnoreCase))
                    {
                        nParameterCount = (int) funcRow["Parameters"];
                        // Matching selects the function's node in the tree, so the tree follows
                        // the cursor.
                        this.RecurseNodes(this.treeQUANOZOFunctions.Nodes, sFunctionName);
                        blnFound = true;
                        break;
                    }
                }
                // Functions that take no parameters are selected in the tree, but no grid rows are
                // set for them.
                if (blnFound && (nParameterCount > 0))
                {
                    this.SetParameterInGrid(ref dtblChars, nLoc, nLocOfCloseParen, selectionStart);
                }
            }
            else
            {
                // Fallback used when the cursor is inside no parentheses: take the first open
                // paren at or after the cursor, in table order.
                for (int j = 0; j < dtblChars.Rows.Count; j++)
                {
                    DataRow drChar = dtblChars.Rows[j];
                    int nCharType = (int) drChar["CharType"];
                    int nLocation = (int) drChar["Location"];
                    if (((nCharType == ParseTable_TypeOpenParen) && (selectionStart <= nLocation)) && !((bool) drChar["Deleted"]))
                    {
                        nLoc = (int) drChar["Location"];
                        nLocOfCloseParen = (int) drChar["MatchLocation"];
                        break;
                    }
                }
                if ((nLoc > -1) && (nLocOfCloseParen > -1))
                {
                    int nParameterCount = 0;
                    foreach (DataRow funcRow2 in this.m_dtblCnxFuncs.Rows)
                    {
                        int nNameLength = funcRow2["Name"].ToString().Length;
                        string sFunctionName = funcRow2["Name"].ToString();
                        string sTextBeforeParen = this.txtExpression.Text.Substring(0, nLoc).Trim();
                        int nTrimmedSpaces = this.txtExpression.Text.Substring(0, nLoc).Length - this.txtExpression.Text.Substring(0, nLoc).Trim().Length;
                        int nNameStart = sTextBeforeParen.Length - nNameLength;
                        if (nNameStart <= -1)
                        {
                            continue;
                        }
                        sTextBeforeParen = sTextBeforeParen.Substring(nNameStart, nNameLength);
                        if (!sTextBeforeParen.Equals(sFunctionName, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        // nNameLocation is where the name starts. Example "x + SUM (a)": paren at
                        // 8, name length 3, one space trimmed, so nNameLocation is 4 and a cursor
                        // from 4 to 8 counts as on SUM.
                        int nNameLocation = nLoc - (nNameLength + nTrimmedSpaces);
                        // The cursor is outside the name that ended at this parenthesis. The
                        // search stops here with blnFound still false, so the selection is cleared
                        // below.
                        if ((nNameLocation > selectionStart) || (selectionStart > nLoc))
                        {
                            break;
                        }
                        nParameterCount = (int) funcRow2["Parameters"];
                        this.RecurseNodes(this.treeQUANOZOFunctions.Nodes, sFunctionName);
                        blnFound = true;
                        break;
                    }
                    if (blnFound && (nParameterCount > 0))
                    {
                        // nLoc + 1 is passed as the cursor position, as if the cursor sat just
                        // inside the parenthesis. This makes SetParameterInGrid treat the cursor
                        // as being in the first argument.
                        this.SetParameterInGrid(ref dtblChars, nLoc, nLocOfCloseParen, nLoc + 1);
                    }
                }
            }
            // When no function is recognised, the tree selection is cleared.
            if (!blnFound)
            {
                this.ClearFunctionSelection();
            }
            this.dgrdExpressionValues.DataBind();
        }

        /// <summary>
        /// Overload for callers that do not need the parenthesis positions. It passes throwaway
        /// variables to the full version.
        /// </summary>
        private bool FillParameterInExpressionTextVars(ref DataTable dtblChars, int nParamIndex)
        {
            int nLocOfOpenParen = -1;
            int nLocOfCloseParen = -1;
            return this.FillParameterInExpressionTextVars(ref dtblChars, nParamIndex, ref nLocOfOpenParen, ref nLocOfCloseParen);
        }

        /// <summary>
        /// Does the same search as FillFunctionDatagridFromExpressionLocation, but from
        /// m_nCursorHoldLocation instead of the live caret. When the function has parameters, it
        /// calls SplitParameterFunction to fill the two split-text fields instead of the grid. It
        /// returns whether a function was recognised. The ref arguments return the parenthesis
        /// positions, or -1 when no pair was found.
        /// </summary>
        private bool FillParameterInExpressionTextVars(ref DataTable dtblChars, int nParamIndex, ref int nLocOfOpenParen, ref int nLocOfCloseParen)
        {
            bool blnFound = false;
            // The held location is set when the text box loses focus and is put back on a tree
            // double-click. This keeps it valid while focus is elsewhere.
            int nLoc = this.m_nCursorHoldLocation;
            nLocOfOpenParen = -1;
            nLocOfCloseParen = -1;
            for (int i = 0; i < dtblChars.Rows.Count; i++)
            {
                DataRow row = dtblChars.Rows[i];
                int nCharType = (int) row["CharType"];
                int nLocation = (int) row["Location"];
                int nMatchLocation = (int) row["MatchLocation"];
                if (((nCharType == ParseTable_TypeOpenParen) && ((nLocation <= nLoc) && (nLoc <= nMatchLocation))) && !((bool) row["Deleted"]))
                {
                    nLocOfOpenParen = (int) row["Location"];
                    nLocOfCloseParen = (int) row["MatchLocation"];
                }
            }
            if ((nLocOfOpenParen > -1) && (nLocOfCloseParen > -1))
            {
                int nParameterCount = 0;
                // sFunctionName ends up holding the last name tried, but it is passed on only
                // after a match, when it is the matched name.
                string sFunctionName = "";
                foreach (DataRow funcRow in this.m_dtblCnxFuncs.Rows)
                {
                    int length = funcRow["Name"].ToString().Length;
                    sFunctionName = funcRow["Name"].ToString();
                    string sTextBeforeParen = this.txtExpression.Text.Substring(0, nLocOfOpenParen).Trim();
                    int nNameStart = sTextBeforeParen.Length - length;
                    if (nNameStart <= -1)
                    {
                        continue;
                    }
                    sTextBeforeParen = sTextBeforeParen.Substring(nNameStart, length);
                    if (sTextBeforeParen.Equals(sFunctionName, StringComparison.OrdinalIgnoreCase))
                    {
                        nParameterCount = (int) funcRow["Parameters"];
                        this.RecurseNodes(this.treeQUANOZOFunctions.Nodes, sFunctionName);
                        blnFound = true;
                        break;
                    }
                }
                if (blnFound && (nParameterCount > 0))
                {
                    this.SplitParameterFunction(ref dtblChars, nLocOfOpenParen, nLocOfCloseParen, nParamIndex, sFunctionName);
                }
            }
            else
            {
                // Both positions are reset before the fallback search, so a caller sees -1 if that
                // search also finds nothing.
                nLocOfOpenParen = -1;
                nLocOfCloseParen = -1;
                for (int j = 0; j < dtblChars.Rows.Count; j++)
                {
                    DataRow drChar = dtblChars.Rows[j];
                    int nCharType = (int) drChar["CharType"];
                    int nLocation = (int) drChar["Location"];
                    if (((nCharType == ParseTable_TypeOpenParen) && (nLoc <= nLocation)) && !((bool) drChar["Deleted"]))
                    {
                        nLocOfOpenParen = (int) drChar["Location"];
                        nLocOfCloseParen = (int) drChar["MatchLocation"];
                        break;
                    }
                }
                if ((nLocOfOpenParen > -1) && (nLocOfCloseParen > -1))
                {
                    int nParameterCount = 0;
                    string sFunctionName = "";
                    foreach (DataRow funcRow in this.m_dtblCnxFuncs.Rows)
                    {
                        int nNameLength = funcRow["Name"].ToString().Length;
                        sFunctionName = funcRow["Name"].ToString();
                        string sTextBeforeParen = this.txtExpression.Text.Substring(0, nLocOfOpenParen).Trim();
                        int nTrimmedSpaces = this.txtExpression.Text.Substring(0, nLocOfOpenParen).Length - this.txtExpression.Text.Substring(0, nLocOfOpenParen).Trim().Length;
                        int nNameStart = sTextBeforeParen.Length - nNameLength;
                        if (nNameStart <= -1)
                        {
                            continue;
                        }
                        sTextBeforeParen = sTextBeforeParen.Substring(nNameStart, nNameLength);
                        if (!sTextBeforeParen.Equals(sFunctionName, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        int nNameLocation = nLocOfOpenParen - (nNameLength + nTrimmedSpaces);
                        // Same check as in FillFunctionDatagridFromExpressionLocation: the held
                        // location must lie between the start of the name and the parenthesis.
                        // Otherwise the search stops with no function found.
                        if ((nNameLocation > nLoc) || (nLoc > nLocOfOpenParen))
                        {
                            break;
                        }
                        nParameterCount = (int) funcRow["Parameters"];
                        this.RecurseNodes(this.treeQUANOZOFunctions.Nodes, sFunctionName);
                        blnFound = true;
                        break;
                    }
                    if (blnFound && (nParameterCount > 0))
                    {
                        this.SplitParameterFunction(ref dtblChars, nLocOfOpenParen, nLocOfCloseParen, nParamIndex, sFunctionName);
                    }
                }
            }
            return blnFound;
        }

        /// <summary>
        /// Works out nSplitStart and nSplitEnd around the nParamIndex-th argument of the call whose
        /// parentheses are at nLocOfOpenParen and nLocOfCloseParen. The text before and after that
        /// span is stored in m_strStartOfParamExpressionSplit and m_strEndOfParamInExpressionSplit.
        /// Both pieces are cut from the unmasked txtExpression.Text.
        /// </summary>
        private void SplitParameterFunction(ref DataTable dtblChars, int nLocOfOpenParen, int nLocOfCloseParen, int nParamIndex, string sFunctionName)
        {
            string text = this.txtExpression.Text;
            foreach (DataRow row in dtblChars.Rows)
            {
                // Non-deleted rows are looked at, and so are single-quote rows even when marked
                // deleted, so quoted text is always masked.
                if (!((bool) row["Deleted"]) || (ParseTable_TypeSingleQuote == ((int) row["CharType"])))
                {
                    int nLocation = (int) row["Location"];
                    int nMatchLocation = (int) row["MatchLocation"];
                    if (nLocOfOpenParen < nLocation)
                    {
                        // Of the rows after the function's own parenthesis, open parens are kept.
                        // Single quotes are kept only when their match lies after them, which is
                        // the opening quote of a pair. All other rows are skipped.
                        if ((ParseTable_TypeOpenParen != ((int) row["CharType"])) && ((ParseTable_TypeSingleQuote != ((int) row["CharType"])) || (nMatchLocation < nLocation)))
                        {
                            continue;
                        }
                        string sBefore = text.Substring(0, nLocation);
                        string sAfter = text.Substring(nMatchLocation);
                        string sBetween = text.Substring(nLocation, nMatchLocation - nLocation);
                        // Commas inside nested parentheses and quoted strings after the function's
                        // own paren become "x", so the split below yields only top-level arguments. The replacement
                        // keeps the length, so offsets found in this masked text still index
                        // txtExpression.Text, which is what the substrings below read.
                        text = sBefore + sBetween.Replace(",", "x") + sAfter;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            // The text strictly between the two parentheses. Each element of the split plus one
            // comma gives an offset, which the cases below add up.
            string paramContentString = text.Substring(nLocOfOpenParen + 1, (nLocOfCloseParen - nLocOfOpenParen) - 1);
            string[] strArray = paramContentString.Split(ParseTable_Comma);
            int nParamCounter = 0;
            int nParamComma = 0;
            int nSplitStart = 0;
            int nSplitEnd = 0;
            bool blnSplitSet = false;
            string sFunctionUpper = sFunctionName.ToUpper();
            if (sFunctionUpper != null)
            {
                switch (sFunctionUpper)
                {
                    case "LOCATE":
                        // With fewer than two arguments in the text there is no second one to
                        // split after, and the general case below finds no span.
                        if (nParamIndex == 2 && strArray.Length > 1)
                        {
                            // LOCATE gets a split only for its third argument (index 2).
                            // nSplitStart lands on the comma after the second argument and
                            // nSplitEnd after the third, so the replaced span includes that comma.
                            // Example "LOCATE(a,b,c)": open paren 6, nSplitStart 10, nSplitEnd 12,
                            // giving "LOCATE(a,b" and ")".
                            nSplitStart = (nLocOfOpenParen + 1) + strArray[0].Length;
                            nSplitStart++;
                            nSplitStart += strArray[1].Length;
                            // A third argument exists only when there are exactly three elements.
                            // With two elements, or with four or more, nSplitEnd equals
                            // nSplitStart, so nothing is removed and the new text goes in right
                            // after the second argument.
                            if (strArray.Length != 3)
                            {
                                nSplitEnd = nSplitStart;
                            }
                            else
                            {
                                nSplitEnd = (nSplitStart + 1) + strArray[2].Length;
                            }
                            blnSplitSet = true;
                            this.m_strStartOfParamExpressionSplit = this.txtExpression.Text.Substring(0, nSplitStart);
                            this.m_strEndOfParamInExpressionSplit = this.txtExpression.Text.Substring(nSplitEnd, this.txtExpression.Text.Length - nSplitEnd);
                        }
                        break;

                    case "SWITCH":
                    case "DECODE":
                        // Only the default, the last grid row, gets this special split. Other
                        // indexes fall through to the general case.
                        if (nParamIndex == (this.m_dtblFunctionArgs.Rows.Count - 1))
                        {
                            // Adds up the lengths plus commas of the first Rows.Count - 1
                            // arguments. This expects the text to hold at least that many
                            // arguments.
                            for (int i = 0; i < (this.m_dtblFunctionArgs.Rows.Count - 1); i++)
                            {
                                nParamComma += strArray[i].Length + 1;
                            }
                            // Dropping the last +1 puts nSplitStart on the comma before the
                            // default.
                            // Example "DECODE(x,a,b,d)" with 4 grid rows: sum 6, minus 1 is 5,
                            // nSplitStart 12, nSplitEnd 14, giving "DECODE(x,a,b" and ")".
                            nParamComma--;
                            nSplitStart = (nLocOfOpenParen + 1) + nParamComma;
                            // When the text has as many arguments as the grid has rows, the
                            // default is present and its text is replaced. Otherwise nothing is
                            // removed and the split is at the position computed above.
                            if (this.m_dtblFunctionArgs.Rows.Count == strArray.Length)
                            {
                                nSplitEnd = (nSplitStart + 1) + strArray[this.m_dtblFunctionArgs.Rows.Count - 1].Length;
                            }
                            else
                            {
                                nSplitEnd = nSplitStart;
                            }
                            blnSplitSet = true;
                            this.m_strStartOfParamExpressionSplit = this.txtExpression.Text.Substring(0, nSplitStart);
                            this.m_strEndOfParamInExpressionSplit = this.txtExpression.Text.Substring(nSplitEnd, this.txtExpression.Text.Length - nSplitEnd);
                        }
                        break;

                    case "CNXPREFERENCE":
                        // Only when appending past the existing arguments: nSplitStart becomes
                        // the closing paren and ", " is added to the start piece so the new
                        // argument is separated.
                        if ((nParamIndex + 1) > strArray.Length)
                        {
                            // Adds up every argument plus a comma. Taking one off lands on the
                            // closing paren. Example "F(a,b)": 2 + 2 - 1 = 3, nSplitStart 5, which
                            // is the ")".
                            foreach (string sArg in strArray)
                            {
                                nParamComma += sArg.Length + 1;
                            }
                            nParamComma--;
                            nSplitStart = (nLocOfOpenParen + 1) + nParamComma;
                            nSplitEnd = nSplitStart;
                            blnSplitSet = true;
                            this.m_strStartOfParamExpressionSplit = this.txtExpression.Text.Substring(0, nSplitStart);
                            this.m_strStartOfParamExpressionSplit += ", ";
                            this.m_strEndOfParamInExpressionSplit = this.txtExpression.Text.Substring(nSplitEnd, this.txtExpression.Text.Length - nSplitEnd);
                        }
                        break;
                }
            }
            // General case: the span covers just the chosen argument's text, and the commas on
            // either side stay in the two pieces. Example "SUM(a,bc)" with index 1: open paren 3,
            // nSplitStart 6, nSplitEnd 8, giving "SUM(a," and ")". If the index is past the last
            // argument, both positions stay 0, so the start piece is empty and the end piece is
            // the whole text.
            if (!blnSplitSet)
            {
                foreach (string sArg in strArray)
                {
                    if (nParamIndex == nParamCounter)
                    {
                        nSplitStart = (nLocOfOpenParen + 1) + nParamComma;
                        nSplitEnd = nSplitStart + sArg.Length;
                        break;
                    }
                    nParamComma += sArg.Length + 1;
                    nParamCounter++;
                }
                this.m_strStartOfParamExpressionSplit = this.txtExpression.Text.Substring(0, nSplitStart);
                this.m_strEndOfParamInExpressionSplit = this.txtExpression.Text.Substring(nSplitEnd, this.txtExpression.Text.Length - nSplitEnd);
            }
        }

        /// <summary>
        /// Shows the text after " AS " in the alias box. The offset of 4 skips the space, the two
        /// letters and the second space. Updates from alias to expression are switched off while
        /// the box is set, so that txtAlias_TextChanged does not write the alias back into the
        /// expression.
        /// </summary>
        private void FillAliasTextbox(ref DataTable dtblChars)
        {
            if (this.txtAlias.Enabled)
            {
                int startIndex = this.IndexOfASAliasInExpressionText();
                this.m_blnUpdateExpressionFromAlias = false;
                if (startIndex > -1)
                {
                    this.txtAlias.Text = this.txtExpression.Text.Substring(startIndex + 4, this.txtExpression.Text.Length - (startIndex + 4));
                }
                else
                {
                    this.txtAlias.Text = "";
                }
                this.m_blnUpdateExpressionFromAlias = true;
            }
        }

        /// <summary>
        /// Returns the expression cut just before " AS ", or the whole text when there is no alias.
        /// </summary>
        private string GetExpressionWithoutAlias()
        {
            string sExpression = this.txtExpression.Text;
            int nIndexOfAlias = this.IndexOfASAliasInExpressionText();
            if (nIndexOfAlias > -1)
            {
                sExpression = this.txtExpression.Text.Substring(0, nIndexOfAlias);
            }
            return sExpression;
        }

        /// <summary>
        /// Finds the first " AS " outside quoted strings, ignoring case because the text is
        /// upper-cased. Each quoted span from m_dtblSearchChars gets "AS" replaced by "XX", which
        /// keeps every index the same. Returns -1 when there is no alias.
        /// </summary>
        private int IndexOfASAliasInExpressionText()
        {
            string sExpression = this.txtExpression.Text.ToUpper();
            foreach (DataRow row in this.m_dtblSearchChars.Rows)
            {
                if ((ParseTable_TypeSingleQuote == ((int) row["CharType"])) && (((int) row["Location"]) < ((int) row["MatchLocation"])))
                {
                    int nLocation = (int) row["Location"];
                    int nMatchLocation = (int) row["MatchLocation"];
                    string sBefore = sExpression.Substring(0, nLocation);
                    string sAfter = sExpression.Substring(nMatchLocation);
                    string sBetween = sExpression.Substring(nLocation, nMatchLocation - nLocation);
                    sExpression = sBefore + sBetween.Replace("AS", "XX") + sAfter;
                }
            }
            return sExpression.IndexOf(" AS ");
        }

        /// <summary>
        /// Searches the tree depth first for a node whose text matches, ignoring case. The node is
        /// made active and selected. A match ends only the loop at its own level, so a later node
        /// with the same text at an outer level can still become the active one.
        /// </summary>
        private void RecurseNodes(TreeNodesCollection node, string sFuncName)
        {
            foreach (UltraTreeNode current in node)
            {
                if (current.Text.Equals(sFuncName, StringComparison.OrdinalIgnoreCase))
                {
                    this.treeQUANOZOFunctions.ActiveNode = current;
                    current.Selected = true;
                    break;
                }
                this.RecurseNodes(current.Nodes, sFuncName);
            }
        }

        /// <summary>
        /// Root-level nodes are ignored. For any other node, the grid is filled and the function is
        /// written into the expression.
        /// </summary>
        private void treeQUANOZOFunctions_DoubleClick(object sender, EventArgs e)
        {
            if ((this.treeQUANOZOFunctions.SelectedNodes.Count > 0) && !this.treeQUANOZOFunctions.SelectedNodes[0].IsRootLevelNode)
            {
                // The single Click that comes before a double-click zeroed m_nCursorHoldLocation.
                // The value it saved is put back here, so the function goes in at the old caret
                // position.
                this.m_nCursorHoldLocation = this.m_nCursorLocationSaveFromClickToDoubleClick;
                this.AddDebugString("treeQUANOZOFunctions_DoubleClick");
                this.PopulateFunctionGridsFromFunctionList(this.treeQUANOZOFunctions.SelectedNodes[0].Text);
                this.AddFunctionFromGridToExpressionTextbox(this.treeQUANOZOFunctions.SelectedNodes[0].Text);
                // Once the function is in the text, the add button is disabled and grid edits
                // start flowing back into the expression.
                this.btnAddFuncToText.Enabled = false;
                this.m_blnUpdateExpressionFromParamGrid = true;
            }
        }

        private void btnAddFuncToText_Click(object sender, EventArgs e)
        {
            this.AddFunctionToText();
        }

        /// <summary>
        /// Like the double-click path, but it keeps the current held location, does not fill the
        /// grid again, and puts focus back on the expression box.
        /// </summary>
        private void AddFunctionToText()
        {
            if ((this.treeQUANOZOFunctions.SelectedNodes.Count > 0) && !this.treeQUANOZOFunctions.SelectedNodes[0].IsRootLevelNode)
            {
                this.AddFunctionFromGridToExpressionTextbox(this.treeQUANOZOFunctions.SelectedNodes[0].Text);
                this.btnAddFuncToText.Enabled = false;
                this.m_blnUpdateExpressionFromParamGrid = true;
                this.txtExpression.Focus();
            }
        }

        /// <summary>
        /// Every caret or selection move parses the expression again, so the grid and tree follow
        /// the cursor.
        /// </summary>
        private void txtExpression_SelectionChanged(object sender, EventArgs e)
        {
            this.AddDebugString("txtExpression_SelectionChanged");
            this.ParseExpression();
        }

        private void txtAlias_TextChanged(object sender, EventArgs e)
        {
            if (this.m_blnUpdateExpressionFromAlias)
            {
                this.SetAliasInExpressionText();
            }
        }

        private void txtAlias_Enter(object sender, EventArgs e)
        {
            this.m_blnSetLocationOfAlias = true;
        }

        /// <summary>
        /// Right after a drop from the columns list, the caret sits after the inserted text. Moving
        /// back by its length selects it. Example: caret 15 and length 5 select 10 to 15. The flag
        /// is cleared on every change, so only the first change after a drop does this.
        /// </summary>
        private void txtExpression_TextChanged(object sender, EventArgs e)
        {
            this.AddDebugString("txtExpression_TextChanged");
            // A negative start means the caret is nearer the front than the dropped length, and
            // then no selection is made.
            int start = this.txtExpression.SelectionStart - this.m_nLengthToSelectAfterDragDrop;
            if ((this.m_blnDragDropFromColumnsList && (this.m_nLengthToSelectAfterDragDrop > 0)) && (start > -1))
            {
                this.txtExpression.Select(start, this.m_nLengthToSelectAfterDragDrop);
            }
            this.m_blnDragDropFromColumnsList = false;
            this.ParseExpression();
        }

        /// <summary>
        /// Entering edit mode and leaving it (below) both set m_blnSetLocationOfParam.
        /// </summary>
        private void dgrdExpressionValues_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            this.AddDebugString("dgrdExpressionValues_BeforeEnterEditMode");
            this.m_blnSetLocationOfParam = true;
        }

        private void dgrdExpressionValues_AfterExitEditMode(object sender, EventArgs e)
        {
            this.m_blnSetLocationOfParam = true;
        }

        /// <summary>
        /// Every grid row is expanded as it is set up.
        /// </summary>
        private void dgrdExpressionValues_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            e.Row.Expanded = true;
        }

        /// <summary>
        /// Saves the caret when the expression box loses focus. The argument-split code reads it
        /// later, after focus has moved to the tree or the grid.
        /// </summary>
        private void txtExpression_Leave(object sender, EventArgs e)
        {
            this.AddDebugString("txtExpression_Leave before setting m_nCursorHoldLocation");
            this.m_nCursorHoldLocation = this.txtExpression.SelectionStart;
            this.AddDebugString("txtExpression_Leave after setting m_nCursorHoldLocation");
        }

        /// <summary>
        /// Appends a trace line only while debugging is switched on. Each line also records the
        /// current held location.
        /// </summary>
        private void AddDebugString(string sDebug)
        {
            if (this.m_blnUseDebuggingString)
            {
                this.m_strDebuggingString = this.m_strDebuggingString + sDebug + ", CursorHoldLocation=" + this.m_nCursorHoldLocation.ToString() + Environment.NewLine;
            }
        }

        /// <summary>
        /// Saves the held location for the DoubleClick handler and zeroes it. A single click
        /// therefore leaves position 0 as the held location.
        /// </summary>
        private void treeQUANOZOFunctions_Click(object sender, EventArgs e)
        {
            this.AddDebugString("treeQUANOZOFunctions_Click before setting m_nCursorHoldLocation");
            this.m_nCursorLocationSaveFromClickToDoubleClick = this.m_nCursorHoldLocation;
            this.m_nCursorHoldLocation = 0;
            this.AddDebugString("treeQUANOZOFunctions_Click after setting m_nCursorHoldLocation");
        }

        /// <summary>
        /// Adds more argument rows, but only for SWITCH, DECODE and CNXPREFERENCE. It reads the
        /// first selected tree node, so a node must be selected.
        /// </summary>
        private void btnMoreValuesInFunctionArgumentsGrid_Click(object sender, EventArgs e)
        {
            string sFunctionName = this.treeQUANOZOFunctions.SelectedNodes[0].Text.ToUpper();
            if ((sFunctionName == "SWITCH") || (sFunctionName == "DECODE"))
            {
                this.AddMoreArgumentsForSWITCHDECODEToGrid();
            }
            else if (sFunctionName == "CNXPREFERENCE")
            {
                this.AddMoreArgumentsForCNXPREFERENCEToGrid();
            }
        }

        /// <summary>
        /// For CNXPREFERENCE, the first grid row must hold an integer. A value that will not
        /// convert cancels the update. A value that converts is stored in
        /// m_nCNXPREFERENCEOriginalLikeClauseCount.
        /// </summary>
        private void dgrdExpressionValues_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            if ((this.treeQUANOZOFunctions.SelectedNodes[0].Text.ToUpper() == "CNXPREFERENCE") && (e.Cell.Row.Index == 0))
            {
                bool blnNotAnInteger = false;
                try
                {
                    this.m_nCNXPREFERENCEOriginalLikeClauseCount = Convert.ToInt32(e.Cell.Text);
                }
                catch
                {
                    blnNotAnInteger = true;
                }
                if (blnNotAnInteger)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Records the first row's integer when that cell is activated, so the field holds the
        /// value in effect before editing. Text that is not an integer is ignored.
        /// </summary>
        private void dgrdExpressionValues_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            if ((this.treeQUANOZOFunctions.SelectedNodes[0].Text.ToUpper() == "CNXPREFERENCE") && (e.Cell.Row.Index == 0))
            {
                try
                {
                    this.m_nCNXPREFERENCEOriginalLikeClauseCount = Convert.ToInt32(e.Cell.Text);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Every drag over the grid shows the copy cursor.
        /// </summary>
        private void dgrdExpressionValues_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Handles only drops that started in the columns list. The screen point is turned into
        /// grid coordinates to find the cell underneath. The dropped text goes into column 0 of
        /// that cell's row, and the expression is then updated from the cell. Exceptions are
        /// swallowed, so a drop that fails does nothing.
        /// </summary>
        private void dgrdExpressionValues_DragDrop(object sender, DragEventArgs e)
        {
            if (this.m_blnDragDropFromColumnsList)
            {
                string text = e.Data.GetData(DataFormats.Text).ToString();
                UIElement elementFromPoint = this.dgrdExpressionValues.DisplayLayout.UIElement.ElementFromPoint(this.dgrdExpressionValues.PointToClient(new Point(e.X, e.Y)));
                try
                {
                    UltraGridCell cell = (UltraGridCell) elementFromPoint.GetContext(typeof(UltraGridCell));
                    if (cell != null)
                    {
                        this.dgrdExpressionValues.ActiveCell = cell;
                        this.dgrdExpressionValues.PerformAction(UltraGridAction.EnterEditMode, false, false);
                        cell.Row.Cells[0].Value = text;
                        this.ChangetxtExpressionfromCellChange(cell);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The flag is raised when the quote key goes down. Any key release clears it.
        /// </summary>
        private void dgrdExpressionValues_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.OemQuotes)
            {
                this.m_blnSingleQuoteKeyPressed = true;
            }
        }

        private void dgrdExpressionValues_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.m_blnSingleQuoteKeyPressed)
            {
                this.m_blnSingleQuoteKeyPressed = false;
            }
        }

        /// <summary>
        /// Closes an open quote before leaving the Value cell. Splitting on the quote gives one
        /// more piece than there are quotes, so an even number of pieces means an odd number of
        /// quotes, and one "'" is appended. Example: "'abc" splits into 2 pieces and becomes
        /// "'abc'".
        /// </summary>
        private void dgrdExpressionValues_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            UltraGrid grid = (UltraGrid) sender;
            UltraGridCell activeCell = grid.ActiveCell;
            if (((activeCell != null) && (activeCell.Column.Key == "Value")) && (activeCell.EditorResolved.Value != null))
            {
                EmbeddableEditorBase editor = activeCell.EditorResolved;
                if (!(editor.Value is DBNull))
                {
                    string[] strArray = editor.Value.ToString().Split(ParseTable_Quote.ToCharArray());
                    if ((strArray.Length % 2) == 0)
                    {
                        editor.Value = editor.Value + "'";
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container when called from Dispose, then lets the Form
        /// base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
