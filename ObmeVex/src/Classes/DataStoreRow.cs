/*
 * Holds one grid row's original string values, a parallel list of NewCellValue entries and the
 * row's modification type. AddOriginalValue grows both lists together, so index i in each refers
 * to the same column, and the accessors take 1-based column numbers.
 * CopyAllNewValuesToOriginalValues replaces each original value with its new value's text and
 * clears the new value.
 */
using System.Collections.Generic;

namespace ObmeVex.Classes
{
    public class DataStoreRow
    {
        private int _RowNumber;
        public int RowNumber
        {
            get
            {
                return _RowNumber;
            }
            set
            {
                _RowNumber = value;
            }
        }

        private int _numberOfValues;

        private List <string> OriginalValues = new List<string>();
        private List<NewCellValue> NewValues = new List<NewCellValue>();

        private AddInUtilities.RowModificationType _RowChangeType;
        public AddInUtilities.RowModificationType RowChangeType
        {
            get
            {
                return _RowChangeType;
            }
            set
            {
                _RowChangeType = value;
            }
        }


        public int OriginalValuesCount
        {
            get
            {
                return this.OriginalValues.Count;
            }
        }

        public int NewValuesCount
        {
            get
            {
                return this.NewValues.Count;
            }
        }

        public DataStoreRow(int nRowNumber)
        {
            _numberOfValues = 0;
            _RowNumber = nRowNumber;
            _RowChangeType = AddInUtilities.RowModificationType.None;
        }

        public void AddOriginalValue(string originalValue)
        {
            OriginalValues.Add(originalValue);
            NewValues.Add(new NewCellValue());
            _numberOfValues++;
        }

        /// <summary>
        /// Unlike the getters, this does not adjust for 0: column 1 is index 0, and 0 is out of
        /// range.
        /// </summary>
        public void SetOriginalValue(int columnOrdinal, string value)
        {
            this.OriginalValues[columnOrdinal - 1] = value;
        }

        /// <summary>
        /// Columns are 1-based, but 0 also maps to index 0, so 0 and 1 address the same column.
        /// Each call overwrites the row's change type with the one passed.
        /// </summary>
        public void RecordChangedValue(int columnNumber, string changedValue, AddInUtilities.RowModificationType rowChangeType)
        {
            if (columnNumber > 0)
            {
                columnNumber--;
            }
            NewValues[columnNumber].SetNewValue(changedValue);
            _RowChangeType = rowChangeType;
        }

        public string GetOriginalValue(int columnNumber)
        {
            if (columnNumber > 0)
            {
                columnNumber--;
            }
            return OriginalValues[columnNumber];
        }

        public NewCellValue GetNewValue(int columnNumber)
        {
            if (columnNumber > 0)
            {
                columnNumber--;
            }

            return NewValues[columnNumber];
        }

        /// <summary>
        /// Runs from 1 to the count through the 1-based accessors, storing each new value's string
        /// form as the original and then clearing it.
        /// </summary>
        public void CopyAllNewValuesToOriginalValues()
        {
            for (int i = 1; i <= NewValues.Count; i++)
            {
                NewCellValue value = GetNewValue(i);
                SetOriginalValue(i, value.ToString());
                value.Clear();
            }
        }


    }
}
