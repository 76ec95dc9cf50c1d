using System;
using System.IO;
using PhoneStandIn;
using Xunit;

namespace e_led_me.Tests
{
    public class BubbleTests
    {
        private static void Start(int app)
        {
            // Each run gets its own store folder named by a new GUID, so nothing saved by another
            // test is read back.
            Device.Start<App>(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), trial: false);
            Device.Select("listBoxLedApps", app);
            Device.Click("startmessage");
        }

        // Column 0 from the bottom: red, blue, blue, green; with keepGroup two yellows in column 5.
        private static void SetBoard(bool keepGroup)
        {
            // Clearing first sets every other light to 0, so only the lights set here can form
            // groups.
            Array.Clear(MyMatrix.MatrixLed);
            MyMatrix.MatrixLed[19, 0] = 4;
            MyMatrix.MatrixLed[18, 0] = 5;
            MyMatrix.MatrixLed[17, 0] = 5;
            MyMatrix.MatrixLed[16, 0] = 6;
            if (keepGroup)
            {
                MyMatrix.MatrixLed[19, 5] = 7;
                MyMatrix.MatrixLed[18, 5] = 7;
            }
        }

        // Taps the page over MatrixLed[x, y] (portrait pixels, 40-px squares, columns reversed).
        private static void TapLed(int x, int y)
        {
            // Example: MatrixLed[17, 0] gives Tap(460, 700), the centre of the square spanning x
            // 440-480 and y 680-720; y = 11 is the leftmost column on the page.
            Device.Tap(40 * (11 - y) + 20, 40 * x + 20);
        }

        [Fact]
        public void TapOnAGroupBurstsItBringsTheBubblesAboveDownAndScores()
        {
            Start(6);
            Assert.DoesNotContain('.', string.Join("", Device.Leds()));
            SetBoard(true);
            // This hits the lower blue, so both blues burst and the green drops two places onto
            // the red. The yellow pair in column 5 still forms a group, so the game stays on the
            // LED page.
            TapLed(17, 0);
            Assert.Equal(4, MyMatrix.MatrixLed[19, 0]);
            Assert.Equal(6, MyMatrix.MatrixLed[18, 0]);
            Assert.Equal(0, MyMatrix.MatrixLed[17, 0]);
            Assert.Equal(0, MyMatrix.MatrixLed[16, 0]);
            // Two burst bubbles give 4 points, and Leds()[0] then shows green at index 18 and red
            // at 19.
            Assert.Equal(4, MyMatrix.BubblePoint);
            Assert.Equal("..................GR", Device.Leds()[0]);
            Assert.Equal("/PageLed.xaml", Device.PagePath);
        }

        [Fact]
        public void TapOnALoneBubbleChangesNothing()
        {
            Start(6);
            SetBoard(true);
            // The red at the bottom touches only a blue, so it has no group of its own and the tap
            // is ignored.
            TapLed(19, 0);
            Assert.Equal(4, MyMatrix.MatrixLed[19, 0]);
            Assert.Equal(5, MyMatrix.MatrixLed[18, 0]);
            Assert.Equal(0, MyMatrix.BubblePoint);
        }

        [Fact]
        public void TapThatMatchesNoLightBurstsNothing()
        {
            Start(6);
            SetBoard(true);
            // Bursting the yellow pair gives 4 points; SetBoard then puts the yellows back, and
            // the two later taps must leave both the yellows and the points as they are.
            TapLed(19, 5);
            Assert.Equal(4, MyMatrix.BubblePoint);
            SetBoard(true);
            // Off the board, then on the border between two lights.
            Device.Tap(600, 100);
            // This is Tap(240, 780): x = 240 is the edge between the squares of MatrixLed[19, 5]
            // and MatrixLed[19, 6]. Tap(600, 100) lies past the 480-pixel width of 12 squares.
            Device.Tap(40 * (11 - 5), 40 * 19 + 20);
            Assert.Equal(7, MyMatrix.MatrixLed[19, 5]);
            Assert.Equal(4, MyMatrix.BubblePoint);
        }

        [Fact]
        public void TapInAnotherAppChangesNothing()
        {
            // Item 10 lights the whole board, and a tap that altered MatrixLed in that app would
            // show here as a value other than 1.
            Start(10);
            TapLed(5, 5);
            Assert.Equal(1, MyMatrix.MatrixLed[5, 5]);
            Assert.Equal(1, MyMatrix.MatrixLed[0, 5]);
        }

        [Fact]
        public void NoGroupLeftEndsTheGameWithTheRecord()
        {
            Start(6);
            // Without the yellows, bursting the blues leaves red at 19 and green at 18, with no
            // matching neighbour, so no group remains and the 4 points become the record.
            SetBoard(false);
            TapLed(18, 0);
            Assert.True(MyMatrix.IsGameEnd);
            Assert.Equal("/PageGameOver.xaml", Device.PagePath);
            Assert.Equal(4, MyMatrix.BubblePointRecord);
            Assert.Contains("textBlockPointRecord: 4", Device.Screen());
        }
    }
}
