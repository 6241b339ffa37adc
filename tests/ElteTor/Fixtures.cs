/*
 * Joins a driver to a SyvezaDevice in two ways. Rig serves the device through a StandInServer over
 * TCP and points the driver's TcpPort at it. LoopbackSerialPort hands each written frame to a
 * device and queues the reply for reading. The assembly attribute makes every test in the assembly
 * run one at a time.
 */
using System;
using System.Collections.Generic;
using DeviceStandIn;
using ElteTor;
using VelleTra;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.ElteTor
{
    /// <summary>A device stand-in on a free TCP port and a driver of type T joined to it.</summary>
    public sealed class Rig<T> : IDisposable where T : DriverBase, new()
    {
        public SyvezaDevice Device { get; }
        public StandInServer Server { get; }
        /// <summary>
        /// The initializer runs before either constructor body, so Driver already exists when the
        /// constructor configures it.
        /// </summary>
        public T Driver { get; } = new T();

        /// <summary>
        /// The default 7 serves as both the device's id and the driver's NetworkId.
        /// </summary>
        public Rig(int id = 7) : this(new SyvezaDevice(id), id)
        {
        }

        /// <summary>networkId is the address the driver sends to (0: a stand-alone camera).</summary>
        public Rig(SyvezaDevice device, int networkId)
        {
            Device = device;
            Server = new StandInServer(Device).StartTcp();
            Driver.NetworkId = networkId;
            // Server.Port is the port StartTcp bound; the 300 ms timeouts keep failed exchanges
            // short.
            Driver.SP = new TcpPort("127.0.0.1", Server.Port) { ReadTimeout = 300, WriteTimeout = 300 };
        }

        public void Dispose()
        {
            // The driver is disposed before the server it talks to.
            Driver.Dispose();
            Server.Dispose();
        }
    }

    /// <summary>The serial path: a MySerialPort whose wire is a SyvezaDevice in memory.</summary>
    public class LoopbackSerialPort : MySerialPort
    {
        readonly SyvezaDevice device;
        readonly Queue<byte> input = new Queue<byte>();
        /// <summary>
        /// Open and Close only flip this flag, and no device is opened.
        /// </summary>
        bool open;

        public LoopbackSerialPort(SyvezaDevice device) : base("loopback")
        {
            this.device = device;
            ReadTimeout = 200;
        }

        public override bool IsOpen => open;
        public override void Open() => open = true;
        public override void Close() => open = false;
        public override int BytesToRead => input.Count;
        /// <summary>
        /// Bytes come out in the order the reply frames were queued.
        /// </summary>
        public override int ReadByte() => input.Dequeue();
        /// <summary>
        /// Discards every queued reply byte and returns nothing.
        /// </summary>
        public override string ReadExisting() { input.Clear(); return string.Empty; }

        public override void Write(byte[] buffer, int offset, int count)
        {
            var frame = new byte[count];
            Array.Copy(buffer, offset, frame, 0, count);
            // Each Write must hold one whole frame: a slice that fails TryParse is dropped, and a
            // null reply from Handle queues nothing.
            if (SyvezaMessage.TryParse(frame, out var request))
                foreach (var b in device.Handle(request)?.GetMessage() ?? new byte[0])
                    input.Enqueue(b);
        }
    }
}
