// Stand-in for the camera, pan-tilt and lamp units: a console program that serves one device
// on this machine until Enter is pressed or the process is ended.
// Usage: DeviceStandIn [tcp|udp] [port] [device id] [LEDs per lamp] [model code]   (defaults: tcp 4001 1 1)
// A model code of a text-protocol camera (14122, 14123, 14366, 14367, 14370, 14371) serves that
// camera; 14522 serves the OE14-522LED, whose one lamp is number 1.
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
            string model = args.Length > 4 ? args[4] : null;
            var device = model == null || model == "14522" ? new SyvezaDevice(id) : new TextCamera(id, model);
            device.LedsPerLamp = args.Length > 3 ? int.Parse(args[3]) : 1;
            device.FirstLamp = model == "14522" ? 1 : 0;
            var server = new StandInServer(device);
            if (protocol == "udp")
                server.StartUdp(port);
            else
                server.StartTcp(port);
            Console.WriteLine("Device stand-in: " + (model ?? "SYVEZA") + " ID " + id + ", " + protocol + " port " + server.Port + (protocol == "udp" ? " on 127.0.0.2" : " on 127.0.0.1"));
            if (Console.IsInputRedirected)
                Thread.Sleep(Timeout.Infinite);
            Console.ReadLine();
            server.Dispose();
        }
    }
}
