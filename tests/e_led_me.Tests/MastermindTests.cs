/*
 * Tests the code-guessing game at item 5 of listBoxLedApps with the arrow keys. As the key
 * sequences and their results show, Right moves to the next peg, Up raises the current peg's value
 * and Down submits the row. StartMastermind writes a known code into the static MastermindSolution
 * and sets the record to 20 before any key, so results don't depend on the game's own code or on
 * an earlier test. Marks and guesses are read from the first character of each of the twelve rows
 * of Device.Leds.
 */
using System;
using System.IO;
using PhoneStandIn;
using Xunit;

namespace e_led_me.Tests
{
    public class MastermindTests
    {
        private static void StartMastermind(params int[] code)
        {
            Device.Start<App>(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), trial: false);
            Device.Select("listBoxLedApps", 5);
            Device.Click("startmessage");
            // CopyTo fills the array already held by the field rather than replacing it.
            code.CopyTo(MyMatrix.MastermindSolution, 0);
            MyMatrix.MastermindPointRecord = 20;
        }

        [Fact]
        public void RowShowsPegsInPlaceThenMisplaced()
        {
            StartMastermind(0, 1, 2, 3, 4, 5);
            // Row 0, 1, 3, 0, 0, 0: two in place, one misplaced (the extra 0s are not).
            Device.Click("buttonKeyRight");
            Device.Click("buttonKeyUp");
            Device.Click("buttonKeyRight");
            Device.Click("buttonKeyUp");
            Device.Click("buttonKeyUp");
            Device.Click("buttonKeyUp");
            Device.Click("buttonKeyDown");

            string[] leds = Device.Leds();
            string row = "";
            for (int j = 0; j < 12; j++)
                row += leds[j][0];
            // The first six characters are the marks, in-place R before misplaced W, then blanks.
            // The last six are the guess, with peg 0 in row 11 down to peg 5 in row 6.
            Assert.Equal("RRW...RRRYBR", row);
            // One submitted row counts as 1 point.
            Assert.Equal(1, MyMatrix.MastermindPoint);
            Assert.Equal("/PageLed.xaml", Device.PagePath);
        }

        [Fact]
        public void HiddenCodeEndsTheGameWithTheRowsUsedAsTheFirstRecord()
        {
            Type matrix = StartTests.FirstInstall(trial: false);
            Device.Select("listBoxLedApps", 5);
            Device.Click("startmessage");
            new[] { 1, 0, 0, 0, 0, 0 }.CopyTo((int[])matrix.GetField("MastermindSolution").GetValue(null), 0);
            // The first Down submits a row of zeros, Up makes peg 0 a 1, and the second Down
            // submits the solution, so 2 rows give a score of 2, which becomes the record.
            Device.Click("buttonKeyDown");
            Device.Click("buttonKeyUp");
            Device.Click("buttonKeyDown");

            Assert.Equal("/PageGameOver.xaml", Device.PagePath);
            string screen = Device.Screen();
            Assert.Contains("textBlockScore: 2", screen);
            Assert.Contains("textBlockPointRecord: 2", screen);
        }

        [Fact]
        public void LastRowEndsTheGameWithoutBeatingTheRecord()
        {
            StartMastermind(5, 5, 5, 5, 5, 5);
            // Nineteen wrong rows of zeros leave the game running, and the twentieth, the last
            // row, ends it.
            for (int row = 0; row < 19; row++)
                Device.Click("buttonKeyDown");
            Assert.Equal("/PageLed.xaml", Device.PagePath);

            Device.Click("buttonKeyDown");
            Assert.Equal("/PageGameOver.xaml", Device.PagePath);
            // Using 20 rows does not beat the record of 20 set in StartMastermind, so the record
            // stays.
            Assert.Equal(20, MyMatrix.MastermindPointRecord);
        }
    }
}
