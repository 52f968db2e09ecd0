#region Using Directives

using System.Collections.Generic;
using System.Windows.Forms;
using ObmeVex.Classes;
#endregion

namespace ObmeVex.Classes
{
        /// <summary>
        /// Keeps one DataStoreRow per row number and tracks which of them is current; the current
        /// row is the same object that is stored in the dictionary, so changes made through it show
        /// up in the stored row.
        /// </summary>
        public class DataStoreRowManager
        {
            private DataStoreRow _CurrentDataStoreRow = null;
            public DataStoreRow CurrentDataStoreRow
            {
                get { return _CurrentDataStoreRow; }
            }

            /// <summary>
            /// Keyed by row number, and each key matches its row's RowNumber;
            /// UpdateStoredRowsFromRowDelete keeps the two in step when keys shift.
            /// </summary>
            private Dictionary<int, DataStoreRow> _DataStoreRows = new Dictionary<int, DataStoreRow>();

            public DataStoreRowManager()
            {
            }

            public bool DataStoreRowExists(int rowNumber)
            {
                bool rowExists = false;

                if (_DataStoreRows.ContainsKey(rowNumber))
                {
                    rowExists = true;
                }

                return rowExists;
            }

            /// <summary>
            /// When the number is not stored, this returns a new row that is not added to the
            /// dictionary, so changes to it are not kept.
            /// </summary>
            public DataStoreRow GetDataStoreRow(int rowNumber)
            {
                DataStoreRow foundDataStoreRow = new DataStoreRow(rowNumber);

                if (_DataStoreRows.ContainsKey(rowNumber))
                {
                    foundDataStoreRow = _DataStoreRows[rowNumber];
                }

                return foundDataStoreRow;
            }

            /// <summary>
            /// The row is never stored here; only SetCurrentDataStoreRow adds rows to the
            /// dictionary.
            /// </summary>
            public DataStoreRow GetNewDataStoreRow(int rowNumber)
            {
                DataStoreRow newDataStoreRow = new DataStoreRow(rowNumber);

                return newDataStoreRow;
            }

            /// <summary>
            /// Needs a current row: with none set, the call on _CurrentDataStoreRow throws a
            /// NullReferenceException.
            /// </summary>
            public void RecordNewValueInCurrentDataStoreRow(int columnNumber, string changedValue, AddInUtilities.RowModificationType rowChangeType)
            {
                _CurrentDataStoreRow.RecordChangedValue(columnNumber, changedValue, rowChangeType);
            }

            public bool DataStoreRowIsCurrent(int nRowNumber)
            {
                bool rowIsCurrent = false;

                if (_CurrentDataStoreRow != null)
                {
                    if (_CurrentDataStoreRow.RowNumber == nRowNumber)
                    {
                        rowIsCurrent = true;
                    }
                }

                return rowIsCurrent;
            }

            public bool CurrentDataStoreRowExists()

            {
                bool currentRowExists = true;

                if (_CurrentDataStoreRow == null)
                {
                    currentRowExists = false;
                }

                return currentRowExists;
            }

            /// <summary>
            /// Makes the stored row current, or creates, stores and selects a new one, so after
            /// this call the current row is always in the dictionary.
            /// </summary>
            public void SetCurrentDataStoreRow(int nRowNumber)
            {
                if (DataStoreRowExists(nRowNumber))
                {
                    _CurrentDataStoreRow = GetDataStoreRow(nRowNumber);
                }
                else
                {
                    DataStoreRow newDataStoreRow = new DataStoreRow(nRowNumber);
                    _DataStoreRows.Add(newDataStoreRow.RowNumber, newDataStoreRow);
                    _CurrentDataStoreRow = newDataStoreRow;
                }
            }

            /// <summary>
            /// Needs a current row; the padding below lets the ordinal be set even when fewer
            /// original values are held.
            /// </summary>
            public void SetCurrentRowOriginalValue(int columnOrdinal, string value)
            {
                // Blanks are added only while the list is shorter than columnOrdinal; with 0 values
                // and columnOrdinal 3, three blanks are added before column 3 is set.
                while (columnOrdinal > _CurrentDataStoreRow.OriginalValuesCount)
                {
                    _CurrentDataStoreRow.AddOriginalValue("");
                }

                _CurrentDataStoreRow.SetOriginalValue(columnOrdinal, value);
            }

            /// <summary>
            /// Shifts every row numbered above the deleted one down by one; with rows 2, 5 and 7
            /// and 4 deleted, they become 2, 4 and 6.
            /// </summary>
            public void UpdateStoredRowsFromRowDelete(int deletedRowNumber)
            {
                // A copy is needed because the dictionary cannot be changed while it is being
                // enumerated.
                Dictionary<int, DataStoreRow> rowsToAdjust = new Dictionary<int, DataStoreRow>();

                foreach (KeyValuePair<int, DataStoreRow> pair in _DataStoreRows)
                {
                    if (pair.Key > deletedRowNumber)
                    {
                        rowsToAdjust.Add(pair.Key, pair.Value);
                    }

                }

                // All shifted keys are removed before any is re-added; with rows 5 and 6 and 4
                // deleted, re-adding 6 as 5 would otherwise meet the old key 5.
                foreach (KeyValuePair<int, DataStoreRow> pairToRemove in rowsToAdjust)
                {
                    _DataStoreRows.Remove(pairToRemove.Key);

                }

                foreach (KeyValuePair<int, DataStoreRow> pairToAdd in rowsToAdjust)
                {
                    int newRowNumber = pairToAdd.Key - 1;
                    // The current row, being the same object, gets its new number too.
                    pairToAdd.Value.RowNumber = newRowNumber;
                    _DataStoreRows.Add(pairToAdd.Value.RowNumber, pairToAdd.Value);
                }

            }

            /// <summary>
            /// Compares against the original value for the column, with a case-sensitive ordinal
            /// string comparison, so null and "" count as different.
            /// </summary>
            public bool NewColumnValueIsDifferentThenHoldValue(int columnNumber, string newColumnValue)
            {
                bool changedSinceStored = true;

                string holdValue = _CurrentDataStoreRow.GetOriginalValue(columnNumber);

                if (holdValue == newColumnValue)
                {
                    changedSinceStored = false;
                }

                return changedSinceStored;
            }

            /// <summary>
            /// The current row is dropped only when its number matches the removed one.
            /// </summary>
            public void RemoveDataStoreRow(int rowNumber)
            {
                _DataStoreRows.Remove(rowNumber);

                if (_CurrentDataStoreRow != null)
                {
                    if (_CurrentDataStoreRow.RowNumber == rowNumber)
                    {
                        _CurrentDataStoreRow = null;
                    }
                }
            }

            /// <summary>
            /// Only the reference is dropped; the row stays stored and can be made current again.
            /// </summary>
            public void RemoveCurrentDataStoreRow()
            {
                _CurrentDataStoreRow = null;
            }

            public void Clear()
            {
                _CurrentDataStoreRow = null;
                _DataStoreRows.Clear();
            }
        }
}
