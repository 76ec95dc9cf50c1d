/*
 * Checks the scrolling sign against images built from MyMatrix's glyph tables. StartMessage opens
 * a message from the menu with every mode off except the ones named, the loop box set as asked and
 * the speed slider at 100. These tests take that speed to mean one column per 100 ms of virtual
 * clock. Sign computes what the 20-by-12 sign should show after n columns, Seen reduces
 * Device.Leds to on or off, and WaitColumns moves the clock to the middle of the tick that shows n
 * columns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PhoneStandIn;
using Xunit;

namespace e_led_me.Tests
{
    // The scrolling message: one column enters at the right per tick of the speed slider.
    public class MessageTests
    {
        const int Speed = 100;

        /// <summary>
        /// checks names further boxes to tick after the modes are cleared, such as a colour or
        /// invertmode.
        /// </summary>
        static void StartMessage(string text, bool loop, bool trial = false, params string[] checks)
        {
            Device.Start<App>(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), trial);
            // Only the LED page's Back resets the position; an earlier test may have left it.
            MyMatrix.LetterIndex = 0;
            MyMatrix.UserTextIndex = 0;
            foreach (string mode in new[] { "clockmode", "asciimode", "appsmode", "invertmode" })
                Device.Uncheck(mode);
            foreach (string name in checks)
                Device.Check(name);
            if (loop) Device.Check("LoopMode"); else Device.Uncheck("LoopMode");
            Device.Type("textmessage", text);
            Device.Slide("speedslider", Speed);
            Device.Click("startmessage");
        }

        // Each tick shows the sign, then adds a column: the n-th column is seen on tick n + 1.
        static void WaitColumns(int n)
        {
            // Example: n = 3 waits 450 ms, past the ticks up to 400 and half a tick short of the
            // next, so the check never falls on a tick edge.
            Device.Wait((n + 1) * Speed + Speed / 2);
        }

        // The sign once n columns of these glyphs have entered: '#' on, '.' off.
        static string[] Sign(int n, params int[][,] glyphs)
        {
            // Each glyph is indexed [column, row], and its columns are appended in order with cell
            // [0, 0] treated as off, giving the message's columns left to right.
            var stream = new List<int[]>();
            foreach (int[,] g in glyphs)
                for (int c = 0; c < g.GetLength(0); c++)
                    stream.Add(Enumerable.Range(0, 12).Select(r => c == 0 && r == 0 ? 0 : g[c, r]).ToArray());
            // Sign position x shows stream column n - 20 + x, so the newest column sits at x = 19
            // and older ones move left. For n = 1, only column 0 shows, at x = 19, and indices
            // before the start or past the end are off.
            return Enumerable.Range(0, 12).Select(r => new string(Enumerable.Range(0, 20).Select(x =>
            {
                int i = n - 20 + x;
                return i >= 0 && i < stream.Count && stream[i][r] == 1 ? '#' : '.';
            }).ToArray())).ToArray();
        }

        static string[] Seen()
        {
            // Any colour letter becomes '#', so these checks compare shape only.
            return Device.Leds().Select(l => new string(l.Select(ch => ch == '.' ? '.' : '#').ToArray())).ToArray();
        }

        static int W(int[,] glyph)
        {
            return glyph.GetLength(0);
        }

        static int[,] S => MyMatrix.LetterSpace;
        static int[,] H => MyMatrix.LetterUpH;
        static int[,] I => MyMatrix.LetterUpI;

        // The hour's two digits fill columns 0-7 as their glyphs are drawn, and the colon blinks.
        [Fact]
        public void ClockShowsTheHourItReadsWithABlinkingColon()
        {
            Device.Start<App>(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), false);
            Device.Check("clockmode");
            Device.Uncheck("invertmode");
            Device.Click("startmessage");
            // The hour is read both before and after the wait, since the real clock may pass into
            // the next hour meanwhile, and either reading is accepted.
            int before = DateTime.Now.Hour;
            Device.Wait(2000);
            int after = DateTime.Now.Hour;
            string[] leds = Device.Leds();
            Assert.True(ShowsHour(leds, before) || ShowsHour(leds, after));

            // Columns 8-11 hold the colon, and one second later they must differ.
            string colon = string.Concat(leds.Select(row => row.Substring(8, 4)));
            Device.Wait(1000);
            Assert.NotEqual(colon, string.Concat(Device.Leds().Select(row => row.Substring(8, 4))));
        }

        static bool ShowsHour(string[] leds, int hour)
        {
            // Example: hour 7 gives "07", so Letter0 is compared with columns 0-3 and Letter7 with
            // columns 4-7, over rows 0-10, with cell [0, 0] expected off.
            string digits = hour.ToString("00");
            for (int d = 0; d < 2; d++)
            {
                var glyph = (int[,])typeof(MyMatrix).GetField("Letter" + digits[d]).GetValue(null);
                for (int c = 0; c < 4; c++)
                    for (int r = 0; r < 11; r++)
                        if ((leds[r][4 * d + c] != '.') != (glyph[c, r] == 1 && !(c == 0 && r == 0)))
                            return false;
            }
            return true;
        }

        [Fact]
        public void TwoLetterMessageEntersColumnByColumnThenStopsAndVibrates()
        {
            StartMessage("HI", loop: false);
            Assert.Equal("/PageLed.xaml", Device.PagePath);
            // Three space glyphs come first, so n covers all three spaces plus the first two
            // columns of H.
            int n = 3 * W(S) + 2;
            WaitColumns(n);
            Assert.Equal(Sign(n, S, S, S, H), Seen());
            Device.Wait((W(H) + W(I) - 2) * Speed);
            Assert.Equal(Sign(n + W(H) + W(I) - 2, S, S, S, H, I), Seen());
            // Twenty spaces' worth of ticks lets the message scroll off, after which exactly one
            // 50 ms vibration has been logged and the sign is dark.
            Device.Wait(20 * W(S) * Speed);
            Assert.Single(Device.Log, l => l == "vibrate: 50 ms");
            Assert.All(Seen(), l => Assert.Equal(new string('.', 20), l));
        }

        [Fact]
        public void KeyAfterTheEndPlaysTheMessageAgain()
        {
            StartMessage("HI", loop: false);
            WaitColumns(16 * W(S) + W(H) + W(I) + 1);
            Assert.Single(Device.Log, l => l == "vibrate: 50 ms");
            // buttonKeyUp after the end replays from the first column, so after 3 spaces and H the
            // sign matches the start.
            Device.Click("buttonKeyUp");
            int n = 3 * W(S) + W(H);
            WaitColumns(n);
            Assert.Equal(Sign(n, S, S, S, H), Seen());
        }

        [Fact]
        public void EmptyMessageShowsTheDefaultText()
        {
            StartMessage("", loop: false);
            // With no text, the sign begins with the glyphs LetterUpT and then LetterDwY.
            int n = W(MyMatrix.LetterUpT) + W(MyMatrix.LetterDwY);
            WaitColumns(n);
            Assert.Equal(Sign(n, MyMatrix.LetterUpT, MyMatrix.LetterDwY), Seen());
        }

        [Fact]
        public void ArrowKeysPauseAndResumeTheMessage()
        {
            StartMessage("HI", loop: true);
            WaitColumns(3 * W(S) + 3);
            // buttonKeyLeft holds the sign still for ten ticks, and buttonKeyDown sets it moving
            // again.
            Device.Click("buttonKeyLeft");
            string[] paused = Seen();
            Device.Wait(10 * Speed);
            Assert.Equal(paused, Seen());
            Device.Click("buttonKeyDown");
            Device.Wait(2 * Speed);
            Assert.NotEqual(paused, Seen());
        }

        [Fact]
        public void LoopModeStartsTheMessageAgainWithoutVibration()
        {
            StartMessage("HI", loop: true);
            int length = 16 * W(S) + W(H) + W(I);
            int n = 3 * W(S) + W(H);
            // The stream starts over after length columns, so after length + n the sign matches
            // the first n, and nothing vibrates.
            WaitColumns(length + n);
            Assert.Equal(Sign(n, S, S, S, H), Seen());
            Assert.DoesNotContain(Device.Log, l => l.StartsWith("vibrate"));
        }

        [Fact]
        public void TrialNoticeFollowsTheMessage()
        {
            StartMessage("HI", loop: false, trial: true);
            // In trial mode the columns after the whole message are LetterUpT, so only that glyph
            // shows, at the right edge.
            int n = 16 * W(S) + W(H) + W(I) + W(MyMatrix.LetterUpT);
            WaitColumns(n);
            Assert.Equal(Sign(W(MyMatrix.LetterUpT), MyMatrix.LetterUpT), Seen());
        }

        [Fact]
        public void InvertAndColourApplyToTheText()
        {
            StartMessage("HI", false, false, "colorblue", "invertmode");
            int n = 3 * W(S) + W(H);
            WaitColumns(n);
            // invertmode swaps on and off: each off cell of the text shows 'B' for colorblue, and
            // each lit cell shows '.'.
            string[] negative = Sign(n, S, S, S, H).Select(l => new string(l.Select(ch => ch == '#' ? '.' : 'B').ToArray())).ToArray();
            Assert.Equal(negative, Device.Leds());
        }
    }
}
