/*
 * Static helpers for the add-in. One helper picks a table name that no other table in the workbook
 * uses. Another translates ODBC type codes into OleDbType values. Nested enums name the kinds of
 * row change, the SQL type codes and the interval subcodes. The type mapping takes an SQLType, so
 * codes that arrive as integers, as in ColumnInSheet, are cast to that enum first; the naming
 * helper walks live Excel interop objects and keeps no state of its own.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;

namespace ObmeVex.Classes
{
    public static class AddInUtilities
    {
       /// <summary>
       /// Table names are shared by every sheet of a workbook, so a table gets baseName with the
       /// lowest number from 1 that no other table of the workbook holds.
       /// </summary>
       public static string WorkbookUniqueTableName(Excel.ListObject table, Excel.Worksheet ws, string baseName)
       {
           // Collects the names of all tables on all sheets of the workbook that owns ws; ws must
           // belong to that workbook, since its Parent is cast to Workbook.
           List<string> names = new List<string>();
           foreach (Excel.Worksheet sheet in ((Excel.Workbook)ws.Parent).Worksheets)
           {
               foreach (Excel.ListObject other in sheet.ListObjects)
               {
                   // The table being named is skipped, so its own current name does not count as
                   // taken; a table already called Data1 can get Data1 again if no other table
                   // holds it.
                   if (other != table)
                   {
                       names.Add(other.Name);
                   }
               }
           }
           // Counts up from 1 and stops at the first free suffix. With other tables named Data1
           // and Data3 and base Data, Data1 is taken and Data2 is free, so Data2 is returned.
           // Contains compares names ordinally and case-sensitively.
           int number = 1;
           while (names.Contains(baseName + number))
           {
               number++;
           }
           return baseName + number;
       }

       public static OleDbType GetOleDbTypeFromAnsiSQLType(SQLType ansiSQLDataType)
        {
           // VarWChar is returned for every code without a case of its own, such as SQL_GUID,
           // SQL_CLOB or the interval codes, and for the cases below that break without assigning.
           OleDbType returnValue =  OleDbType.VarWChar;
            switch (ansiSQLDataType)
            {
                case SQLType.SQL_BIGINT:
                    returnValue = OleDbType.BigInt;
                    break;
                case SQLType.SQL_BINARY:
                    returnValue = OleDbType.Binary;
                    break;
                case SQLType.SQL_BIT:
                    returnValue = OleDbType.Boolean;
                    break;
                case SQLType.SQL_CHAR:
                    returnValue = OleDbType.Char;
                    break;
                case SQLType.SQL_DATE:
                    returnValue = OleDbType.DBDate;
                    break;
                case SQLType.SQL_TIME:
                    returnValue = OleDbType.DBTime;
                    break;
                case SQLType.SQL_TIMESTAMP:
                    returnValue = OleDbType.DBTimeStamp;
                    break;
                case SQLType.SQL_DECIMAL:
                    returnValue = OleDbType.Decimal;
                    break;
                case SQLType.SQL_DOUBLE:
                    returnValue = OleDbType.Double;
                    break;
                case SQLType.SQL_INTEGER:
                    returnValue = OleDbType.Integer;
                    break;
                case SQLType.SQL_LONGVARBINARY:
                    returnValue = OleDbType.LongVarBinary;
                    break;
                case SQLType.SQL_LONGVARCHAR:
                    returnValue = OleDbType.LongVarChar;
                    break;
                case SQLType.SQL_WLONGVARCHAR:
                    returnValue = OleDbType.LongVarWChar;
                    break;
                case SQLType.SQL_NUMERIC:
                    returnValue = OleDbType.Numeric;
                    break;
                // SQL_REAL is widened to Double, and SQL_FLOAT is double precision itself.
                case SQLType.SQL_REAL:
                    returnValue = OleDbType.Double;
                    break;
                case SQLType.SQL_FLOAT:
                    returnValue = OleDbType.Double;
                    break;
                case SQLType.SQL_SMALLINT:
                    returnValue = OleDbType.SmallInt;
                    break;
                case SQLType.SQL_TINYINT:
                    returnValue = OleDbType.TinyInt;
                    break;
                case SQLType.SQL_VARBINARY:
                    returnValue = OleDbType.VarBinary;
                    break;
                case SQLType.SQL_VARCHAR:
                    returnValue = OleDbType.VarChar;
                    break;
                case SQLType.SQL_WVARCHAR:
                    returnValue = OleDbType.VarWChar;
                    break;
                case SQLType.SQL_WCHAR:
                    returnValue = OleDbType.WChar;
                    break;
                    
                // The SQL_TYPE_ codes 91 to 93 get the same OLE DB types as the older SQL_DATE,
                // SQL_TIME and SQL_TIMESTAMP codes 9 to 11.
                case SQLType.SQL_TYPE_DATE:
                    returnValue = OleDbType.DBDate;
                    break;
                case SQLType.SQL_TYPE_TIME:
                    returnValue = OleDbType.DBTime;
                    break;
                case SQLType.SQL_TYPE_TIMESTAMP:
                    returnValue = OleDbType.DBTimeStamp;
                    break;
                // The SQL_UNICODE_ codes 95 to 97 map exactly like SQL_WCHAR, SQL_WLONGVARCHAR and
                // SQL_WVARCHAR.
                case SQLType.SQL_UNICODE_CHAR:
                    returnValue = OleDbType.WChar;
                    break;
                case SQLType.SQL_UNICODE_LONGVARCHAR:
                    returnValue = OleDbType.LongVarWChar;
                    break;
                case SQLType.SQL_UNICODE_VARCHAR:
                    returnValue = OleDbType.VarWChar;
                    break;
                // Only the four codes 1001 to 1004 yield unsigned OleDbType values here; the plain
                // SQL_TINYINT code still maps to the signed TinyInt.
                case SQLType.SQL_UNSIGNED_TINYINT_QUANOZO:
                    returnValue = OleDbType.UnsignedTinyInt;
                    break;
                case SQLType.SQL_UNSIGNED_SMALLINT_QUANOZO:
                    returnValue = OleDbType.UnsignedSmallInt;
                    break;
                case SQLType.SQL_UNSIGNED_INTEGER_QUANOZO:
                    returnValue = OleDbType.UnsignedInt;
                    break;
                case SQLType.SQL_UNSIGNED_BIGINT_QUANOZO:
                    returnValue = OleDbType.UnsignedBigInt;
                    break;


                // SQL_UNKNOWN_TYPE, SQL_BIT_VARYING and SQL_TYPE_TIME_WITH_TIMEZONE have cases but
                // assign nothing, so they keep the VarWChar fallback; SQL_BOOLEAN maps like
                // SQL_BIT.
                case SQLType.SQL_UNKNOWN_TYPE:
                    break;
                case SQLType.SQL_BIT_VARYING:
                    break;
                case SQLType.SQL_BOOLEAN:
                    returnValue = OleDbType.Boolean;
                    break;
                case SQLType.SQL_TYPE_TIME_WITH_TIMEZONE:
                    break;
                // The codes -154 and -155 get the same OLE DB types as SQL_TYPE_TIME and
                // SQL_TYPE_TIMESTAMP.
                case SQLType.SQL_SS_TIME2:
                    returnValue = OleDbType.DBTime;
                    break;
                case SQLType.SQL_SS_TIMESTAMPOFFSET:
                    returnValue = OleDbType.DBTimeStamp;
                    break;

            }
           return returnValue;
        }




        /// <summary>
        /// Backed by short, with implicit values None 0, Insert 1, Delete 2 and Update 3; None is
        /// also what an unassigned field of this type holds.
        /// </summary>
        public enum RowModificationType : short
        {
            None,
            Insert,
            Delete,
            Update
        }

        // SQLGetTypeInfo data types
        public enum SQLType : short
        {
            /// <summary>
            /// Members are the numeric type codes stored as short. Casting an int that is not
            /// listed still gives an SQLType holding that number, which the mapping above sends to
            /// VarWChar.
            /// </summary>
            SQL_GUID = -11,
            SQL_WLONGVARCHAR = -10,
            SQL_WVARCHAR = -9,
            SQL_WCHAR = -8,
            SQL_BIT = -7,
            SQL_TINYINT = -6,
            SQL_BIGINT = -5,
            SQL_LONGVARBINARY = -4,
            SQL_VARBINARY = -3,
            SQL_BINARY = -2,
            SQL_LONGVARCHAR = -1,
            /// <summary>
            /// Zero is also the default of any SQLType field, so a column type that was never set
            /// reads as SQL_UNKNOWN_TYPE.
            /// </summary>
            SQL_UNKNOWN_TYPE = 0,
            SQL_CHAR = 1,
            SQL_NUMERIC = 2,
            SQL_DECIMAL = 3,
            SQL_INTEGER = 4,
            SQL_SMALLINT = 5,
            SQL_FLOAT = 6,
            SQL_REAL = 7,
            SQL_DOUBLE = 8,
            SQL_DATE = 9,
            SQL_TIME = 10,
            SQL_TIMESTAMP = 11,
            SQL_VARCHAR = 12,
            SQL_BIT_VARYING = 15,
            SQL_BOOLEAN = 16,
            SQL_UDT = 17,
            SQL_UDT_LOCATOR = 18,
            SQL_ROW = 19,
            SQL_REF = 20,
            SQL_BLOB = 30,
            SQL_BLOB_LOCATOR = 31,
            SQL_CLOB = 40,
            SQL_CLOB_LOCATOR = 41,
            SQL_ARRAY = 50,
            SQL_ARRAY_LOCATOR = 51,
            SQL_TYPE_DATE = 91,
            SQL_TYPE_TIME = 92,
            SQL_TYPE_TIMESTAMP = 93,
            SQL_TYPE_TIME_WITH_TIMEZONE = 94,
            SQL_UNICODE_CHAR = 95,
            SQL_UNICODE_VARCHAR = 96,
            SQL_UNICODE_LONGVARCHAR = 97,

            /// <summary>
            /// Each interval type code is 100 plus the matching SQLIntervalCodes value; for
            /// example, SQL_INTERVAL_DAY_TO_SECOND 110 is 100 plus SQL_CODE_DAY_TO_SECOND 10.
            /// </summary>
            SQL_INTERVAL_YEAR = 101,
            SQL_INTERVAL_MONTH = 102,
            SQL_INTERVAL_DAY = 103,
            SQL_INTERVAL_HOUR = 104,
            SQL_INTERVAL_MINUTE = 105,
            SQL_INTERVAL_SECOND = 106,
            SQL_INTERVAL_YEAR_TO_MONTH = 107,
            SQL_INTERVAL_DAY_TO_HOUR = 108,
            SQL_INTERVAL_DAY_TO_MINUTE = 109,
            SQL_INTERVAL_DAY_TO_SECOND = 110,
            SQL_INTERVAL_HOUR_TO_MINUTE = 111,
            SQL_INTERVAL_HOUR_TO_SECOND = 112,
            SQL_INTERVAL_MINUTE_TO_SECOND = 113,

            //MS SQL Server 2008 types
            SQL_SS_TIME2 = -154,
            SQL_SS_TIMESTAMPOFFSET = -155,

            //QUANOZO specific types!!
            SQL_UNSIGNED_TINYINT_QUANOZO = 1001,
            SQL_UNSIGNED_SMALLINT_QUANOZO = 1002,
            SQL_UNSIGNED_INTEGER_QUANOZO = 1003,
            SQL_UNSIGNED_BIGINT_QUANOZO = 1004
        }

        /// <summary>
        /// Codes 1 to 13 run in the same order as the SQLType interval members, each 100 lower;
        /// nothing in this class converts between the two.
        /// </summary>
        internal enum SQLIntervalCodes : short
        {
            SQL_CODE_YEAR = 1,
            SQL_CODE_MONTH = 2,
            SQL_CODE_DAY = 3,
            SQL_CODE_HOUR = 4,
            SQL_CODE_MINUTE = 5,
            SQL_CODE_SECOND = 6,
            SQL_CODE_YEAR_TO_MONTH = 7,
            SQL_CODE_DAY_TO_HOUR = 8,
            SQL_CODE_DAY_TO_MINUTE = 9,
            SQL_CODE_DAY_TO_SECOND = 10,
            SQL_CODE_HOUR_TO_MINUTE = 11,
            SQL_CODE_HOUR_TO_SECOND = 12,
            SQL_CODE_MINUTE_TO_SECOND = 13
        }


    }      
}
