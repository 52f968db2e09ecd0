/*
 * Describes one sheet column by its name and SQL type code, and tells whether that type counts as
 * text.
 */
using ObmeVex.Classes;

namespace ObmeVex.Classes
{
    public class ColumnInSheet
    {
        private string _columnName = "";
        public string ColumnName
        {
            get { return _columnName; }
        }

        private AddInUtilities.SQLType _ansiSQLDataType;
        public AddInUtilities.SQLType ColumnANSIDataType
        {
            get { return _ansiSQLDataType; }
        }

        /// <summary>
        /// The int is cast straight to SQLType. In the default unchecked context that cast does not
        /// throw, so an unlisted code such as 999 is kept as it is rather than turned into
        /// SQL_UNKNOWN_TYPE.
        /// </summary>
        public ColumnInSheet(string columnName, int ansiSQLDataType)
        {
            _columnName = columnName;
            try
            {
                _ansiSQLDataType = (AddInUtilities.SQLType)ansiSQLDataType;
            }
            catch 
            {
                _ansiSQLDataType = AddInUtilities.SQLType.SQL_UNKNOWN_TYPE;   
            }
        }

        /// <summary>
        /// Leaves the name empty and the type at its default 0, which is SQL_UNKNOWN_TYPE, so
        /// ColumnIsString returns false.
        /// </summary>
        public ColumnInSheet()
        {

        }

        /// <summary>
        /// Seven codes count as text, SQL_CLOB among them; the SQL_UNICODE_ codes 95 to 97 are not
        /// in the list and return false.
        /// </summary>
        public bool ColumnIsString()
        {
            bool returnValue = false;
            if (_ansiSQLDataType == AddInUtilities.SQLType.SQL_CHAR ||
                _ansiSQLDataType == AddInUtilities.SQLType.SQL_CLOB ||
                _ansiSQLDataType == AddInUtilities.SQLType.SQL_LONGVARCHAR ||
                _ansiSQLDataType == AddInUtilities.SQLType.SQL_VARCHAR ||
                _ansiSQLDataType == AddInUtilities.SQLType.SQL_WCHAR ||
                _ansiSQLDataType == AddInUtilities.SQLType.SQL_WLONGVARCHAR ||
                _ansiSQLDataType == AddInUtilities.SQLType.SQL_WVARCHAR)
            {
                returnValue = true;
            }
            return returnValue;
        }
    }
}
