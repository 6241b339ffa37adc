/*
 * Keeps a log of station and device messages in a single DataTable and moves it to and from an XML
 * file. The constructor builds the table's columns, so each new instance starts with one empty
 * table. ReadData fills that table with ReadXml, and SaveData writes it back with WriteXml. The
 * static AddLog and AlertOn each open a fresh instance on a file path: AddLog reads the file,
 * appends one row and saves it, while AlertOn reads the file and checks for unread alert rows for
 * a station. LogsTable returns that first table, which the instance methods rely on.
 */
using System;


using System.Globalization;


using System.IO;

using System.Data;



namespace MultiproductGui.Data

{
    /*************************************************************************

     * data is in format:

     * <?xml version="1.0" standalone="yes"?>

     * <ArchiveLogs>

     *   <Logs>

     *     <id>1</id>

     *     <time>2011-07-21T00:25:52.1397719-04:00</time>

     *     <station>Laser</station>

     *     <device>Main</device>

     *     <message>Error</message>

     *   </Logs>

     *   <Logs>

     *     <id>2</id>

     *     <time>2011-07-21T00:25:59.0823938-04:00</time>

     *     <station>VUE</station>

     *     <device>Main</device>

     *     <message>Error</message>

     *   </Logs>

     * </ArchiveLogs>

     * *************************************************************************/

    /// <summary>

    /// A derived DataSet implementation

    /// </summary>

    [Serializable]

    public class LogsDataSet : System.Data.DataSet

    {

        /// <summary>

        /// gets the logs table

        /// </summary>

        public DataTable LogsTable

        {

            // Index 0 is the table CreateTable adds; null comes back only when the table
            // collection is empty.
            get 

            {

                if (Tables.Count > 0)

                {

                    return Tables[0];

                }

                else

                {

                    return null;

                }

            }            

        }



        /// <summary>

        /// Constructor

        /// </summary>

        public LogsDataSet()

        {

            CreateTable();

        }



        /// <summary>

        /// creates the table definitions with columns

        /// </summary>

        private void CreateTable()

        {

            DataTable PartsTable = new DataTable("Logs");

            // WriteXml names each row element after the table, so this name, not the one passed to
            // the constructor, is what gets written.
            PartsTable.TableName = "LogsTable";



            //set current culture / number format

            PartsTable.Locale = (CultureInfo)CultureInfo.CurrentCulture.Clone();



            PartsTable.Columns.Add("id", typeof(int));

            // Rows added without an id get 1, 2, 3 and so on in a fresh table.
            PartsTable.Columns[0].AutoIncrementSeed = 1;

            PartsTable.Columns[0].AutoIncrement = true;



            PartsTable.Columns.Add("time", typeof(DateTime));

            PartsTable.Columns.Add("station", typeof(string));

            PartsTable.Columns.Add("device", typeof(string));

            PartsTable.Columns.Add("message", typeof(string));
            PartsTable.Columns.Add("archive", typeof(bool));
            PartsTable.Columns.Add("read", typeof(bool));
            // Only read has a default, so new rows start as unread, which is what AlertOn counts.
            PartsTable.Columns["read"].DefaultValue = false;

            Tables.Add(PartsTable);
        }



        /// <summary>

        /// Read data from xml file

        /// </summary>

        /// <param name="File">Absolute path</param>

        public bool ReadData(string File)

        {

            try

            {

                FileInfo fi = new FileInfo(File);

                // A missing file is not an error: the set stays empty and true is returned, so a
                // later save creates the file.
                if (fi.Exists)

                {

                    ReadXml(File);

                }

            }

            catch (Exception)

            {

                // Any read failure, such as malformed XML, reports false instead of throwing.
                return false;

            }



            return true;

        }



        /// <summary>

        /// Write the data of this instance into xml file

        /// </summary>

        /// <param name="File">Absolute Path</param>

        public bool SaveData(string File)

        {

            try

            {

                // The target directory is created first, since WriteXml to a path in a missing
                // directory would fail.
                if (!Directory.Exists(Path.GetDirectoryName(File)))

                {

                    Directory.CreateDirectory(Path.GetDirectoryName(File));

                }



                WriteXml(File);

            }

            catch

            {

                return false;

            }



            return true;

        }



        /// <summary>

        /// Add/Create log entry

        /// </summary>

        public bool AddLog(DateTime time, string station, string device, string message, bool archive)

        {

            try

            {

                // id is filled by auto-increment and read by its default of false.
                DataRow Row = LogsTable.NewRow();



                Row["time"] = time;

                Row["station"] = station;

                Row["device"] = device;

                Row["message"] = message;
                Row["archive"] = archive;


                LogsTable.Rows.Add(Row);

            }

            catch

            {

                return false;

            }



            return true;

        }



        /// <summary>
        /// Reads the file, appends one entry and saves it, so every call rewrites the whole file
        /// with all earlier entries plus this one.
        /// </summary>
        public static void AddLog(string File, DateTime time, string station, string device, string message, bool archive)

        {

            LogsDataSet ldSet = new LogsDataSet();

            // A log that cannot be read is left as it is, not written over with this entry alone.
            if (!ldSet.ReadData(File))

                return;

            ldSet.AddLog(time, station, device, message, archive);

            ldSet.SaveData(File);

        }



        public bool AlertOn(string station)
        {
            // Counts this station's unread rows, leaving out messages ending in "onnected" or
            // starting with "Temperature"; for example "Error" counts, "Disconnected" does not.
            int nrows = LogsTable.Select("station='" + EscapeFilterValue(station) + "' AND read=false AND message NOT LIKE '%onnected' AND message NOT LIKE 'Temperature%'").Length;
            return nrows > 0;
        }

        public static bool AlertOn(string File, string station)
        {
            LogsDataSet ldSet = new LogsDataSet();
            ldSet.ReadData(File);
            int nrows = ldSet.LogsTable.Select("station='" + EscapeFilterValue(station) + "' AND read=false AND message NOT LIKE '%onnected' AND message NOT LIKE 'Temperature%'").Length;
            ldSet.Dispose();
            return nrows > 0;
        }

        private static string EscapeFilterValue(string value)
        {
            // Doubles single quotes so a value like A'B becomes A''B and stays one quoted literal
            // inside the Select filter.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
