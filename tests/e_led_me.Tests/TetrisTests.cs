/*
 * Each test starts Tetris (list entry 7), and Place writes a piece straight into MyMatrix from one
 * of 19 rotation tables named Block0 to Block18. The tests then let the 800 ms fall tick run or
 * press keys, and check the piece's cells, the board, the score and the page. TetrisBlock1x holds
 * the rows of the piece's four cells (0 to 19, shown along each printed line) and TetrisBlock1y
 * their columns (0 to 11, choosing the printed line). Landed cells and test obstacles sit in
 * MatrixLed as colour numbers.
 */
using System;
using System.IO;
using System.Linq;
using PhoneStandIn;
using Xunit;

namespace e_led_me.Tests
{
    public class TetrisTests
    {
        private static void StartTetris()
        {
            Device.Start<App>(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), trial: false);
            Device.Select("listBoxLedApps", 7);
            Device.Click("startmessage");
            Assert.Equal("/PageLed.xaml", Device.PagePath);
        }

        // Empties the board and puts rotation state `state` with its top-left at (row, col).
        private static void Place(int state, int row, int col)
        {
            Array.Clear(MyMatrix.MatrixLed);
            // Each table holds four (row, column) offsets at indexes 0 to 7 and the colour at
            // index 8. For example, Place(1, 0, 5) puts state 1's four cells in rows 0 to 3 of
            // column 5.
            int[] block = (int[])typeof(MyMatrix).GetField("Block" + state).GetValue(null);
            for (int k = 0; k < 4; k++)
            {
                MyMatrix.TetrisBlock1x[k] = block[2 * k] + row;
                MyMatrix.TetrisBlock1y[k] = block[2 * k + 1] + col;
            }
            MyMatrix.CurrentTetrisBlock = state;
            MyMatrix.CurrentTetrisBlockColor = block[8];
            // The line counter is reset; after a landing a new piece brings it back to 0, as the
            // floor test checks.
            MyMatrix.CurrentTetrisBlockLine = 0;
        }

        [Fact]
        public void PieceFallsARowPerTickAndLandsOnTheFloor()
        {
            StartTetris();
            Place(1, 0, 5);
            Device.Wait(800);
            Assert.Equal(".CCCC...............", Device.Leds()[5]);
            // After 15 more ticks the piece is in rows 16 to 19, against the floor.
            Device.Wait(800 * 15);
            Assert.Equal("................CCCC", Device.Leds()[5]);
            // The next tick cannot move it, so it stays landed there and a new piece starts.
            Device.Wait(800);
            // Landed: kept on the floor, and a new piece is falling.
            Assert.Equal("CCCC", Device.Leds()[5].Substring(16));
            Assert.Equal(0, MyMatrix.CurrentTetrisBlockLine);
            Assert.Equal("/PageLed.xaml", Device.PagePath);
        }

        [Fact]
        public void FullRowClearsAndScores100()
        {
            StartTetris();
            // State 2 lies across four columns of one row, here columns 0 to 3 of row 15. Row 19
            // is filled in columns 4 to 11, so the piece completes that row when it drops.
            Place(2, 15, 0);
            for (int j = 4; j < 12; j++) MyMatrix.MatrixLed[19, j] = 4;
            MyMatrix.MatrixLed[18, 11] = 6;
            // Down drops the piece to the floor at once; the full row is cleared only on the next
            // tick.
            Device.Click("buttonKeyDown");
            Assert.Equal(19, MyMatrix.TetrisBlock1x[0]);
            Device.Wait(800);

            // The single cell at [18, 11] moved down into the cleared row 19 and is now the only
            // filled cell there.
            Assert.Equal(100, MyMatrix.TetrisPoint);
            // Row 18 came down into row 19; row 18 is empty.
            Assert.Equal(6, MyMatrix.MatrixLed[19, 11]);
            Assert.Equal(1, Enumerable.Range(0, 12).Count(j => MyMatrix.MatrixLed[19, j] != 0));
            Assert.All(Enumerable.Range(0, 12), j => Assert.Equal(0, MyMatrix.MatrixLed[18, j]));
        }

        [Fact]
        public void LeftRightAndUpMoveAndTurnWithinTheWalls()
        {
            StartTetris();
            // Left raises the column numbers. With the piece in columns 8 to 11 it already touches
            // the wall, so Left leaves it where it is.
            Place(2, 5, 8);
            Device.Click("buttonKeyLeft");
            Assert.Equal(new[] { 8, 9, 10, 11 }, MyMatrix.TetrisBlock1y);

            // Up turns state 2 into state 1, which stands in rows 5 to 8 of one column. Three
            // Lefts keep it at column 11, and twelve Rights take it no further than column 0.
            Device.Click("buttonKeyUp");
            Assert.Equal(1, MyMatrix.CurrentTetrisBlock);
            Assert.Equal(new[] { 5, 6, 7, 8 }, MyMatrix.TetrisBlock1x);
            for (int i = 0; i < 3; i++) Device.Click("buttonKeyLeft");
            Assert.All(MyMatrix.TetrisBlock1y, y => Assert.Equal(11, y));
            for (int i = 0; i < 12; i++) Device.Click("buttonKeyRight");
            Assert.All(MyMatrix.TetrisBlock1y, y => Assert.Equal(0, y));

            Device.Click("buttonKeyUp");
            Assert.Equal(2, MyMatrix.CurrentTetrisBlock);
            for (int j = 0; j < 4; j++) Assert.Equal(".....C..............", Device.Leds()[j]);
        }

        [Fact]
        public void RefusedTurnKeepsTheStateOfTheCells()
        {
            StartTetris();
            Place(1, 16, 5);
            // The occupied cell at [16, 6] lies where the turn needs room, so the turn is refused
            // and the piece keeps state 1 in rows 16 to 19.
            MyMatrix.MatrixLed[16, 6] = 4;
            Device.Click("buttonKeyUp");
            Assert.Equal(1, MyMatrix.CurrentTetrisBlock);
            Assert.Equal(new[] { 16, 17, 18, 19 }, MyMatrix.TetrisBlock1x);
        }

        [Fact]
        public void EveryStateMovesToBothWallsAndTheFloorKeepingItsShape()
        {
            StartTetris();
            // For all 19 states, pushing past both walls and dropping to the floor must keep the
            // piece's relative shape and its state number.
            for (int state = 0; state < 19; state++)
            {
                Place(state, 5, 5);
                string shape = Shape();
                for (int i = 0; i < 12; i++) Device.Click("buttonKeyLeft");
                Assert.Equal(11, MyMatrix.TetrisBlock1y.Max());
                for (int i = 0; i < 12; i++) Device.Click("buttonKeyRight");
                Assert.Equal(0, MyMatrix.TetrisBlock1y.Min());
                Device.Click("buttonKeyDown");
                Assert.Equal(19, MyMatrix.TetrisBlock1x.Max());
                Assert.Equal(shape, Shape());
                Assert.Equal(state, MyMatrix.CurrentTetrisBlock);
            }
        }

        [Fact]
        public void BlockBesideAnyCellOfEveryStateStopsTheSideMove()
        {
            StartTetris();
            for (int state = 0; state < 19; state++)
                foreach (var (key, side) in new[] { ("buttonKeyLeft", 1), ("buttonKeyRight", -1) })
                    for (int k = 0; k < 4; k++)
                    {
                        Place(state, 5, 5);
                        int row = MyMatrix.TetrisBlock1x[k], col = MyMatrix.TetrisBlock1y[k] + side;
                        // If the neighbour of cell k is another cell of the same piece, no
                        // obstacle fits there and the case is skipped.
                        if (Enumerable.Range(0, 4).Any(c => MyMatrix.TetrisBlock1x[c] == row && MyMatrix.TetrisBlock1y[c] == col))
                            continue;
                        MyMatrix.MatrixLed[row, col] = 4;
                        int[] before = (int[])MyMatrix.TetrisBlock1y.Clone();
                        Device.Click(key);
                        // A blocked side move must leave every column unchanged and must not
                        // overwrite the obstacle.
                        Assert.True(before.SequenceEqual(MyMatrix.TetrisBlock1y), "state " + state + " " + key + " past cell " + k);
                        Assert.Equal(4, MyMatrix.MatrixLed[row, col]);
                    }
        }

        // The piece's cells relative to its first cell.
        private static string Shape()
        {
            // Gives each cell's offset from cell 0 as "row,col", e.g. "0,0 1,0 2,0 3,0" for the
            // vertical piece in rows 5 to 8 of one column.
            return string.Join(" ", Enumerable.Range(0, 4).Select(k =>
                (MyMatrix.TetrisBlock1x[k] - MyMatrix.TetrisBlock1x[0]) + "," + (MyMatrix.TetrisBlock1y[k] - MyMatrix.TetrisBlock1y[0])));
        }

        [Fact]
        public void GameTheAppLeftComesBackWithItsPieceAndScore()
        {
            StartTetris();
            Place(16, 2, 3);
            MyMatrix.TetrisPoint = 250;
            Device.Wait(800);
            string[] before = Device.Leds();
            // Deactivating and activating the app must bring back the same sign and the score of
            // 250.
            Device.Deactivate();
            Device.Activate();

            Assert.Equal(before, Device.Leds());
            Assert.Equal(250, MyMatrix.TetrisPoint);
            Device.Wait(800);
            // The same piece, one row further down, and nothing else on the board.
            Assert.Equal(before.Select(row => "." + row.Substring(0, 19)), Device.Leds());
            Assert.Equal(16, MyMatrix.CurrentTetrisBlock);
        }

        [Fact]
        public void PieceThatCannotComeInEndsTheGameWithTheRecord()
        {
            StartTetris();
            // Rows 2 to 19 are filled across columns 1 to 11, so the game cannot go on. The score
            // of 300 beats the stored record of 200 and becomes the new record.
            Place(0, 0, 5);
            for (int i = 2; i < 20; i++)
                for (int j = 1; j < 12; j++) MyMatrix.MatrixLed[i, j] = 4;
            MyMatrix.TetrisPoint = 300;
            MyMatrix.TetrisPointRecord = 200;
            Device.Wait(800);

            Assert.Equal("/PageGameOver.xaml", Device.PagePath);
            Assert.Equal(300, MyMatrix.TetrisPointRecord);
            Assert.Contains("textBlockPointRecord: 300", Device.Screen());
        }
    }
}
