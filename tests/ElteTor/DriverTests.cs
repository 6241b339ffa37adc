/*
 * Exercises SyvezaFullDriver against a SyvezaDevice served over TCP by a Rig, and also over UDP
 * and an in-memory serial port. Each test sends commands through the driver, then checks the
 * device's recorded requests and state, or the driver's own properties and events. The device
 * applies motion over time, so checks that follow movement first wait with WaitFor. The last test
 * opens ports that cannot connect and expects SerialPortException, or false when no port is set.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DeviceStandIn;
using ElteTor;
using ElteTor.EventArgs;
using ElteTor.Exceptions;
using ElteTor.Visca;
using VelleTra;
using Xunit;

namespace Tests.ElteTor
{
    public class DriverTests
    {
        /// <summary>
        /// Polls done every 20 ms until it holds or ms have elapsed, and does not fail on its own;
        /// the assertion after it reports a timeout. With the default 3000 ms that is about 150
        /// checks.
        /// </summary>
        static void WaitFor(Func<bool> done, int ms = 3000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end) Thread.Sleep(20);
        }

        [Fact]
        public void FramesTravelOverTcpUdpAndSerial()
        {
            using (var rig = new Rig<SyvezaFullDriver>())
            {
                // A first command that succeeds shows that the link answers before the burst is
                // counted.
                Assert.True(rig.Driver.CamPower(false));
                // Frames written while the port's worker sends all arrive.
                int before = rig.Device.Received.Count;
                // One Get_Status frame with empty data, addressed from 1 to the driver's
                // NetworkId, is reused for every write.
                byte[] frame = new SyvezaMessage(rig.Driver.NetworkId, 1, SyvezaCommand.Get_Status, new byte[0]).GetMessage();
                // Writing straight to SP skips the driver's request and reply handling, so each of
                // the 2000 frames must reach the device on its own.
                for (int i = 0; i < 2000; i++)
                    rig.Driver.SP.Write(frame, 0, frame.Length);
                WaitFor(() => rig.Device.Received.Count >= before + 2000, 8000);
                // Equality rather than at-least, so both lost frames and extra frames fail.
                Assert.Equal(before + 2000, rig.Device.Received.Count);
            }

            var device = new SyvezaDevice(9);
            using (var server = new StandInServer(device).StartUdp(47311))
            using (var udp = new SyvezaFullDriver { NetworkId = 9, SP = new UdpPort("127.0.0.2", 47311) })
                Assert.True(udp.GetStatus().Connected);

            var serialDevice = new SyvezaDevice(3);
            // serialDevice answers frames written here in memory, with no socket.
            var serial = new SyvezaFullDriver { NetworkId = 3, SP = new LoopbackSerialPort(serialDevice) };
            Assert.True(serial.GoToPosition(new PTStatus(120, 45)));
            // Index 0 shows that GoToPosition sends no other frame before its own.
            Assert.Equal(SyvezaCommand.Go_To_Location, serialDevice.Received[0].Command);
        }

        [Fact]
        public void PollKeepsStatusAndRaisesEvents()
        {
            using (var rig = new Rig<SyvezaFullDriver>())
            {
                // The handlers log each event's kind and values as a string, so the assertions fix
                // both which events fire and their order.
                var raised = new List<string>();
                rig.Driver.ConnectionStatusChanged += (s, e) => raised.Add("connection");
                rig.Driver.TempratureHumidityChanged += (s, e) => raised.Add("temp " + e.Temperature + " " + e.Humidity);
                rig.Driver.PositionChanged += (s, e) => raised.Add("pos " + e.Position.X);
                rig.Device.Temperature = 27;
                rig.Device.Humidity = 60;

                rig.Driver.Poll();
                Assert.True(rig.Driver.Connected);
                // Poll raises position, then connection, then temperature with humidity; the newly
                // created device reports X as 90.
                Assert.Equal(new[] { "pos 90", "connection", "temp 27 60" }, raised);

                raised.Clear();
                // With no devices left on the server, nothing answers the next poll.
                rig.Server.Devices.Clear();
                rig.Driver.Poll();
                Assert.False(rig.Driver.Connected);
                // Temperature reads -255 and, of the three events, only the connection change is
                // raised.
                Assert.Equal(-255, rig.Driver.Temperature);
                Assert.Equal(new[] { "connection" }, raised);
            }
        }

        [Fact]
        public void IdentityFindsAndChangesTheId()
        {
            using (var rig = new Rig<SyvezaFullDriver>(12))
            {
                rig.Device.Model = "OE14-522";
                var info = rig.Driver.GetDeviceInfo();
                Assert.Equal("01.02.03", info.SWVersion);
                Assert.Equal("01", info.ProtocolVersion);
                Assert.Equal("OE14-522", info.DeviceModel);

                // Addressed to BROADCAST_ID, the request reaches the device whatever its id, and
                // the reply carries the real id 12.
                rig.Driver.NetworkId = rig.Driver.BROADCAST_ID;
                Assert.Equal(12, rig.Driver.GetDeviceInfo().DeviceId);

                rig.Driver.NetworkId = 12;
                // SetNetworkId changes the device's Id and the driver's NetworkId together, so
                // later commands still reach it.
                Assert.True(rig.Driver.SetNetworkId(40));
                Assert.Equal(40, rig.Device.Id);
                Assert.Equal(40, rig.Driver.NetworkId);
            }
        }

        [Fact]
        public void MovementDrivesTheHeadAndPresetsReturnToIt()
        {
            using (var rig = new Rig<SyvezaFullDriver>())
            {
                // Both axes move at speed 80 until stopped; the device advances its position over
                // time, so the test waits until both pass 95.
                Assert.True(rig.Driver.PanTilt(PanAction.Right, 80, TiltAction.Up, 80));
                WaitFor(() => rig.Device.Pan > 95 && rig.Device.Tilt > 95);
                Assert.True(rig.Driver.PanTilt(PanAction.Stop, 0, TiltAction.Stop, 0));
                // After the stop, the driver's position is read again until it has caught up.
                WaitFor(() => rig.Driver.GetPosition().X > 90);
                var moved = rig.Driver.GetPosition();
                Assert.True(moved.X > 90 && moved.Y > 90);

                // Preset 2 stores the moved position; moving to (30, 20) and then recalling the
                // preset must bring the head back to it.
                Assert.True(rig.Driver.SetPresetLocation(2));
                Assert.True(rig.Driver.GoToPosition(new PTStatus(30, 20)));
                WaitFor(() => rig.Device.Pan == 30 && rig.Device.Tilt == 20);
                Assert.Equal(20, rig.Device.Tilt);
                Assert.True(rig.Driver.GoToPresetLocation(2));
                WaitFor(() => rig.Device.Pan == moved.X && rig.Device.Tilt == moved.Y);
                Assert.Equal(moved.Y, rig.Device.Tilt);

                Assert.True(rig.Driver.Zoom(ZoomAction.Tele, 100));
                Assert.True(rig.Driver.Focus(FocusAction.Near, 50));
                // Zoom and Focus each send a Proportional_control frame; FindLast returns null
                // until one arrives, and ?. then yields null so the wait goes on. It ends once the
                // latest frame has 0xF7 in Data[3].
                WaitFor(() => rig.Device.Received.FindLast(m => m.Command == SyvezaCommand.Proportional_control)?.Data[3] == 0xF7);
                var drive = rig.Device.Received.FindLast(m => m.Command == SyvezaCommand.Proportional_control);
                // The bytes checked are those of the last frame, which is sent after Focus.
                Assert.Equal(0x40 | 0x10, drive.Data[0]);
                Assert.Equal(0xF7, drive.Data[3]);
            }
        }

        [Fact]
        public void ViscaSettingsReachTheCamera()
        {
            using (var rig = new Rig<SyvezaFullDriverWithVisca>())
            {
                // Each setting is checked in the device's ViscaRegisters at the index the driver
                // writes; the picture effect is read back through the driver.
                Assert.True(rig.Driver.SetWhiteBalance(2));
                Assert.Equal(0x02, rig.Device.ViscaRegisters[0x35]);
                Assert.True(rig.Driver.BacklightOn(true));
                Assert.Equal(0x02, rig.Device.ViscaRegisters[0x33]);
                Assert.True(rig.Driver.SetPictureEffect(1));
                Assert.Equal(1, rig.Driver.GetPictureEffectVisca());
                Assert.True(rig.Driver.Iris(GenAction.Increase));
            }
        }

        [Fact]
        public void LampsSwitchAndDim()
        {
            using (var rig = new Rig<SyvezaFullDriver>())
            {
                // Switching lamp 1 on sets it to 100; a brightness setting then replaces that
                // value.
                Assert.True(rig.Driver.LampOn(1, true));
                Assert.Equal(100, rig.Device.Lamps[1]);
                Assert.True(rig.Driver.LampBrightness(1, 35));
                Assert.Equal(35, rig.Device.Lamps[1]);
                // Lamp 9 is refused with false rather than an exception.
                Assert.False(rig.Driver.LampBrightness(9, 35));
            }
        }

        [Fact]
        public void PortThatCannotOpenRaisesSerialPortException()
        {
            // A TCP port that does not answer within the 100 ms timeout and a serial path that
            // does not exist both surface as SerialPortException from the first command.
            var driver = new SyvezaFullDriver { SP = new TcpPort("127.0.0.1", 1) { ReadTimeout = 100 } };
            Assert.Throws<SerialPortException>(() => driver.GetStatus());
            var serial = new SyvezaFullDriver { SP = new MySerialPort("/dev/no-such-port", 9600) };
            Assert.Throws<SerialPortException>(() => serial.CamPower(true));
            // A driver with no SP assigned reports failure by returning false.
            Assert.False(new SyvezaFullDriver().CamPower(true));
        }
    }
}
