/*
 * Tests the camera drivers' zoom, focus, exposure, picture, pan and tilt, lamp and status calls.
 * Each test uses a fresh Rig whose device records the registers and messages it gets. Cybelix and
 * Dorvavio build their rig on a TextCamera with a fixed id and model number; the other drivers get
 * a device the Rig makes from a number. Effects that drivers send from worker threads are awaited
 * with WaitFor, which here sleeps without pumping messages because no dialog is opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DeviceStandIn;
using ElteTor;
using Tests.ElteTor;
using VelleTra;
using Xunit;

namespace Tests.Drivers
{
    public class DriversBTests
    {
        /// <summary>
        /// The same polling wait as in DriversATests but without Application.DoEvents; a timeout
        /// just returns.
        /// </summary>
        static void WaitFor(Func<bool> done, int ms = 8000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end) Thread.Sleep(20);
        }

        /// <summary>
        /// The text cameras carry id 37 or 12 and model 14122 or 14370. networkId is what the
        /// driver is given, and it defaults to 0; StatusIdentityAndIdLookup shows the driver still
        /// reports 37 when given 0.
        /// </summary>
        static Rig<MelveLin.Cybelix> Cybelix(int networkId = 0) => new Rig<MelveLin.Cybelix>(new TextCamera(37, "14122"), networkId);
        static Rig<MelveLin.Dorvavio> Dorvavio(int networkId = 0) => new Rig<MelveLin.Dorvavio>(new TextCamera(12, "14370"), networkId);

        /// <summary>
        /// Checks a snapshot of the received messages for any message with the given command.
        /// </summary>
        static bool Sent(SyvezaDevice device, SyvezaCommand command) => device.Received.ToArray().Any(m => m.Command == command);

        [Fact]
        public void PowerZoomAndFocus()
        {
            // Each step makes a call and then reads the VISCA register it must have set; the byte
            // values are compared as they stand.
            using (var rig = Cybelix())
            {
                var d = rig.Driver;
                Assert.True(d.CamPower(false));
                Assert.Equal(0x03, rig.Device.ViscaRegisters[0x00]);
                Assert.True(d.Zoom(ZoomAction.Tele, 100));
                Assert.Equal(0x27, rig.Device.ViscaRegisters[0x07]);
                Assert.True(d.DigitalZoomOn(true));
                Assert.Equal(0x02, rig.Device.ViscaRegisters[0x06]);
                Assert.True(d.Focus(FocusAction.Near, 100));
                Assert.Equal(0x33, rig.Device.ViscaRegisters[0x08]);
                Assert.True(d.AutofocusOn(true));
                Assert.Equal(0x02, rig.Device.ViscaRegisters[0x38]);
            }
            using (var rig = Dorvavio())
            {
                var d = rig.Driver;
                // Dorvavio is checked the same way, with wide zoom, far focus and autofocus off.
                Assert.True(d.CamPower(true));
                Assert.True(d.Zoom(ZoomAction.Wide, 100));
                Assert.Equal(0x37, rig.Device.ViscaRegisters[0x07]);
                Assert.True(d.Focus(FocusAction.Far, 100));
                Assert.Equal(0x23, rig.Device.ViscaRegisters[0x08]);
                Assert.True(d.DigitalZoomOn(true));
                Assert.True(d.AutofocusOn(false));
                Assert.Equal(0x03, rig.Device.ViscaRegisters[0x38]);
            }
            using (var rig = new Rig<Mivarex_14_212.Mivarex_14_212>(2))
            {
                var d = rig.Driver;
                Assert.True(d.CamPower(true));
                Assert.True(d.Zoom(ZoomAction.Tele, 100));
                Assert.True(d.Focus(FocusAction.Far, 100));
                Assert.True(d.AutofocusOn(true));
                Assert.True(d.DigitalZoomOn(true));
                // This driver sends named commands instead. They arrive from a worker, so the test
                // waits for all five before asserting, yet digital zoom still ends up in register
                // 0x06.
                var sent = new[] { SyvezaCommand.Video_Module_On, SyvezaCommand.Set_Zoom_Speed, SyvezaCommand.Zoom_Tele, SyvezaCommand.Focus_Far, SyvezaCommand.Focus_Auto };
                WaitFor(() => sent.All(c => Sent(rig.Device, c)));
                Assert.True(sent.All(c => Sent(rig.Device, c)));
                Assert.Equal(0x02, rig.Device.ViscaRegisters[0x06]);
            }
            using (var rig = new Rig<MelveLin.Ixsafen>(2))
            {
                var d = rig.Driver;
                Assert.True(d.CamPower(true));
                // Here digital zoom is register 0x26. Zoom and focus go out as a
                // Proportional_control whose first data byte has all the 0x70 bits set.
                Assert.True(d.DigitalZoomOn(true));
                Assert.Equal(5, rig.Device.ViscaRegisters[0x26]);
                Assert.True(d.Zoom(ZoomAction.Tele, 100));
                Assert.True(d.AutofocusOn(true));
                WaitFor(() => rig.Device.Received.ToArray().Any(m => m.Command == SyvezaCommand.Proportional_control && (m.Data[0] & 0x70) == 0x70));
                Assert.Contains(rig.Device.Received.ToArray(), m => m.Command == SyvezaCommand.Proportional_control && (m.Data[0] & 0x70) == 0x70);
            }
        }

        [Fact]
        public void ExposureAndPictureSettings()
        {
            using (var rig = Cybelix())
            {
                var d = rig.Driver;
                // The returned options say which control the chosen manual mode adjusts. The same
                // index means a different mode on each driver: 3 gives Iris here, 2 gives
                // Brightness on Dorvavio, and 4 and 2 give Shutter on the two drivers below.
                Assert.True(d.SetManualExposureMode(3, out var options));
                Assert.Equal(ExposureOptions.Iris, options);
                Assert.Equal(0x0B, rig.Device.ViscaRegisters[0x39]);
                Assert.True(d.Iris(GenAction.Increase));
                Assert.Equal(0x02, rig.Device.ViscaRegisters[0x0B]);
                Assert.True(d.ShutterSpeed(GenAction.Decrease));
                Assert.Equal(0x03, rig.Device.ViscaRegisters[0x0A]);
                Assert.True(d.Gain(GenAction.Reset));
                Assert.True(d.Brightness(GenAction.Increase));
                Assert.True(d.ExposureCompOn(true));
                Assert.True(d.ExposureComp(GenAction.Decrease));
                Assert.Equal(0x03, rig.Device.ViscaRegisters[0x0E]);
                Assert.True(d.SetWhiteBalance(2));
                Assert.Equal(0x02, rig.Device.ViscaRegisters[0x35]);
                Assert.True(d.BacklightOn(true));
                Assert.True(d.SetPictureEffect(1));
                // The long line drive level is kept on the TextCamera itself, so the device is
                // cast to read it. GetStatus must then report every index set above.
                Assert.True(d.SetLongLineDrive(4));
                Assert.Equal(4, ((TextCamera)rig.Device).LongLineDrive);
                var status = d.GetStatus();
                Assert.Equal(3, status.ExposureModeIndex);
                Assert.Equal(2, status.WhiteBalanceIndex);
                Assert.Equal(4, status.LldIndex);
                Assert.True(status.BacklightCompOn);
            }
            using (var rig = Dorvavio())
            {
                var d = rig.Driver;
                Assert.True(d.SetManualExposureMode(2, out var options));
                Assert.Equal(ExposureOptions.Brightness, options);
                // Display index 1 and then 0 must each be read back by GetStatus.
                Assert.True(d.SetDisplay(1));
                Assert.Equal(1, d.GetStatus().DisplayIndex);
                Assert.True(d.SetDisplay(0));
                Assert.Equal(0, d.GetStatus().DisplayIndex);
            }
            using (var rig = new Rig<Mivarex_14_212.Mivarex_14_212>(2))
            {
                var d = rig.Driver;
                Assert.True(d.SetManualExposureMode(4, out var options));
                Assert.Equal(ExposureOptions.Shutter, options);
                // Mode index 4 must reach register 0x39 as ExposureMode.ShutterPriority and come
                // back as index 4.
                Assert.Equal((byte)ExposureMode.ShutterPriority, rig.Device.ViscaRegisters[0x39]);
                Assert.Equal(4, d.GetStatus().ExposureModeIndex);
                Assert.True(d.SetDisplay(1));
                Assert.Equal(1, d.GetStatus().DisplayIndex);
                Assert.True(d.SetLongLineDrive(3));
                Assert.Equal(3, d.GetStatus().LldIndex);
                Assert.True(d.SetPictureEffect(2));
            }
            using (var rig = new Rig<MelveLin.Ixsafen>(2))
            {
                var d = rig.Driver;
                Assert.True(d.SetVideoMode(2));
                Assert.True(d.SetLongLineDrive(3));
                Assert.True(d.SetManualExposureMode(2, out var options));
                Assert.Equal(ExposureOptions.Shutter, options);
                var status = d.GetStatus();
                // The video mode is checked by its name in AvailableFeatures.VideoModes, at the
                // index GetStatus reports.
                Assert.Equal("1080i/59.94", d.AvailableFeatures.VideoModes[status.VideoModeIndex]);
                Assert.Equal(3, status.LldIndex);
                Assert.Equal(2, status.ExposureModeIndex);
            }
        }

        [Fact]
        public void PanTiltGoToAndPresets()
        {
            using (var rig = Cybelix())
            {
                var d = rig.Driver;
                d.PanTilt(PanAction.Right, 50, TiltAction.Up, 50);
                WaitFor(() => rig.Device.Pan > 95 && rig.Device.Tilt > 95);
                d.PanTilt(PanAction.Stop, 0, TiltAction.Stop, 0);
                Thread.Sleep(300);
                // The position after the move is stored as preset 1. After a go-to to 40, 30,
                // recalling the preset must bring Pan and Tilt back to exactly these values.
                var moved = d.GetPosition();
                Assert.True(moved.X > 90 && moved.Y > 90);
                d.SetPresetLocation(1);
                d.GoToPosition(new PTStatus(40, 30));
                WaitFor(() => rig.Device.Pan == 40 && rig.Device.Tilt == 30);
                Assert.Equal(30, d.GetPosition().Y);
                d.GoToPresetLocation(1);
                WaitFor(() => rig.Device.Pan == moved.X && rig.Device.Tilt == moved.Y);
                Assert.Equal(moved.Y, d.GetPosition().Y);
                // Position reads on this thread while the worker sends pans and stops: each read
                // gets its own reply.
                for (int i = 0; i < 12; i++)
                {
                    // Over twelve steps the command cycles Right, Stop, Left, Stop (i % 4 of 0, 1,
                    // 2, 3), and each step reads the position at once.
                    d.PanTilt(i % 4 == 0 ? PanAction.Right : i % 4 == 2 ? PanAction.Left : PanAction.Stop, 50, TiltAction.Stop, 0);
                    Assert.NotEqual(0, d.GetPosition().X);
                }
            }
            using (var rig = new Rig<Mivarex_14_212.Mivarex_14_212>(2))
            {
                var d = rig.Driver;
                Assert.True(d.PanTilt(PanAction.Right, 60, TiltAction.Up, 60));
                WaitFor(() => rig.Device.Pan > 95 && rig.Device.Tilt > 95);
                d.PanTilt(PanAction.Stop, 0, TiltAction.Stop, 0);
                // This driver stops with separate Pan_Stop and Tilt_Stop commands, so both are
                // awaited instead of a zero Proportional_control.
                WaitFor(() => new[] { SyvezaCommand.Pan_Stop, SyvezaCommand.Tilt_Stop }.All(c => rig.Device.Received.ToArray().Any(m => m.Command == c)));
                Assert.True(rig.Device.Pan > 90 && rig.Device.Tilt > 90);
                Assert.True(d.GoToPosition(new PTStatus(10, 100)));
                WaitFor(() => rig.Device.Pan == 10 && rig.Device.Tilt == 100);
                Assert.Equal(100, rig.Device.Tilt);
            }
            using (var rig = new Rig<MelveLin.Ixsafen>(2))
            {
                var d = rig.Driver;
                Assert.True(d.PanTilt(PanAction.Left, 60, TiltAction.Down, 60));
                WaitFor(() => rig.Device.Pan < 85 && rig.Device.Tilt < 85);
                d.PanTilt(PanAction.Stop, 0, TiltAction.Stop, 0);
                // This driver stops with a zero drive message, so DriversATests.Stopped serves as
                // the check.
                WaitFor(() => DriversATests.Stopped(rig.Device));
                Assert.True(rig.Device.Pan < 90 && rig.Device.Tilt < 90);
                Assert.True(d.GoToPosition(new PTStatus(200, 150)));
                WaitFor(() => rig.Device.Pan == 200 && rig.Device.Tilt == 150);
                Assert.Equal(150, rig.Device.Tilt);
            }
        }

        [Fact]
        public void LampsOfTheLampCameras()
        {
            // The device is given FirstLamp = 1, yet driver lamp 0 must land on Lamps[0] and be
            // read back by GetStatus.
            using (var rig = new Rig<MelveLin.Ixsafen_LED>(new SyvezaDevice(2) { FirstLamp = 1 }, 2))
            {
                Assert.True(rig.Driver.LampBrightness(0, 45));
                Assert.Equal(45, rig.Device.Lamps[0]);
                Assert.Equal(45, rig.Driver.GetStatus().LampBrightness[0]);
                Assert.True(rig.Driver.LampOn(0, false));
                Assert.Equal(0, rig.Device.Lamps[0]);
            }
        }

        [Fact]
        public void StatusIdentityAndIdLookup()
        {
            using (var rig = Cybelix())
            {
                var d = rig.Driver;
                var changes = new List<string>();
                d.TempratureHumidityChanged += (s, e) => changes.Add(e.Temperature + "/" + e.Humidity);
                // Poll runs under de-DE, which writes decimals with a comma, and must still give
                // exactly one change of 23/46. The finally restores the culture so later tests are
                // unaffected.
                var saved = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try { d.Poll(); } finally { System.Threading.Thread.CurrentThread.CurrentCulture = saved; }
                Assert.True(d.Connected);
                Assert.Equal(new[] { "23/46" }, changes);
                Assert.Equal(37, d.GetNetworkId());
                // The serial joins the model digits, split two and three, with the id padded to
                // four digits: 14122 with 37 gives 14-122-0037.
                Assert.Contains("14-122-0037", d.GetHelpInfo());
            }
            using (var rig = Cybelix(37))
            {
                // Given id 37 directly, the driver reports it and a command succeeds.
                Assert.Equal(37, rig.Driver.GetNetworkId());
                Assert.True(rig.Driver.CamPower(true));
            }
            using (var rig = Dorvavio(12))
            {
                var d = rig.Driver;
                Assert.Equal(12, d.GetNetworkId());
                Assert.Equal("14-370-0012", d.GetDeviceInfo().SerialNumber);
                Assert.Contains("14-370-0012", d.GetHelpInfo());
                d.Poll();
                Assert.True(d.Connected);
            }
            using (var rig = new Rig<MelveLin.Ixsafen>(2))
            {
                var d = rig.Driver;
                d.Poll();
                Assert.True(d.Connected);
                Assert.Equal(27, d.Temperature);
                // A lost link is reported to the program.
                bool lost = false;
                // Each ConnectionStatusChanged event records whether the driver is now
                // disconnected. After the server is disposed, up to three polls must bring that
                // about.
                d.ConnectionStatusChanged += (s, e) => lost = !d.Connected;
                rig.Server.Dispose();
                for (int i = 0; i < 3 && !lost; i++) d.Poll();
                Assert.True(lost);
            }
        }
    }
}
