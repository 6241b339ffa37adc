/*
 * Event payload holding temperature and humidity as plain ints; both setters are public, so
 * handlers may overwrite them.
 */
using System;

namespace ElteTor.EventArgs
{
    public class TempHumChangedEventArgs : System.EventArgs
    {
        public int Temperature { get; set; }
        public int Humidity { get; set; }

        public TempHumChangedEventArgs(int temp, int hum)
        {
            Temperature = temp;
            Humidity = hum;
        }
    }
}
