/*
 * Collects one change as two SQL texts, each with an ordered parameter list. Callers append
 * parameters in the order their ? markers appear, through AddSelectParameter and
 * AddModifyParameter. Readers walk them back by index, from 0 up to SQLSelectParameterCount or
 * SQLModifyParameterCount. The ID is fixed when the object is made, and every other value can be
 * set at any time.
 */
using System.Collections.Generic;
using System.Data.OleDb;

namespace ObmeVex.Classes
{
    /// <summary>
    /// One recorded worksheet change: the statement that applies it, the statement that finds the
    /// row it touches, and the parameters of each in the order of their ? markers.
    /// </summary>
    public class SQLTableChange
    {
        /// <summary>
        /// Has no setter; only the constructors set it.
        /// </summary>
        private int _SQLTableChangeID;
        public int SQLTableChangeID
        {
            get { return _SQLTableChangeID; }
        }

        /// <summary>
        /// Stays None until a caller sets it.
        /// </summary>
        private AddInUtilities.RowModificationType _RowModType = AddInUtilities.RowModificationType.None;
        public AddInUtilities.RowModificationType RowModType
        {
            get { return _RowModType; }
            set { _RowModType = value; }
        }

        /// <summary>
        /// The text the Show Changes grid gives for the change type.
        /// </summary>
        public string RowModTypeDescription
        {
            // Enum ToString gives the member name, so the default gives None.
            get { return _RowModType.ToString(); }
        }

        private string _SQLModifyStatement = "";
        public string SQLModifyStatement
        {
            get { return _SQLModifyStatement; }
            set { _SQLModifyStatement = value; }
        }

        private string _SQLSelectStatement = "";
        public string SQLSelectStatement
        {
            get { return _SQLSelectStatement; }
            set { _SQLSelectStatement = value; }
        }

        private string _RowAffectedDescription = "";
        public string RowAffectedDescription
        {
            get { return _RowAffectedDescription; }
            set { _RowAffectedDescription = value; }
        }

        /// <summary>
        /// Stored as given; nothing in this class checks it against SQLModifyParameterCount.
        /// </summary>
        private int _UpdateColumnsInModifyParameterListCount;
        public int UpdateColumnsInModifyParameterListCount
        {
            get { return _UpdateColumnsInModifyParameterListCount; }
            set { _UpdateColumnsInModifyParameterListCount = value; }
        }

        /// <summary>
        /// The lists keep insertion order, which is the order in which parameters are matched to
        /// markers. Names are not checked, so duplicates are kept.
        /// </summary>
        private List<ChangeParameterData> _SelectParameters = new List<ChangeParameterData>();
        private List<ChangeParameterData> _ModifyParameters = new List<ChangeParameterData>();

        /// <summary>
        /// A change made without an ID has -1, which SendSQLChangeToDatabase takes as not found.
        /// </summary>
        public SQLTableChange()
            : this(-1)
        {
        }

        public SQLTableChange(int sqlTableChangeID)
        {
            _SQLTableChangeID = sqlTableChangeID;
        }

        public int SQLSelectParameterCount
        {
            get { return _SelectParameters.Count; }
        }

        public int SQLModifyParameterCount
        {
            get { return _ModifyParameters.Count; }
        }

        public void AddSelectParameter(string name, object value, OleDbType parameterOleDbType)
        {
            _SelectParameters.Add(new ChangeParameterData(name, value, parameterOleDbType));
        }

        public void AddModifyParameter(string name, object value, OleDbType parameterOleDbType)
        {
            _ModifyParameters.Add(new ChangeParameterData(name, value, parameterOleDbType));
        }

        public ChangeParameterData GetSelectParameter(int index)
        {
            // An index outside 0 to SQLSelectParameterCount - 1 makes the list throw
            // ArgumentOutOfRangeException.
            return _SelectParameters[index];
        }

        public ChangeParameterData GetModifyParameter(int index)
        {
            // The same range rule applies here, against SQLModifyParameterCount.
            return _ModifyParameters[index];
        }
    }
}
