/*
 * Runs four device drivers against the rig's device and server. Each test drives motion, presets,
 * faults or lamps through the driver's API, checks what the device recorded or received, and then
 * works the driver's setup dialog. InDialog opens that dialog through a supplied function and runs
 * checks inside it, while WaitFor polls a condition and pumps Windows messages. Motion runs on
 * driver worker threads, so results are awaited rather than asserted at once, and sleeps keep one
 * go-to from meeting the next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeviceStandIn;
using ElteTor;
using Tests.ElteTor;
using VelleTra;
using Xunit;
using static Tests.FenriZo.Ui;

namespace Tests.Drivers
{
    public class DriversATests
    {
        /// <summary>
        /// Polls done every 20 ms until it holds or ms milliseconds pass, pumping messages so
        /// dialog handlers on this thread can run. A timeout returns silently, and the assertion
        /// that follows reports it.
        /// </summary>
        static void WaitFor(Func<bool> done, int ms = 8000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
        }

        /// <summary>Opens the driver's dialog as the main program does and runs act inside it.</summary>
        static void InDialog<T>(Func<Form, bool> open, Action<T> act) where T : Form
        {
            // Exceptions from act are held rather than thrown, so the dialog is still closed and
            // open can return; the failure is thrown again afterwards on the test thread.
            Exception failure = null;
            WhenOpen<T>(dlg =>
            {
                try { act(dlg); } catch (Exception e) { failure = e; }
                dlg.Close();
            });
            // open gets an owner form that is already shown and must return true.
            using (var owner = new Form())
            {
                owner.Show();
                Assert.True(open(owner));
            }
            if (failure != null) throw failure;
        }

        /// <summary>The last drive command the device got is a stop.</summary>
        internal static bool Stopped(SyvezaDevice device) => device.Received.ToArray().Last(m => m.Command == SyvezaCommand.Proportional_control).Data[0] == 0;

        /// <summary>
        /// Checks shared by the drivers; heading reads the device value that holds the driver's X.
        /// Preset 3 is stored before the go-to to 40, so recalling it moves the heading back.
        /// Preset number 3 is read as Presets[2], because the list is zero-based. SetNetworkId(21)
        /// must change the device's own Id.
        /// </summary>
        static void PresetsAndNetworkId(DriverBase driver, SyvezaDevice device, Func<int> heading)
        {
            Assert.True(driver.SetPresetLocation(3));
            Assert.True(driver.GoToPosition(new PTStatus(40, 40)));
            WaitFor(() => heading() == 40);
            Thread.Sleep(1200); // the go-to worker settles before it takes the next
            Assert.True(driver.GoToPresetLocation(3));
            WaitFor(() => heading() == driver.Presets[2].X);
            Assert.Equal(driver.Presets[2].X, heading());
            Thread.Sleep(1200);
            Assert.True(driver.SetNetworkId(21));
            Assert.Equal(21, device.Id);
        }

        [Fact]
        public void EvtedorRotatesKeepsPresetsAndDrivesItsDialog()
        {
            using (var rig = new Rig<Evtedor.Evtedor>(3))
            {
                var driver = rig.Driver;
                // A rotator only turns: its heading is the device's Tilt, which GetPosition
                // reports as X.
                Assert.Equal(PTDirections.RotateOnly, driver.AvailableFeatures.Directions);
                Assert.True(driver.PanTilt(PanAction.Right, 80, TiltAction.Stop, 0));
                WaitFor(() => rig.Device.Tilt > 95);
                driver.PanTilt(PanAction.Stop, 0, TiltAction.Stop, 0);
                // Waits for the stop to reach the device, then for the reported heading to pass
                // 90.
                WaitFor(() => Stopped(rig.Device));
                WaitFor(() => driver.GetPosition().X > 90);
                Assert.True(driver.GetPosition().X > 90);
                PresetsAndNetworkId(driver, rig.Device, () => rig.Device.Tilt);

                // With the server's device list empty nothing answers, so Poll must clear
                // Connected. The device goes back because the dialog needs it.
                driver.Poll();
                Assert.True(driver.Connected);
                rig.Server.Devices.Clear();
                driver.Poll();
                Assert.False(driver.Connected);
                rig.Server.Devices.Add(rig.Device);

                InDialog<Evtedor.FormMore>(driver.SetupCamera, dlg =>
                {
                    Assert.Equal("OE10-103 Rotator Unit", dlg.Text);
                    // btnGoTo's OnClick is raised directly after the field is set; the move ends
                    // later, hence the wait.
                    Field<NumericUpDown>(dlg, "nudGoToX").Value = 200;
                    Raise(Field<Control>(dlg, "btnGoTo"), "OnClick", EventArgs.Empty);
                    WaitFor(() => rig.Device.Tilt == 200);
                    Assert.Equal(200, rig.Device.Tilt);

                    Field<Button>(dlg, "btnPanRight").PerformClick();
                    // This command has no named member, so it is compared by its raw value.
                    Assert.Equal((SyvezaCommand)0x5554, rig.Device.Received.Last().Command);

                    // btnDisable toggles end stop 0. The first click sets it and leaves the text
                    // as Disable, a pan and a stop run, and the second click clears it.
                    Field<Button>(dlg, "btnDisable").PerformClick();
                    Assert.True(rig.Device.EndStops[0]);
                    Assert.Equal("Disable", Field<Button>(dlg, "btnDisable").Text);
                    driver.PanTilt(PanAction.Right, 50, TiltAction.Stop, 0);
                    driver.PanTilt(PanAction.Stop, 0, TiltAction.Stop, 0);
                    Thread.Sleep(200);
                    Field<Button>(dlg, "btnDisable").PerformClick();
                    Assert.False(rig.Device.EndStops[0]);

                    var pad = Field<global::FenriZo.PtControl2>(dlg, "ptControl1");
                    // A drag from the pad's centre to two pixels from its left edge must send a
                    // Proportional_control whose first data byte is 0x04.
                    Down(pad, new Point(pad.Width / 2, pad.Height / 2));
                    Drag(pad, new Point(2, pad.Height / 2));
                    Up(pad, new Point(2, pad.Height / 2));
                    WaitFor(() => rig.Device.Received.ToArray().Any(m => m.Command == SyvezaCommand.Proportional_control && m.Data[0] == 0x04));
                    Assert.Contains(rig.Device.Received.ToArray(), m => m.Command == SyvezaCommand.Proportional_control && m.Data[0] == 0x04);
                });
            }
        }

        [Fact]
        public void FenlaniaPansTiltsReportsFaultsAndDrivesItsDialog()
        {
            using (var rig = new Rig<Fenlania.Fenlania>(3))
            {
                var driver = rig.Driver;
                // Both axes move here: left and down must take Pan and Tilt below 85.
                Assert.True(driver.PanTilt(PanAction.Left, 60, TiltAction.Down, 60));
                WaitFor(() => rig.Device.Pan < 85 && rig.Device.Tilt < 85);
                driver.PanTilt(PanAction.Stop, 0, TiltAction.Stop, 0);
                WaitFor(() => Stopped(rig.Device));
                WaitFor(() => driver.GetPosition().X < 90);
                Assert.True(driver.GetPosition().Y < 90);
                Assert.True(driver.GoToPosition(new PTStatus(120, 60)));
                WaitFor(() => rig.Device.Pan == 120 && rig.Device.Tilt == 60);
                Assert.Equal(60, rig.Device.Tilt);
                Thread.Sleep(400);
                PresetsAndNetworkId(driver, rig.Device, () => rig.Device.Pan);
                Thread.Sleep(600);

                var errors = new List<string>();
                driver.DriverErrorEvent += (s, e) => errors.Add(e.Message);
                // With fault bits 0x03 set, two polls must raise exactly these two messages in
                // this order; the faults are cleared afterwards.
                rig.Device.Faults = 0x03;
                driver.Poll();
                driver.Poll();
                Assert.Equal(new[] { "Over Temperature Error", "Low Oil Level Error" }, errors);
                rig.Device.Faults = 0;

                // Set before the dialog opens, so the check box must come up checked from what the
                // device reports.
                rig.Device.Termination = true;
                InDialog<Fenlania.FormMore>(driver.SetupCamera, dlg =>
                {
                    Assert.True(Field<CheckBox>(dlg, "chkTerminate").Checked);
                    var pad = Field<global::FenriZo.PtControl2>(dlg, "ptControl1");
                    // The pad may not overlap any end stop button; the button's name labels a
                    // failure.
                    foreach (var endstop in new[] { "btnTiltUp", "btnTiltDown", "btnPanLeft", "btnPanRight" })
                        Assert.False(pad.Bounds.IntersectsWith(Field<Button>(dlg, endstop).Bounds), endstop);
                    Field<Button>(dlg, "btnTiltUp").PerformClick();
                    Assert.Equal(SyvezaCommand.Set_Tilt_Up_Soft_End_Stop, rig.Device.Received.Last().Command);
                    Field<Button>(dlg, "btnPanLeft").PerformClick();
                    Assert.Equal(SyvezaCommand.Set_Pan_AntiClockwise_Soft_End_Stop, rig.Device.Received.Last().Command);
                    // Raising OnClick on the check box must clear termination on the device.
                    Raise(Field<CheckBox>(dlg, "chkTerminate"), "OnClick", EventArgs.Empty);
                    Assert.False(rig.Device.Termination);
                    Field<NumericUpDown>(dlg, "nudGoToX").Value = 10;
                    Field<NumericUpDown>(dlg, "nudGoToY").Value = 20;
                    Raise(Field<Control>(dlg, "btnGoTo"), "OnClick", EventArgs.Empty);
                    WaitFor(() => rig.Device.Pan == 10 && rig.Device.Tilt == 20);
                    Assert.Equal(20, rig.Device.Tilt);
                });
            }
        }

        [Fact]
        public void MivarexRotatorRotatesPollsErrorsAndSharesTheRotatorDialog()
        {
            using (var rig = new Rig<Mivarex_10_107.Mivarex_10_107>(3))
            {
                var driver = rig.Driver;
                // Another rotator whose heading is the device's Tilt; after a left turn and a stop
                // it must be below 90.
                Assert.Equal(PTDirections.RotateOnly, driver.AvailableFeatures.Directions);
                Assert.True(driver.PanTilt(PanAction.Left, 80, TiltAction.Stop, 0));
                WaitFor(() => rig.Device.Tilt < 85);
                driver.PanTilt(PanAction.Stop, 0, TiltAction.Stop, 0);
                WaitFor(() => Stopped(rig.Device));
                Assert.True(rig.Device.Tilt < 90);
                Assert.True(driver.GoToPosition(new PTStatus(250, 0)));
                WaitFor(() => rig.Device.Tilt == 250);
                WaitFor(() => !Field<bool>(driver, "gtWorkerBusy")); // the go-to thread still reads the port until the heading settles
                Assert.Equal(250, driver.GetPosition().X);
                Thread.Sleep(400);
                PresetsAndNetworkId(driver, rig.Device, () => rig.Device.Tilt);
                Thread.Sleep(600);

                var errors = new List<string>();
                driver.DriverErrorEvent += (s, e) => errors.Add(e.Message);
                // A fault must raise an error message while Poll still leaves the driver
                // Connected.
                rig.Device.Faults = 0x01;
                driver.Poll();
                Assert.True(driver.Connected);
                Assert.NotEmpty(errors);
                rig.Device.Faults = 0;

                // Opens the same Evtedor.FormMore, told apart from the other rotator's only by its
                // title.
                InDialog<Evtedor.FormMore>(driver.SetupCamera, dlg => Assert.Equal("OE10-107 Rotator Unit", dlg.Text));
            }
        }

        [Fact]
        public void TallezoSwitchesLampsReportsThemAndDrivesItsDialog()
        {
            using (var rig = new Rig<Tallezo.Tallezo>(4))
            {
                var driver = rig.Driver;
                // With two LEDs per lamp, lamp 1 covers LEDs 2 and 3. Switching it on gives LED 2
                // level 15, and brightness 60 shows on LED 3. Lamp 3 at 40 must reach every LED.
                rig.Device.LedsPerLamp = 2;
                var status = new List<string>();
                driver.LampStatusChanged += (s, e) => status.Add(e.LampIndex + "=" + e.Brightness);

                Assert.True(driver.LampOn(1, true));
                Assert.Equal(15, rig.Device.Lamps[2]);
                Assert.True(driver.LampBrightness(1, 60));
                Assert.Equal(60, rig.Device.Lamps[3]);
                Assert.True(driver.LampBrightness(3, 40));
                Assert.True(rig.Device.Lamps.All(l => l == 40));
                Assert.True(driver.LampOn(0, false));
                Assert.Equal(0, rig.Device.Lamps[0]);

                status.Clear();
                // LEDs 4 and 5 belong to lamp 2 (2 × 2 = 4), so Poll must report 2=70.
                rig.Device.Lamps[4] = rig.Device.Lamps[5] = 70;
                driver.Poll();
                Assert.Contains("2=70", status);
                Assert.True(driver.Connected);

                var errors = new List<string>();
                driver.DriverErrorEvent += (s, e) => errors.Add(e.Message);
                // Bit 0x02 on its own must give only the humidity message.
                rig.Device.Faults = 0x02;
                driver.Poll();
                Assert.Equal(new[] { "Unit over Humidity" }, errors);
                rig.Device.Faults = 0;

                Assert.True(driver.SetBaudRate(19200));
                Assert.Equal(19200, rig.Device.BaudRate);
                // Boards 1 and 2 fitted, with LEDs 1 to 4.
                Assert.True(driver.ConfigureFittedLamps(0x06, 0x1E));

                // Used for both ways of opening the dialog. Fields fill after it opens, so the MAC
                // text is awaited first. In the lamp mask above, 0x06 has bits 1 and 2 set, so
                // board 2 LED 2 is ticked and board 3 is not. Ticking chkPwm2 must reach the
                // device as setting byte '2'.
                Action<Tallezo.FormMore> check = dlg =>
                {
                    WaitFor(() => Field<TextBox>(dlg, "txtMacAddress").Text != "");
                    Assert.Equal("30", Field<TextBox>(dlg, "txtLedTemp1").Text);
                    Assert.Equal("127.0.0.1", Field<TextBox>(dlg, "txtIPAddress").Text);
                    Assert.Equal("02:00:5E:10:20:04", Field<TextBox>(dlg, "txtMacAddress").Text);
                    WaitFor(() => !Field<CheckBox>(dlg, "chkB3L1").Checked);
                    Assert.True(Field<CheckBox>(dlg, "chkB2L2").Checked && !Field<CheckBox>(dlg, "chkBoard3").Checked);
                    Field<CheckBox>(dlg, "chkPwm2").Checked = true;
                    WaitFor(() => rig.Device.Settings[SyvezaCommand.External_PWM_Set_Clear_Enq][0] == '2');
                    Assert.Equal((byte)'2', rig.Device.Settings[SyvezaCommand.External_PWM_Set_Clear_Enq][0]);
                };
                InDialog<Tallezo.FormMore>(driver.SetupCamera, dlg =>
                {
                    check(dlg);
                    // A device that refuses the PWM change gets one message, and the box flips back.
                    rig.Server.Devices.Clear();
                    // With the device gone the PWM change fails. AnswerMessageBox answers the box
                    // with OK. Once it has been shown, a wait of up to 2 s for any message box
                    // form must end with none open, and chkPwm1 must be unticked.
                    var shown = Tests.Gui.GuiRig.AnswerMessageBox("OK");
                    Field<CheckBox>(dlg, "chkPwm1").Checked = true;
                    WaitFor(() => shown() != null);
                    WaitFor(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm"), 2000);
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.GetType().Name == "MessageBoxForm");
                    Assert.False(Field<CheckBox>(dlg, "chkPwm1").Checked);
                    rig.Server.Devices.Add(rig.Device);
                });
                // Second entry point: SecondaryButton_Click with a button on the owner form. The
                // click returns nothing, so open returns true itself, and the same checks must
                // pass.
                var button = new Button();
                InDialog<Tallezo.FormMore>(owner =>
                {
                    owner.Controls.Add(button);
                    driver.SecondaryButton_Click(button, new global::ElteTor.EventArgs.ButtonEventArgs(0));
                    return true;
                }, check);
            }
        }
    }
}
