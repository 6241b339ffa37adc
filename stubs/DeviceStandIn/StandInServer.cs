// Stand-in for the devices' network link: serves SyvezaDevice units on this machine over TCP,
// or over UDP on 127.0.0.2 (ElteTor's UdpPort binds the port number on every address).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using VelleTra;

namespace DeviceStandIn
{
    public class StandInServer : IDisposable
    {
        public List<SyvezaDevice> Devices { get; } = new List<SyvezaDevice>();
        public int Port { get; private set; }

        TcpListener listener;
        UdpClient udp;
        volatile bool running = true;

        public StandInServer(params SyvezaDevice[] devices)
        {
            Devices.AddRange(devices);
        }

        /// <summary>Listens on 127.0.0.1; port 0 takes a free one.</summary>
        public StandInServer StartTcp(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(() =>
            {
                while (running)
                {
                    try
                    {
                        var client = listener.AcceptTcpClient();
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                    catch (SocketException) { }
                    catch (ObjectDisposedException) { }
                }
            }) { IsBackground = true }.Start();
            return this;
        }

        public StandInServer StartUdp(int port)
        {
            Port = port;
            udp = new UdpClient();
            udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udp.Client.Bind(new IPEndPoint(IPAddress.Parse("127.0.0.2"), port));
            new Thread(() =>
            {
                var remote = new IPEndPoint(IPAddress.Any, 0);
                var buffer = new List<byte>();
                while (running)
                {
                    try
                    {
                        buffer.AddRange(udp.Receive(ref remote));
                        foreach (var reply in Answer(buffer))
                            udp.Send(reply, reply.Length, remote);
                    }
                    catch (SocketException) { }
                    catch (ObjectDisposedException) { }
                }
            }) { IsBackground = true }.Start();
            return this;
        }

        void Serve(TcpClient client)
        {
            var stream = client.GetStream();
            var buffer = new List<byte>();
            var chunk = new byte[512];
            try
            {
                int count;
                while (running && (count = stream.Read(chunk, 0, chunk.Length)) > 0)
                {
                    buffer.AddRange(chunk.Take(count));
                    foreach (var reply in Answer(buffer))
                        stream.Write(reply, 0, reply.Length);
                }
            }
            catch (Exception) { }
            client.Close();
        }

        /// <summary>
        /// Takes each whole frame off the front of the buffer and returns the devices' replies;
        /// the devices on one link speak one protocol, so the first one cuts the frames.
        /// </summary>
        IEnumerable<byte[]> Answer(List<byte> buffer)
        {
            var replies = new List<byte[]>();
            var devices = Devices.ToArray();
            byte[] frame;
            while (devices.Length > 0 && (frame = devices[0].NextFrame(buffer)) != null)
            {
                foreach (var device in devices)
                {
                    var reply = device.Answer(frame);
                    if (reply != null)
                        replies.Add(reply);
                }
            }
            if (devices.Length == 0)
                buffer.Clear();
            return replies;
        }

        public void Dispose()
        {
            running = false;
            listener?.Stop();
            udp?.Close();
        }
    }
}
