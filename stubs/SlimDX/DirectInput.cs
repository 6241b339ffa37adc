// Stand-in for the SlimDX DirectInput joystick device (no joystick is on this machine): only the
// members BasicJoystick calls. With nothing configured it lists no joystick. A test attaches one
// with DirectInput.Attach and sets its state; for a run by hand, the environment variable
// SLIMDX_JOYSTICK names a text file of "key=value" lines, read on every poll:
//   name=Stand-in   x=32767   y=32767   z=32767   sliders=0,65535   buttons=0,3
// (axes and sliders 0..65535, buttons lists the pressed button numbers).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SlimDX.DirectInput
{
    public enum DeviceClass { GameController = 4 }

    public enum DeviceEnumerationFlags { AttachedOnly = 1 }

    [Flags]
    public enum CooperativeLevel { Nonexclusive = 2, Background = 8 }

    public class DeviceInstance
    {
        public string InstanceName { get; internal set; }
        public Guid InstanceGuid { get; internal set; }
    }

    public class Capabilities
    {
        public int AxesCount { get; internal set; } = 3;
        public int ButtonCount { get; internal set; } = 12;
    }

    public class JoystickState
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Z { get; set; }
        public int[] Sliders { get; set; } = new int[2];
        public bool[] Buttons { get; set; } = new bool[128];

        public int[] GetSliders() => (int[])Sliders.Clone();
        public bool[] GetButtons() => (bool[])Buttons.Clone();
    }

    public class DirectInput
    {
        static readonly Dictionary<Guid, KeyValuePair<string, JoystickState>> attached = new Dictionary<Guid, KeyValuePair<string, JoystickState>>();
        static readonly Guid fileGuid = Guid.NewGuid();

        /// <summary>Plugs in a joystick whose state the caller keeps setting.</summary>
        public static void Attach(string name, JoystickState state)
        {
            lock (attached) attached[Guid.NewGuid()] = new KeyValuePair<string, JoystickState>(name, state);
        }

        public static void DetachAll()
        {
            lock (attached) attached.Clear();
        }

        public IList<DeviceInstance> GetDevices(DeviceClass deviceClass, DeviceEnumerationFlags flags)
        {
            var list = new List<DeviceInstance>();
            lock (attached)
                list.AddRange(attached.Select(a => new DeviceInstance { InstanceName = a.Value.Key, InstanceGuid = a.Key }));
            var file = ReadFile();
            if (file != null)
                list.Add(new DeviceInstance { InstanceName = file.Value.Key, InstanceGuid = fileGuid });
            return list;
        }

        internal static JoystickState StateOf(Guid guid)
        {
            if (guid == fileGuid)
                return ReadFile()?.Value ?? throw new IOException("Joystick unplugged");
            lock (attached)
                return attached.TryGetValue(guid, out var a) ? a.Value : throw new IOException("Joystick unplugged");
        }

        static KeyValuePair<string, JoystickState>? ReadFile()
        {
            string path = Environment.GetEnvironmentVariable("SLIMDX_JOYSTICK");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return null;
            var values = File.ReadAllText(path).Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(w => w.Split(new[] { '=' }, 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
            Func<string, int> number = key => values.TryGetValue(key, out var v) ? int.Parse(v) : 32767;
            var state = new JoystickState { X = number("x"), Y = number("y"), Z = number("z") };
            if (values.TryGetValue("sliders", out var sliders))
                state.Sliders = sliders.Split(',').Select(int.Parse).ToArray();
            if (values.TryGetValue("buttons", out var buttons))
                foreach (var b in buttons.Split(',').Where(b => b.Length > 0))
                    state.Buttons[int.Parse(b)] = true;
            return new KeyValuePair<string, JoystickState>(values.TryGetValue("name", out var name) ? name : "Stand-in Joystick", state);
        }
    }

    public class Joystick
    {
        readonly Guid guid;
        bool acquired;

        public Capabilities Capabilities { get; } = new Capabilities();

        public Joystick(DirectInput directInput, Guid instanceGuid)
        {
            guid = instanceGuid;
            // Called only so that an unknown guid, or a file joystick whose file is gone, throws
            // IOException here rather than at the first poll.
            DirectInput.StateOf(guid);
        }

        /// <summary>
        /// The window handle and level are ignored, so any handle works here; SlimDX hands them to
        /// DirectInput to set how the device is shared with other applications.
        /// </summary>
        public void SetCooperativeLevel(IntPtr handle, CooperativeLevel level)
        {
        }

        public void Acquire() => acquired = true;

        public void Unacquire() => acquired = false;

        public JoystickState GetCurrentState()
        {
            if (!acquired)
                throw new InvalidOperationException("Joystick not acquired");
            var s = DirectInput.StateOf(guid);
            return new JoystickState { X = s.X, Y = s.Y, Z = s.Z, Sliders = s.GetSliders(), Buttons = s.GetButtons() };
        }
    }
}
