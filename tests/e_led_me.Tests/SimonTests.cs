/*
 * Each test starts Simon (list entry 3) and overwrites the first two steps of SimonMemory with a
 * known sequence. It then runs the Device clock and polls MatrixLed and SimonIsEndSequence to see
 * which blocks light up and when the game waits for keys. Finally it presses keys to check the
 * score, the speed, the next round or game over.
 */
using System;
using System.IO;
using PhoneStandIn;
using Xunit;

namespace e_led_me.Tests
{
    public class SimonTests
    {
        // Simon started with a known sequence: up (blue), then down (yellow).
        private static void StartSimon()
        {
            Device.Start<App>(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), trial: false);
            Device.Select("listBoxLedApps", 3);
            Device.Click("startmessage");
            // The sequence is written after the start but before the first tick shows it; 0 lights
            // the up block and 3 the down block.
            MyMatrix.SimonMemory[0] = 0;
            MyMatrix.SimonMemory[1] = 3;
        }

        // Waits until the sequence is shown; returns the blocks seen lit on the way
        // (B up, Y down, . dark), repeats dropped.
        private static string PlayUntilKeysTaken()
        {
            string seen = "";
            // Polls at most 40 times, 50 ms apart, so it waits 2 s at the most for the game to
            // finish showing the sequence.
            for (int t = 0; t < 40 && !MyMatrix.SimonIsEndSequence; t++)
            {
                Device.Wait(50);
                // A 1 in cell [0, 0] means the up block is lit and a 1 in [19, 0] the down block;
                // anything else counts as dark.
                string now = MyMatrix.MatrixLed[0, 0] == 1 ? "B" : MyMatrix.MatrixLed[19, 0] == 1 ? "Y" : ".";
                // Repeats are dropped, so "B.B" means lit, dark, lit again, however many samples
                // each phase lasted.
                if (!seen.EndsWith(now))
                    seen += now;
            }
            Assert.True(MyMatrix.SimonIsEndSequence);
            return seen;
        }

        [Fact]
        public void FirstRoundLightsItsBlockThenWaitsForAKey()
        {
            StartSimon();
            Assert.Equal("/PageLed.xaml", Device.PagePath);
            Assert.False(MyMatrix.SimonIsEndSequence);

            // The up block is the first five cells of every printed line.
            Device.Wait(500);
            string[] leds = Device.Leds();
            Assert.All(leds, line => Assert.Equal("BBBBB...............", line));

            Device.Wait(400);
            Assert.True(MyMatrix.SimonIsEndSequence);
            // If no key is pressed for another 2 s, the whole sign is dark.
            Device.Wait(2000);
            Assert.All(Device.Leds(), line => Assert.Equal(new string('.', 20), line));
        }

        [Fact]
        public void RightKeyStartsALongerFasterRound()
        {
            StartSimon();
            PlayUntilKeysTaken();

            // A right key makes the score 2 and the speed 300, and starts the next round at once.
            Device.Click("buttonKeyUp");
            Assert.Equal(2, MyMatrix.SimonPoint);
            Assert.Equal(300, MyMatrix.SpeedSimon);
            Assert.False(MyMatrix.SimonIsEndSequence);

            // The pressed block goes dark, then the two steps play.
            Assert.Equal("BBBBB...............", Device.Leds()[0]);
            // The first sample still shows the pressed block, then comes a dark gap, then up,
            // dark, down and dark.
            Assert.Equal("B.B.Y.", PlayUntilKeysTaken());
        }

        [Fact]
        public void WrongKeyEndsTheGameWithTheRecord()
        {
            StartSimon();
            PlayUntilKeysTaken();
            Device.Click("buttonKeyUp");
            PlayUntilKeysTaken();
            // Up matches the first step, but the second step expects down, so Left ends the game;
            // the record holds 2 while textBlockScore shows 1.
            Device.Click("buttonKeyUp");
            Device.Click("buttonKeyLeft");

            Assert.Equal("/PageGameOver.xaml", Device.PagePath);
            Assert.Equal(2, MyMatrix.SimonPointRecord);
            Assert.Contains("textBlockScore: 1", Device.Screen());
        }
    }
}
