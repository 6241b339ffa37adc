using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceStandIn;
using FenriZo;
using MultiproductGui;
using MultiproductGui.Data;
using Xunit;
using static Tests.FenriZo.Ui;
using static Tests.Gui.GuiRig;

namespace Tests.Gui
{
    public class MainWindowTests
    {
        /// <summary>
        /// Model names given to Station; LampHub is passed as a station's lamp model rather than
        /// its camera model.
        /// </summary>
        const string LedCamera = "OE14-522LED HD-PTZ";
        const string LampHub = "OE11-100 SeaLED System";

        /// <summary>
        /// Reads DirectionCount from the window's private ptControl1 field; with the LED camera
        /// station selected at start, the first test expects 8.
        /// </summary>
        static int ptDirections(FormMain form) => Field<PtControl2>(form, "ptControl1").DirectionCount;

        [Fact]
        public void SelectingAStationShowsItsFeaturesAndStatusAndPolls()
        {
            const string SdCamera = "OE14-122 SD-PTZ";
            // Three stations: Harbour has a camera on Cam1 with id 2 and a served capture card;
            // Quay has no camera, only a lamp hub on Lamp1 with id 4; Jetty uses the SD model for
            // both its roles on Cyb, and its capture card is given a moniker that no card answers
            // to.
            using (var rig = new GuiRig(Station(1, "Harbour", LedCamera, "Cam1", 2, capture: "Stand-in Capture Card 1", moniker: @"@device:pnp:\\?\stand-in#capture#1"), Station(2, "Quay", "None", "", 0, lamp: LampHub, lampPort: "Lamp1", lampId: 4), Station(3, "Jetty", SdCamera, "Cyb", 0, SdCamera, "Cyb", 0, capture: "Gone", moniker: "gone")))
            {
                rig.Serve("Cam1", new SyvezaDevice(2));
                rig.Serve("Cyb", new TextCamera(37, "14122"));
                // The hub has two LEDs per lamp; setting its first two lamps to 40 is what makes
                // the row at index 0 show "40" once Quay is selected.
                var hub = rig.Serve("Lamp1", new SyvezaDevice(4) { LedsPerLamp = 2 });
                hub.Lamps[0] = hub.Lamps[1] = 40;
                var form = rig.Start();
                var tabs = rig.Control<System.Windows.Forms.TabControl>("tabControl1");
                // The first station is selected at start, so its camera's four tabs are shown.
                Assert.Equal(new[] { "tpControl", "tpImage", "tpExposure", "tpSetup" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Name));
                Assert.Equal(ptDirections(form), 8);

                rig.Control<ComboBox>("cmboSelect").SelectedIndex = 1;
                // The pause lets the window rebuild its tabs for the lamp-only station before they
                // are read.
                Pump(300);
                Assert.Equal(new[] { "tpOther", "tpSetup" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Name));
                var rows = rig.Control<TabPage>("tpOther").Controls.OfType<DynamicControlBase>().ToArray();
                // The labels are sorted before comparing, so the rows' order on the page does not
                // matter; five rows are expected here.
                Assert.Equal(new[] { "All LEDs", "LED 1 + 2", "LED 3 + 4", "LED 5 + 6", "LED Light Setup" }, rows.Select(r => r.Label).OrderBy(l => l));
                Assert.Equal("40", rows.OfType<LampPlusMinusButton>().Single(r => r.Index == 0).Status);
                // Selecting a station with a device starts polling, and the chosen index is
                // written to the CurrentCamIndex setting.
                Assert.True(rig.Control<System.Timers.Timer>("pollTimer1").Enabled);
                Assert.Equal(1, Setting<int>("CurrentCamIndex"));
                // The text camera's go-to default, 0, lies below its pan range.
                rig.Control<ComboBox>("cmboSelect").SelectedIndex = 2;
                Assert.Equal(2, Setting<int>("CurrentCamIndex"));
                // Jetty's capture card was not found: Harbour's video, and the frames it had
                // already sent, are not taken for it.
                rig.Control<ComboBox>("cmboSelect").SelectedIndex = 0;
                // Harbour's video object is kept so that a late frame from it can be replayed once
                // Jetty is selected.
                var harbourVideo = Field<object>(form, "selectedVid");
                Assert.NotNull(harbourVideo);
                rig.Control<ComboBox>("cmboSelect").SelectedIndex = 2;
                Assert.Null(Field<object>(form, "selectedVid"));
                // A frame Harbour's video queued to the window before the switch arrives after it.
                typeof(FormMain).GetMethod("selectedVid_NewFrame", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(form, new[] { harbourVideo, new SyvezaVideoDisplay.NewFrameEventArgs(new System.Drawing.Bitmap(8, 8)) });
                Pump(1500);
                Assert.Equal("Video capture device not found", rig.Control<Label>("lblVidError").Text);
                // Closing the window with Jetty selected leaves its port closed, so the program
                // can exit: the window system's deactivation follows the close.
                var jetty = form.Cameras[2].PTDriver;
                form.Close();
                Raise(form, "OnDeactivate", EventArgs.Empty);
                Pump(1000);
                Assert.False(jetty.SP.IsOpen);
            }
        }

        [Fact]
        public void PollingLogsChangesAndTheAlertViewerShowsTheStationsAlerts()
        {
            using (var rig = new GuiRig(Station(1, "Harbour", LedCamera, "Cam1", 2)))
            {
                var camera = rig.Serve("Cam1", new SyvezaDevice(2));
                var form = rig.Start();
                camera.Temperature = 40;
                // Waits until polling has written a temperature entry to the log; the value waited
                // for is the one the window logs for this device temperature.
                WaitFor(() => File.Exists(LogFile) && File.ReadAllText(LogFile).Contains("Temperature: 38"));
                // The link is lost, then the camera is back on its port.
                Func<string, int> logged = message => File.ReadAllText(LogFile).Split(new[] { ">" + message + "<" }, StringSplitOptions.None).Length - 1;
                int connects = logged("Connected");
                // The port is kept so that a new server can listen on the same port after the
                // first one is disposed.
                int port = rig.Servers[0].Port;
                rig.Servers[0].Dispose();
                WaitFor(() => logged("Disconnected") > 0);
                // Exactly one Disconnected entry is expected, however many polls fail while the
                // link is down.
                Assert.Equal(1, logged("Disconnected"));
                // The new server wraps the same camera object, so the window reconnects to a
                // device whose state is unchanged.
                rig.Servers.Add(new StandInServer(camera).StartTcp(port));
                WaitFor(() => logged("Connected") > connects);
                Assert.Equal(connects + 1, logged("Connected"));
                // Two open alerts for different stations; only Harbour's should be shown by the
                // viewer and cleared by archiving.
                LogsDataSet.AddLog(LogFile, DateTime.Now, "Harbour", "Hub", "Lamp fault", false);
                LogsDataSet.AddLog(LogFile, DateTime.Now, "Quay", "Hub", "Lamp fault", false);
                Assert.True(LogsDataSet.AlertOn(LogFile, "Harbour"));

                // Starts at -1 so that the later check fails if the alert dialog never opens.
                int shown = -1;
                InDialog<FormAlert>(alert =>
                {
                    var grid = Field<DataGridView>(alert, "dataGridView1");
                    shown = grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
                    Assert.All(grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow), r => Assert.Equal("Harbour", r.Cells[2].Value));
                    // The Yes answer is queued before the archive link is clicked, so the
                    // confirmation it raises is accepted.
                    AnswerMessageBox("Yes");
                    Raise(Field<LinkLabel>(alert, "lnkArchive"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
                    Field<ComboBox>(alert, "cmbFilter").SelectedIndex = 1;
                    Assert.Equal(0, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                    alert.Close();
                });
                Click(rig.Control<Control>("btnMessage"));
                // Harbour's earlier polling entries and the added alert together give at least
                // three rows.
                Assert.True(shown >= 3);
                // Archiving cleared Harbour's alert only; Quay's alert, added in the same way,
                // stays on.
                Assert.False(LogsDataSet.AlertOn(LogFile, "Harbour"));
                Assert.True(LogsDataSet.AlertOn(LogFile, "Quay"));
                // A log that cannot be read is kept as it is, not written over with the new entry.
                string damaged = File.ReadAllText(LogFile) + "<broken";
                File.WriteAllText(LogFile, damaged);
                LogsDataSet.AddLog(LogFile, DateTime.Now, "Quay", "Hub", "Lamp fault", false);
                Assert.Equal(damaged, File.ReadAllText(LogFile));
            }
        }

        [Fact]
        public void OptionsAboutAndFileTransferDoTheirJobs()
        {
            using (var rig = new GuiRig(Station(1, "Harbour", LedCamera, "Cam1", 2)))
            {
                rig.Serve("Cam1", new SyvezaDevice(2));
                var form = rig.Start();
                // The same folder is later the target of the file transfer, since the options
                // dialog saves it as the snapshot location.
                string pictures = Folder("pictures");
                InDialog<FormProperties>(options =>
                {
                    Field<NumericUpDown>(options, "nudFps").Value = 12;
                    Field<TextBox>(options, "txtSnapshotLocation").Text = pictures;
                    var z = Field<ComboBox>(options, "cmbZAxis");
                    z.SelectedIndex = z.Items.IndexOf("Focus");
                    Field<ComboBox[]>(options, "cmbButtons")[0].SelectedItem = "Preset 3";
                    // A port typed into the new row and a protocol chosen.
                    Field<global::FenriZo.TabControl>(options, "tabs").SelectedIndex = 3;
                    var grid = Field<DataGridView>(options, "gridIpPorts");
                    // The four values fill columns 0 to 3 of the new row: name, host, port and
                    // protocol. Strings are typed into the editing control's text, and the
                    // protocol is chosen in its combo box.
                    int row = grid.NewRowIndex, column = 0;
                    foreach (var typed in new object[] { "Cam2", "127.0.0.1", "4005", IpProtocol.UDP })
                    {
                        grid.CurrentCell = grid[column++, row];
                        grid.BeginEdit(true);
                        if (typed is string text) grid.EditingControl.Text = text; else ((ComboBox)grid.EditingControl).SelectedItem = typed;
                    }
                    Field<Button>(options, "btnOk").PerformClick();
                });
                Click(rig.Control<Control>("mbtnOptions"));
                Assert.Equal(12, Setting<int>("RecordFPS"));
                Assert.Equal("Focus", Setting<string>("JsZAxis"));
                Assert.Equal("Preset 3", Setting<System.Collections.Specialized.StringCollection>("JsButtonCommands")[0]);
                // The saved snapshot location has a trailing backslash appended to the folder that
                // was typed.
                Assert.Equal(pictures + @"\", Setting<string>("SnapshotLocation"));
                // The existing Cam1 entry is kept beside the added row.
                Assert.Contains("Cam1", Setting<IpComInfoCollection>("IpComSettings").Select(p => p.Name));
                var added = Setting<IpComInfoCollection>("IpComSettings").Single(p => p.Name == "Cam2");
                Assert.Equal(("127.0.0.1", 4005, IpProtocol.UDP), (added.Host, added.Port, added.Protocol));

                string about = null;
                InDialog<FormAbout>(dlg => { about = Field<TextBox>(dlg, "txtInfo").Text; dlg.Close(); });
                Click(rig.Control<Control>("btnHelp"));
                Assert.Contains("Multiproduct GUI", about);
                // The About text lists each station's model as "model (ID n)".
                Assert.Contains(LedCamera + " (ID 2)", about);

                string card = Folder("card");
                // Two JPEG files whose extensions differ in case, plus one text file that must not
                // be copied.
                File.WriteAllText(Path.Combine(card, "a.jpg"), "a");
                File.WriteAllText(Path.Combine(card, "b.JPG"), "b");
                File.WriteAllText(Path.Combine(card, "notes.txt"), "c");
                InDialog<FormTransfer>(dlg =>
                {
                    Field<TextBox>(dlg, "txtSource").Text = card;
                    Field<Button>(dlg, "btnCopy").PerformClick();
                    dlg.Close();
                });
                Click(rig.Control<Control>("mbtnFileTransfer"));
                // Only the two JPEG files reach the snapshot folder, whatever the case of their
                // extension; names are lower-cased before sorting, so the order is stable.
                Assert.Equal(new[] { "a.jpg", "b.JPG" }, Directory.GetFiles(pictures).Select(Path.GetFileName).OrderBy(n => n.ToLower()));
            }
        }

        [Fact]
        public void CloseSavesStationsAndTheWindowComesBackAsItWas()
        {
            using (var rig = new GuiRig(Station(1, "Harbour", LedCamera, "Cam1", 2, capture: "Stand-in Capture Card 1", moniker: @"@device:pnp:\\?\stand-in#capture#1")))
            {
                rig.Serve("Cam1", new SyvezaDevice(2));
                var form = rig.Start();
                // The preset's x value of 123 is what the station file is checked for after Close.
                form.Cameras[0].PTDriver.Presets[4] = new global::ElteTor.PTStatus(123, 45);
                form.Width = 1111;
                form.Height = 800;
                Pump(200);
                // The size is read back after the pump, because the window system may have
                // adjusted the size that was set.
                int width = form.Width, height = form.Height;
                form.Close();
                Assert.Contains("<x>123</x>", File.ReadAllText(StationFile));
                // Reload makes Settings.Default read what Close saved to disk, rather than the
                // values already held in memory.
                typeof(FormMain).Assembly.GetType("MultiproductGui.Properties.Settings").GetMethod("Reload").Invoke(
                    typeof(FormMain).Assembly.GetType("MultiproductGui.Properties.Settings").GetProperty("Default").GetValue(null), null);
                Assert.Equal(width, Setting<int>("FormWidth"));

                // A new window built from the saved settings and station file must come back with
                // the same width and preset.
                using (var next = new FormMain())
                {
                    Assert.Equal(width, next.Width);
                    // X may trim the height by a few pixels for the frame.
                    Assert.InRange(next.Height, height - 10, height);
                    Assert.Equal(new global::ElteTor.PTStatus(123, 45), next.Cameras[0].PTDriver.Presets[4]);
                    next.Close();
                }
            }
        }
    }
}
