/*
 * The tests start several LED apps: party (entry 12), heads or tails (11), the score panel (9) and
 * Space (2). They compare the sign, with every colour read as lit, against pictures and glyphs
 * taken from MyMatrix, and check MyMatrix's scores and the page shown. Seen, Frame and Panel all
 * give 12 lines of 20 characters, so their results can be compared directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PhoneStandIn;
using Xunit;

namespace e_led_me.Tests
{
    // Party, heads or tails, the score panel and Space.
    public class ToolsTests
    {
        private static void Start(int app)
        {
            Device.Start<App>(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), trial: false);
            Device.Select("listBoxLedApps", app);
            Device.Click("startmessage");
        }

        // The sign as '#' on, '.' off.
        private static string[] Seen()
        {
            return Device.Leds().Select(l => new string(l.Select(ch => ch == '.' ? '.' : '#').ToArray())).ToArray();
        }

        // The first frame of a picture as the host prints it.
        private static string[] Frame(int[,] picture)
        {
            // Picture column 0 is skipped, so columns 1 to 20 hold the first frame.
            return Enumerable.Range(0, 12).Select(r => new string(Enumerable.Range(0, 20)
                .Select(c => picture[1 + c, r] == 1 ? '#' : '.').ToArray())).ToArray();
        }

        // The score panel: five glyphs of 4 columns, lit where they hold 1.
        private static string[] Panel(string text)
        {
            // '|' takes the pipe glyph, '1' the one glyph and any other character the zero glyph.
            // Printed column c reads glyph c / 4 at column c % 4; for example, c = 9 is column 1
            // of the third glyph.
            int[][,] glyphs = text.Select(ch => ch == '|' ? MyMatrix.LetterPipe : ch == '1' ? MyMatrix.Letter1 : MyMatrix.Letter0).ToArray();
            return Enumerable.Range(0, 12).Select(r => new string(Enumerable.Range(0, 20)
                .Select(c => glyphs[c / 4][c % 4, r] == 1 ? '#' : '.').ToArray())).ToArray();
        }

        [Fact]
        public void PartyDrawsPicturesColoursAndInvertAtRandom()
        {
            Start(12);
            var signs = new HashSet<string>();
            var inverts = new HashSet<bool>();
            // Twenty samples 100 ms apart must show more than five different signs, with invert
            // seen both on and off.
            for (int i = 0; i < 20; i++)
            {
                Device.Wait(100);
                signs.Add(string.Join("|", Device.Leds()));
                inverts.Add(MyMatrix.InvertMode);
            }
            // MyMatrix is static: leave invert off for the tests that follow.
            MyMatrix.InvertMode = false;
            Assert.True(signs.Count > 5);
            Assert.Equal(2, inverts.Count);
        }

        [Fact]
        public void HeadsOrTailsShowsAHeadOrATail()
        {
            Device.Start<App>(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), trial: false);
            MyMatrix.AsciiIndex = 0;
            Device.Select("listBoxLedApps", 11);
            Device.Click("startmessage");
            string[] head = Frame(MyMatrix.HeadsortailsHead), tails = Frame(MyMatrix.HeadsortailsTails);
            Assert.NotEqual(head, tails);
            // The result is random, so either picture is accepted; on failure the raw sign is
            // printed.
            Assert.True(Seen().SequenceEqual(head) || Seen().SequenceEqual(tails), string.Join("\n", Device.Leds()));
        }

        [Fact]
        public void ScorePanelCountsUpAndLeftClosesTheMatch()
        {
            Start(9);
            // Up turns the right-hand score of the first pair into 01.
            Device.Click("buttonKeyUp");
            Assert.Equal(Panel("01|00"), Seen());
            // Left clears the panel and records the win in DateBlock, whose numbers follow the
            // 11-character prefix "DateBlock: ".
            Device.Click("buttonKeyLeft");
            Assert.Equal(Panel("00|00"), Seen());
            string wins = Device.Screen().Split('\n').First(l => l.StartsWith("DateBlock: "));
            Assert.Equal(new[] { "1", "0" }, wins.Substring(11).Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void SpaceScoresEachStepAndAWallOnTheShipEndsTheGame()
        {
            Device.Start<App>(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), trial: false);
            MyMatrix.LetterIndex = 0;
            MyMatrix.MovingLed = "stop";
            // With the record at 0, the final record equals this run's score.
            MyMatrix.SpacePointRecord = 0;
            Device.Select("listBoxLedApps", 2);
            Device.Click("startmessage");
            Device.Wait(350);
            Assert.Equal(50, MyMatrix.SpacePoint);
            Assert.Equal('W', Device.Leds()[6][2]);
            Device.Wait(300);
            Assert.Equal(100, MyMatrix.SpacePoint);
            // The ship stays on row 6 and the course's first wall there reaches it on step 24.
            Device.Wait(7000);
            // The game ends on step 24, which gives a score and record of 24 × 50 = 1200.
            Assert.Equal("/PageGameOver.xaml", Device.PagePath);
            Assert.Equal(1200, MyMatrix.SpacePointRecord);
            Assert.Contains("textBlockPointRecord: 1200", Device.Screen());
        }
    }
}
