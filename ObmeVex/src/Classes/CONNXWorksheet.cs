using static ObmeVex.Classes.AddInUtilities;
using System;
using System.Collections.Generic;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using OleDb = System.Data.OleDb;

namespace ObmeVex.Classes
{
    public class CONNXWorksheet
    {
        Excel.Worksheet _ExcelWorksheet;
        DataAccess _DataAccess;
        string _WorksheetODCFileName = "";
        SourceTableSchema _SourceTableSchema;
        DataStoreRowManager _DataStoreRowManager;
        int _LastColumnIndex;
        int _LastRowIndex;
        string _NonEditFieldLastTextValue = "";
        int _PreviousSQLTableChangeIDNumber = 0;
        List<SQLTableChange> _SQLStatementsToExecute = new List<SQLTableChange>();
        bool _AllEditableRowsAreSelected;
        bool _SkipCellEditChange = false;
        ODCFileAvailable _odcFileSelectedInThisSheet;
        string _WorksheetODCFriendlyName = "";
        bool _WorksheetConnectionInSavedList = false;
        bool _WorksheetEventsJoined = false;

        public CONNXWorksheet(Excel.Worksheet excelWorksheet)
        {
            this._ExcelWorksheet = excelWorksheet;
            this._DataAccess = new DataAccess(true);
            this._SourceTableSchema = new SourceTableSchema();
            this._DataStoreRowManager = new DataStoreRowManager();
        }

        public bool CheckForValidConnAndTableInODCFile(ODCFileAvailable odcFileSelected, ref string sErrorMessage)
        {
            bool returnValue = true;

            if (!odcFileSelected.ConnectionStringIsValid)
            {
                sErrorMessage += odcFileSelected.ErrorGettingConnectionDataFromFile;
                return false;
            }
            if (!this._DataAccess.OpenConnectionToTable(odcFileSelected, ref this._SourceTableSchema, ref sErrorMessage))
            {
                this._LastColumnIndex = 0;
                this._LastRowIndex = 0;
                returnValue = false;
                return returnValue;                
            }

            _odcFileSelectedInThisSheet = odcFileSelected;
            this._WorksheetODCFileName = odcFileSelected.FilePathAndName;
            _WorksheetODCFriendlyName = odcFileSelected.FriendlyName;

            this._DataAccess.CreateSQLStatments(this._SourceTableSchema);            
            this._LastColumnIndex = this._DataAccess.ColumnCount;
            // Row 1 holds the column headings and the row after the last data row is the insert
            // row, so with 10 data rows the insert row is 2 + 10 = 12.
            this._LastRowIndex = this._DataAccess.RowCount + 1 + 1;

            return returnValue;
        }

        /// <summary>
        /// Raised when the sheet has been loaded for editing; from then on its selection and cell
        /// changes are tracked. The events are joined once, however often editing is enabled.
        /// </summary>
        public void Worksheet_EditDataEnabled(object sender, EventArgs e)
        {
            if (!_WorksheetEventsJoined)
            {
                this._ExcelWorksheet.SelectionChange += new Excel.DocEvents_SelectionChangeEventHandler(WorkSheet_SelectionChange);
                this._ExcelWorksheet.Change += new Excel.DocEvents_ChangeEventHandler(EditingWorksheet_Change);
                _WorksheetEventsJoined = true;
            }
        }

        private void WorkSheet_SelectionChange(Excel.Range target)
        {
            this._AllEditableRowsAreSelected = false;
            if (target.Rows.Count != this._ExcelWorksheet.Rows.Count)
            {   //Rowcount should equal the # columns in the worksheet & if the user picks a column then it equals the row count.
                //if the row count has a value then this is the 2 row selection which probably shouldn't have happened due to using shift key or dragging the mouse.
                if (target.Row == 2 && target.Rows.Count >= (this.RowsInUsedRange - 1))
                {  //First editable row selected and count of rows in range selected is greater than or equal to the count of rows of the table
                    // All rows are taken as selected when the selection starts at row 2, covers
                    // every data row, and covers either whole rows or at least every table column.
                    if (target.Columns.Count == this._ExcelWorksheet.Columns.Count || target.Columns.Count >= this.ColumnsInEditCount)
                    {   //All rows and all editable columns selected. 

                        this._AllEditableRowsAreSelected = true;
                    }
                }
                foreach (Excel.Range selectedRow in target.Rows)
                {   //row by row             
                    int nSelectedColumn = target.Column;
                    int nRowNumber = selectedRow.Row;
                    // The previous current row is saved before the newly selected row becomes
                    // current, so an edit is not lost when the user moves away from its row.
                    this.SaveDataChangeIfNeeded(nRowNumber);
                    if (CellInEditRange(nSelectedColumn, nRowNumber))
                    {
                        if (!RowIsCurrentlyBeingModified(nRowNumber))
                        {   // create old values
                            this.SetCurrentRowAndValues(selectedRow, nRowNumber);
                        }
                    }
                    else
                    {   //the non-editable fields so store value to see if it is changed in this cell. 
                        Excel.Range excelSelectedCell = selectedRow.EntireRow.Cells[nSelectedColumn];
                        // The text of a cell outside the table is remembered so that the change
                        // handler can tell whether a later edit there has to be undone.
                        this._NonEditFieldLastTextValue = excelSelectedCell.Text;
                    }
                    // Tracking stops at the last data row, so a selection of a whole column walks
                    // only the table's rows.
                    if (nRowNumber >= this.RowsInUsedRange)
                    {   //break out of the for each loop
                        break;
                    }
                }
            }
        }

        private void SetCurrentRowAndValues(Excel.Range selectedRow, int rowNumber)
        {
            SetCurrentExcelRow(rowNumber);
            if (this.CurrentRowIsNew())
            {   // Set the original values in the data store
                int columnOrdinal = 1;
                foreach (Excel.Range excelCell in selectedRow.EntireRow.Cells)
                {
                    // Only table columns are read, so values to the right of the table never
                    // become originals.
                    if (columnOrdinal > this.ColumnsInEditCount)
                    {  //break out of foreach statement BUG#676
                        break;
                    }
                    SetOriginalValue(columnOrdinal, this.CellValue(excelCell,columnOrdinal));
                    columnOrdinal++;
                }
            }
        }

        private string CellValue(Excel.Range cell,int columnOrdinal)
        {            
            string returnedValue = cell.Text;
            ColumnInSheet thisColumn = this.CurrentSourceTableSchema.GetColumn(columnOrdinal);

            //Trying to get more accurate value from the cell if the ANSI data type is numeric or float or double or decimal or numeric, otherwise just use Text property
            if (cell.Value != null)
            {
                try
                {
                    if ((thisColumn.ColumnANSIDataType == SQLType.SQL_BIGINT) || (thisColumn.ColumnANSIDataType == SQLType.SQL_INTEGER) || (thisColumn.ColumnANSIDataType == SQLType.SQL_SMALLINT) || (thisColumn.ColumnANSIDataType == SQLType.SQL_TINYINT))
                    {
                        // Integer columns are taken from the underlying value rather than the
                        // displayed text, so a cell showing 1E+12 is recorded as 1000000000000.
                        long valueConvertedToInteger = Convert.ToInt64(cell.Value);
                        returnedValue = valueConvertedToInteger.ToString();
                    }
                    else if ((thisColumn.ColumnANSIDataType == SQLType.SQL_DECIMAL) || (thisColumn.ColumnANSIDataType == SQLType.SQL_NUMERIC) || (thisColumn.ColumnANSIDataType == SQLType.SQL_DOUBLE) || (thisColumn.ColumnANSIDataType == SQLType.SQL_FLOAT) || (thisColumn.ColumnANSIDataType == SQLType.SQL_REAL))
                    {
                        decimal valueConvertedToDecimal = Convert.ToDecimal(cell.Value);
                        returnedValue = valueConvertedToDecimal.ToString();
                    }
                    else if ((thisColumn.ColumnIsString()) || (thisColumn.ColumnANSIDataType == SQLType.SQL_TYPE_TIME_WITH_TIMEZONE) || (thisColumn.ColumnANSIDataType == SQLType.SQL_SS_TIME2) || (thisColumn.ColumnANSIDataType == SQLType.SQL_SS_TIMESTAMPOFFSET))// SQL_TYPE_TIME_WITH_TIMEZONE = 0x5b, SQL_SS_TIME2 = -154 0xFFFFFF66, SQL_SS_TIMESTAMP_OFFSET = -155 0xFFFFFF65
                    {
                        returnedValue = cell.Value.ToString();
                    }
                }
                catch
                {
                    //just use returnedValue set at the beginning 
                }
            }
            return returnedValue;
        }

        public void EditingWorksheet_Change(Excel.Range target)
        {
            // This flag stays true while the handler calls Undo on cells outside the table, so the
            // Change event that Undo raises is ignored instead of being handled again.
            if (_SkipCellEditChange)
            {  //Order of these is important.
                //This flag is set during the cell event to not trigger another 
                //cell event when changing the textual value to what it was, previously. 
                return;
            }
            int nRowNumber = target.Row;
            bool rowsHaveBeenDeleted = false;
            bool firstEditRowDeleteAdded = false;
            bool insertRowDetected = false;
            int prevRowNumber = -1;
            List<int> deletedRowsToSort = new List<int>();
            int targetCurrentRow = target.Row;
            
            foreach (Excel.Range excelRow in target.Rows)
            {
                nRowNumber = excelRow.Row;
                // A gap in row numbers inside one target means the change covered rows that are
                // not next to each other; the insert row borders are then redrawn after the
                // deletes.
                if ((prevRowNumber > 0) && (nRowNumber > prevRowNumber + 1))
                {   //BUG#= (else conditional) When multiple rows are pasted, the user is prompted to take action for each row. This fixes it.
                    insertRowDetected = true;
                }
                prevRowNumber = nRowNumber;
                if (nRowNumber > this.RowsInUsedRange)
                {                  
                    break;
                }
                else
                {
                    int columnsInRow = excelRow.Columns.Count;
                    int editRangeColumnPosition = 1;
                    // Only a selection that covers the whole row, or at least every table column,
                    // is checked for a delete; an edit to a single cell never reaches the delete
                    // path.
                    if (excelRow.Columns.Count == this._ExcelWorksheet.Application.Columns.Count || excelRow.Columns.Count >= this.ColumnsInEditCount)
                    {   //Check if the row command is to delete ( value will be empty when its a new change from the editing user)
                        bool editableColumnHasValue = false;
                        foreach (Excel.Range cell in excelRow.Cells)
                        {
                            // The loop stops at the first non-empty cell or after the last table
                            // column, so text in cells to the right of the table does not affect
                            // the check.
                            if (cell.Text != "")
                            {
                                editableColumnHasValue = true;
                                break;
                            }
                            else
                            {
                                editRangeColumnPosition += 1;
                            }
                            if (editRangeColumnPosition > this.ColumnsInEditCount)
                            {
                                break;
                            }
                        }//foreach column in row for empty check
                        // A full-width row with every table cell empty is taken to be a row the
                        // user just deleted in Excel.
                        if (!editableColumnHasValue)
                        {
                            //user selected the row and deleted so set the changeType to delete row in the data store and add the dataStoreRow to the MessageView for removal later                            
                            int editRangeRowPosition = 2;
                            if (this._AllEditableRowsAreSelected && !firstEditRowDeleteAdded)//the first edit range row is only added once
                            {// all rows are selected so send the row deletion command and then remove the current edit row.                        
                                // When every data row is selected, Excel shifts the rows up, so
                                // row 2 has to be recorded as deleted once and on its own when the
                                // target does not start at row 2.
                                if (target.Row != editRangeRowPosition)
                                {   //this only needs to be done when the current row (the one right after the heading row) is not selected since it happens next by design of the way Excel shifts rows up to fill in the blanks.
                                    //the first edit range row is now targetCurrentRow (should be 2) so it needs to be removed.
                                    AddDeletedRowToStoreChanges(editRangeRowPosition); //should be 2.
                                    deletedRowsToSort.Add(editRangeRowPosition);
                                    firstEditRowDeleteAdded = true;
                                }
                            }
                            //now remove the selected row which only happens for 1 or more selected rows when the current row is not selected.  If the current row is selected, it could be many rows but Excel just deletes the first selected row. no need to test for target.Rows.Count > 1.
                            AddDeletedRowToStoreChanges(nRowNumber);
                            deletedRowsToSort.Add(nRowNumber);
                            rowsHaveBeenDeleted = true;                            
                        }//editable column values are empty, meaning row has been deleted
                        else
                        {   //a row with a value ends the delete check
                            break;
                        }
                    }//All the columns selected in excel.                
                }//BUG#745  not past all 1040 rows
            }//foreach Excel.Range excelRow in target.Rows
            if (rowsHaveBeenDeleted)
            {
                //sort and then do reverse for loop to remove the items from the excel sheet and then update the insert row back border bottom
                deletedRowsToSort.Sort();//avoids sorting in other app loops  --was target.Rows
                for (int i = deletedRowsToSort.Count - 1; i >= 0; i--)
                {//go in reverse order to not screw up the range when rows are removed
                    int deleteRowAtNumber = deletedRowsToSort[i];
                    try
                    {
                        // Events are turned off so that the row delete below does not raise Change
                        // or SelectionChange while the data store is still out of step.
                        _ExcelWorksheet.Application.EnableEvents = false;
                        // The order matters: delete the Excel row, unprotect, renumber the data
                        // store and move the insert row, then protect again using the new insert
                        // row number.
                        _ExcelWorksheet.Rows[deleteRowAtNumber].EntireRow.Delete();//1
                        this.UnProtectAndUnLockCells(this._ExcelWorksheet);//2
                        RemoveDataStoreRowAndUpdateRowNumbers(deleteRowAtNumber); //3~ I think at this time its safe to update row references. This became necessary when adding ctrl+v rows at once.
                        if (deleteRowAtNumber == this.InsertRowNumber)
                        {
                            Excel.Range backBorderRange = this._ExcelWorksheet.Range[this._ExcelWorksheet.Cells[this.InsertRowNumber, 1], this._ExcelWorksheet.Cells[this.InsertRowNumber, this.LastColumnNumber]];
                            backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
                            backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlMedium;
                            backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlContinuous;
                            backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlMedium;
                        }
                        ProtectAndLockCells(this._ExcelWorksheet, this.InsertRowNumber);//4
                    }
                    catch
                    {
                        //This occurs in a SelectionChange, but not on every row.
                       //User will see failed cells in the View Details
                    }
                    // This is reached whether the delete succeeded or failed, so events never stay
                    // turned off.
                    _ExcelWorksheet.Application.EnableEvents = true;
                }//for (int i = deletedRowsToSort.Count - 1; i >= 0; i--)
                if (insertRowDetected)
                {//BUG#= Remove the top of the insert boarder so it doesn't look like 2 insert lines when there is a multi-paste w/multi-delete.
                    //also re-establish current row from current selection: so update rows events can be tracked afterwards.
                    Excel.Range noBackBorderRange = this._ExcelWorksheet.Range[this._ExcelWorksheet.Cells[this.InsertRowNumber - 1, 1], this._ExcelWorksheet.Cells[this.InsertRowNumber - 1, this.LastColumnNumber]];
                    noBackBorderRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlLineStyleNone;                    
                    noBackBorderRange.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
                    Excel.Range backBorderRange = this._ExcelWorksheet.Range[this._ExcelWorksheet.Cells[this.InsertRowNumber, 1], this._ExcelWorksheet.Cells[this.InsertRowNumber, this.LastColumnNumber]];
                    backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
                    backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlMedium;
                    backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlContinuous;
                    backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlMedium;
                }
                if (this._AllEditableRowsAreSelected)
                {   //wouldn't need to do this if Excel didn't automatically shift rows when the first row is deleted and Row 2 is automatically selected. 
                    // After a delete covering all rows, Excel leaves row 2 as the current row, so
                    // that row becomes the one to track.
                    targetCurrentRow = 2;
                }
                if (this.CellInEditRange(1, targetCurrentRow))
                {   //So the event changed and the current row should be checked against changes
                    // The target is swapped for the whole current row so that its original values
                    // are captured before any further edit is compared with them.
                    target = this._ExcelWorksheet.Rows[targetCurrentRow];
                    SetCurrentRowAndValues(target, targetCurrentRow);
                }
            }//deleted rows
            else
            {   //if the rows weren't deleted, test for other values/set current row or clear and set its values when the user has navigated to a new record
                int columnsChanged = target.Column;
                nRowNumber = target.Row;
                if (this.CellsRangeCanBeCheckedForEdit(target))
                {
                    // A blank last data row when no delete was detected means Excel has already
                    // shifted the rows up, so the rows in the target are deleted from the store
                    // instead of being treated as edits.
                    if (this.LastUpdateRowIsNowBlankFromARowDeleted())
                    {   //If the last update row is blank because the user deleted a row, do the delete row logic instead, 
                        //but don't save the current row as a delete row because there is nothing there except remove it
                        //from the dataStore. This should only happen when the user deleted a row and the boarder now looks to be the update row.
                        List<int> removedRowsToSort = new List<int>();//BUG#745
                        foreach (Excel.Range excelRow in target.Rows)
                        {   //handle the update row just in case it got a value, but the current row still has something in it meaning the user needs to save this.
                            nRowNumber = excelRow.Row;
                            if (nRowNumber > this.RowsInUsedRange)
                            {
                                break;
                            }                                                                
                            AddDeletedRowToStoreChanges(nRowNumber);//BUG#745
                            removedRowsToSort.Add(nRowNumber);//BUG#745
                        }//update all the change dataStoreRows with the delete tag and add message for edit
                        // Only a single-row target can be the insert row that moved up, so only
                        // then is its border redrawn.
                        if (target.Rows.Count == 1)
                        {   //if not, then there is already something in the current row, so we don't want to do this
                            if (this.RowIsForInsertValues(nRowNumber))
                            {   //deleted row above the insert row so need to updated the "insert row blue border" formatting                                
                                // final inserted rows alignment in grid values with the insert row.                            
                                Excel.Range backBorderRange = this._ExcelWorksheet.Range[this._ExcelWorksheet.Cells[this.InsertRowNumber, 1], this._ExcelWorksheet.Cells[this.InsertRowNumber, this.LastColumnNumber]];
                                backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
                                backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlMedium;
                                backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlContinuous;
                                backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlMedium;
                            }
                        }//all rows selected so the row still exists in Excel.
                        removedRowsToSort.Sort();//BUG#745
                        // The store is renumbered from the highest row down, for the same reason
                        // as the Excel deletes above.
                        for (int i = removedRowsToSort.Count - 1; i >= 0; i--)
                        {//BUG#745
                            RemoveDataStoreRowAndUpdateRowNumbers(removedRowsToSort[i]);
                        }
                        if (CellInEditRange(1, target.Row))//BUG#745 removed logic and replaced with this.
                        {   //all rows were selected and the current row isn't presented SetCurrent data only in this case 
                            SetCurrentRowAndValues(target, nRowNumber);
                        }
                    }//last row is blank when all rows are not selected. in this case a row was deleted do the delete row specific logic and don't try to add the edits from above. 
                    else
                    {  //some field was edited
                        int lastEditedRowChanged = -1;//initial value so we can see if this is the first time through the loop.
                        bool attemptToRemoveInsertRow = false;
                        // An insert row whose table cells are all empty is not recorded as an
                        // insert; only its border and protection are restored.
                        if (target.Row == this.InsertRowNumber)
                        {
                            bool thereExistsAtLeastOneNonBlankValue = false;
                            int editRangeColumnPosition = 1;
                            foreach (Excel.Range cell in target.Cells)
                            {
                                if (cell.Text != "")
                                {
                                    thereExistsAtLeastOneNonBlankValue = true;
                                    break;
                                }
                                else
                                {
                                    editRangeColumnPosition += 1;
                                }
                                if (editRangeColumnPosition > this.ColumnsInEditCount)
                                {//BUG#676 - so not outside of the edit range
                                    break;
                                }
                            }
                            if (!thereExistsAtLeastOneNonBlankValue)
                            {
                                attemptToRemoveInsertRow = true;//deal with this later.
                            }
                        }
                        if (attemptToRemoveInsertRow)
                        {   //we are here because the user added an empty row with the assumption that they were adding a new row,
                            //but without entering at least one value, Excel complains of changing the size of the table and it does not like.
                            UnProtectAndUnLockCells(this._ExcelWorksheet);
                            Excel.Range backBorderRange = this._ExcelWorksheet.Range[this._ExcelWorksheet.Cells[this.InsertRowNumber, 1], this._ExcelWorksheet.Cells[this.InsertRowNumber, this.LastColumnNumber]];
                            backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
                            backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlMedium;
                            backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlContinuous;
                            backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlMedium;
                            ProtectAndLockCells(this._ExcelWorksheet, this.InsertRowNumber);
                        }
                        else
                        {   //user has edited pre-existing SQL table row which is fine or a change was made, but the user deleted the only column containing a value which is the same as adding a new row blank
                            foreach (Excel.Range excelRow in target.Rows)
                            {   //handle all the rows                                   
                                nRowNumber = excelRow.Row;
                                // Rows below the insert row are never recorded, so a paste that
                                // runs past the table is cut off at the insert row.
                                if (nRowNumber > this.InsertRowNumber)
                                {
                                    break;
                                }
                                else
                                {//edit and insert value changes
                                    if ((nRowNumber <= this.RowsInUsedRange && nRowNumber > 1) || this.RowIsForInsertValues(nRowNumber))
                                    {
                                        // Before the first row of the target is handled, the row
                                        // that was current before this change was already saved by
                                        // the selection handler; on the second and later rows, the
                                        // previous row is saved here before moving on.
                                        if (lastEditedRowChanged > -1)
                                        {
                                            SaveDataChangeIfNeeded(nRowNumber);
                                        }
                                        if (!RowIsCurrentlyBeingModified(nRowNumber))
                                        {   // create old values
                                            SetCurrentRowAndValues(excelRow, nRowNumber);
                                        }
                                        lastEditedRowChanged = nRowNumber;
                                        // create new values
                                        int columnNumber = 1;
                                        if (this.RowIsForInsertValues(nRowNumber))
                                        {   //one record was edited so update the data store with the new value. One and many definitely works. BUG#395
                                            // An insert records every table column, empty ones
                                            // included, so the insert statement always gets a
                                            // parameter for every column.
                                            foreach (Excel.Range excelCell in excelRow.EntireRow.Cells)
                                            {
                                                if (columnNumber > this.ColumnsInEditCount)
                                                {  //break out of foreach statement BUG#676
                                                    break;
                                                }
                                                else
                                                {
                                                    RecordNewValueFromExcel(columnNumber, CellValue(excelCell,columnNumber), RowModificationType.Insert);
                                                    columnNumber++;
                                                }
                                            }//columns with new values 
                                        }
                                        else
                                        {//BUG#395 Update
                                            //user may have changed multiple cells in this row so record there new values. 
                                            columnNumber = columnsChanged;
                                            foreach (Excel.Range excelCell in excelRow.Cells)
                                            {//BUG#676  changes to pasted data
                                                if (columnNumber > this.ColumnsInEditCount)
                                                {  //break out of foreach statement BUG#676
                                                    break;
                                                }
                                                else if (this.ColumnValueFromExcelChanged(columnNumber, CellValue(excelCell,columnNumber)))
                                                {
                                                    RecordNewValueFromExcel(columnNumber, CellValue(excelCell,columnNumber), RowModificationType.Update);
                                                }
                                                columnNumber++;
                                            }//columns that have new values and are marked for update, not insert
                                        }//make a check in here for changes to an existing table row record. vs. if this not the first entry row.
                                    }
                                }//nRowNumber greater than ColumnsInEditCount
                            } // foreach row in ranges            
                        }
                    }//else at least one cell has some text in it
                }//cell rows are in edit range
                else
                {//border edit
                    //Revert the value back only if the user is editing in the second column that is available for editing and the worksheet contains less rows then per the screen.                        
                    Excel.Range editedCell = target.EntireRow.Cells[columnsChanged];
                    string curTextValue = editedCell.Text;
                    //Cursor all the way through the line and views a container on the far side                        
                    if (_NonEditFieldLastTextValue != "" || curTextValue != "")
                    {   // if the user tried to type into other columns outside the control, then undo it.
                        _SkipCellEditChange = true;  //avoid the undo loop 
                        try
                        {
                            // Events are off during Undo so that the cell values Undo puts back
                            // are not tracked as new edits.
                            this._ExcelWorksheet.Application.EnableEvents = false;//BUG#745.visual grid major value data loss.  AddIn was tracking corrupted rows because the entry/cell update events were being fired while toggling values with an undo.
                            this._ExcelWorksheet.Application.Undo();
                            //after selection change, the non-editing values are saved and for blanks the next undo doesn't fire the selection change,
                            //so this moves the skip cell edit change up the stack, but only for the first column after the range in the first row or when all rows are selected.
                            if ((CellIsInFirstColumnNextToRange(columnsChanged, nRowNumber) && nRowNumber == 1) || target.Rows.Count == this._ExcelWorksheet.Application.Rows.Count)
                            {
                                this._ExcelWorksheet.Application.Undo();
                            }
                        }
                        catch (Exception)
                        {
                            //for non-editable columns this will except because you can't commit the change and not have an undo occur afterwards since the Excel wouldn't 
                            //normally register the difference. There is another mechanism in the software to save the original value.
                            //go ahead and do nothing here
                        }
                        // Reached whether Undo succeeded or failed, so events never stay turned off.
                        this._ExcelWorksheet.Application.EnableEvents = true;
                        _SkipCellEditChange = false; //Turning protect back on if the user edits non editable values.
                    }//user entered non editable column value undo it
                    else
                    {   //user is showing to be editing in the dataset, but which might not exist yet BUG#541.
                        // A change to an entire column that lands inside the data area is undone
                        // without being recorded.
                        if (target.Rows.Count == this._ExcelWorksheet.Application.Rows.Count)
                        {
                            this._ExcelWorksheet.Application.EnableEvents = false;
                            this._ExcelWorksheet.Application.Undo();
                            this._ExcelWorksheet.Application.EnableEvents = true;
                        }
                    }
                } //not in edit range changes
            }// else not deleted rows
        }

        private bool LastUpdateRowIsNowBlankFromARowDeleted()
        {   //This logic only applies the situation where if the user had a record that was being edited and then
            //deleted it from the spreadsheet.  The edit range is then shifted up which would
            //confuse the system into thinking that the user was trying to add a new row when actually
            //they just deleted it, so the way to check for this is to see if the last edit row is empty in the 
            //Excel worksheet control, but is not empty here in this software which means that the user deleted a row.
            bool rowDeleted = false;
            // With the insert row at 2 there are no data rows above it, so no row can have been
            // deleted.
            if (this.InsertRowNumber > 2)
            {
                int lastUpdateRowNumber = this.InsertRowNumber - 1;
                Excel.Range lastUpdateRange = this._ExcelWorksheet.Range[this._ExcelWorksheet.Cells[lastUpdateRowNumber, 1], this._ExcelWorksheet.Cells[lastUpdateRowNumber, this.LastColumnNumber]];
                bool foundATextValue = false;
                foreach (Excel.Range cell in lastUpdateRange.Cells)
                {
                    if (cell.Text != "")
                    {
                        foundATextValue = true;
                        break;
                    }
                }
                if (!foundATextValue)
                {
                    rowDeleted = true;//last update row is blank, but its not selected so the user must have just typed into a different cell on the same line.                    
                }
            }
            return rowDeleted;
        }
        public void ResetAllTableInformation(ref string sErrorMessage)
        {
            _DataAccess.GetTableColumnAndRowInformation(this._odcFileSelectedInThisSheet, ref this._SourceTableSchema ,ref sErrorMessage);
            _DataAccess.CreateSQLStatments(this._SourceTableSchema);
            this._LastColumnIndex = this._DataAccess.ColumnCount;
            // Same layout rule as when the connection is first opened: heading row, then RowCount
            // data rows, then the insert row.
            this._LastRowIndex = this._DataAccess.RowCount + 1 + 1;
            this.ClearSQLTableChangeStatements();
        }

        public bool DataStoreRowExists(int nRowNumber)
        {   //is there a dataStoreRow for this row?
            return this._DataStoreRowManager.DataStoreRowExists(nRowNumber);
        }

        public bool RowIsCurrentlyBeingModified(int rowNumber)
        {
            return this._DataStoreRowManager.DataStoreRowIsCurrent(rowNumber);
        }

        public bool CurrentRowIsNew()
        {   //if the current row doesn't have any original values then it must be new
            //this is needed to recognized the situation where the user typed a command and then
            //committed the value and then backed up to that row and changed a command without leaving. 
            bool currentDataStoreOriginalValuesAreEmpty = false;
            // A row counts as new until it holds one original value for every schema column; a row
            // with some values filled in still counts as new and gets all of its values captured
            // again.
            if (this._DataStoreRowManager.CurrentDataStoreRow.OriginalValuesCount != this._SourceTableSchema.ColumnCount)
            {
                currentDataStoreOriginalValuesAreEmpty = true;
            }
            return currentDataStoreOriginalValuesAreEmpty;
        }

        public void SaveDataChangeIfNeeded(int nRowNumber)
        {
            if (!this._DataStoreRowManager.DataStoreRowIsCurrent(nRowNumber))
            {   //the user might have went to another row so save the change to the sql statement if its an insert
                 SaveCurrentRowDataChangeIfNeeded();
            }
        }

        public void SaveCurrentRowDataChangeIfNeeded()
        {
            // Saving clears the change type to None, so calling this twice for the same row adds
            // only one statement.
            if (this._DataStoreRowManager.CurrentDataStoreRowExists() && this._DataStoreRowManager.CurrentDataStoreRow.RowChangeType != RowModificationType.None)
            {
                if (this._DataStoreRowManager.CurrentDataStoreRow.RowChangeType == RowModificationType.Insert)
                {   //the insert row must make sure to advance before control leaves the row that needs to be saved
                    this.AdvanceInsertRowIfNeeded(this._DataStoreRowManager.CurrentDataStoreRow.RowNumber);
                }
                this.SaveDataChangeToSQLStatementList(this._DataStoreRowManager.CurrentDataStoreRow);//Makes NoChange type clear
            }
        }

        public void SetCurrentExcelRow(int nRowNumber)
        {           
            if (!this._DataStoreRowManager.DataStoreRowIsCurrent(nRowNumber))
            {//New row preparation                
                this._DataStoreRowManager.SetCurrentDataStoreRow(nRowNumber);
            }
        }

        public void SetOriginalValue(int columnOrdinal, string value)
        {   //gets it to the data store object
            this._DataStoreRowManager.SetCurrentRowOriginalValue(columnOrdinal, value);
        }

        public DataStoreRow GetDataStoreRow(int nRowNumber)
        {
            return this._DataStoreRowManager.GetDataStoreRow(nRowNumber);
        }

        public void DataStoreRowForDeleteRow(int rowNumber, List<string> rowValues)
        {
            DataStoreRow dataStoreRow = this._DataStoreRowManager.GetNewDataStoreRow(rowNumber);
            dataStoreRow.RowChangeType = RowModificationType.Delete;
            foreach (string value in rowValues)
            {
                dataStoreRow.AddOriginalValue(value);
            }
            AddDeleteRowToChangeList(dataStoreRow);
        }


        public void AddDeletedRowToStoreChanges(int deletedRowNumber)
        {
            // The delete is built from the row's stored original values; a row that has no full
            // set of originals adds no delete statement.
            DataStoreRow dataStoreRow = this._DataStoreRowManager.GetDataStoreRow(deletedRowNumber);
            dataStoreRow.RowChangeType = RowModificationType.Delete;
            AddDeleteRowToChangeList(dataStoreRow);
        }

        public void AddCurrentRowAsDeleteToStoredChanges()
        {
            this._DataStoreRowManager.CurrentDataStoreRow.RowChangeType = RowModificationType.Delete;
            //no point in removing from grid remembering data values or updating row estimate, because the SQL execute row results will be recorded which is all thats really important when the user commits the change.             
            AddDeleteRowToChangeList(_DataStoreRowManager.CurrentDataStoreRow);
            
        }

        private void AddDeleteRowToChangeList(DataStoreRow deleteDataStoreRow)
        {         
            deleteDataStoreRow.RowChangeType = RowModificationType.Delete;
            this.SaveDataChangeToSQLStatementList(deleteDataStoreRow);
        }

        public void RemoveDataStoreRowAndUpdateRowNumbers(int rowNumber)
        {
            _DataStoreRowManager.RemoveDataStoreRow(rowNumber);
            _DataStoreRowManager.UpdateStoredRowsFromRowDelete(rowNumber);

            //Decrease number in the insert row based on the removal of the current row number
            _LastRowIndex--;
            Excel.Worksheet ws = Globals.ThisAddIn.Application.ActiveSheet;
            Excel.Range backBorderRange = ws.Range[ws.Cells[(_LastRowIndex + 1), 1], ws.Cells[(_LastRowIndex + 1), _LastColumnIndex]];
            backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlLineStyleNone;//noBackBorderRange
            backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
            Excel.Range insertBorderRange = ws.Range[ws.Cells[this._LastRowIndex, 1], ws.Cells[(_LastRowIndex), _LastColumnIndex]];
            insertBorderRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
            insertBorderRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlMedium;
            insertBorderRange.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlContinuous;
            insertBorderRange.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlMedium;
        }

        public void RecordNewValueFromExcel(int columnNumber, string changedValue, RowModificationType rowChangeType)
        {            
            this._DataStoreRowManager.RecordNewValueInCurrentDataStoreRow(columnNumber, changedValue, rowChangeType);
        }

        public bool ColumnValueFromExcelChanged(int columnNumber, string newColumnValue)
        {
            return _DataStoreRowManager.NewColumnValueIsDifferentThenHoldValue(columnNumber, newColumnValue);
        }

        private void SaveDataChangeToSQLStatementList(DataStoreRow dataStoreRowToSave)
        {
            if (dataStoreRowToSave.RowChangeType != RowModificationType.None)
            {
                // IDs begin at 1 and only go up until the list is cleared, so an ID found in the
                // messages table matches at most one change in the list.
                SQLTableChange sqlTableChange = new SQLTableChange(++this._PreviousSQLTableChangeIDNumber);
                sqlTableChange.RowModType = dataStoreRowToSave.RowChangeType;
                System.Text.StringBuilder rowAffectedDescription = new System.Text.StringBuilder();
                bool firstValue = true;
                switch (sqlTableChange.RowModType)
                {
                    case RowModificationType.Update:
                        // An update is built only when every column has an original value, because
                        // the WHERE clause matches the row on all columns; otherwise the change is
                        // dropped without notice.
                        if (dataStoreRowToSave.OriginalValuesCount == this._SourceTableSchema.ColumnCount)
                        {
                            string updateColumns = "";
                            int updateColumnsCount = 0;
                            rowAffectedDescription.Append("(");
                            firstValue = true;
                            for (int columnNumber = 1; columnNumber <= dataStoreRowToSave.NewValuesCount; columnNumber++)
                            {
                                ColumnInSheet column = _SourceTableSchema.GetColumn(columnNumber);
                                NewCellValue newValue = dataStoreRowToSave.GetNewValue(columnNumber);                                
                                if (newValue.ValueHasChanged)
                                {
                                    // Positional ? markers are used because OLE DB binds
                                    // parameters by their order, not by their names. The SET
                                    // parameters are added first, then the WHERE parameters,
                                    // matching their order in the statement text.
                                    updateColumns += column.ColumnName + "=?, ";
                                    if (!firstValue)
                                    {
                                        rowAffectedDescription.Append(", ");
                                    }
                                    firstValue = false;
                                    rowAffectedDescription.Append(column.ColumnName);
                                    rowAffectedDescription.Append("=");
                                    // An empty new value is sent as NULL for columns that are not
                                    // strings, and as an empty string for string columns.
                                    if (newValue.ToString().Length == 0 && !column.ColumnIsString())
                                    {
                                        sqlTableChange.AddModifyParameter("@" + column.ColumnName, DBNull.Value, AddInUtilities.GetOleDbTypeFromAnsiSQLType(column.ColumnANSIDataType));
                                        rowAffectedDescription.Append("<null>");
                                    }
                                    else
                                    {
                                        sqlTableChange.AddModifyParameter("@" + column.ColumnName, newValue.Value(), AddInUtilities.GetOleDbTypeFromAnsiSQLType(column.ColumnANSIDataType));
                                        rowAffectedDescription.Append(newValue.Value());
                                    }
                                    updateColumnsCount++;
                                }
                            }//for each value in the list
                            rowAffectedDescription.Append(")   Row Changed: ");//BUG#850 \n"); Going back to one line per command instead of multi-line.
                            sqlTableChange.UpdateColumnsInModifyParameterListCount = updateColumnsCount;
                            // The trailing comma and space are stripped from the SET list, for
                            // example "A=?, B=?, " becomes "A=?, B=?".
                            if (updateColumns.Length > 1)
                            {   //Strip off the ending ", " from the last column name and value that was added because it was unknown the number of columns
                                updateColumns = updateColumns.Substring(0, updateColumns.Length - 2);
                            }
                            //no need to check the row number against CurrentRowNumber = 0 this is for updates not insert
                            firstValue = true;
                            string whereClause = "WHERE ";
                            for (int columnNumber = 1; columnNumber <= dataStoreRowToSave.OriginalValuesCount; columnNumber++)
                            {
                                ColumnInSheet column = this._SourceTableSchema.GetColumn(columnNumber);
                                string parmName = "@" + column.ColumnName;
                                object columnValue = dataStoreRowToSave.GetOriginalValue(columnNumber);
                                if (!firstValue)
                                {
                                    rowAffectedDescription.Append(", ");
                                }
                                firstValue = false;
                                // Empty original values become IS NULL tests and add no parameter,
                                // so the WHERE parameters line up only with the "=?" markers. For
                                // strings, both NULL and '' are matched, because an empty cell
                                // could have come from either.
                                if (columnValue.ToString().Length == 0)
                                {
                                    if (column.ColumnIsString())
                                    {
                                        whereClause += "(" + column.ColumnName + " IS NULL OR " + column.ColumnName + "='')";
                                        // An AND is added after every column except the last in
                                        // the schema, which means the WHERE clause is only well
                                        // formed when the original value count matches the schema
                                        // column count.
                                        if (columnNumber < this._SourceTableSchema.ColumnCount) { whereClause += " AND "; }
                                        rowAffectedDescription.Append("''");
                                    }
                                    else
                                    {
                                        whereClause += column.ColumnName + " IS NULL";
                                        if (columnNumber < this._SourceTableSchema.ColumnCount) { whereClause += " AND "; }
                                        rowAffectedDescription.Append("<null>");
                                    }
                                }
                                else
                                {
                                    whereClause += column.ColumnName + "=?";
                                    if (columnNumber < this._SourceTableSchema.ColumnCount) { whereClause += " AND "; }
                                    rowAffectedDescription.Append(columnValue);
                                    sqlTableChange.AddSelectParameter(parmName, columnValue, AddInUtilities.GetOleDbTypeFromAnsiSQLType(column.ColumnANSIDataType));
                                    // The same WHERE values are added both to the select statement
                                    // and to the modify statement, so each one carries its own
                                    // full parameter set.
                                    sqlTableChange.AddModifyParameter(parmName, columnValue, AddInUtilities.GetOleDbTypeFromAnsiSQLType(column.ColumnANSIDataType));
                                }
                            }//where clause column loop
                            sqlTableChange.SQLModifyStatement = this._DataAccess.SQLUpdateTablePreStatement + updateColumns + " " + whereClause;
                            sqlTableChange.SQLSelectStatement = this._DataAccess.SQLSelectRowPreStatement + whereClause;
                            sqlTableChange.RowAffectedDescription = rowAffectedDescription.ToString();
                            rowAffectedDescription.Clear();
                            this._SQLStatementsToExecute.Add(sqlTableChange);

                            // The new values become the originals so that a later edit on the same
                            // row is matched against the row as it will be after this update.
                            for (int columnNumber = 1; columnNumber <= dataStoreRowToSave.NewValuesCount; columnNumber++)
                            {   //save the newvalue into the originalValue for recording in the history so the user doesn't have to leave
                                //the row to save it without an error.
                                NewCellValue newValue = dataStoreRowToSave.GetNewValue(columnNumber);
                                if (newValue.ValueHasChanged)
                                {   //copy the new values to the original values and clear the new values
                                    dataStoreRowToSave.SetOriginalValue(columnNumber, newValue.ToString());
                                }
                                newValue.Clear();
                            }
                            dataStoreRowToSave.RowChangeType = RowModificationType.None;
                        }//original column count = source table schema ColumnCount
                        break;
                    case RowModificationType.Insert:
                        sqlTableChange.SQLModifyStatement = this._DataAccess.SQLInsertTableStatement;
                        firstValue = true;
                        for (int columnNumber = 1; columnNumber <= dataStoreRowToSave.NewValuesCount; columnNumber++)
                        {
                            NewCellValue newValue = dataStoreRowToSave.GetNewValue(columnNumber);//if this is from an insert, it doesn't have the originalValue set to be the same.
                            ColumnInSheet column = this._SourceTableSchema.GetColumn(columnNumber);
                            if (!firstValue)
                            {
                                rowAffectedDescription.Append(", ");
                            }
                            firstValue = false;
                            // An empty insert value is sent as '' for strings and as NULL for
                            // other types.
                            if (newValue.ToString().Length == 0)
                            {
                                if (column.ColumnIsString())
                                {   //make sure at least '' is the value passed in into the param so the insert works....
                                    sqlTableChange.AddModifyParameter("@" + column.ColumnName, newValue.Value(), AddInUtilities.GetOleDbTypeFromAnsiSQLType(column.ColumnANSIDataType));
                                    rowAffectedDescription.Append("''");
                                }
                                else
                                {
                                    sqlTableChange.AddModifyParameter("@" + column.ColumnName, DBNull.Value, AddInUtilities.GetOleDbTypeFromAnsiSQLType(column.ColumnANSIDataType));
                                    rowAffectedDescription.Append("<null>");
                                }
                            }
                            else
                            {
                                sqlTableChange.AddModifyParameter("@" + column.ColumnName, newValue.Value(), AddInUtilities.GetOleDbTypeFromAnsiSQLType(column.ColumnANSIDataType));
                                rowAffectedDescription.Append(newValue.Value());
                            }
                        }//for each column in row
                        sqlTableChange.RowAffectedDescription = rowAffectedDescription.ToString();
                        rowAffectedDescription.Clear();
                        this._SQLStatementsToExecute.Add(sqlTableChange);
                        // After the insert, the values just sent become the row's originals, so
                        // later edits to this row become updates that match it.
                        dataStoreRowToSave.CopyAllNewValuesToOriginalValues();
                        dataStoreRowToSave.RowChangeType = RowModificationType.None;
                        break;
                    case RowModificationType.Delete:
                        if (dataStoreRowToSave.OriginalValuesCount == this._SourceTableSchema.ColumnCount)
                        {
                            firstValue = true;
                            string whereClause = "WHERE ";
                            for (int columnNumber = 1; columnNumber <= dataStoreRowToSave.OriginalValuesCount; columnNumber++)
                            {
                                ColumnInSheet column = this._SourceTableSchema.GetColumn(columnNumber);
                                if (!firstValue)
                                {
                                    rowAffectedDescription.Append(", ");
                                }
                                firstValue = false;
                                string parmName = "@" + column.ColumnName;
                                object columnValue = dataStoreRowToSave.GetOriginalValue(columnNumber);
                                if (columnValue.ToString().Length == 0)
                                {
                                    if (column.ColumnIsString())
                                    {
                                        whereClause += "(" + column.ColumnName + " IS NULL OR " + column.ColumnName + "='')";
                                        if (columnNumber < this._SourceTableSchema.ColumnCount) { whereClause += " AND "; }
                                        rowAffectedDescription.Append("''");
                                    }
                                    else
                                    {
                                        whereClause += column.ColumnName + " IS NULL";
                                        if (columnNumber < this._SourceTableSchema.ColumnCount) { whereClause += " AND "; }
                                        rowAffectedDescription.Append("<null>");
                                    }
                                }
                                else
                                {
                                    whereClause += column.ColumnName + "=?";
                                    if (columnNumber < this._SourceTableSchema.ColumnCount) { whereClause += " AND "; }
                                    rowAffectedDescription.Append(columnValue);
                                    sqlTableChange.AddSelectParameter(parmName, columnValue, AddInUtilities.GetOleDbTypeFromAnsiSQLType(column.ColumnANSIDataType));
                                    sqlTableChange.AddModifyParameter(parmName, columnValue, AddInUtilities.GetOleDbTypeFromAnsiSQLType(column.ColumnANSIDataType));
                                }
                            }
                            sqlTableChange.SQLModifyStatement = this._DataAccess.SQLDeleteRowPreStatement + whereClause;
                            sqlTableChange.SQLSelectStatement = this._DataAccess.SQLSelectRowPreStatement + whereClause;
                            sqlTableChange.RowAffectedDescription = rowAffectedDescription.ToString();
                            rowAffectedDescription.Clear();
                            this._SQLStatementsToExecute.Add(sqlTableChange);
                            //leave the dataStoreRow alone since we may want to undo and get the data back again.
                        }
                        break;
                    default:
                        break;
                }//switch
            }//not a no change
        }

        public bool SendSQLChangeToDatabase(int sqlTableChangeIDNumber, ref string changeResult, ref string errorMessage)
        {
            bool databaseChangedSuccessfully = false;
            // A fresh change is used as the not-found marker; the test below assumes its ID is
            // negative when the ID is not set.
            SQLTableChange sqlTableChangeToExecute = new SQLTableChange();
            foreach (SQLTableChange sqlTableChange in this._SQLStatementsToExecute)
            {
                if (sqlTableChange.SQLTableChangeID == sqlTableChangeIDNumber)
                {
                    sqlTableChangeToExecute = sqlTableChange;
                    break;
                }
            }
            if (sqlTableChangeToExecute.SQLTableChangeID > -1)
            {
                changeResult = "Success.";
                errorMessage = "";
                switch (sqlTableChangeToExecute.RowModType)
                {
                    case RowModificationType.Update:
                        if (this._DataAccess.UpdateRowInDatabase(sqlTableChangeToExecute, ref errorMessage))
                        {
                            databaseChangedSuccessfully = true;
                        }
                        break;
                    case RowModificationType.Insert:
                        if (this._DataAccess.InsertRowIntoDatabase(sqlTableChangeToExecute, ref errorMessage))
                        {
                            databaseChangedSuccessfully = true;
                        }
                        break;
                    case RowModificationType.Delete:
                        if (this._DataAccess.DeleteRowInDatabase(sqlTableChangeToExecute, ref errorMessage))
                        {
                            databaseChangedSuccessfully = true;
                        }
                        break;
                } //switch
                // Any change type not handled above also ends up reported as failed.
                if (!databaseChangedSuccessfully)
                {
                    changeResult = "Failed.";
                }
            }
            else 
            {
                changeResult = "Change not correctly recorded. Skip and add again if possible.";
            }
            return databaseChangedSuccessfully;
        }

        public void StartTransaction()
        {
            this._DataAccess.BeginTransaction();
        }

        public void CommitTransaction()
        {
            this._DataAccess.CommitTransaction();
        }

        public void RollbackTransaction()
        {
            this._DataAccess.RollbackTransaction();
        }

        public void ClearSQLTableChangeStatements()
        {
            // The data store and the ID counter are reset together with the statement list, so no
            // leftover row can refer to a change that has been cleared.
            this._SQLStatementsToExecute.Clear();
            this._DataStoreRowManager.Clear();
            this._PreviousSQLTableChangeIDNumber = 0;
        }

        public bool CellInEditRange(int nColumnNumber, int nRowNumber)
        {
            bool cellinEditRange = false;
            // Row 1 is the heading row; the edit area runs from row 2 through the insert row and
            // from column 1 through the last table column.
            if ((nRowNumber > 1) && (nColumnNumber <= this._LastColumnIndex) && (nRowNumber <= this._LastRowIndex))
            {   //This is the area we want to check for changes
                cellinEditRange = true;
            }
            return cellinEditRange;
        }

        public bool CellsRangeCanBeCheckedForEdit(Excel.Range rangeOfCellsToCheck)
        {
            bool allCellsAreValidForEdit = false;
            // A change to an entire column is never checked as an edit.
            if (rangeOfCellsToCheck.Rows.Count < this._ExcelWorksheet.Application.Rows.Count)
            {//only entire row selections are valid
                foreach (Excel.Range excelRow in rangeOfCellsToCheck.Rows)
                {
                    foreach (Excel.Range excelCell in excelRow.Cells)
                    {
                        // Only the first cell of each row is tested, so a range is valid once one
                        // row's first cell falls inside the edit area.
                        if (!CellInEditRange(excelCell.Column, excelRow.Row))
                        {
                            break;
                        }
                        allCellsAreValidForEdit = true;
                        break;
                    }
                    if (allCellsAreValidForEdit)
                    {
                        break;
                    }
                }
            }
            return allCellsAreValidForEdit;
        }

        public bool CellIsInFirstColumnNextToRange(int columnNumber, int rowNumber)
        {
            bool cellIsNextToTable = false;
            // This is the column just right of the table, at or above the insert row.
            if ((columnNumber == this._LastColumnIndex + 1) && (rowNumber <= this._LastRowIndex))
            {   //This is the area we want to check for changes
                cellIsNextToTable = true;
            }
            return cellIsNextToTable;
        }

        public bool RowIsForInsertValues(int nRowNumber)
        {
            bool isForInsertValues = false;
            if (nRowNumber == this.InsertRowNumber)
            {   //CMO-1081: if this is now one greater then the lastindex, then the SQL Table has acutall grown and we
                //need to have the table adjusted and the next inserted row needs to be the next row in Excel.
                isForInsertValues = true;
            }
            return isForInsertValues;
        }
        
        public void AdvanceInsertRowIfNeeded(int nCurrentRowNumber)
        {   //make the insert row grow so there is always a blank row here.
            //CMO-1081: Handle updating the Insert Row more correctly because it is not properly set to the new current row.
            //CMO-1081: when the table is empty the insert row is still 2 even though it should be 3
            if (nCurrentRowNumber == _LastRowIndex)
            {
                this.UnProtectAndUnLockCells(this._ExcelWorksheet);

                // The insert row moves down by one, so the row just filled becomes the last data
                // row and a fresh blank insert row follows it.
                this._LastRowIndex++;
                Excel.Worksheet ws = Globals.ThisAddIn.Application.ActiveSheet;

                Excel.Range noBackBorderRange = this._ExcelWorksheet.Range[this._ExcelWorksheet.Cells[(_LastRowIndex - 1), 1], this._ExcelWorksheet.Cells[(_LastRowIndex - 1), _LastColumnIndex]];
                noBackBorderRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
                noBackBorderRange.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
                
                Excel.Range backBorderRange = ws.Range[ws.Cells[this._LastRowIndex, 1], ws.Cells[this._LastRowIndex, _LastColumnIndex]];
                backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
                backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlMedium;
                backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlContinuous;
                backBorderRange.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlMedium;
                // Protection is applied again with the new insert row so that the row just below
                // the new data row can still be edited.
                this.ProtectAndLockCells(this._ExcelWorksheet, this.InsertRowNumber);
            }
        }

        public void RemoveSQLChangeStatement(int sqlTableChangeIDNumber)
        {
            for (int i = 0; i < this._SQLStatementsToExecute.Count; i++)
            {
                SQLTableChange sqlTableChangeToRemove = this._SQLStatementsToExecute[i];
                if (sqlTableChangeToRemove.SQLTableChangeID == sqlTableChangeIDNumber)
                {
                    this._SQLStatementsToExecute.Remove(sqlTableChangeToRemove);
                    break;
                }
            } // end for each
        }

        public void GetChangeDescriptions(DataTable messagesDataTable)
        {
            int columnDescriptorSequenceNumber = 1;
            DataRow dataRow;            
            foreach (SQLTableChange sqlTableChange in this._SQLStatementsToExecute)
            {
                dataRow = messagesDataTable.NewRow();

                dataRow["ChangeOrder"] = columnDescriptorSequenceNumber;
                columnDescriptorSequenceNumber++;

                dataRow["SQLModType"] = sqlTableChange.RowModTypeDescription;
                dataRow["ChangeResult"] = "";
                dataRow["RowAffected"] = sqlTableChange.RowAffectedDescription;
                dataRow["Skip"] = false;
                dataRow["ErrorMessage"] = "";
                dataRow["SQLTableChangeID"] = sqlTableChange.SQLTableChangeID;
                dataRow["ChangeHasBeenCommitted"] = false;
                messagesDataTable.Rows.Add(dataRow);
            }
        }

        public SQLType ColumnANSIDataType(int columnIndex)
        {
            return this._SourceTableSchema.ColumnANSIDataType(columnIndex);
        }

        public void ProtectAndLockCells(Excel.Worksheet ws, int insertRow)
        {   
            ws.Protect("SHEET_PROTECTION_KEY_PLACEHOLDER", false, true,
                    true, true, true, true,
                    false, false, false, false, false, true, false, false, false);
            // Every cell is locked first, and then only rows 2 through the insert row are
            // unlocked, which keeps the heading row and everything below the insert row read-only.
            ws.Range[ws.Cells[1, 1], ws.Cells[ws.Application.Rows.Count, ws.Application.Columns.Count]].Locked = true;
            // The unlocked block covers all worksheet columns, not only the table columns; typing
            // to the right of the table is undone in the change handler instead.
            ws.Range[ws.Cells[2, 1], ws.Cells[insertRow, ws.Application.Columns.Count]].Locked = false;
        }

        public void UnProtectAndUnLockCells(Excel.Worksheet ws)
        {   
            // Callers have to unprotect before changing borders or deleting rows, because Excel
            // rejects those changes on a protected sheet.
            ws.Unprotect("SHEET_PROTECTION_KEY_PLACEHOLDER");
            ws.Range[ws.Cells[1, 1], ws.Cells[ws.Application.Rows.Count, ws.Application.Columns.Count]].Locked = false;
        }

        public string ExcelWorksheetName
        {
            get { return this._ExcelWorksheet.Name; }
        }
        public int ColumnsInEditCount //Used for BUG#668 and BUG#676
        {
            get { return this._SourceTableSchema.ColumnCount; }
        }

        public int RowsInUsedRange
        {
            // The last data row sits one above the insert row, so with the insert row at 12 this
            // returns 11.
            get { return _LastRowIndex - 1; }
        }

        /// <summary>
        /// The insert row number and _LastRowIndex are the same value; every insert, delete and
        /// border move goes through _LastRowIndex.
        /// </summary>
        public int InsertRowNumber { get { return _LastRowIndex; } }
        public int LastColumnNumber { get { return _LastColumnIndex; } }
        public SourceTableSchema CurrentSourceTableSchema { get { return _SourceTableSchema; } }
        public DataAccess WorkSheetDataAccess { get { return _DataAccess; } }
        public string WorksheetODCFriendlyName { get { return _WorksheetODCFriendlyName; } }
        public string WorksheetODCFullName { get { return _WorksheetODCFileName; } }
        public bool WorksheetConnectionInSavedList
        { 
            get { return _WorksheetConnectionInSavedList; } 
            set { _WorksheetConnectionInSavedList = value; }
        }
        public bool WorkSheetHasUncommittedChanges()
        {
            bool uncommittedChangesExist = false;
            if (this._SQLStatementsToExecute.Count > 0)
            {
                uncommittedChangesExist = true;
            }
            return uncommittedChangesExist;
        }
    }// class worksheet
}
