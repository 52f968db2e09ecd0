/*
 * Keeps each column's name and ANSI type in a dictionary keyed by its ordinal, so lookups go by
 * ordinal rather than by position.
 */
using System.Collections.Generic;

namespace ObmeVex.Classes
{
    /// <summary>
    /// The columns of the table being edited, by their 1-based ordinal in the sheet.
    /// </summary>
    public class SourceTableSchema
    {
        private Dictionary<int, ColumnInSheet> _Columns = new Dictionary<int, ColumnInSheet>();

        public int ColumnCount
        {
            get { return _Columns.Count; }
        }

        public void Clear()
        {
            _Columns.Clear();
        }

        public void AddColumn(int columnOrdinal, string columnName, int ansiSQLDataType)
        {
            // Assigning through the indexer replaces a column already at that ordinal instead of
            // throwing.
            _Columns[columnOrdinal] = new ColumnInSheet(columnName, ansiSQLDataType);
        }

        public ColumnInSheet GetColumn(int columnOrdinal)
        {
            // An ordinal that was never added throws KeyNotFoundException.
            return _Columns[columnOrdinal];
        }

        public AddInUtilities.SQLType ColumnANSIDataType(int columnOrdinal)
        {
            return GetColumn(columnOrdinal).ColumnANSIDataType;
        }
    }
}
