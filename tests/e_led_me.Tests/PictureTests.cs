using System;
using System.IO;
using PhoneStandIn;
using Xunit;

namespace e_led_me.Tests
{
    public class PictureTests
    {
        // Frame f of a picture as the host prints it: '#' on, '.' off.
        static string[] Frame(int[,] picture, int f)
        {
            var lines = new string[12];
            for (int r = 0; r < 12; r++)
            {
                var line = new char[20];
                for (int c = 0; c < 20; c++)
                    line[c] = picture[1 + 20 * f + c, r] == 1 ? '#' : '.';
                lines[r] = new string(line);
            }
            return lines;
        }

        // The sign's lights, any colour counted as on.
        static string[] Lights()
        {
            return Array.ConvertAll(Device.Leds(), l => string.Concat(Array.ConvertAll(l.ToCharArray(), ch => ch == '.' ? '.' : '#')));
        }

        [Fact]
        public void ArrowMovesFrameByFrameAtItsSpeedAndLoops()
        {
            Device.Start<App>(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), trial: false);
            Device.Select("listBoxAsciiArt", 2);
            Device.Click("startmessage");
            Assert.Equal("/PageLed.xaml", Device.PagePath);

            int[,] arrow = MyMatrix.ArrowR;
            int ms = arrow[0, 1];
            int frames = arrow[0, 0] / 2;

            // The first tick comes at once (no interval yet) and shows frame 0.
            Device.Wait(20);
            Assert.Equal(Frame(arrow, 0), Lights());
            Device.Wait(ms - 10);
            Assert.Equal(Frame(arrow, 0), Lights());
            Device.Wait(10);
            Assert.Equal(Frame(arrow, 1), Lights());
            Assert.NotEqual(Frame(arrow, 0), Frame(arrow, 1));

            // After the last frame the picture starts again.
            Device.Wait(ms * (frames - 1));
            Assert.Equal(Frame(arrow, 0), Lights());
        }
    }
}
