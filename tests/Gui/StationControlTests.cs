/*
 * Drives a selected station's controls against a served SyvezaDevice and checks the messages the
 * device received, the registers and fields it holds, and the labels the window shows. The
 * controls covered are the pan-tilt pad, go-to and presets, zoom and focus pads, lamps, power and
 * camera lists, live video, recording, snapshots, the joystick, opening a recording, and
 * driver-specific stills, wiper and setup buttons. Each test builds a GuiRig from station XML,
 * serves the device, starts the window and acts through simulated pointer events, clicks, list
 * selections or dialog handlers. Settings changed with Set outlast a test, so some are put back at
 * the end or in finally.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeviceStandIn;
using FenriZo;
using MultiproductGui;
using VelleTra;
using Xunit;
using static Tests.FenriZo.Ui;
using static Tests.Gui.GuiRig;

namespace Tests.Gui
{
    public class StationControlTests
    {
        const string Led = "OE14-522LED HD-PTZ";
        const string Moniker = @"@device:pnp:\\?\stand-in#capture#1";

        /// <summary>
        /// All three device roles of the station use the LED model on Cam1 with id 2, so one served
        /// device answers all of them. The Replace only has an effect if Station's XML holds the
        /// "&lt;paninverted&gt;false" text.
        /// </summary>
        static string LedStation(bool panInverted = false, int id = 1) =>
            Station(id, "Harbour", Led, "Cam1", 2, Led, "Cam1", 2, Led, "Cam1", 2, "Stand-in Capture Card 1", Moniker)
                .Replace("<paninverted>false", "<paninverted>" + (panInverted ? "true" : "false"));

        /// <summary>
        /// Received is copied with ToArray before it is searched, since the device keeps adding to
        /// it. The result is null when no such command was sent, which is why the waits use ?. on
        /// it.
        /// </summary>
        static SyvezaMessage LastSent(SyvezaDevice d, SyvezaCommand command) => d.Received.ToArray().LastOrDefault(m => m.Command == command);
        /// <summary>
        /// The newest proportional-control message; the tests mask bits of its first data byte to
        /// read what the window is driving.
        /// </summary>
        static SyvezaMessage LastDrive(SyvezaDevice d) => LastSent(d, SyvezaCommand.Proportional_control);

        /// <summary>The list in the drop-down that the main window has open.</summary>
        static ListBox PopupList(Form form) => (ListBox)((ToolStripControlHost)Field<PopupWindow>(form, "popup").Items[0]).Control;

        /// <summary>Presses the side of a FenriZo plus/minus control (left or right) as the pointer does.</summary>
        static void Press(Control c, bool right, bool release = true)
        {
            // The point lies 15 pixels in from the chosen edge at half height. Move comes first so
            // the control knows which side the pointer is over. Without release the side stays
            // held and keeps driving until Up is raised.
            var p = new Point(right ? c.Width - 15 : 15, c.Height / 2);
            Move(c, p);
            Down(c, p);
            if (release) { Up(c, p); Raise(c, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
        }

        [Fact]
        public void PadDrivesTheHeadWithInversionAndStopsWhenTheWindowLosesFocus()
        {
            // Pan is inverted for this station, which decides the drive value expected for a
            // rightward drag.
            using (var rig = new GuiRig(LedStation(panInverted: true)))
            {
                var device = rig.Serve("Cam1", new SyvezaDevice(2));
                var form = rig.Start();
                var pad = rig.Control<PtControl2>("ptControl1");
                Down(pad, new Point(pad.Width / 2, pad.Height / 2));
                Drag(pad, new Point(pad.Width - 5, pad.Height / 2));
                // With pan inverted, dragging to the right edge is expected to send 0x02 as the
                // first data byte.
                WaitFor(() => LastDrive(device)?.Data[0] == 0x02);
                Assert.Equal(0x02, LastDrive(device).Data[0]);
                WaitFor(() => device.Pan < 85);
                // Losing focus must stop the head: a drive message with 0 as its first data byte
                // follows.
                Raise(form, "OnDeactivate", EventArgs.Empty);
                WaitFor(() => LastDrive(device).Data[0] == 0);
                Assert.Equal(0, LastDrive(device).Data[0]);
                // After the stop, polling brings the pan label to the device's final position.
                WaitFor(() => rig.Control<Label>("lblPan").Text == device.Pan.ToString());
                Assert.Equal(device.Pan.ToString(), rig.Control<Label>("lblPan").Text);
            }
        }

        [Fact]
        public void GoToAndPresetsAreKeptInTheStationFile()
        {
            using (var rig = new GuiRig(LedStation()))
            {
                var device = rig.Serve("Cam1", new SyvezaDevice(2));
                var form = rig.Start();
                rig.Control<NumericUpDown>("nudGoToX").Value = 120;
                rig.Control<NumericUpDown>("nudGoToY").Value = 150;
                Click(rig.Control<Control>("btnGoTo"));
                WaitFor(() => device.Pan == 120 && device.Tilt == 150);
                Thread.Sleep(500);
                // With Set checked, the preset button stores the current position instead of going
                // there, and the mode then falls back to GoTo.
                rig.Control<RadioButton>("radSet").Checked = true;
                Click(rig.Control<Control>("btnPreset2"));
                Assert.True(rig.Control<RadioButton>("radGoTo").Checked);
                rig.Control<NumericUpDown>("nudGoToX").Value = 100;
                Click(rig.Control<Control>("btnGoTo"));
                WaitFor(() => device.Pan == 100);
                Thread.Sleep(500);
                // Recalling preset 2 after a move to 100 must bring the head back to the stored
                // 120 and 150.
                Click(rig.Control<Control>("btnPreset2"));
                WaitFor(() => device.Pan == 120);
                Assert.Equal(150, device.Tilt);
                form.Close();
                // The stored preset is written to the station file when the window closes.
                Assert.Contains("<x>120</x>", File.ReadAllText(StationFile));
            }
        }

        [Fact]
        public void ZoomFocusAutofocusAndDigitalZoom()
        {
            // The first station, a lamp hub, hides the lens pads.
            using (var rig = new GuiRig(Station(1, "Quay", "None", "", 0, lamp: "OE11-100 SeaLED System", lampPort: "Lamp1", lampId: 4), LedStation(id: 2)))
            {
                rig.Serve("Lamp1", new SyvezaDevice(4) { LedsPerLamp = 2 });
                var device = rig.Serve("Cam1", new SyvezaDevice(2));
                var form = rig.Start();
                // Selects the LED station, which shows the zoom and focus pads.
                rig.Control<ComboBox>("cmboSelect").SelectedIndex = 1;
                var zoom = rig.Control<MPlusMinusSlider>("pmbZoom");
                // Each pad's window lies where its page shows it.
                foreach (var pad in new[] { zoom, rig.Control<MPlusMinusSlider>("pmbFocus") })
                    Assert.Equal(pad.Parent.PointToScreen(pad.Location), pad.PointToScreen(Point.Empty));
                // The zoom side stays held, so the drive keeps being sent until Up.
                Press(zoom, right: true, release: false);
                WaitFor(() => (LastDrive(device)?.Data[0] & 0x40) == 0x40);
                // Masking with 0xC0 checks that 0x40 is set and that the other bit of the pair is
                // clear.
                Assert.Equal(0x40, LastDrive(device).Data[0] & 0xC0);
                Up(zoom, new Point(zoom.Width - 15, 30));
                // Releasing clears both zoom bits in the next drive message.
                WaitFor(() => (LastDrive(device).Data[0] & 0xC0) == 0);

                var focus = rig.Control<MPlusMinusSlider>("pmbFocus");
                Press(focus, right: true, release: false);
                // Focus uses the 0x30 bits of the same byte; the held right side gives 0x20.
                WaitFor(() => (LastDrive(device).Data[0] & 0x30) == 0x20);
                Assert.Equal(0x20, LastDrive(device).Data[0] & 0x30);
                Up(focus, new Point(focus.Width - 15, 30));

                Move(zoom, new Point(zoom.Width / 2, 30));
                // A right click on the pad opens the window's popup; its first item is a check box
                // for digital zoom.
                Raise(zoom, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, zoom.Width / 2, 30, 0));
                var popup = Field<PopupWindow>(form, "popup");
                ((CheckBox)((ToolStripControlHost)popup.Items[0]).Control).Checked = true;
                // Checking it writes 5 to register 0x26 and updates the label.
                Assert.Equal(5, device.ViscaRegisters[0x26]);
                Assert.Equal("Digital On", rig.Control<Label>("lblDigitalZoom").Text);

                Move(focus, new Point(focus.Width / 2, 30));
                Raise(focus, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, focus.Width / 2, 30, 0));
                popup = Field<PopupWindow>(form, "popup");
                // The focus popup holds a control whose first check box turns autofocus on; both
                // 0x30 bits are then set.
                var af = ((Control)((ToolStripControlHost)popup.Items[0]).Control).Controls.OfType<CheckBox>().First();
                af.Checked = true;
                WaitFor(() => (LastDrive(device).Data[0] & 0x30) == 0x30);
                Assert.Equal("AF", rig.Control<Label>("lblAutoFocus").Text);
            }
        }

        [Fact]
        public void LampButtonsSwitchAndDimTheLampAndShowItsStatus()
        {
            using (var rig = new GuiRig(LedStation()))
            {
                var device = rig.Serve("Cam1", new SyvezaDevice(2) { FirstLamp = 1 });
                var form = rig.Start();
                // This station has a single lamp button; its inner plus/minus control receives the
                // clicks.
                var lamp = rig.Control<TabPage>("tpOther").Controls.OfType<LampPlusMinusButton>().Single();
                var inner = lamp.Controls.OfType<MPlusMinusButton>().Single();
                Action<int> click = x =>
                {
                    Move(inner, new Point(x, 30));
                    Raise(inner, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, 30, 0));
                };
                // A click in the middle toggles the lamp: from off it goes to 100, and from on it
                // goes to 0, which is shown as "Off".
                click(inner.Width / 2);
                Assert.Equal(100, device.Lamps[0]);
                // Polls keep the lamp's level in the label.
                Func<int> polls = () => device.Received.ToArray().Count(m => m.Command == SyvezaCommand.Get_Lamp_Status);
                int seen = polls();
                // Waits for at least two more lamp-status polls than before, so at least one poll
                // has answered after the change.
                WaitFor(() => polls() > seen + 1);
                Pump(100);
                Assert.Equal("100", lamp.Status);
                // A click 10 pixels from the left edge lowers the level by 5, from 100 to 95.
                click(10);
                Assert.Equal(95, device.Lamps[0]);
                Assert.Equal("95", lamp.Status);
                click(inner.Width / 2);
                Assert.Equal(0, device.Lamps[0]);
                Assert.Equal("Off", lamp.Status);
            }
        }

        [Fact]
        public void PowerAndCameraSettingsFromTheirButtonsAndLists()
        {
            using (var rig = new GuiRig(LedStation()))
            {
                var device = rig.Serve("Cam1", new SyvezaDevice(2));
                var form = rig.Start();
                Assert.Equal("On", rig.Control<Label>("lblPowerStatus").Text);
                // The power button toggles the camera; the label and the device's Power field both
                // follow.
                Click(rig.Control<Control>("mbtnCameraPower"));
                Assert.Equal("Off", rig.Control<Label>("lblPowerStatus").Text);
                Assert.False(device.Power);

                Click(rig.Control<Control>("mbtnExposureMode"));
                var list = PopupList(form);
                // Index 2 of the exposure list is Shutter Priority. It is written to register
                // 0x39, enables the shutter speed control and disables the iris.
                list.SelectedIndex = 2;
                Assert.Equal("Shutter Priority", rig.Control<Label>("lblExposureMode").Text);
                Assert.Equal((byte)global::ElteTor.ExposureMode.ShutterPriority, device.ViscaRegisters[0x39]);
                Assert.True(rig.Control<Control>("pmbShutterSpeed").Enabled);
                Assert.False(rig.Control<Control>("pmbIris").Enabled);

                // One press on the right side of the shutter speed control sets register 0x0A to
                // 0x02.
                Press(rig.Control<MPlusMinusButton>("pmbShutterSpeed"), right: true);
                Assert.Equal(0x02, device.ViscaRegisters[0x0A]);

                Click(rig.Control<Control>("mbtnWhiteBalance"));
                list = PopupList(form);
                // Index 2 of the white balance list writes 0x02 to register 0x35 and shows "Out
                // Door".
                list.SelectedIndex = 2;
                Assert.Equal(0x02, device.ViscaRegisters[0x35]);
                Assert.Equal("Out Door", rig.Control<Label>("lblWhiteBalance").Text);

                Click(rig.Control<Control>("mbtnVideoMode"));
                list = PopupList(form);
                // Index 1 of the video mode list writes 0x02 to camera register 0x70.
                list.SelectedIndex = 1;
                Assert.Equal(0x02, device.CameraRegisters[0x70]);
            }
        }

        [Fact]
        public void LiveVideoShowsFramesAndTheFeedLostMessage()
        {
            using (var rig = new GuiRig(LedStation()))
            {
                rig.Serve("Cam1", new SyvezaDevice(2));
                var form = rig.Start();
                var picture = rig.Control<PictureBox>("pbVideo");
                WaitFor(() => picture.Image != null);
                Assert.NotNull(picture.Image);
                // Removing the card stops frames. The card is put back in finally so later tests
                // that use the same moniker find it again.
                VideoCapture.CaptureDevices.Unplug(Moniker);
                try
                {
                    var error = rig.Control<Label>("lblVidError");
                    WaitFor(() => error.Visible);
                    // Either message may be shown first; within 3000 ms the label must settle on
                    // "Video Feed Lost".
                    Assert.True(error.Text == "Capture device lost" || error.Text == "Video Feed Lost");
                    WaitFor(() => error.Text == "Video Feed Lost", 3000);
                    Assert.Equal("Video Feed Lost", error.Text);
                }
                finally
                {
                    VideoCapture.CaptureDevices.Replug(Moniker);
                }
            }
        }

        [Fact]
        public void RecordSplitsAtTheSizeLimitAndSnapshotsLandInTheirFolders()
        {
            string videos = Folder("videos") + @"\";
            string pictures = Folder("snaps") + @"\";
            // The settings are set before the rig starts so the window reads them at launch; the
            // size limit of 1 is small enough that recording is split into several files.
            Set("RecordLocation", videos);
            Set("SnapshotLocation", pictures);
            Set("RecordFPS", 10);
            Set("MaxFileSize", 1u);
            using (var rig = new GuiRig(LedStation()))
            {
                rig.Serve("Cam1", new SyvezaDevice(2));
                var form = rig.Start();
                WaitFor(() => rig.Control<PictureBox>("pbVideo").Image != null);
                var capture = rig.Control<MMultiButton>("mbCapture");
                Paint(capture);
                // Clicks in the left quarter of the capture button start or stop recording; clicks
                // in the right three quarters take a snapshot.
                Raise(capture, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, capture.Width / 4, 30, 0));
                Raise(capture, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, capture.Width / 4, 30, 0));
                // A new file counts once it has data: its writer is then the one recording.
                WaitFor(() => Directory.GetFiles(videos.TrimEnd('\\'), "*.avi") is var written && written.Length >= 2 && written.All(f => new FileInfo(f).Length > 0), 30000);
                Raise(capture, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, capture.Width / 4, 30, 0));
                // Recording files are named after the station, followed by an underscore.
                var files = Directory.GetFiles(videos.TrimEnd('\\'), "Harbour_*.avi");
                Assert.True(files.Length >= 2);
                Assert.True(files.Min(f => new FileInfo(f).Length) > 0);

                Raise(capture, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, capture.Width * 3 / 4, 30, 0));
                Raise(capture, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, capture.Width * 3 / 4, 30, 0));
                Assert.Single(Directory.GetFiles(pictures.TrimEnd('\\'), "Harbour_*.jpg"));

                // A next file that cannot be started ends the recording, and the user is told.
                var stopped = AnswerMessageBox("OK");
                Raise(capture, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, capture.Width / 4, 30, 0));
                Raise(capture, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, capture.Width / 4, 30, 0));
                // Moving the record location to a folder that does not exist while recording makes
                // the next split fail.
                Set("RecordLocation", videos + @"gone\");
                WaitFor(() => stopped() != null, 30000);
                Assert.NotNull(stopped());
            }
            // Puts the size limit back for later tests; this runs only if the test gets this far.
            Set("MaxFileSize", 2048u);
        }
    
        [Fact]
        public void JoystickPansZoomsAndRunsItsButtonCommands()
        {
            // 32767 is the centre of each axis, so the pad starts at rest.
            var state = new SlimDX.DirectInput.JoystickState { X = 32767, Y = 32767, Z = 32767 };
            SlimDX.DirectInput.DirectInput.Attach("Pad One", state);
            Set("Joystick", "Pad One");
            Set("JsZAxis", "Zoom");
            var buttons = new System.Collections.Specialized.StringCollection();
            // Button 0 runs "Preset 2" and button 1 runs "Zoom Tele"; slider 0 sets zoom speed.
            buttons.AddRange(new[] { "Preset 2", "Zoom Tele" });
            Set("JsButtonCommands", buttons);
            var sliders = new System.Collections.Specialized.StringCollection();
            sliders.Add("Zoom Speed");
            Set("JsSliderCommands", sliders);
            BasicJoystick joystick = null;
            try
            {
                using (var rig = new GuiRig(LedStation()))
                {
                    var device = rig.Serve("Cam1", new SyvezaDevice(2));
                    var form = rig.Start();
                    joystick = rig.Control<BasicJoystick>("joystick");
                    state.X = 65535;
                    // UpdateStatus makes the joystick read the changed state at once, without
                    // waiting for its own polling.
                    joystick.UpdateStatus();
                    // Polling waits while an axis is out, and resumes once all are centred.
                    Assert.False(rig.Control<System.Timers.Timer>("pollTimer1").Enabled);
                    WaitFor(() => (LastDrive(device)?.Data[0] & 0x01) == 0x01);
                    // A full deflection on X sets 0x01 and leaves 0x02 clear in the drive byte.
                    Assert.Equal(0x01, LastDrive(device).Data[0] & 0x03);
                    state.X = 32767;
                    joystick.UpdateStatus();
                    Assert.True(rig.Control<System.Timers.Timer>("pollTimer1").Enabled);
                    WaitFor(() => (LastDrive(device).Data[0] & 0x03) == 0);

                    state.Z = 65535;
                    joystick.UpdateStatus();
                    WaitFor(() => (LastDrive(device).Data[0] & 0x40) == 0x40);
                    Assert.Equal(0x40, LastDrive(device).Data[0] & 0xC0);
                    state.Z = 32767;
                    joystick.UpdateStatus();

                    state.Sliders = new[] { 65535 / 2, 0 };
                    joystick.UpdateStatus();
                    // A slider at 65535 / 2, which is 32767 in integer division, reads back as 49
                    // in the private slider field.
                    Assert.Equal(49, Field<int>(form, "joystickSlider1Pos"));

                    state.Buttons[0] = true;
                    joystick.UpdateStatus();
                    // The go-to is checked as sent: a later stop (the window losing focus) may cut the move short.
                    Func<SyvezaMessage> goTo = () => LastSent(device, SyvezaCommand.Go_To_Location);
                    WaitFor(() => goTo() != null);
                    // Button 0 recalls preset 2, whose go-to message must begin with the ASCII
                    // text "180180".
                    Assert.Equal("180180", System.Text.Encoding.ASCII.GetString(goTo().Data, 0, 6));
                }
            }
            finally
            {
                joystick?.Dispose(); // the form leaves its joystick polling
                // Detaching the pad and clearing the Joystick setting keep later windows from
                // opening it.
                SlimDX.DirectInput.DirectInput.DetachAll();
                Set("Joystick", "");
            }
        }

        [Fact]
        public void OpeningARecordingHandsItQuotedToThePlayer()
        {
            using (var rig = new GuiRig(LedStation()))
            {
                rig.Serve("Cam1", new SyvezaDevice(2));
                rig.Start();
                // The dialog opens in the record location; one that does not exist would leave Mono's
                // dialog to fall back on folders this machine may not have.
                Set("RecordLocation", Folder("recordings"));
                // The name contains a space and a unique part, so the path only works if it is
                // passed to the player in quotes.
                string file = Path.Combine(Folder("recordings"), "rec " + Guid.NewGuid().ToString("N") + ".avi");
                File.WriteAllText(file, "");
                // Mono's open-file dialog is a form of type CommonDialog.DialogForm.
                WhenOpenNamed("DialogForm", f =>
                {
                    // The editable combo box is where the dialog takes a typed file name.
                    f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    FindButton(f, "Open").PerformClick();
                });
                // The player's fixed path is not on this machine, so starting it fails with the command it was given.
                var error = Assert.ThrowsAny<Exception>(() => Click(rig.Control<Control>("mbtnOpenVideo"))).GetBaseException();
                Assert.Contains("wmplayer.exe", error.Message);
                Assert.Contains("\"" + file + "\"", error.Message);
            }
        }

        /// <summary>
        /// Gives the second station this camera driver and selects it, as the program joins a
        /// station. No plug-in in drivers/ has stills or a wiper; ElteTor's own protocol driver has stills.
        /// </summary>
        static void SelectWith(GuiRig rig, global::ElteTor.DriverBase camera)
        {
            // The second station is replaced in place; its old driver's port is closed first so
            // the new driver can open its own.
            var station = rig.Form.Cameras[1];
            station.CameraDriver.CloseSerialPort();
            // Id 2 matches the served device, so messages from the new driver reach it.
            camera.NetworkId = 2;
            station.CameraDriver = camera;
            CameraStation.InitSerialPort(station);
            rig.Control<ComboBox>("cmboSelect").SelectedIndex = 1;
            // Checks that the window's selected station now uses the given driver.
            Assert.Same(camera, Field<CameraStation>(rig.Form, "selectedCam").CameraDriver);
        }

        /// <summary>A camera with a wiper and washer, as its plug-in would be.</summary>
        class WiperCamera : global::ElteTor.SyvezaFullDriver
        {
            /// <summary>
            /// Records each call in order, so the test can check both the sequence and the on or
            /// off value of each call.
            /// </summary>
            public readonly System.Collections.Generic.List<string> Calls = new System.Collections.Generic.List<string>();
            public override bool WiperOn(bool active) { Calls.Add("wiper " + active); return true; }
            public override bool WasherOn(bool active) { Calls.Add("washer " + active); return true; }
        }

        [Fact]
        public void WiperTogglesAndTheWasherRunsWhileHeld()
        {
            // Both stations use Cam1 with id 2, so the second one can be given another driver
            // against the same device.
            using (var rig = new GuiRig(LedStation(), Station(2, "Quay", Led, "Cam1", 2)))
            {
                rig.Serve("Cam1", new SyvezaDevice(2));
                rig.Start();
                var camera = new WiperCamera();
                SelectWith(rig, camera);
                Click(rig.Control<Control>("mbtnWiper"));
                Assert.Equal("On", rig.Control<Label>("lblWiper").Text);
                Click(rig.Control<Control>("mbtnWiper"));
                var washer = rig.Control<Control>("mbtnWasher");
                // The washer runs only while the button is held: Down sends true and Up sends
                // false.
                Down(washer, new Point(20, 20));
                Up(washer, new Point(20, 20));
                Assert.Equal(new[] { "wiper True", "wiper False", "washer True", "washer False" }, camera.Calls);
                Assert.Equal("Off", rig.Control<Label>("lblWiper").Text);
            }
        }

        [Fact]
        public void StillsCameraShutterModeMenuFlashUsbAndIntervalometer()
        {
            using (var rig = new GuiRig(LedStation(), Station(2, "Quay", Led, "Cam1", 2)))
            {
                var device = rig.Serve("Cam1", new SyvezaDevice(2));
                var form = rig.Start();
                // The stills driver exposes the shutter, mode, menu, flash, USB and intervalometer
                // controls.
                SelectWith(rig, new global::ElteTor.SyvezaFullDriver());
                Func<SyvezaCommand, SyvezaMessage> sent = c => LastSent(device, c);
                var shutter = rig.Control<MMultiButton>("mbShutter");
                Paint(shutter);
                // The two halves of the shutter button send one command each, a photograph and a
                // half press.
                Click(shutter, new Point(shutter.Width / 4, 30));
                Click(shutter, new Point(shutter.Width * 3 / 4, 30));
                Assert.NotNull(sent(SyvezaCommand.Take_Photograph));
                Assert.NotNull(sent(SyvezaCommand.Shutter_Half_Press));

                Click(rig.Control<Control>("mbtnStillsMode"));
                // Index 1 of the stills mode list is Playback, sent as data value 1.
                PopupList(form).SelectedIndex = 1;
                Assert.Equal("Playback", rig.Control<Label>("lblStillsMode").Text);
                Assert.Equal(1, sent(SyvezaCommand.Stills_Mode_Selection).Data[0]);

                var menu = rig.Control<MMultiButton>("mbMenuCommands");
                Paint(menu);
                Click(menu, new Point(10, 30));
                Assert.NotNull(sent(SyvezaCommand.Menu_Button));
                var arrows = rig.Control<Control>("mbMenuNavigate");
                Paint(arrows);
                // A click near the bottom middle of the arrow control sends data value 1.
                Click(arrows, new Point(arrows.Width / 2, arrows.Height - 8));
                Assert.Equal(1, sent(SyvezaCommand.Arrow_Buttons).Data[0]);

                Click(rig.Control<Control>("mbtnFlash"));
                Assert.Equal("On", rig.Control<Label>("lblFlash").Text);
                Assert.NotNull(sent(SyvezaCommand.Flash_On));
                Click(rig.Control<Control>("mbtnUsb"));
                Assert.NotNull(sent(SyvezaCommand.USB_Download));

                // The handler fills in the dialog that opens after the confirmation below is
                // answered Yes.
                InDialog<FormIntervalometer>(d =>
                {
                    Field<NumericUpDown>(d, "nudMinutes").Value = 5;
                    FindButton(d, "OK").PerformClick();
                });
                var asked = AnswerMessageBox("Yes");
                Click(rig.Control<Control>("mbtnIntervalometer"));
                PopupList(form).SelectedIndex = 0;
                Assert.StartsWith("Do you want to start the intervalometer", asked());
                var start = sent(SyvezaCommand.Intervalometer).Data;
                // After the first 8 bytes, the message carries the 5 minutes set in the dialog and
                // ends with the ASCII character '1'.
                Assert.Equal(new byte[] { 0, 0, 0, 5, 0, 0, (byte)'1' }, start.Skip(8).ToArray());
            }
        }

        [Fact]
        public void ADriversOwnButtonOpensItsSetup()
        {
            using (var rig = new GuiRig(Station(1, "Quay", "None", "", 0, lamp: "OE11-100 SeaLED System", lampPort: "Lamp1", lampId: 4)))
            {
                rig.Serve("Lamp1", new SyvezaDevice(4) { LedsPerLamp = 2 });
                var form = rig.Start();
                // A lamp-only station shows one on/off button from its driver, labelled "LED Light
                // Setup".
                var setup = rig.Control<TabPage>("tpOther").Controls.OfType<MiscOnOffButton>().Single();
                Assert.Equal("LED Light Setup", setup.Label);
                bool opened = false;
                WhenOpenNamed("FormMore", more =>
                {
                    // The form is closed only once its private loading flag is false, so it is not
                    // closed part-way through loading.
                    WaitFor(() => !(bool)more.GetType().GetField("loading", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(more));
                    opened = true;
                    more.Close();
                });
                // Clicking the button's inner MButton must open the driver's setup form before the
                // click returns.
                Click(setup.Controls.OfType<MButton>().Single());
                Assert.True(opened);
            }
        }
    }
}
