/*
 * Keeps a list of QUANOZOWorkbook objects, each found by its workbook ID, and remembers which one
 * is current. Selecting an ID creates its wrapper on first use, so CurrentQUANOZOWorkbook is null
 * until the first selection. Removing a wrapper takes it out of the list but leaves the current
 * selection as it was.
 */
using System.Collections.Generic;
using ObmeVex.Classes;
using System.Windows.Forms;
using Microsoft.Win32;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Excel;

namespace ObmeVex.Classes
{
    /// <summary>
    /// Tracks one QUANOZOWorkbook per workbook ID and which one is current.
    /// </summary>
    public class QUANOZOWorkbookManager
    {
        /// <summary>
        /// Entries are added only in SelectWorkbookAndAddIfNecessary, after a search for the ID, so
        /// each ID appears at most once.
        /// </summary>
        private List<QUANOZOWorkbook> _Workbooks;
        private QUANOZOWorkbook _CurrentQUANOZOWorkbook;
        /// <summary>
        /// Holds -1 until the first selection; after that it is the list position of the current
        /// wrapper.
        /// </summary>
        private int _IndexOfCurrentQUANOZOWorkbook;
        public QUANOZOWorkbook CurrentQUANOZOWorkbook
        {
            get { return _CurrentQUANOZOWorkbook; }
        }

        private string _ObmeVexTitle = "";
        
        public QUANOZOWorkbookManager(string sObmeVexTitle)
        {
            _IndexOfCurrentQUANOZOWorkbook = -1;
            _Workbooks = new List<QUANOZOWorkbook>();
            _ObmeVexTitle = sObmeVexTitle;
        }

        /// <summary>
        /// Searches the list in order by ID. The counter stops at the match, or reaches the list
        /// count when nothing matches, which is the position Add gives the new wrapper. With IDs 5
        /// and 9 listed, selecting 9 gives index 1, and selecting 7 appends it at index 2.
        /// </summary>
        public void SelectWorkbookAndAddIfNecessary(int workbookID, string fullNameOfWorkbookSaveFile)
        {
            bool workbookIDFound = false;
            int counter = 0;
            foreach (QUANOZOWorkbook workbook in _Workbooks)
            {
                if (workbook.WorkbookID == workbookID)
                {
                    _CurrentQUANOZOWorkbook = workbook;
                    workbookIDFound = true;
                    break;
                }
                counter++;
            }

            if (!workbookIDFound)
            {
                _CurrentQUANOZOWorkbook = new QUANOZOWorkbook(workbookID, fullNameOfWorkbookSaveFile, _ObmeVexTitle);
                _Workbooks.Add(_CurrentQUANOZOWorkbook);
            }

            _IndexOfCurrentQUANOZOWorkbook = counter;
        }

        /// <summary>
        /// Removes the first wrapper with this ID and does nothing when none matches.
        /// CurrentQUANOZOWorkbook and the stored index stay unchanged, while the entries after the
        /// removed one move down one place.
        /// </summary>
        public void RemoveWorkbook(int workbookID)
        {
            QUANOZOWorkbook workbookToRemove = null;
            foreach (QUANOZOWorkbook workbook in _Workbooks)
            {
                if (workbook.WorkbookID == workbookID)
                {
                    workbookToRemove = workbook;
                    break;
                }
            }
            if (workbookToRemove != null)
            {
                _Workbooks.Remove(workbookToRemove);
            }
        }

        /// <summary>
        /// Returns null when no wrapper has this ID; unlike selection, it never creates one.
        /// </summary>
        public QUANOZOWorkbook QUANOZOWorkbookByID(int workbookID)
        {
            QUANOZOWorkbook returnValue = null;
            foreach (QUANOZOWorkbook workbook in _Workbooks)
            {
                if (workbook.WorkbookID == workbookID)
                {
                    returnValue = workbook;
                    break;
                }
            }
            return returnValue;
        }
    }
}
