/*
 * Keeps camera station settings in two DataTables, Cameras and Presets, and moves them between
 * CameraStation objects and an XML file. The collection constructor flattens stations into rows,
 * and SaveData writes those rows out. ReadData loads the XML into the tables that CreateTables
 * built and rebuilds each station. It finds each driver by matching the stored driver names
 * against probe instances that GetDrivers creates from the "drivers" folder. The presets of a
 * station are tied to it only by the camid column and by the order of their rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Reflection;
using System.Collections.ObjectModel;

namespace MultiproductGui
{
    [Serializable()]
    public class CameraDataSet : System.Data.DataSet
    {
        public CameraDataSet()
        {
            CreateTables();
        }

        /// <summary>
        /// Adds one Cameras row per station and one Presets row per entry of PTDriver.Presets;
        /// ReadData later puts presets back by position, so the order of the rows carries the
        /// preset index.
        /// </summary>
        public CameraDataSet(Collection<CameraStation> cameras)
        {
            CreateTables();
            foreach (CameraStation c in cameras)
            {
                DataRow nr = this.Tables["Cameras"].NewRow();
                nr["id"] = c.Id;
                nr["name"] = c.Name;
                // Only driver names are stored; ReadData turns each name back into a driver, and
                // the name "none" in any letter case means the empty driver.
                nr["camera"] = c.CameraDriver.Name;
                nr["ptz"] = c.PTDriver.Name;
                nr["lamp"] = c.LampDriver.Name;
                nr["capcard"] = c.CaptureDevice.DeviceName;
                nr["capcardmon"] = c.CaptureDevice.MonikerString;
                nr["paninverted"] = c.PanInverted;
                nr["tiltinverted"] = c.TiltInverted;
                nr["ptlowpower"] = c.PtLowPower;

                nr["camport"] = c.CameraSerialPort;
                nr["ptzport"] = c.PTSerialPort;
                nr["lampport"] = c.LampSerialPort;

                nr["camaddress"] = c.CameraDriver.NetworkId;
                nr["ptzaddress"] = c.PTDriver.NetworkId;
                nr["lampaddress"] = c.LampDriver.NetworkId;

                this.Tables["Cameras"].Rows.Add(nr);

                foreach (ElteTor.PTStatus ptstatus in c.PTDriver.Presets)
                {
                    DataRow npr = this.Tables["Presets"].NewRow();
                    npr["camid"] = c.Id;
                    // The camid column is what ReadData matches on, so this name column plays no
                    // part in restoring presets.
                    npr["name"] = c.Name;
                    npr["x"] = ptstatus.X;
                    npr["y"] = ptstatus.Y;

                    this.Tables["Presets"].Rows.Add(npr);

                }
                    
            }
        }

        protected CameraDataSet(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The base constructor has already restored the tables it was given.
            if (Tables.Count == 0)
                CreateTables();
        }

        /// <summary>
        /// These column names and types must match the strings and casts used in the constructor
        /// and in ReadData; a mismatch fails only at run time. A second call would throw, because
        /// DataSet rejects a duplicate table name.
        /// </summary>
        private void CreateTables()
        {

            DataTable tmpTable = new DataTable("Cameras");
            // Each table gets its own copy of the current culture at creation, so later culture
            // changes do not alter it.
            tmpTable.Locale = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            tmpTable.Columns.Add("id", typeof(int));
            tmpTable.Columns.Add("name", typeof(string));
            tmpTable.Columns.Add("camera", typeof(string));
            tmpTable.Columns.Add("ptz", typeof(string));
            tmpTable.Columns.Add("lamp", typeof(string));
            tmpTable.Columns.Add("capcard", typeof(string));
            tmpTable.Columns.Add("capcardmon", typeof(string));
            tmpTable.Columns.Add("paninverted", typeof(bool));
            tmpTable.Columns.Add("tiltinverted", typeof(bool));
            tmpTable.Columns.Add("ptlowpower", typeof(bool));
            tmpTable.Columns.Add("camport", typeof(string));
            tmpTable.Columns.Add("ptzport", typeof(string));
            tmpTable.Columns.Add("lampport", typeof(string));
            tmpTable.Columns.Add("camaddress", typeof(int));
            tmpTable.Columns.Add("ptzaddress", typeof(int));
            tmpTable.Columns.Add("lampaddress", typeof(int));

            this.Tables.Add(tmpTable);

            tmpTable = new DataTable("Presets");
            tmpTable.Locale = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            tmpTable.Columns.Add("camid", typeof(int));
            tmpTable.Columns.Add("name", typeof(string));
            tmpTable.Columns.Add("x", typeof(int));
            tmpTable.Columns.Add("y", typeof(int));
            this.Tables.Add(tmpTable);

        }

        /// <summary>
        /// WriteXml does not create directories, so the parent folder is made first; a relative
        /// name such as "cfg.xml" resolves against the current directory.
        /// </summary>
        public void SaveData(string file)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(file));
            if (Directory.Exists(folder)==false)
                Directory.CreateDirectory(folder);
            this.WriteXml(file);          
        }

        /// <summary>
        /// Returns an empty collection if the file is missing or ReadXml throws, after showing the
        /// message. Rows are read into the typed tables from CreateTables and added to any rows
        /// already there. Every Cameras row is then tried as a station.
        /// </summary>
        public Collection<CameraStation> ReadData(string file)
        {
            Collection<CameraStation> cams = new Collection<CameraStation>();
            try
            {
                FileInfo fi = new FileInfo(file);
                if (!fi.Exists)
                    return cams;
                this.ReadXml(file);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return cams;            
            }
            // The probe drivers serve only to map a name to a type; each station gets fresh
            // instances from Activator.CreateInstance.
            ElteTor.DriverBase[] drivers = GetDrivers();

            foreach (DataRow row in this.Tables["Cameras"].Rows)
            {
                CameraStation cam = new CameraStation();
                string camDriver = row["camera"].ToString();
                string ptDriver = row["ptz"].ToString();
                string lampDriver = row["lamp"].ToString();
                try
                {

                    try
                    {
                        // Single needs exactly one loaded driver with this name; none or several
                        // throw, the empty catch swallows it, and CameraDriver keeps whatever the
                        // new station holds.
                        if (camDriver.ToLower() == "none")
                            cam.CameraDriver = ElteTor.BasicDriver.EmptyDriver;
                        else
                        {
                            Type t = drivers.Single(d => d.Name == camDriver).GetType();
                            ElteTor.DriverBase drv = (ElteTor.DriverBase)Activator.CreateInstance(t);
                            cam.CameraDriver = drv;
                        }
                    }
                    catch { }

                    try
                    {
                        // When the PT name equals the camera name, both roles share one instance;
                        // for example camera "A" and ptz "A" give a single object.
                        if (ptDriver.ToLower() == "none")
                            cam.PTDriver = ElteTor.BasicDriver.EmptyDriver;
                        else
                            if (ptDriver == camDriver)
                                cam.PTDriver = cam.CameraDriver;
                            else
                            {
                                Type t = drivers.Single(d => d.Name == ptDriver).GetType();
                                ElteTor.DriverBase drv = (ElteTor.DriverBase)Activator.CreateInstance(t);
                                cam.PTDriver = drv;
                            }
                    }
                    catch { }

                    try
                    {
                        // The lamp can share the camera instance or the PT instance, and the
                        // camera is checked first.
                        if (lampDriver.ToLower() == "none")
                            cam.LampDriver = ElteTor.BasicDriver.EmptyDriver;
                        else
                            if (lampDriver == camDriver)
                                cam.LampDriver = cam.CameraDriver;
                            else
                                if (lampDriver == ptDriver)
                                    cam.LampDriver = cam.PTDriver;
                                else
                                {
                                    Type t = drivers.Single(d => d.Name == lampDriver).GetType();
                                    ElteTor.DriverBase drv = (ElteTor.DriverBase)Activator.CreateInstance(t);
                                    cam.LampDriver = drv;
                                }
                    }
                    catch { }

                    // These casts throw on a missing or DBNull value. That goes to the outer
                    // catch, which logs it and skips this station.
                    cam.Id = (int)row["id"];
                    cam.Name = row["name"].ToString();
                    cam.CaptureDevice.DeviceName = row["capcard"].ToString();
                    cam.CaptureDevice.MonikerString = row["capcardmon"].ToString();
                    cam.PanInverted = (bool)row["paninverted"];
                    cam.TiltInverted = (bool)row["tiltinverted"];
                    cam.PtLowPower = (bool)row["ptlowpower"];
                    cam.CameraSerialPort = row["camport"].ToString();
                    cam.PTSerialPort = row["ptzport"].ToString();
                    cam.LampSerialPort = row["lampport"].ToString();
                    try
                    {
                        // With shared instances the last write wins: if the camera and PT share a
                        // driver, with camaddress 1 and ptzaddress 2, NetworkId ends as 2. A
                        // failing cast skips the remaining assignments.
                        cam.CameraDriver.NetworkId = (int)row["camaddress"];
                        cam.PTDriver.NetworkId = (int)row["ptzaddress"];
                        cam.LampDriver.NetworkId = (int)row["lampaddress"];
                    }
                    catch { }

                    // Called only after the drivers and port names are set on the station.
                    CameraStation.InitSerialPort(cam);

                    // j counts the slots filled for this station: matching Presets rows fill slots
                    // 0, 1, 2… in table order, and rows past the array length are ignored.
                    int j = 0;
                    foreach (DataRow presetrow in this.Tables["Presets"].Rows)
                    {
                        // This camid cast sits outside the inner try, so a bad camid goes to the
                        // outer catch and drops the whole station.
                        if ((int)presetrow["camid"] == cam.Id && cam.PTDriver.Presets.Length > j)
                        {
                            try
                            {
                                // The index j++ is evaluated before the right side, so a row whose
                                // values fail the casts still uses up its slot, and that slot
                                // keeps its old value.
                                cam.PTDriver.Presets[j++] = new ElteTor.PTStatus((short)(int)presetrow["x"], (short)(int)presetrow["y"]);
                            }
                            catch { }
                        }

                    }

                    cams.Add(cam);
                }
                catch (Exception e)
                {
                    try
                    {
                        // Any failure in writing to the event log is ignored, so a bad station
                        // never stops the loading of the rest.
                        System.Diagnostics.EventLog.WriteEntry("MIVAREX", "Camera not opened due to error\r\n" + e.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                    catch { }
                }
            }

            // No station refers to the probe instances, so they are disposed and released here
            // before a forced collection.
            for (int i=0;i<drivers.Length;i++)
            {
                drivers[i].Dispose();
                drivers[i] = null;
            }
            drivers = null;
            GC.Collect();

            return cams;
        }

        /// <summary>
        /// Uses the "drivers" folder relative to the current directory and builds one instance of
        /// each exported DriverBase subclass through its parameterless constructor.
        /// </summary>
        public static ElteTor.DriverBase[] GetDrivers()
        {
            DirectoryInfo di = new DirectoryInfo("drivers");
            List<ElteTor.DriverBase> drivers = new List<ElteTor.DriverBase>();
            // Without the folder there are no drivers to offer.
            FileInfo[] files = di.Exists ? di.GetFiles() : new FileInfo[0];
            foreach (FileInfo file in files)
            {
                try
                {
                    // A file that is not a loadable assembly throws here and the outer empty catch
                    // skips it without notice.
                    Assembly assy = Assembly.LoadFile(file.FullName);
                    foreach (Type t in assy.GetExportedTypes())
                    {
                        try
                        {
                            // A type that cannot be constructed is reported in a message box and
                            // skipped, and the other types in the same file are still tried.
                            if (t.IsSubclassOf(typeof(ElteTor.DriverBase)))
                            {
                                Object tmp = Activator.CreateInstance(t);
                                ElteTor.DriverBase driver = (ElteTor.DriverBase)tmp;
                                drivers.Add(driver);
                            }
                        }
                        catch (System.Exception exc)
                        {
                           MessageBox.Show(exc.Message+":\r\n"+exc.StackTrace, "Error - Get installed Drivers [" + file.Name + "]", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                catch { }
            }
            // The order follows the directory listing; because ReadData uses Single, a driver name
            // must be unique across all the files loaded.
            return drivers.ToArray();
        }
    }
}
