/*
 * Creates a unique temporary folder holding SQLite files for the Sales and Archive databases and a
 * dictionary file that maps each name to its file. Run and Scalar open a new connection on every
 * call, so tests can change or read the data behind the add-in. ConnectionString and WriteOdc
 * produce the provider string and the .odc files that point at that dictionary.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace ObmeVex.Tests
{
    /// <summary>
    /// A data dictionary of the CONNX replacement in a fresh folder: database Sales (CUSTOMERS,
    /// ITEMS) and database Archive (ORDERS), and .odc files that point at it.
    /// </summary>
    public class TestData
    {
        /// <summary>
        /// A GUID in the folder name keeps separate fixtures from sharing files.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "connx-" + Guid.NewGuid().ToString("N"));
        public readonly string Dictionary;

        public TestData()
        {
            Directory.CreateDirectory(Folder);
            // Ann's LEVEL of 200 is above 127, the largest signed tiny integer, and Cy's NULL BORN
            // checks how empty dates are handled.
            Run("Sales.db",
                "CREATE TABLE CUSTOMERS (ID INTEGER NOT NULL, NAME VARCHAR(30), BORN DATE, BALANCE DECIMAL(10,2), LEVEL UNSIGNED TINYINT, cnxrowid INTEGER)",
                "INSERT INTO CUSTOMERS VALUES (1, 'Ann', '1980-03-15', 12.5, 200, 1)",
                "INSERT INTO CUSTOMERS VALUES (2, 'Bob', '1975-11-02', 0, 1, 2)",
                "INSERT INTO CUSTOMERS VALUES (3, 'Cy', NULL, 7.25, 3, 3)",
                "CREATE TABLE ITEMS (CODE CHAR(4), PRICE DOUBLE)",
                "INSERT INTO ITEMS VALUES ('A1', 1.5)");
            Run("Archive.db",
                "CREATE TABLE ORDERS (ORDER_ID INTEGER, CUSTOMER_ID INTEGER, PLACED TIMESTAMP)",
                "INSERT INTO ORDERS VALUES (10, 1, '2020-01-02 03:04:05')");
            Dictionary = Path.Combine(Folder, "Main.cdd");
            // Sales is mapped to a bare file name, while Archive gets a full path.
            File.WriteAllText(Dictionary, "Sales=Sales.db\nArchive=" + Path.Combine(Folder, "Archive.db") + "\n");
        }

        public void Run(string database, params string[] statements)
        {
            // Statements run in the given order on one connection, which is closed when the call
            // returns.
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(Folder, database)))
            {
                connection.Open();
                foreach (string sql in statements)
                {
                    using (SqliteCommand command = new SqliteCommand(sql, connection)) command.ExecuteNonQuery();
                }
            }
        }

        public object Scalar(string database, string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(Folder, database)))
            {
                connection.Open();
                // Returns the first column of the first row of the result.
                using (SqliteCommand command = new SqliteCommand(sql, connection)) return command.ExecuteScalar();
            }
        }

        public string ConnectionString
        {
            // Points the provider at the dictionary file written above.
            get { return "Provider=CONNXOLEDB.1;Persist Security Info=True;Data Source=" + Dictionary + ";Prompt=2;UID=ann;PWD=secret;"; }
        }

        /// <summary>
        /// Writes an .odc file as Excel keeps one, one tag a line.
        /// </summary>
        public string WriteOdc(string fileName, string friendlyName, string commandText)
        {
            // Path.Combine returns fileName unchanged when it is already rooted, as the full paths
            // from the connection tests are.
            string path = Path.Combine(Folder, fileName);
            // The description spans two lines, so whatever reads the file must handle text split
            // across lines.
            File.WriteAllText(path,
                "<html xmlns:o=\"urn:schemas-microsoft-com:office:office\">\n<head>\n" +
                "<meta name=Catalog content=Sales>\n<meta name=Schema content=dbo>\n" +
                "<title>" + friendlyName + "</title>\n" +
                "<xml id=docprops><o:DocumentProperties>\n<o:Description>Customers of\nthe shop</o:Description>\n</o:DocumentProperties>\n</xml>\n" +
                "<xml id=msodc><odc:OfficeDataConnection>\n<odc:Connection odc:Type=\"OLEDB\">\n" +
                "<odc:ConnectionString>" + ConnectionString + "</odc:ConnectionString>\n" +
                "<odc:CommandType>Table</odc:CommandType>\n<odc:CommandText>" + commandText + "</odc:CommandText>\n" +
                "</odc:Connection>\n</odc:OfficeDataConnection>\n</xml>\n</head>\n</html>\n");
            return path;
        }
    }
}
