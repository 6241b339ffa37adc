// Stand-in for the camera, pan-tilt and lamp units: a console program that serves one device
// on this machine until Enter is pressed or the process is ended.
// Usage: DeviceStandIn [tcp|udp] [port] [device id] [LEDs per lamp]   (defaults: tcp 4001 1 1)
using System;
using System.Threading;

namespace DeviceStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string protocol = args.Length > 0 ? args[0].ToLowerInvariant() : "tcp";
            int port = args.Length > 1 ? int.Parse(args[1]) : 4001;
            int id = args.Length > 2 ? int.Parse(args[2]) : 1;
            var device = new SyvezaDevice(id) { LedsPerLamp = args.Length > 3 ? int.Parse(args[3]) : 1 };
            var server = new StandInServer(device);
            if (protocol == "udp")
                server.StartUdp(port);
            else
                server.StartTcp(port);
            Console.WriteLine("Device stand-in: ID " + id + ", " + protocol + " port " + server.Port + (protocol == "udp" ? " on 127.0.0.2" : " on 127.0.0.1"));
            if (Console.IsInputRedirected)
                Thread.Sleep(Timeout.Infinite);
            Console.ReadLine();
            server.Dispose();
        }
    }
}
