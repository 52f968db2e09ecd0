/*
 * Holds a pending string for a cell, with a flag that records whether any value has been set since
 * construction or the last Clear.
 */
namespace ObmeVex.Classes
{
    public class NewCellValue
    {
        private bool _ValueHasChanged;
        public bool ValueHasChanged
        {
            get { return _ValueHasChanged; }
        }
        private string _HoldValue;

        public NewCellValue()
        {
            _ValueHasChanged = false;
            _HoldValue = "";
        }

        /// <summary>
        /// Every call marks the value as changed, even with an empty string or the same text as
        /// before.
        /// </summary>
        public void SetNewValue(string newValue)
        {
            _ValueHasChanged = true;
            _HoldValue = newValue;
        }

        public void Clear()
        {
            _HoldValue = "";
            _ValueHasChanged = false;
        }

        public override string ToString()
        {
            return _HoldValue;
        }

        /// <summary>
        /// Returns the same string as ToString, typed as object; it is empty until the first
        /// SetNewValue and again after Clear.
        /// </summary>
        public object Value()
        {
            return _HoldValue;
        }

    }
}
