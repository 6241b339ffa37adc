/*
 * Checks that SyvezaMessage frames parse back to what was built, that truncated, altered and empty
 * frames are rejected, how checksums are escaped, and that a bare DriverBase throws
 * NotImplementedException.
 */
using System;
using ElteTor;
using ElteTor.Visca;
using VelleTra;
using Xunit;

namespace Tests.ElteTor
{
    public class RulesTests
    {
        [Fact]
        public void FramesCheckLengthChecksumAndEscape()
        {
            var message = new SyvezaMessage(5, 1, SyvezaCommand.Get_Status, 0x3E, 0x3C);
            byte[] frame = message.GetMessage();
            Assert.True(SyvezaMessage.TryParse(frame, out var parsed));
            Assert.Equal(new byte[] { 0x3E, 0x3C }, parsed.Data);
            Assert.Equal(1, parsed.AddressFrom);
            // Dropping the last byte makes the frame invalid.
            Assert.False(SyvezaMessage.IsValidSyvezaPacket(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Take(frame, frame.Length - 1))));
            // A single flipped bit inside the frame must make TryParse fail.
            frame[8] ^= 1;
            Assert.False(SyvezaMessage.TryParse(frame, out _));
            Assert.False(SyvezaMessage.TryParse(new byte[0], out _));

            // a checksum equal to '<' or '>' goes out as 0xFF with delimiter '0' or '1'
            for (byte b = 0; b < 255; b++)
            {
                byte[] f = new SyvezaMessage(0, 0, SyvezaCommand.None, b).GetMessage();
                // Frames with 'G' next to last are the plain case and are skipped.
                if (f[f.Length - 2] != 'G')
                {
                    Assert.Equal(0xFF, f[f.Length - 4]);
                    Assert.True(SyvezaMessage.IsValidSyvezaPacket(f));
                }
            }
        }

        [Fact]
        public void UnsupportedOperationsThrow()
        {
            var driver = new DriverBase();
            Assert.Throws<NotImplementedException>(() => driver.GetPosition());
            Assert.Throws<NotImplementedException>(() => driver.Zoom(ZoomAction.Tele, 50));
        }
    }
}
