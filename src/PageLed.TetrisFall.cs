/*
 * Runs the falling step of the Tetris game on the LED board held in MyMatrix.MatrixLed.
 * TetrisConstructor resets the board, score and speed, draws the first piece and starts a
 * DispatcherTimer whose ticks call apptetris_Tick. Each tick erases the piece's four cells, lets
 * UpdateTetris either move the piece down one row or land it, then writes it again in
 * CurrentTetrisBlockColor and shows the board. A piece is kept as four (x, y) pairs in
 * TetrisBlock1x and TetrisBlock1y, where x is the row and grows downward, and CurrentTetrisBlock
 * picks which cells under the piece are tested. The erase, update, draw order matters because the
 * tests read 0 as a free cell, so the piece must not find its own cells in its way.
 */
using System;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace e_led_me
{
    public partial class Page1 : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        #region . . . Tetris . . .
        /// <summary>
        /// Starts a game on an empty board with a new generator. The start speed of 800 ms is
        /// slower than the first step of the speed table in VerificationLigneTetris (700 ms).
        /// </summary>
        private void TetrisConstructor()
        {
            //Construction of the application
            InitMatrix();
            // Seeding from the clock's ticks gives each game its own piece sequence; the cast to
            // int keeps only the low 32 bits of the tick count, and Random accepts the result even
            // when it is negative.
            MyMatrix.RandomX = new Random((int)DateTime.Now.Ticks);
            // The score starts at zero for each new game.
            MyMatrix.TetrisPoint = 0;
            // The fall interval in milliseconds; it is copied into the timer below and copied
            // again every time a piece lands.
            MyMatrix.TetrisSpeed = 800;
            // A direction left from another game would block the first key press.
            MyMatrix.MovingLed = "stop";

            //first piece, drawn on the top row
            NewTetrisPieceChoose();
            // The first piece is written into MatrixLed before the timer exists, so it is already
            // on the board when the first tick erases it.
            DisplayTetris();
            // Shows the board now; without this, nothing would appear until the first tick, one
            // full interval later.
            RefreshScreen();

            //Timergenerate
            TimerLed = new System.Windows.Threading.DispatcherTimer();
            // A DispatcherTimer fires its first tick one interval after Start, so the first piece
            // stays on its starting row for 800 ms.
            TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
            // Each call builds a new timer and attaches apptetris_Tick to it; DispatcherTimer
            // ticks run on the page's dispatcher thread, so the handler can change MatrixLed and
            // the screen directly.
            TimerLed.Tick += new EventHandler(apptetris_Tick);
            TimerLed.Start();
        }

        /// <summary>
        /// One step of the fall: the piece is erased, moved one row or landed, drawn again and
        /// shown.
        /// </summary>
        private void apptetris_Tick(object sender, EventArgs e)
        {
            // Erasing first matters: UpdateTetris looks for 0 in the cells under the piece, and
            // without this step the piece's own cells would still hold its color.
            ClearTetris();
            // Either adds 1 to all four rows or, when the way down is blocked, lands the piece and
            // calls NewTetrisPiece.
            UpdateTetris();
            // Writes the color into whichever four cells the block arrays name after the update.
            DisplayTetris();
            // The board is shown only once it holds the finished state of the step, so the erased
            // piece is never displayed.
            RefreshScreen();
        }

        /// <summary>
        /// Sets the piece's four cells back to 0, so the collision tests read them as free.
        /// </summary>
        void ClearTetris()
        {
            // The index order is [row, column]: TetrisBlock1x holds rows, since the fall adds 1 to
            // x, and TetrisBlock1y holds columns, which the fall never changes.
            MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0]] = 0;
            MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1]] = 0;
            MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2]] = 0;
            MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3]] = 0;
        }

        /// <summary>
        /// The mirror of ClearTetris: it must use the same four index pairs, or a drawn cell would
        /// stay behind after the next erase.
        /// </summary>
        void DisplayTetris()
        {

            MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0]] = MyMatrix.CurrentTetrisBlockColor;
            MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1]] = MyMatrix.CurrentTetrisBlockColor;
            MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2]] = MyMatrix.CurrentTetrisBlockColor;
            MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3]] = MyMatrix.CurrentTetrisBlockColor;
        }

        /// <summary>
        /// Moves the current piece down one row when it can. CurrentTetrisBlock selects shape and
        /// orientation; each case bounds one chosen block against row 19 and tests the cells one
        /// row below a chosen set of blocks. On success all four x values grow by 1 and
        /// CurrentTetrisBlockLine counts the step; otherwise the interval is reset and
        /// NewTetrisPiece is called. A value outside 0 to 18 matches no case, so the piece then
        /// neither moves nor lands.
        /// </summary>
        void UpdateTetris()
        {



            switch (MyMatrix.CurrentTetrisBlock)
            { 
                
                //Square

                case 0:
                    // Square: only the cells under blocks 2 and 3 are tested. The row test comes
                    // first, so by short-circuit MatrixLed is never read at row 20 once block 2 is
                    // on row 19. Example: rows 5,5,6,6 with the two cells on row 7 free become
                    // rows 6,6,7,7; when block 2 reaches row 19 the first test fails and the piece
                    // lands.
                    if (MyMatrix.TetrisBlock1x[2] < 19 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2] + 1, MyMatrix.TetrisBlock1y[2]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3] + 1, MyMatrix.TetrisBlock1y[3]] == 0)
                    {
                        // All four rows move by the same amount, so the shape keeps its form while
                        // the columns stay fixed.
                        MyMatrix.TetrisBlock1x[0] = MyMatrix.TetrisBlock1x[0] + 1;
                        MyMatrix.TetrisBlock1x[1] = MyMatrix.TetrisBlock1x[1] + 1;
                        MyMatrix.TetrisBlock1x[2] = MyMatrix.TetrisBlock1x[2] + 1;
                        MyMatrix.TetrisBlock1x[3] = MyMatrix.TetrisBlock1x[3] + 1;
                        // Counts how many rows this piece has moved down since it appeared.
                        MyMatrix.CurrentTetrisBlockLine++;
                    }
                    else
                    {
                        // Landing: the interval is set back to TetrisSpeed, so any other interval
                        // put on the timer lasts only until the piece lands.
                        TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
                        //tetrimino finished, we create a new one
                        NewTetrisPiece();
                    }
                    break;

                //Line

                case 1:
                    // Line, first orientation: only the cell under block 3 is tested, and block 3
                    // alone is held to row 19.
                    if (MyMatrix.TetrisBlock1x[3] < 19 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3] + 1, MyMatrix.TetrisBlock1y[3]] == 0)
                    {
                        MyMatrix.TetrisBlock1x[0] = MyMatrix.TetrisBlock1x[0] + 1;
                        MyMatrix.TetrisBlock1x[1] = MyMatrix.TetrisBlock1x[1] + 1;
                        MyMatrix.TetrisBlock1x[2] = MyMatrix.TetrisBlock1x[2] + 1;
                        MyMatrix.TetrisBlock1x[3] = MyMatrix.TetrisBlock1x[3] + 1;
                        MyMatrix.CurrentTetrisBlockLine++;
                    }
                    else
                    {
                        TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
                        //tetrimino finished, we create a new one
                        NewTetrisPiece();
                    }
                    break;

                // Line, second orientation: the cells under all four blocks are tested, and block
                // 0 is the one held to row 19.
                case 2:
                    if (MyMatrix.TetrisBlock1x[0] < 19 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0] + 1, MyMatrix.TetrisBlock1y[0]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1] + 1, MyMatrix.TetrisBlock1y[1]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2] + 1, MyMatrix.TetrisBlock1y[2]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3] + 1, MyMatrix.TetrisBlock1y[3]] == 0)
                    {
                        MyMatrix.TetrisBlock1x[0] = MyMatrix.TetrisBlock1x[0] + 1;
                        MyMatrix.TetrisBlock1x[1] = MyMatrix.TetrisBlock1x[1] + 1;
                        MyMatrix.TetrisBlock1x[2] = MyMatrix.TetrisBlock1x[2] + 1;
                        MyMatrix.TetrisBlock1x[3] = MyMatrix.TetrisBlock1x[3] + 1;
                        MyMatrix.CurrentTetrisBlockLine++;
                    }
                    else
                    {
                        // As in every case, NewTetrisPiece runs while the landed piece's cells are
                        // still 0 from ClearTetris; the tick's DisplayTetris then writes to the
                        // block arrays as NewTetrisPiece leaves them.
                        TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
                        //tetrimino finished, we create a new one
                        NewTetrisPiece();
                    }
                    break;


                    //Zigzags

                case 3:
                case 5:
                    // Cases 3 and 5 share this body: block 3 is held to row 19, and the cells
                    // under blocks 0, 2 and 3 are tested while block 1 is not.
                    if (MyMatrix.TetrisBlock1x[3] < 19 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0] + 1, MyMatrix.TetrisBlock1y[0]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2] + 1, MyMatrix.TetrisBlock1y[2]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3] + 1, MyMatrix.TetrisBlock1y[3]] == 0)
                    {
                        MyMatrix.TetrisBlock1x[0] = MyMatrix.TetrisBlock1x[0] + 1;
                        MyMatrix.TetrisBlock1x[1] = MyMatrix.TetrisBlock1x[1] + 1;
                        MyMatrix.TetrisBlock1x[2] = MyMatrix.TetrisBlock1x[2] + 1;
                        MyMatrix.TetrisBlock1x[3] = MyMatrix.TetrisBlock1x[3] + 1;
                        MyMatrix.CurrentTetrisBlockLine++;
                    }
                    else
                    {
                        TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
                        //tetrimino finished, we create a new one
                        NewTetrisPiece();
                    }
                    break;

                case 4:
                case 6:
                    // Cases 4 and 6 share this body: block 3 is held to row 19, and only the cells
                    // under blocks 1 and 3 are tested.
                    if (MyMatrix.TetrisBlock1x[3] < 19 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1] + 1, MyMatrix.TetrisBlock1y[1]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3] + 1, MyMatrix.TetrisBlock1y[3]] == 0)
                    {
                        MyMatrix.TetrisBlock1x[0] = MyMatrix.TetrisBlock1x[0] + 1;
                        MyMatrix.TetrisBlock1x[1] = MyMatrix.TetrisBlock1x[1] + 1;
                        MyMatrix.TetrisBlock1x[2] = MyMatrix.TetrisBlock1x[2] + 1;
                        MyMatrix.TetrisBlock1x[3] = MyMatrix.TetrisBlock1x[3] + 1;
                        MyMatrix.CurrentTetrisBlockLine++;
                    }
                    else
                    {
                        TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
                        //tetrimino finished, we create a new one
                        NewTetrisPiece();
                    }
                    break;

                    //T

                case 7:
                    // T, case 7: block 0 is held to row 19, and the cells under blocks 0, 1 and 3
                    // are tested.
                    if (MyMatrix.TetrisBlock1x[0] < 19 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0] + 1, MyMatrix.TetrisBlock1y[0]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1] + 1, MyMatrix.TetrisBlock1y[1]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3] + 1, MyMatrix.TetrisBlock1y[3]] == 0)
                    {
                        MyMatrix.TetrisBlock1x[0] = MyMatrix.TetrisBlock1x[0] + 1;
                        MyMatrix.TetrisBlock1x[1] = MyMatrix.TetrisBlock1x[1] + 1;
                        MyMatrix.TetrisBlock1x[2] = MyMatrix.TetrisBlock1x[2] + 1;
                        MyMatrix.TetrisBlock1x[3] = MyMatrix.TetrisBlock1x[3] + 1;
                        MyMatrix.CurrentTetrisBlockLine++;
                    }
                    else
                    {
                        TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
                        //tetrimino finished, we create a new one
                        NewTetrisPiece();
                    }
                    break;

                case 8:
                    // Case 8: block 3 is held to row 19, and only the cells under blocks 2 and 3
                    // are tested.
                    if (MyMatrix.TetrisBlock1x[3] < 19 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2] + 1, MyMatrix.TetrisBlock1y[2]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3] + 1, MyMatrix.TetrisBlock1y[3]] == 0)
                    {
                        MyMatrix.TetrisBlock1x[0] = MyMatrix.TetrisBlock1x[0] + 1;
                        MyMatrix.TetrisBlock1x[1] = MyMatrix.TetrisBlock1x[1] + 1;
                        MyMatrix.TetrisBlock1x[2] = MyMatrix.TetrisBlock1x[2] + 1;
                        MyMatrix.TetrisBlock1x[3] = MyMatrix.TetrisBlock1x[3] + 1;
                        MyMatrix.CurrentTetrisBlockLine++;
                    }
                    else
                    {
                        TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
                        //tetrimino finished, we create a new one
                        NewTetrisPiece();
                    }
                    break;

                case 9:
                    // Case 9: block 3 is held to row 19, and the cells under blocks 0, 2 and 3 are
                    // tested.
                    if (MyMatrix.TetrisBlock1x[3] < 19 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0] + 1, MyMatrix.TetrisBlock1y[0]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2] + 1, MyMatrix.TetrisBlock1y[2]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3] + 1, MyMatrix.TetrisBlock1y[3]] == 0)
                    {
                        MyMatrix.TetrisBlock1x[0] = MyMatrix.TetrisBlock1x[0] + 1;
                        MyMatrix.TetrisBlock1x[1] = MyMatrix.TetrisBlock1x[1] + 1;
                        MyMatrix.TetrisBlock1x[2] = MyMatrix.TetrisBlock1x[2] + 1;
                        MyMatrix.TetrisBlock1x[3] = MyMatrix.TetrisBlock1x[3] + 1;
                        MyMatrix.CurrentTetrisBlockLine++;
                    }
                    else
                    {
                        TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
                        //tetrimino finished, we create a new one
                        NewTetrisPiece();
                    }
                    break;

                case 10:
                    // Case 10 uses the same tests as case 8, on blocks 2 and 3 with block 3 held
                    // to row 19.
                    if (MyMatrix.TetrisBlock1x[3] < 19 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2] + 1, MyMatrix.TetrisBlock1y[2]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3] + 1, MyMatrix.TetrisBlock1y[3]] == 0)
                    {
                        MyMatrix.TetrisBlock1x[0] = MyMatrix.TetrisBlock1x[0] + 1;
                        MyMatrix.TetrisBlock1x[1] = MyMatrix.TetrisBlock1x[1] + 1;
                        MyMatrix.TetrisBlock1x[2] = MyMatrix.TetrisBlock1x[2] + 1;
                        MyMatrix.TetrisBlock1x[3] = MyMatrix.TetrisBlock1x[3] + 1;
                        MyMatrix.CurrentTetrisBlockLine++;
                    }
                    else
                    {
                        TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
                        //tetrimino finished, we create a new one
                        NewTetrisPiece();
                    }
                    break;

                    //J

                case 11:
                    // J, case 11: here block 1 is held to row 19, and the cells under blocks 1, 2
                    // and 3 are tested.
                    if (MyMatrix.TetrisBlock1x[1] < 19 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2] + 1, MyMatrix.TetrisBlock1y[2]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1] + 1, MyMatrix.TetrisBlock1y[1]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3] + 1, MyMatrix.TetrisBlock1y[3]] == 0)
                    {
                        MyMatrix.TetrisBlock1x[0] = MyMatrix.TetrisBlock1x[0] + 1;
                        MyMatrix.TetrisBlock1x[1] = MyMatrix.TetrisBlock1x[1] + 1;
                        MyMatrix.TetrisBlock1x[2] = MyMatrix.TetrisBlock1x[2] + 1;
                        MyMatrix.TetrisBlock1x[3] = MyMatrix.TetrisBlock1x[3] + 1;
                        MyMatrix.CurrentTetrisBlockLine++;
                    }
                    else
                    {
                        TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
                        //tetrimino finished, we create a new one
                        NewTetrisPiece();
                    }
                    break;

                case 12:
                    // Case 12: block 0 is held to row 19, and only the cells under blocks 0 and 1
                    // are tested, so blocks 2 and 3 can pass over taken cells below them.
                    if (MyMatrix.TetrisBlock1x[0] < 19 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1] + 1, MyMatrix.TetrisBlock1y[1]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0] + 1, MyMatrix.TetrisBlock1y[0]] == 0)
                    {
                        MyMatrix.TetrisBlock1x[0] = MyMatrix.TetrisBlock1x[0] + 1;
                        MyMatrix.TetrisBlock1x[1] = MyMatrix.TetrisBlock1x[1] + 1;
                        MyMatrix.TetrisBlock1x[2] = MyMatrix.TetrisBlock1x[2] + 1;
                        MyMatrix.TetrisBlock1x[3] = MyMatrix.TetrisBlock1x[3] + 1;
                        MyMatrix.CurrentTetrisBlockLine++;
                    }
                    else
                    {
                        TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
                        //tetrimino finished, we create a new one
                        NewTetrisPiece();
                    }
                    break;

                case 13:
                    // Case 13: block 3 is held to row 19, and the cells under blocks 0, 1 and 3
                    // are tested.
                    if (MyMatrix.TetrisBlock1x[3] < 19 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0] + 1, MyMatrix.TetrisBlock1y[0]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1] + 1, MyMatrix.TetrisBlock1y[1]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3] + 1, MyMatrix.TetrisBlock1y[3]] == 0)
                    {
                        MyMatrix.TetrisBlock1x[0] = MyMatrix.TetrisBlock1x[0] + 1;
                        MyMatrix.TetrisBlock1x[1] = MyMatrix.TetrisBlock1x[1] + 1;
                        MyMatrix.TetrisBlock1x[2] = MyMatrix.TetrisBlock1x[2] + 1;
                        MyMatrix.TetrisBlock1x[3] = MyMatrix.TetrisBlock1x[3] + 1;
                        MyMatrix.CurrentTetrisBlockLine++;
                    }
                    else
                    {
                        TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
                        //tetrimino finished, we create a new one
                        NewTetrisPiece();
                    }
                    break;

                case 14:
                    // Case 14: block 3 is held to row 19, and only the cells under blocks 1 and 3
                    // are tested.
                    if (MyMatrix.TetrisBlock1x[3] < 19 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1] + 1, MyMatrix.TetrisBlock1y[1]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3] + 1, MyMatrix.TetrisBlock1y[3]] == 0)
                    {
                        MyMatrix.TetrisBlock1x[0] = MyMatrix.TetrisBlock1x[0] + 1;
                        MyMatrix.TetrisBlock1x[1] = MyMatrix.TetrisBlock1x[1] + 1;
                        MyMatrix.TetrisBlock1x[2] = MyMatrix.TetrisBlock1x[2] + 1;
                        MyMatrix.TetrisBlock1x[3] = MyMatrix.TetrisBlock1x[3] + 1;
                        MyMatrix.CurrentTetrisBlockLine++;
                    }
                    else
                    {
                        TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
                        //tetrimino finished, we create a new one
                        NewTetrisPiece();
                    }
                    break;

                    //L

                case 15:
                    // L, case 15: block 1 is held to row 19, and the cells under blocks 0, 1 and 2
                    // are tested, leaving block 3 untested.
                    if (MyMatrix.TetrisBlock1x[1] < 19 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2] + 1, MyMatrix.TetrisBlock1y[2]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1] + 1, MyMatrix.TetrisBlock1y[1]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0] + 1, MyMatrix.TetrisBlock1y[0]] == 0)
                    {
                        MyMatrix.TetrisBlock1x[0] = MyMatrix.TetrisBlock1x[0] + 1;
                        MyMatrix.TetrisBlock1x[1] = MyMatrix.TetrisBlock1x[1] + 1;
                        MyMatrix.TetrisBlock1x[2] = MyMatrix.TetrisBlock1x[2] + 1;
                        MyMatrix.TetrisBlock1x[3] = MyMatrix.TetrisBlock1x[3] + 1;
                        MyMatrix.CurrentTetrisBlockLine++;
                    }
                    else
                    {
                        TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
                        //tetrimino finished, we create a new one
                        NewTetrisPiece();
                    }
                    break;

                case 16:
                    // Case 16: block 3 is held to row 19, and only the cells under blocks 3 and 0
                    // are tested.
                    if (MyMatrix.TetrisBlock1x[3] < 19 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3] + 1, MyMatrix.TetrisBlock1y[3]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0] + 1, MyMatrix.TetrisBlock1y[0]] == 0)
                    {
                        MyMatrix.TetrisBlock1x[0] = MyMatrix.TetrisBlock1x[0] + 1;
                        MyMatrix.TetrisBlock1x[1] = MyMatrix.TetrisBlock1x[1] + 1;
                        MyMatrix.TetrisBlock1x[2] = MyMatrix.TetrisBlock1x[2] + 1;
                        MyMatrix.TetrisBlock1x[3] = MyMatrix.TetrisBlock1x[3] + 1;
                        MyMatrix.CurrentTetrisBlockLine++;
                    }
                    else
                    {
                        TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
                        //tetrimino finished, we create a new one
                        NewTetrisPiece();
                    }
                    break;

                case 17:
                    // Case 17: block 3 is held to row 19, and the cells under blocks 1, 2 and 3
                    // are tested.
                    if (MyMatrix.TetrisBlock1x[3] < 19 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2] + 1, MyMatrix.TetrisBlock1y[2]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1] + 1, MyMatrix.TetrisBlock1y[1]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3] + 1, MyMatrix.TetrisBlock1y[3]] == 0)
                    {
                        MyMatrix.TetrisBlock1x[0] = MyMatrix.TetrisBlock1x[0] + 1;
                        MyMatrix.TetrisBlock1x[1] = MyMatrix.TetrisBlock1x[1] + 1;
                        MyMatrix.TetrisBlock1x[2] = MyMatrix.TetrisBlock1x[2] + 1;
                        MyMatrix.TetrisBlock1x[3] = MyMatrix.TetrisBlock1x[3] + 1;
                        MyMatrix.CurrentTetrisBlockLine++;
                    }
                    else
                    {
                        TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
                        //tetrimino finished, we create a new one
                        NewTetrisPiece();
                    }
                    break;

                case 18:
                    // Case 18, the last orientation: block 3 is held to row 19, and only the cells
                    // under blocks 2 and 3 are tested.
                    if (MyMatrix.TetrisBlock1x[3] < 19 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2] + 1, MyMatrix.TetrisBlock1y[2]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3] + 1, MyMatrix.TetrisBlock1y[3]] == 0)
                    {
                        MyMatrix.TetrisBlock1x[0] = MyMatrix.TetrisBlock1x[0] + 1;
                        MyMatrix.TetrisBlock1x[1] = MyMatrix.TetrisBlock1x[1] + 1;
                        MyMatrix.TetrisBlock1x[2] = MyMatrix.TetrisBlock1x[2] + 1;
                        MyMatrix.TetrisBlock1x[3] = MyMatrix.TetrisBlock1x[3] + 1;
                        MyMatrix.CurrentTetrisBlockLine++;
                    }
                    else
                    {
                        TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.TetrisSpeed);
                        //tetrimino finished, we create a new one
                        NewTetrisPiece();
                    }
                    break;
                
            }
        }
        #endregion
        

    }

}
