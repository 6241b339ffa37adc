using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeviceStandIn;
using MultiproductGui;
using static Tests.FenriZo.Ui;

namespace Tests.Gui
{
    /// <summary>
    /// The main program as a user starts it: its own output folder (with drivers/), a station
    /// file, the options, and device stand-ins on this machine reached through IP ports.
    /// </summary>
    public sealed class GuiRig : IDisposable
    {
        static readonly string Root = Path.Combine(Path.GetTempPath(), "mpgui-" + Guid.NewGuid().ToString("N"));

        static GuiRig()
        {
            // The program's data and user settings go to a folder of this run.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
            Environment.CurrentDirectory = AppDir;
        }

        public static string AppDir => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new Uri(typeof(GuiRig).Assembly.CodeBase).LocalPath), "..", "..", "..", "..", "MultiproductGui", "bin", "Debug", "net48"));
        public static string DataDir => Path.Combine(Root, "config", "Syveza", "MultiProductGui");
        public static string StationFile => Path.Combine(DataDir, "cams.xml");
        public static string LogFile => Path.Combine(DataDir, DateTime.Now.ToString("yyyyMMdd_") + "logs.xml");
        public static string Folder(string name) { string f = Path.Combine(Root, name); Directory.CreateDirectory(f); return f; }

        static object Settings => typeof(FormMain).Assembly.GetType("MultiproductGui.Properties.Settings").GetProperty("Default").GetValue(null);
        public static T Setting<T>(string name) => (T)Settings.GetType().GetProperty(name).GetValue(Settings);
        public static void Set(string name, object value) => Settings.GetType().GetProperty(name).SetValue(Settings, value);

        public readonly List<StandInServer> Servers = new List<StandInServer>();
        public FormMain Form { get; private set; }

        /// <summary>Serves the device on a free port and names that port in the options.</summary>
        public SyvezaDevice Serve(string portName, SyvezaDevice device)
        {
            var server = new StandInServer(device).StartTcp();
            Servers.Add(server);
            var ports = Setting<IpComInfoCollection>("IpComSettings") ?? new IpComInfoCollection();
            ports.RemoveAll(p => p.Name == portName);
            ports.Add(new IpComInfo { Name = portName, Host = "127.0.0.1", Port = server.Port, Protocol = IpProtocol.TCP });
            Set("IpComSettings", ports);
            return device;
        }

        /// <summary>One Cameras row of the station file: the drivers' names, ports and network ids.</summary>
        public static string Station(int id, string name, string camera, string cameraPort, int cameraId, string ptz = "None", string ptzPort = "", int ptzId = 0, string lamp = "None", string lampPort = "", int lampId = 0, string capture = "None", string moniker = "")
        {
            return $"<Cameras><id>{id}</id><name>{name}</name><camera>{camera}</camera><ptz>{ptz}</ptz><lamp>{lamp}</lamp>" +
                   $"<capcard>{capture}</capcard><capcardmon>{moniker}</capcardmon><paninverted>false</paninverted><tiltinverted>false</tiltinverted><ptlowpower>false</ptlowpower>" +
                   $"<camport>{cameraPort}</camport><ptzport>{ptzPort}</ptzport><lampport>{lampPort}</lampport><camaddress>{cameraId}</camaddress><ptzaddress>{ptzId}</ptzaddress><lampaddress>{lampId}</lampaddress></Cameras>";
        }

        public GuiRig(params string[] stations)
        {
            CloseUnansweredBoxes();
            Directory.CreateDirectory(DataDir);
            File.Delete(StationFile);
            File.Delete(LogFile);
            if (stations.Length > 0)
                File.WriteAllText(StationFile, "<?xml version=\"1.0\" standalone=\"yes\"?><NewDataSet>" + string.Concat(stations) + "</NewDataSet>");
            Set("CurrentCamIndex", 0);
        }

        /// <summary>Starts the main window.</summary>
        public FormMain Start()
        {
            Form = new FormMain();
            Form.Show();
            Pump(300);
            return Form;
        }

        public T Control<T>(string name) => Field<T>(Form, name);

        static readonly List<Exception> failures = new List<Exception>();

        /// <summary>Clicks a control; a failure inside a dialog it opened is thrown here.</summary>
        public static void Click(Control control)
        {
            Raise(control, "OnClick", EventArgs.Empty);
            if (failures.Count > 0)
            {
                var first = failures[0];
                failures.Clear();
                throw new Exception("In a dialog: " + first.Message, first);
            }
        }

        /// <summary>Runs act in the next dialog of type T; a failure closes the dialog and is kept for Click.</summary>
        public static void InDialog<T>(Action<T> act) where T : Form
        {
            WhenOpen<T>(dialog =>
            {
                try { act(dialog); }
                catch (Exception e) { failures.Add(e); dialog.Close(); }
            });
        }

        public static void WaitFor(Func<bool> done, int ms = 8000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end) Pump(20);
        }

        /// <summary>Clicks the button captioned text in the next message box; returns its text.</summary>
        public static Func<string> AnswerMessageBox(string text)
        {
            string shown = null;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms)
                {
                    // The box gets its buttons once it is shown.
                    var button = box.GetType().Name == "MessageBoxForm" ? FindButton(box, text) : null;
                    if (button != null)
                    {
                        timer.Stop();
                        shown = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box) as string ?? "";
                        button.PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
            return () => shown;
        }

        internal static Button FindButton(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button b && b.Text.Replace("&", "") == text) return b;
                var inner = FindButton(c, text);
                if (inner != null) return inner;
            }
            return null;
        }

        /// <summary>Runs act once a form of the named type is shown (the drivers' own forms come from their plug-in files).</summary>
        public static void WhenOpenNamed(string typeName, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.GetType().Name == typeName && f.Visible)
                    {
                        timer.Stop();
                        timer.Dispose();
                        act(f);
                        return;
                    }
            };
            timer.Start();
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
            {
                Form.Close();
                Form.Dispose();
            }
            foreach (var server in Servers)
                server.Dispose();
        }
    }
}
