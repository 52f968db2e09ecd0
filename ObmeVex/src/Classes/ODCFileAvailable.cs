/*
 * Reads an Office data connection file line by line in the first constructor, using plain
 * substring searches rather than an XML parser. It pulls out the catalog and schema meta values,
 * the description, title, command type, command text and connection string. Values that span lines
 * are gathered with three flags that stay set until the closing tag turns up. After the loop,
 * GetInformationFromConnectionString splits the connection string into data source, user ID and
 * password, and the command type and text decide the connection kind and the saved table name. The
 * second constructor fills the same fields from an existing connection string, and
 * CompareSavedExcelConnectionToThisODC matches such a string against this object's values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;


using System.Windows.Forms;

namespace ObmeVex.Classes
{
    public class ODCFileAvailable
    {
        /// <summary>
        /// Chosen after parsing. SingleTable means the command type is TABLE and the text has no
        /// "SELECT "; SelectStatement means TABLE with such text; MultipleTables covers any other
        /// command type, including none. SingleTable is value 0, so the string constructor, which
        /// never sets the kind, leaves SingleTable in place.
        /// </summary>
        public enum TypeOfODCConnection
        {
            SingleTable,
            SelectStatement,
            MultipleTables
        }

        public string FilePathAndName;
       
        public string CatalogSaved = "";
        public string SchemaSaved = "";
        public string Description = "";
        public bool AlwaysUseConnectionFile;
        public string FriendlyName = "";
        public string CommandType = "";
        public string CommandText = "";
        public string ConnectionString = "";
        /// <summary>
        /// Set when any line holds the provider name literally, with exact case; it is never reset
        /// during parsing.
        /// </summary>
        public bool QUANOZOConnStringFound;
        public string DataDictionaryPathAndName = "";
        public string Username = "";
        public string Password = "";
        public TypeOfODCConnection ODCConnectionType;
        public string TableSaved = "";
        public string TableNameForSelectODCThatCanBeUsedForEdit = "";

        /// <summary>
        /// Gathers the error text for a connection string tag that has nothing between its opening
        /// and closing tags; otherwise it stays empty.
        /// </summary>
        private string _ConnectionStringErrorMessage;
        /// <summary>
        /// Becomes true once any line has been read. It is false when a one-line connection string
        /// tag is empty or when the file has no lines at all; the string constructor sets it to
        /// true.
        /// </summary>
        public bool ConnectionStringIsValid
        {
            get { return _ConnectionStringIsValid; }
            set { _ConnectionStringIsValid = value; }
        }

        private bool _ConnectionStringIsValid;
        public string ErrorGettingConnectionDataFromFile
        {
            get { return _ConnectionStringErrorMessage; }
        }

        /// <summary>
        /// A missing file makes the StreamReader constructor throw, so no object is built in that
        /// case.
        /// </summary>
        public ODCFileAvailable(string physicalFilePathAndNameIn)
        {
            FilePathAndName = physicalFilePathAndNameIn;

            _ConnectionStringErrorMessage = "";
            _ConnectionStringIsValid = false;


            ConnectionString = "";
            string lineOfText = "";
            int indexOfTitle;
            int indexOfEndOfTitle;
            int indexOfODCCommandType;
            int indexOfODCCommandText;
            int indexOfODCConnectionString;
            int indexOfEndOfCommandType;
            int indexOfEndOfCommandText;
            int indexOfEndOfConnectionString;
            // Each flag marks a value whose closing tag has not appeared yet; while it is set,
            // every following line is appended to that value until a line holds the closing tag.
            bool gettingConnString = false;
            bool gettingCommandText = false;
            bool gettingDescription = false;
            QUANOZOConnStringFound = false;

            StreamReader fileReader = new StreamReader(FilePathAndName);
            while ((lineOfText = fileReader.ReadLine()) != null)
            {
                // The prefix is searched on an upper-cased copy, so its case does not matter, but
                // the text is cut from the original line. Everything after the prefix to the end
                // of the line is kept, less its last character.
                int i = lineOfText.ToUpper().IndexOf("<META NAME=CATALOG CONTENT=");
                if (i > -1)
                {
                    CatalogSaved = lineOfText.Substring(i + "<META NAME=CATALOG CONTENT=".Length);
                    // trim off the last "
                    if (CatalogSaved.Length > 0) CatalogSaved = CatalogSaved.Remove(CatalogSaved.Length - 1);
                }

                i = lineOfText.ToUpper().IndexOf("<META NAME=SCHEMA CONTENT=");
                if (i > -1)
                {
                    SchemaSaved = lineOfText.Substring(i + "<META NAME=SCHEMA CONTENT=".Length);
                    // trim off the last "
                    if (SchemaSaved.Length > 0) SchemaSaved = SchemaSaved.Remove(SchemaSaved.Length - 1);
                }

                // The description is read only once: this block runs while Description is empty or
                // a multi-line description is open. For the lines <o:Description>First and
                // second</o:Description>, the first line stores "First " with a trailing space and
                // the second appends "second", giving "First second".
                if (Description.Length == 0 || gettingDescription)
                {
                    if (!gettingDescription)
                    {
                        int indexStart = lineOfText.ToUpper().IndexOf("<O:DESCRIPTION>");
                        // Found Description Start?
                        if (indexStart > -1)
                        {
                            gettingDescription = true;
                            // Description Ends on this line?
                            int indexEnd = lineOfText.ToUpper().IndexOf("</O:DESCRIPTION>");
                            int startStringLength = indexStart + "<O:DESCRIPTION>".Length;
                            // Yes Description Ends on this line
                            if (indexEnd > -1)
                            {
                                gettingDescription = false;
                                // An empty pair of tags leaves Description empty and the flag
                                // cleared, so a description tag on a later line can still be read.
                                if (indexEnd > startStringLength)
                                {
                                    Description = lineOfText.Substring(startStringLength, indexEnd - startStringLength);
                                }
                            }
                            // no end of Description, continue to get rest of Description
                            else
                            {
                                // Text after the opening tag is kept only if it has at least two
                                // characters; with fewer, the block still waits for the closing
                                // tag.
                                if (startStringLength < lineOfText.Length - 1)
                                {
                                    Description = lineOfText.Substring(startStringLength);
                                    Description = Description.TrimEnd('\r', '\n') + " ";
                                }
                            }
                        }
                    }
                    else
                    {
                        int indexEnd = lineOfText.ToUpper().IndexOf("</O:DESCRIPTION>");
                        // yes! Description Ends on this line
                        if (indexEnd > -1)
                        {
                            Description = Description + lineOfText.Substring(0, indexEnd);
                            gettingDescription = false;
                        }
                        else
                        {
                            Description = Description + lineOfText;
                            Description = Description.TrimEnd('\r', '\n') + " ";
                        }
                    }
                }

                // One occurrence anywhere in the file sets the flag; nothing sets it back to
                // false.
                i = lineOfText.ToUpper().IndexOf("<ODC:ALWAYSUSECONNECTIONFILE/>");
                if (i > -1)
                {
                    AlwaysUseConnectionFile = true;
                }

                // Unlike the meta tags, the title tags must match in exact lower case and sit on
                // one line, with the closing tag after the opening one; a later title line
                // replaces an earlier one.
                indexOfTitle = lineOfText.IndexOf("<title>");
                if (indexOfTitle > -1)
                {
                    indexOfEndOfTitle = lineOfText.IndexOf("</title>");
                    if (indexOfEndOfTitle > -1 && indexOfEndOfTitle > indexOfTitle)
                    {
                        // Takes everything between <title> and </title>.
                        FriendlyName = lineOfText.Substring(indexOfTitle + "<title>".Length, indexOfEndOfTitle - (indexOfTitle + "<title>".Length));
                    }
                }

                i = lineOfText.IndexOf("CONNXOLEDB.1");
                if (i > -1)
                {
                    QUANOZOConnStringFound = true;
                }


                // Case-sensitive and limited to one line; the last matching line wins, and an
                // empty pair of tags leaves CommandType as it was.
                indexOfODCCommandType = lineOfText.IndexOf("<odc:CommandType>");
                if (indexOfODCCommandType > -1)
                {
                    indexOfEndOfCommandType = lineOfText.IndexOf("</odc:CommandType>");
                    int commandTypeStart = indexOfODCCommandType + "<odc:CommandType>".Length;
                    if (indexOfEndOfCommandType > -1 && indexOfEndOfCommandType > commandTypeStart)
                    {
                        CommandType = lineOfText.Substring(commandTypeStart, indexOfEndOfCommandType - commandTypeStart);
                    }
                }

                // Gathered like the description but with case-sensitive tags; continued lines are
                // joined with a single space after their line ends are trimmed.
                if (CommandText.Length == 0 || gettingCommandText)
                {
                    if (!gettingCommandText)
                    {
                        indexOfODCCommandText = lineOfText.IndexOf("<odc:CommandText>");
                        if (indexOfODCCommandText > -1)
                        {
                            gettingCommandText = true;

                            indexOfEndOfCommandText = lineOfText.IndexOf("</odc:CommandText>");
                            if (indexOfEndOfCommandText > -1)
                            {
                                gettingCommandText = false;
                                int commandTextStart = indexOfODCCommandText + "<odc:CommandText>".Length;
                                if (indexOfEndOfCommandText > commandTextStart)
                                {
                                    CommandText = lineOfText.Substring(commandTextStart, indexOfEndOfCommandText - commandTextStart);
                                }
                            }
                            else
                            {
                                int commandTextStart = indexOfODCCommandText + "<odc:CommandText>".Length;
                                if (indexOfODCCommandText < lineOfText.Length - 1)
                                {
                                    CommandText = lineOfText.Substring(commandTextStart);
                                    CommandText = CommandText.TrimEnd('\r', '\n') + " ";
                                }
                            }
                        }
                    }
                    else
                    {
                        indexOfEndOfCommandText = lineOfText.IndexOf("</odc:CommandText>");
                        if (indexOfEndOfCommandText > -1)
                        {
                            CommandText = CommandText + lineOfText.Substring(0, indexOfEndOfCommandText);
                            gettingCommandText = false;
                        }
                        else
                        {
                            CommandText = CommandText + lineOfText;
                            CommandText = CommandText.TrimEnd('\r', '\n') + " ";
                        }
                    }
                }

                // Set back to true for every line, so the false set below survives only because
                // the break after it ends the loop at once.
                _ConnectionStringIsValid = true;

                if (ConnectionString.Length == 0 || gettingConnString)
                {
                    if (!gettingConnString)
                    {
                        indexOfODCConnectionString = lineOfText.IndexOf("<odc:ConnectionString>");
                        if (indexOfODCConnectionString > -1)
                        {
                            gettingConnString = true;

                            indexOfEndOfConnectionString = lineOfText.IndexOf("</odc:ConnectionString>");
                            if (indexOfEndOfConnectionString > -1)
                            {
                                gettingConnString = false;

                                int connectionStringStart = indexOfODCConnectionString + "<odc:ConnectionString>".Length;
                                if (indexOfEndOfConnectionString > connectionStringStart)
                                {
                                    ConnectionString = lineOfText.Substring(connectionStringStart, indexOfEndOfConnectionString - connectionStringStart);
                                }
                                else
                                {
                                    // Connection string is not valid format
                                    _ConnectionStringIsValid = false;
                                    // The offending line is added to the message. The break then
                                    // stops reading, so later lines are not scanned, but the
                                    // connection string split and the classification after the
                                    // loop still run.
                                    _ConnectionStringErrorMessage = _ConnectionStringErrorMessage + "Error retrieving connection string (<odc:ConnectionString>) from odc file.  Line: \n\n" + lineOfText;
                                    break;
                                }
                            }
                            else
                            {
                                int connectionStringStart = indexOfODCConnectionString + "<odc:ConnectionString>".Length;
                                if (indexOfODCConnectionString < lineOfText.Length - 1)
                                {
                                    ConnectionString = lineOfText.Substring(connectionStringStart);
                                    // Unlike the description and command text, connection string
                                    // pieces from separate lines are joined with no space between
                                    // them.
                                    ConnectionString = ConnectionString.TrimEnd('\r', '\n');
                                }
                            }
                        }
                    }
                    else
                    {
                        indexOfEndOfConnectionString = lineOfText.IndexOf("</odc:ConnectionString>");
                        if (indexOfEndOfConnectionString > -1)
                        {
                            ConnectionString = ConnectionString + lineOfText.Substring(0, indexOfEndOfConnectionString);
                            gettingConnString = false;
                        }
                        else
                        {
                            ConnectionString = ConnectionString + lineOfText;
                            ConnectionString = ConnectionString.TrimEnd('\r', '\n');
                        }
                    }
                    
                }
            }

            // All tabs in the joined string are removed before it is split into its parts,
            // including any a continuation line brought with it.
            ConnectionString = ConnectionString.Replace("\t", "");
            GetInformationFromConnectionString();  //Fills in DataDictionaryPathAndName, Username, and Password

            if (CommandType.ToUpper() == "TABLE")
            {
                // The search is case-insensitive, needs a space after SELECT, and matches anywhere
                // in the text.
                int selectAt = CommandText.ToUpper().IndexOf("SELECT ");
                if (selectAt == -1)
                {
                    ODCConnectionType = ODCFileAvailable.TypeOfODCConnection.SingleTable;
                    if (CommandText.Length > 0)
                    {
                        // For command text "DD"."S"."Orders", with catalog "DD" and schema "S"
                        // saved including their quotes, the two Replace calls leave .."Orders",
                        // and dropping quotes and dots yields Orders.
                        TableSaved = CommandText;
                        // remove dd name
                        if (CatalogSaved.Length > 0)
                            TableSaved = TableSaved.Replace(CatalogSaved, "");
                        // remove schema
                        if (SchemaSaved.Length > 0)
                            TableSaved = TableSaved.Replace(SchemaSaved, "");
                        // remove extra "
                        TableSaved = TableSaved.Replace("\"", "");
                        // remove .'s
                        TableSaved = TableSaved.Replace(".", "");
                    }
                }
                else
                {
                    ODCConnectionType = ODCFileAvailable.TypeOfODCConnection.SelectStatement;
                    TableSaved = "";
                }
            }
            else
            {
                // Any command type other than TABLE, compared case-insensitively, counts as
                // several tables and leaves no table name.
                ODCConnectionType = ODCFileAvailable.TypeOfODCConnection.MultipleTables;
                TableSaved = "";
            }

            fileReader.Close();
        }

        /// <summary>
        /// Builds the object from a connection string that came from Excel rather than from a file.
        /// Data source, user and password are read with the trailing-quote rule on, and a fresh
        /// provider connection string is assembled from them. FilePathAndName, the description and
        /// the other file fields keep their defaults.
        /// </summary>
        public ODCFileAvailable(string connectionString, string commandText)
        {
            CommandText = commandText;
            _ConnectionStringIsValid = true;
            GetInformationFromConnectionString(connectionString, ref DataDictionaryPathAndName, ref Username, ref Password, true);
             // A key missing from the input leaves the matching field at its empty initial value,
             // so the assembled string then carries an empty value for it.
             ConnectionString = "Provider=CONNXOLEDB.1;Persist Security Info=True;Data Source=" + 
                                 DataDictionaryPathAndName + ";Prompt=2;Persist Security Info=True;APPLICATION=ONDEMAND;Mode=ReadWrite;UID=" + 
                                 Username + ";PWD=" +  Password + ";";

        }

        /// <summary>
        /// Parses the saved string with the trailing-quote rule on and requires exact,
        /// case-sensitive equality of data source, user, password and command text. A key missing
        /// from the saved string leaves its local at "", which matches only an empty field here.
        /// </summary>
        public bool CompareSavedExcelConnectionToThisODC(string savedExcelConnectionString, string commandText)
        {
            bool match = false;
            string dataDictionaryPlainTextFilename = "";
            string userName = "";
            string password = "";
            GetInformationFromConnectionString(savedExcelConnectionString, ref dataDictionaryPlainTextFilename, ref userName, ref password, true);
            if (dataDictionaryPlainTextFilename == DataDictionaryPathAndName &&
                userName == Username &&
                password == Password &&
                commandText == CommandText)
            {
                match = true;
            }
            return match;
        }

        /// <summary>
        /// Fills this object's own DataDictionaryPathAndName, Username and Password from
        /// ConnectionString, with the trailing-quote rule off because the text came from the file.
        /// </summary>
        private void GetInformationFromConnectionString()
        {
            GetInformationFromConnectionString(ConnectionString, ref DataDictionaryPathAndName, ref Username, ref Password, false);
        }

        /// <summary>
        /// Each key is located on an upper-cased copy, so its case does not matter, and only its
        /// first occurrence is read. The value runs from after the = sign to the first semicolon or
        /// the end of the string. A value that starts with a semicolon becomes empty, and an absent
        /// key leaves the ref argument untouched.
        /// </summary>
        private void GetInformationFromConnectionString(string connectionString, ref string dataDictionaryPathAndName, ref string username, ref string password, bool connStringFromExcel)
        {
            int posOfEnd;
            int posOfStringStart = connectionString.ToUpper().IndexOf("DATA SOURCE=");
            if (posOfStringStart > -1)
            {
                dataDictionaryPathAndName = connectionString.Substring(posOfStringStart + "DATA SOURCE=".Length);
                posOfEnd = dataDictionaryPathAndName.IndexOf(";");
                if (dataDictionaryPathAndName.Length > 0)
                {
                    if (posOfEnd > 0)
                    {
                        dataDictionaryPathAndName = dataDictionaryPathAndName.Remove(posOfEnd);
                    }
                    else if (posOfEnd == 0)
                    {
                        dataDictionaryPathAndName = "";
                    }
                }
            }

            posOfStringStart = connectionString.ToUpper().IndexOf("UID=");
            if (posOfStringStart > -1)
            {
                username = connectionString.Substring(posOfStringStart + "UID=".Length);
                posOfEnd = username.IndexOf(";");
                if (username.Length > 0)
                {
                    if (posOfEnd > 0)
                    {
                        username = username.Remove(posOfEnd);
                    }
                    else if (posOfEnd == 0)
                    {
                        username = "";
                    }
                }
            }

            posOfStringStart = connectionString.ToUpper().IndexOf("PWD=");
            if (posOfStringStart > -1)
            {
                password = connectionString.Substring(posOfStringStart + "PWD=".Length);
                posOfEnd = password.IndexOf(";");
                if (password.Length > 0)
                {
                    if (posOfEnd > 0)
                    {
                        password = password.Remove(posOfEnd);
                    }
                    else if (posOfEnd == 0)
                    {
                        password = "";
                    }
                    if (password.Length > 0)
                    {
                        if (connStringFromExcel)
                        {
                            // Only the password loses a trailing quote, and only when
                            // connStringFromExcel is true: for a string ending in PWD=pw1" the
                            // value found is pw1" and becomes pw1.
                            string endOfString = password.Substring(password.Length - 1, 1);
                            if (endOfString == "\"")
                            {
                                password = password.Remove(password.Length - 1);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the title taken from the file, or an empty string when the file had none or the
        /// object came from the string constructor.
        /// </summary>
        public override string ToString()
        {
            return FriendlyName;
        }


    }
}
