using System;
using System.IO;
using PhoneStandIn;
using Xunit;

namespace e_led_me.Tests
{
    public class PacmanTests
    {
        // Pacman started: the player at (9, 6), food above him at (8, 6), a wall to his left at (9, 7).
        private static void StartPacman()
        {
            // A new Guid path gives every start its own empty store, so records start at 0.
            Device.Start<App>(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), trial: false);
            Device.Select("listBoxLedApps", 4);
            Device.Click("startmessage");
            Assert.Equal("/PageLed.xaml", Device.PagePath);
        }

        [Fact]
        public void StepOntoFoodScores()
        {
            StartPacman();
            // After 300 ms the first line is all 'B' and the player shows as 'Y'; the letters R,
            // M, C and N must each appear somewhere on the sign.
            Device.Wait(300);
            string[] leds = Device.Leds();
            Assert.Equal(new string('B', 20), leds[0]);
            Assert.Equal('Y', leds[6][9]);
            string all = string.Join("", leds);
            Assert.True(all.Contains('R') && all.Contains('M') && all.Contains('C') && all.Contains('N'));

            // Up lowers the first index, so the player goes from [9, 6] to the food at [8, 6],
            // scores 1 and leaves 0 behind.
            Device.Click("buttonKeyUp");
            Device.Wait(250);
            Assert.Equal(1, MyMatrix.PacmanPoint);
            Assert.Equal(7, MyMatrix.MatrixLed[8, 6]);
            Assert.Equal(0, MyMatrix.MatrixLed[9, 6]);
            Assert.Equal('Y', Device.Leds()[6][8]);
            Assert.Contains("DateBlock: Score : 1 - Record : 0", Device.Screen());
        }

        [Fact]
        public void WallStopsTheMove()
        {
            StartPacman();
            // Left raises the second index, toward the wall at [9, 7], so position and score stay
            // as they were.
            Device.Click("buttonKeyLeft");
            Device.Wait(600);
            Assert.Equal(9, MyMatrix.PositionPacmanX);
            Assert.Equal(6, MyMatrix.PositionPacmanY);
            Assert.Equal(0, MyMatrix.PacmanPoint);
        }

        [Fact]
        public void MeetingAMonsterEndsTheGameWithTheRecord()
        {
            StartPacman();
            // Monster 1 is put on the food cell the player is about to enter; the point for that
            // food is still counted, since the record ends at 1.
            MyMatrix.PositionPacmanMonster1X = 8;
            MyMatrix.PositionPacmanMonster1Y = 6;
            Device.Click("buttonKeyUp");
            Device.Wait(300);
            Assert.Equal("/PageGameOver.xaml", Device.PagePath);
            Assert.Equal(1, MyMatrix.PacmanPointRecord);
            Assert.Contains("textBlockPointRecord: 1", Device.Screen());
        }

        [Fact]
        public void LastFoodEatenFillsTheMazeAgain()
        {
            StartPacman();
            // Every food cell except [8, 6] is cleared, so the Up move eats the last food; the
            // maze is then refilled, and even the cell the player just left becomes food (2)
            // again.
            for (int i = 0; i < 20; i++)
                for (int j = 0; j < 12; j++)
                    if (MyMatrix.MatrixLed[i, j] == 2 && !(i == 8 && j == 6))
                        MyMatrix.MatrixLed[i, j] = 0;
            Device.Click("buttonKeyUp");
            Device.Wait(300);
            Assert.Equal(1, MyMatrix.PacmanPoint);
            Assert.Equal(2, MyMatrix.MatrixLed[9, 6]);
            Assert.Equal(7, MyMatrix.MatrixLed[8, 6]);
        }
    }
}
