/*
 * Tracks wrapper objects for Excel worksheets and keeps one of them as the current worksheet,
 * matched to Excel sheets by worksheet name. The set-current methods first drop wrappers whose
 * name can no longer be read, then search by name; the create variant adds a new wrapper when no
 * match is found. Delete, lookup, save marking and the uncommitted-change report all work on the
 * same list. The current worksheet is cleared whenever its wrapper is deleted by name.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObmeVex.Classes
{
    public class QUANOZOWorksheetManager
    {
        /// <summary>
        /// Wrappers in insertion order; names are not checked for duplicates when added, so the
        /// name-based searches below find whichever match they reach first.
        /// </summary>
        private List<CONNXWorksheet> _CNXWorksheets = new List<CONNXWorksheet>();
        /// <summary>
        /// Starts at -1, so the first added worksheet moves it to 0.
        /// </summary>
        private int LastWorkSheetIDUsed = -1;
        public CONNXWorksheet CurrentQUANOZOWorksheet = null;

        public QUANOZOWorksheetManager()
        {
            
        }

        /// <summary>
        /// True exactly when a current worksheet is set, whether by selection or creation.
        /// </summary>
        public bool WorksheetCanBeEdited
        {
            get
            {
                if (CurrentQUANOZOWorksheet != null)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns true only when an existing wrapper was selected; it returns false when a new
        /// wrapper had to be created, including when the list was empty.
        /// </summary>
        public bool SetCurrentWorksheetOrCreateIfNotInList(Microsoft.Office.Interop.Excel.Worksheet excelWorksheet)
        {
            bool currentWorkSheetInSet = false;

            if (_CNXWorksheets.Count == 0)
            {
                //create  new worksheet
                AddNewWorkSheetAndSetToCurrent(excelWorksheet);
            }
            else
            {
                //clean list first
                for (int i = _CNXWorksheets.Count-1; i > -1 ; i--)
                {
                    CONNXWorksheet wks = _CNXWorksheets[i];
                    bool somethingWrong = false;
                    try
                    {
                        // Reading the name is only a probe; a wrapper whose name read throws is
                        // treated as stale and removed.
                        string sName = wks.ExcelWorksheetName;
                    }
                    catch
                    {
                        somethingWrong = true;
                    }
                    if (somethingWrong)
                    {
                        _CNXWorksheets.RemoveAt(i);
                    }
                    else
                    {
                        if (wks.ExcelWorksheetName == excelWorksheet.Name)
                        {
                            CurrentQUANOZOWorksheet = wks;
                            currentWorkSheetInSet = true;
                            break;
                        }
                    }
                }

                //if we couldnt find our worksheet in list then create new
                if (!currentWorkSheetInSet)
                {
                    //create  new worksheet
                    AddNewWorkSheetAndSetToCurrent(excelWorksheet);
                }
            }

            return currentWorkSheetInSet;
        }

        /// <summary>
        /// Same cleanup and search as above but never creates a wrapper. When nothing matches, it
        /// returns false and the previous current worksheet stays as it was.
        /// </summary>
        public bool SetCurrentWorksheetIfAlreadyInList(string worksheetName)
        {
            bool currentWorkSheetInSet = false; 

            //clean list first
            for (int i = _CNXWorksheets.Count - 1; i > -1; i--)
            {
                CONNXWorksheet wks = _CNXWorksheets[i];
                bool somethingWrong = false;
                try
                {
                    string sName = wks.ExcelWorksheetName;
                }
                catch
                {
                    somethingWrong = true;
                }
                if (somethingWrong)
                {
                    _CNXWorksheets.RemoveAt(i);
                }
                else
                {
                    if (wks.ExcelWorksheetName == worksheetName)
                    {
                        CurrentQUANOZOWorksheet = wks;
                        currentWorkSheetInSet = true;
                        break;
                    }
                }
            }

            return currentWorkSheetInSet;
        }

        public void ClearCurrentWorksheet()
        {
            CurrentQUANOZOWorksheet = null;
        }

        public void AddNewWorkSheetAndSetToCurrent(Microsoft.Office.Interop.Excel.Worksheet excelWorksheet)
        {
            // The counter is advanced on every add, and the wrapper is made current before it is
            // appended.
            LastWorkSheetIDUsed = LastWorkSheetIDUsed + 1;
            CONNXWorksheet newItem = new CONNXWorksheet(excelWorksheet);
            CurrentQUANOZOWorksheet = newItem;
            _CNXWorksheets.Add(newItem);
        }

        /// <summary>
        /// Removes only the first wrapper with this name, found in list order, and does nothing
        /// when no name matches.
        /// </summary>
        public void DeleteWorksheet(string worksheetName)
        {
            //we didnt just use indexOf in case we have problems with listIndex and
            //something has been added already, we just want to be safe.

            bool foundName = false;
            CONNXWorksheet foundCNXWorksheet = null;
            foreach (CONNXWorksheet ws in _CNXWorksheets)
            {
                if (ws.ExcelWorksheetName == worksheetName)
                {
                    foundCNXWorksheet = ws;
                    foundName = true;
                    break;
                }
            }

            if (foundName)
            {
                _CNXWorksheets.Remove(foundCNXWorksheet);
                // Compared by name, not reference, so a current wrapper with the same name is also
                // cleared.
                if (CurrentQUANOZOWorksheet != null && CurrentQUANOZOWorksheet.ExcelWorksheetName == foundCNXWorksheet.ExcelWorksheetName)
                {
                    CurrentQUANOZOWorksheet = null;
                }
                foundCNXWorksheet = null;
            }
        }

        /// <summary>
        /// Plain name lookup; unlike the set-current methods it does not remove stale wrappers.
        /// </summary>
        public bool WorksheetIsAlreadyUsedForEdit(string worksheetName)
        {
            bool foundName = false;

            foreach (CONNXWorksheet ws in _CNXWorksheets)
            {
                if (ws.ExcelWorksheetName == worksheetName)
                {
                    foundName = true;
                    break;
                }
            }

            return foundName;
        }

        /// <summary>
        /// Sets the saved flag on every wrapper in the list.
        /// </summary>
        public void MarkWorksheetsSavedSuccessfully()
        {
            foreach (CONNXWorksheet ws in _CNXWorksheets)
            {
                if (!ws.WorksheetConnectionInSavedList)
                {
                    ws.WorksheetConnectionInSavedList = true;
                }
            }
        }

        /// <summary>
        /// The argument must be non-null, and names are appended to whatever it already holds.
        /// Starting from an empty string with sheets A and B changed gives "A, B" and returns true;
        /// if nothing has changed, the string is untouched and the method returns false.
        /// </summary>
        public bool WorksheetsHaveUncommittedChanges(ref string listofWorksheetsWithChanges)
        {
            bool worksheetsWithChanges = false;

            foreach (CONNXWorksheet ws in _CNXWorksheets)
            {
                if (ws.WorkSheetHasUncommittedChanges())
                {
                    worksheetsWithChanges = true;

                    if (listofWorksheetsWithChanges.Length > 0)
                    {
                        listofWorksheetsWithChanges = listofWorksheetsWithChanges + ", ";
                    }

                    listofWorksheetsWithChanges = listofWorksheetsWithChanges + ws.ExcelWorksheetName;
                }
            }

            return worksheetsWithChanges;
        }

    }
}
