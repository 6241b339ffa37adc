/*
 * Holds intervalometer settings: an on flag, whether to wait before starting, that wait's length
 * and the time between steps. The properties pass straight to their backing fields with no checks,
 * so zero or negative TimeSpans are kept. default(Intervalometer) is off, with no delay and zero
 * times.
 */
#region

using System;

#endregion

namespace ElteTor
{
    public struct Intervalometer
    {
        private bool intervalometerOn;

        public bool IntervalometerOn { get { return intervalometerOn; } set { intervalometerOn = value; } }

        private bool startupDelay;

        public bool StartupDelay { get { return startupDelay; } set { startupDelay = value; } }

        private TimeSpan startupDelayTime;

        public TimeSpan StartupDelayTime { get { return startupDelayTime; } set { startupDelayTime = value; } }

        private TimeSpan intervalTime;

        public TimeSpan IntervalTime { get { return intervalTime; } set { intervalTime = value; } }

        public Intervalometer(bool turnOn, bool useDelay, TimeSpan delay, TimeSpan interval)
        {
            intervalometerOn = turnOn;
            startupDelay = useDelay;
            startupDelayTime = delay;
            intervalTime = interval;
        }
    }
}
