/*
 * Drives a grid of LED cell values, MyMatrix.MatrixLed, for looping animated pictures and four
 * games: Snake, Space, Simon and Mastermind. Each game constructor resets its MyMatrix fields,
 * creates TimerLed with its own Tick handler and starts it. On each tick the handler updates
 * MatrixLed and then calls RefreshScreen to draw it. Player input is read from MyMatrix fields
 * such as MovingLed, SimonUserPress and MastermindUserProposition. A loss stores the best score in
 * the game's record field and then calls GameOver.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Windows.Threading;

namespace e_led_me
{
    public partial class Page1 : PhoneApplicationPage
    {
        #region Animated pictures

        /// <summary>
        /// Chooses the frame table for MyMatrix.AsciiItem and passes the table's [0, 1] entry as
        /// the frame delay in milliseconds. Any value outside 0-34 falls back to ILoveYou, the same
        /// table as case 0.
        /// </summary>
        private void timerAscii_Tick(object sender, EventArgs e)
        {
            switch (MyMatrix.AsciiItem)
            {
                case 0:
                    UpdateMatrixAscii(MyMatrix.ILoveYou, MyMatrix.ILoveYou[0, 1]);
                    RefreshScreen();
                    break;
                case 1:
                    UpdateMatrixAscii(MyMatrix.Smiley, MyMatrix.Smiley[0, 1]);
                    RefreshScreen();
                    break;
                case 2:
                    UpdateMatrixAscii(MyMatrix.ArrowR, MyMatrix.ArrowR[0, 1]);
                    RefreshScreen();
                    break;
                case 3:
                    UpdateMatrixAscii(MyMatrix.ArrowL, MyMatrix.ArrowL[0, 1]);
                    RefreshScreen();
                    break;
                case 4:
                    UpdateMatrixAscii(MyMatrix.Disco, MyMatrix.Disco[0, 1]);
                    RefreshScreen();
                    break;
                case 5:
                    UpdateMatrixAscii(MyMatrix.Sexy, MyMatrix.Sexy[0, 1]);
                    RefreshScreen();
                    break;
                case 6:
                    UpdateMatrixAscii(MyMatrix.Snow, MyMatrix.Snow[0, 1]);
                    RefreshScreen();
                    break;
                case 7:
                    UpdateMatrixAscii(MyMatrix.Yes, MyMatrix.Yes[0, 1]);
                    RefreshScreen();
                    break;
                case 8:
                    UpdateMatrixAscii(MyMatrix.No, MyMatrix.No[0, 1]);
                    RefreshScreen();
                    break;
                case 9:
                    UpdateMatrixAscii(MyMatrix.NiceShot, MyMatrix.NiceShot[0, 1]);
                    RefreshScreen();
                    break;
                case 10:
                    UpdateMatrixAscii(MyMatrix.Open, MyMatrix.Open[0, 1]);
                    RefreshScreen();
                    break;
                case 11:
                    UpdateMatrixAscii(MyMatrix.Close, MyMatrix.Close[0, 1]);
                    RefreshScreen();
                    break;
                case 12:
                    UpdateMatrixAscii(MyMatrix.Happy, MyMatrix.Happy[0, 1]);
                    RefreshScreen();
                    break;
                case 13:
                    UpdateMatrixAscii(MyMatrix.Sad, MyMatrix.Sad[0, 1]);
                    RefreshScreen();
                    break;
                case 14:
                    UpdateMatrixAscii(MyMatrix.Tongue, MyMatrix.Tongue[0, 1]);
                    RefreshScreen();
                    break;
                case 15:
                    UpdateMatrixAscii(MyMatrix.MouthSlash, MyMatrix.MouthSlash[0, 1]);
                    RefreshScreen();
                    break;
                case 16:
                    UpdateMatrixAscii(MyMatrix.Exclamation, MyMatrix.Exclamation[0, 1]);
                    RefreshScreen();
                    break;
                case 17:
                    UpdateMatrixAscii(MyMatrix.Interrogation, MyMatrix.Interrogation[0, 1]);
                    RefreshScreen();
                    break;
                case 18:
                    UpdateMatrixAscii(MyMatrix.Male, MyMatrix.Male[0, 1]);
                    RefreshScreen();
                    break;
                case 19:
                    UpdateMatrixAscii(MyMatrix.Female, MyMatrix.Female[0, 1]);
                    RefreshScreen();
                    break;
                case 20:
                    UpdateMatrixAscii(MyMatrix.Pong, MyMatrix.Pong[0, 1]);
                    RefreshScreen();
                    break;
                case 21:
                    UpdateMatrixAscii(MyMatrix.Countdown, MyMatrix.Countdown[0, 1]);
                    RefreshScreen();
                    break;
                case 22:
                    UpdateMatrixAscii(MyMatrix.Warning, MyMatrix.Warning[0, 1]);
                    RefreshScreen();
                    break;
                case 23:
                    UpdateMatrixAscii(MyMatrix.Around, MyMatrix.Around[0, 1]);
                    RefreshScreen();
                    break;
                case 24:
                    UpdateMatrixAscii(MyMatrix.Stroboscope, MyMatrix.Stroboscope[0, 1]);
                    RefreshScreen();
                    break;
                case 25:
                    UpdateMatrixAscii(MyMatrix.Snake, MyMatrix.Snake[0, 1]);
                    RefreshScreen();
                    break;
                case 26:
                    UpdateMatrixAscii(MyMatrix.Waveform, MyMatrix.Waveform[0, 1]);
                    RefreshScreen();
                    break;
                case 27:
                    UpdateMatrixAscii(MyMatrix.Ball, MyMatrix.Ball[0, 1]);
                    RefreshScreen();
                    break;
                case 28:
                    UpdateMatrixAscii(MyMatrix.Laser, MyMatrix.Laser[0, 1]);
                    RefreshScreen();
                    break;
                case 29:
                    UpdateMatrixAscii(MyMatrix.GameOver, MyMatrix.GameOver[0, 1]);
                    RefreshScreen();
                    break;
                case 30:
                    UpdateMatrixAscii(MyMatrix.Bones, MyMatrix.Bones[0, 1]);
                    RefreshScreen();
                    break;
                case 31:
                    UpdateMatrixAscii(MyMatrix.FrenchKiss, MyMatrix.FrenchKiss[0, 1]);
                    RefreshScreen();
                    break;
                case 32:
                    UpdateMatrixAscii(MyMatrix.MyHeart, MyMatrix.MyHeart[0, 1]);
                    RefreshScreen();
                    break;
                case 33:
                    UpdateMatrixAscii(MyMatrix.Pharmacy, MyMatrix.Pharmacy[0, 1]);
                    RefreshScreen();
                    break;
                case 34:
                    UpdateMatrixAscii(MyMatrix.Microphone, MyMatrix.Microphone[0, 1]);
                    RefreshScreen();
                    break;
                default:
                    UpdateMatrixAscii(MyMatrix.ILoveYou, MyMatrix.ILoveYou[0, 1]);
                    RefreshScreen();
                    break;
            }
            // Set on every tick to 34, the highest case number above.
            MyMatrix.AsciiTotalNumber = 34;
        }

        /// <summary>
        /// Shows one frame and advances to the next. Row 0 of a table is its header, [0, 0] for
        /// length and [0, 1] for delay, so frame rows start at AsciiIndex + 1. TimerLed is retimed
        /// on each call, so the delay of whichever table is shown takes effect from the next tick.
        /// The result is true in every case.
        /// </summary>
        public bool UpdateMatrixAscii(int[,] asciiArt, int asciiSpeed)
        {
            TimerLed.Interval = TimeSpan.FromMilliseconds(asciiSpeed);

            // Copies a WidthMatrix by HeightMatrix window, so the table needs at least AsciiIndex
            // + WidthMatrix + 1 rows and HeightMatrix columns.
            for (int i = 0; i < MyMatrix.WidthMatrix; i++)
                for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                    MyMatrix.MatrixLed[i, j] = asciiArt[i + MyMatrix.AsciiIndex + 1, j];

            // Frames are 20 rows apart. AsciiIndex belongs to MyMatrix, not to a table, so
            // changing AsciiItem keeps the current offset.
            MyMatrix.AsciiIndex = MyMatrix.AsciiIndex + 20;

            // The index wraps once it reaches [0, 0] * 10. For example, if [0, 0] is 6 the limit
            // is 60: the index goes 0, 20, 40, then 60 wraps it to 0, so the frames starting at
            // rows 1, 21 and 41 play in turn.
            if (MyMatrix.AsciiIndex > (asciiArt[0, 0] * 10)|| MyMatrix.AsciiIndex == (asciiArt[0, 0] * 10) )
                MyMatrix.AsciiIndex = 0;

            return true;
        }
        #endregion

        #region  Snake
        /// <summary>
        /// Seeds the two generators, places a first bonus, resets score, length, speed, position
        /// and direction, then starts TimerLed at SpeedSnake with appsnake_Tick.
        /// </summary>
        private void SnakeConstructor()
        {
            //Construction of the application
            InitMatrix();
            //Create the random
            MyMatrix.RandomX = new Random((int)DateTime.Now.Ticks);
            // The bitwise complement of the tick count gives the Y generator a different seed from
            // the X generator, even though both are created at the same moment.
            MyMatrix.RandomY = new Random(~(int)DateTime.Now.Ticks);

            //Creation of the bonus
            do
            {
                // Draws coordinates again until the cell holds 0, so the bonus never lands on a
                // used cell. The loop only ends once such a cell is drawn.
                MyMatrix.BonusPositionSnakeX = MyMatrix.RandomX.Next(MyMatrix.WidthMatrix);
                MyMatrix.BonusPositionSnakeY = MyMatrix.RandomY.Next(MyMatrix.HeightMatrix);
            }
            while (MyMatrix.MatrixLed[MyMatrix.BonusPositionSnakeX, MyMatrix.BonusPositionSnakeY] != 0);

            MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] = 1;

            MyMatrix.SnakePoint = 0;
            MyMatrix.SnakeLength = 0;

            MyMatrix.SpeedSnake = 200;
            MyMatrix.PositionSnakeX = 1;
            MyMatrix.PositionSnakeY = 1;
            MyMatrix.MovingLed = "down";


            InitMatrix();
            //Timergenerate
            TimerLed = new System.Windows.Threading.DispatcherTimer();
            // Starts at 200 ms. SnakeBonusCollision shortens it after each bonus.
            TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.SpeedSnake);
            TimerLed.Tick += new EventHandler(appsnake_Tick);
            TimerLed.Start();
        }

        /// <summary>
        /// Each tick moves the snake by exactly one cell.
        /// </summary>
        private void appsnake_Tick(object sender, EventArgs e)
        {
            UpdateSnake();
            RefreshScreen();
        }

        /// <summary>
        /// Cell codes used here: 1 head, 2 bonus, 3 cleared cell, and 11 or more for body. Each
        /// direction case runs the same steps in order: turn the old head cell into body, move,
        /// wrap, eat the bonus if present, then test for body.
        /// </summary>
        private void UpdateSnake()
        {
            // The bonus is written as 2 again on every tick, so it shows again if anything
            // overwrote its cell.
            MyMatrix.MatrixLed[MyMatrix.BonusPositionSnakeX, MyMatrix.BonusPositionSnakeY] = 2;
            switch (MyMatrix.MovingLed)
            {
                // Up and down change X, up lowering it; left raises Y and right lowers it.
                case "up":
                    DeleteSnakeQueue();
                    MyMatrix.PositionSnakeX--;
                    MyMatrix.PositionSnakeX = VerifUpdateSnakeX(MyMatrix.PositionSnakeX);
                    MyMatrix.PositionSnakeY = VerifUpdateSnakeY(MyMatrix.PositionSnakeY);
                    // The eaten cell becomes 3 before SnakeBonusCollision searches for a 0 cell,
                    // so the new bonus cannot land under the head. A 3 is also below the body
                    // test, so the head is then drawn.
                    if (MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] == 2)
                    {
                        MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] = 3;
                        SnakeBonusCollision();
                    }
                    // Any value above 9 is body, since DeleteSnakeQueue turns a 10 into 3. Hitting
                    // body ends the game and the head is not drawn.
                    if (MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] > 9)
                        SnakeFatalCollision();
                    else
                        MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] = 1;
                    break;

                case "down":
                    DeleteSnakeQueue();
                    MyMatrix.PositionSnakeX++;
                    MyMatrix.PositionSnakeX = VerifUpdateSnakeX(MyMatrix.PositionSnakeX);
                    MyMatrix.PositionSnakeY = VerifUpdateSnakeY(MyMatrix.PositionSnakeY);
                    if (MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] == 2)
                    {
                        MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] = 3;
                        SnakeBonusCollision();
                    }
                    if (MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] > 9)
                        SnakeFatalCollision();
                    else
                        MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] = 1;
                    break;

                case "left":
                    DeleteSnakeQueue();
                    MyMatrix.PositionSnakeY++;
                    MyMatrix.PositionSnakeX = VerifUpdateSnakeX(MyMatrix.PositionSnakeX);
                    MyMatrix.PositionSnakeY = VerifUpdateSnakeY(MyMatrix.PositionSnakeY);
                    if (MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] == 2)
                    {
                        MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] = 3;
                        SnakeBonusCollision();
                    }
                    if (MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] > 9)
                        SnakeFatalCollision();
                    else
                        MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] = 1;
                    break;

                case "right":
                    DeleteSnakeQueue();
                    MyMatrix.PositionSnakeY--;
                    MyMatrix.PositionSnakeX = VerifUpdateSnakeX(MyMatrix.PositionSnakeX);
                    MyMatrix.PositionSnakeY = VerifUpdateSnakeY(MyMatrix.PositionSnakeY);
                    if (MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] == 2)
                    {
                        MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] = 3;
                        SnakeBonusCollision();
                    }
                    if (MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] > 9)
                        SnakeFatalCollision();
                    else
                        MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] = 1;
                    break;
            }
        }

        /// <summary>
        /// Wraps X over 0-19: 20 becomes 0 and -1 becomes 19. The board wraps, so the edges never
        /// end a game.
        /// </summary>
        private int VerifUpdateSnakeX(int PositionX)
        {
            if (PositionX > 19)
                return 0;
            else if (PositionX < 0)
                return 19;
            else
                return PositionX;
        }

        /// <summary>
        /// Wraps Y over 0-11 in the same way: 12 becomes 0 and -1 becomes 11.
        /// </summary>
        private int VerifUpdateSnakeY(int PositionY)
        {
            if (PositionY > 11)
                return 0;
            else if (PositionY < 0)
                return 11;
            else
                return PositionY;
        }

        /// <summary>
        /// Stores the body as a countdown. The old head cell gets 11 + SnakeLength, then every cell
        /// above 10 drops by one per tick, and a cell reaching 10 is cleared to 3. With length 0
        /// the new cell goes 11, 10, 3 in this same pass, so there is no tail. With length 2 it
        /// goes 13 to 12, then 11 on the next tick, then 10 and 3, so it lasts two ticks.
        /// </summary>
        private void DeleteSnakeQueue()
        {
            MyMatrix.MatrixLed[MyMatrix.PositionSnakeX, MyMatrix.PositionSnakeY] = 11 + MyMatrix.SnakeLength;

            for (int i = 0; i < MyMatrix.WidthMatrix; i++)
                for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                {
                    // The decrement comes before the test for 10 inside the same cell, so an 11 is
                    // cleared in a single pass.
                    if (MyMatrix.MatrixLed[i, j] > 10)
                       MyMatrix.MatrixLed[i, j]--;

                    if (MyMatrix.MatrixLed[i, j] == 10)
                        MyMatrix.MatrixLed[i, j] = 3;
                }
        }

        /// <summary>
        /// Places a new bonus, gives a short vibration, speeds up the timer, grows the snake and
        /// plays a sound.
        /// </summary>
        private void SnakeBonusCollision()
        {
            //Creation of the bonus
            do
            {
                // Uses the same rule as the constructor: only a cell holding 0 can take the bonus.
                MyMatrix.BonusPositionSnakeX = MyMatrix.RandomX.Next(MyMatrix.WidthMatrix);
                MyMatrix.BonusPositionSnakeY = MyMatrix.RandomY.Next(MyMatrix.HeightMatrix);
            }
            while (MyMatrix.MatrixLed[MyMatrix.BonusPositionSnakeX, MyMatrix.BonusPositionSnakeY] != 0);


            VibrateOn(10);
            // Each bonus shortens the step by 3 ms, down to 2 ms. For example, after 10 bonuses the
            // step is 200 - 30 = 170 ms.
            if (MyMatrix.SpeedSnake > 3) MyMatrix.SpeedSnake = MyMatrix.SpeedSnake - 3;
            TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.SpeedSnake);
            // A longer length makes each new body cell last one more tick. SnakePoint counts the
            // bonuses eaten.
            MyMatrix.SnakeLength++;
            MyMatrix.SnakePoint++;
            PlaySound("SnakeBip.wav");
        }

        /// <summary>
        /// Hides the bonus as 3 and keeps the highest SnakePoint as the record before calling
        /// GameOver.
        /// </summary>
        private void SnakeFatalCollision()
        {
            MyMatrix.MatrixLed[MyMatrix.BonusPositionSnakeX, MyMatrix.BonusPositionSnakeY] = 3;
            if (MyMatrix.SnakePoint > MyMatrix.SnakePointRecord)
                MyMatrix.SnakePointRecord = MyMatrix.SnakePoint;

            GameOver();
        }
        #endregion

        #region Space

        /// <summary>
        /// Places the ship at (2, 6), zeroes the score, sets a 300 ms step and starts
        /// appspace_Tick. MovingLed is not reset here, so a direction still held in it is applied
        /// on the first tick.
        /// </summary>
        private void SpaceConstructor()
        {
            //Construction of the application
            InitMatrix();

            MyMatrix.SpacePoint = 0;
            MyMatrix.PositionSpaceX = 2;
            MyMatrix.PositionSpaceY = 6;
            MyMatrix.SpeedSpace = 300;


            InitMatrix();
            //Timergenerate
            TimerLed = new System.Windows.Threading.DispatcherTimer();
            TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.SpeedSpace);
            TimerLed.Tick += new EventHandler(appspace_Tick);
            TimerLed.Start();
        }

        /// <summary>
        /// One tick scrolls the field by one row and moves the ship at most one cell.
        /// </summary>
        private void appspace_Tick(object sender, EventArgs e)
        {
            UpdateSpace();
            RefreshScreen();
        }

        private void UpdateSpace()
        {
            // Each tick survived is worth 50 points, so 10 ticks give 500.
            MyMatrix.SpacePoint = MyMatrix.SpacePoint + 50;
            
            // The ship is erased to 3 before the scroll; otherwise the scroll would copy its 2
            // into the row above and leave a trace.
            MyMatrix.MatrixLed[MyMatrix.PositionSpaceX, MyMatrix.PositionSpaceY] = 3;
            switch (MyMatrix.MovingLed)
            {
                // Unlike Snake, moves stop at the edges. Setting "stop", which matches no case,
                // makes one key press move the ship one cell only.
                case "up":
                    if (MyMatrix.PositionSpaceX > 0)
                        MyMatrix.PositionSpaceX--;
                    PlaySound("SpaceShip.wav");
                    MyMatrix.MovingLed = "stop";
                    RefreshScreen();
                    break;

                case "down":
                    if (MyMatrix.PositionSpaceX < 19)
                        MyMatrix.PositionSpaceX++;
                    PlaySound("SpaceShip.wav");
                    MyMatrix.MovingLed = "stop";
                    RefreshScreen();
                    break;

                case "left":
                    if (MyMatrix.PositionSpaceY < 11)
                        MyMatrix.PositionSpaceY++;
                    PlaySound("SpaceShip.wav");
                    MyMatrix.MovingLed = "stop";
                    RefreshScreen();
                    break;

                case "right":
                    if (MyMatrix.PositionSpaceY > 0)
                        MyMatrix.PositionSpaceY--;
                    PlaySound("SpaceShip.wav");
                    MyMatrix.MovingLed = "stop";
                    RefreshScreen();
                    break;
            }

            // Copies each row i into row i - 1, so everything moves one row toward X 0 and row 0's
            // old content is dropped. Any 0 becomes 3 on the way.
            for (int i = 1; i < MyMatrix.WidthMatrix; i++)
                for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                {
                    MyMatrix.MatrixLed[i - 1, j] = MyMatrix.MatrixLed[i, j];
                    if (MyMatrix.MatrixLed[i - 1, j] == 0)
                        MyMatrix.MatrixLed[i - 1, j] = 3;
                }

            // Row 19 takes pattern row LetterIndex. An end marker row is drawn here too, before
            // the check below.
            for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                MyMatrix.MatrixLed[19, j] = MyMatrix.Space[MyMatrix.LetterIndex, j];


            // A 10 in column 0 marks the end of the pattern. The pattern restarts and each full
            // pass cuts 30 ms from the step, for example 300 to 270 to 240, down to 30 ms.
            if (MyMatrix.Space[MyMatrix.LetterIndex, 0] == 10)
            {

                MyMatrix.LetterIndex = 0;
                if (MyMatrix.SpeedSpace > 30) MyMatrix.SpeedSpace = MyMatrix.SpeedSpace - 30;
                TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.SpeedSpace);
                VibrateOn(10);
            }
            else
                MyMatrix.LetterIndex++;

            // A 1 from the pattern is an obstacle. The test runs after the scroll, so an obstacle
            // moving onto a still ship also counts. Otherwise the ship is drawn as 2.
            if (MyMatrix.MatrixLed[MyMatrix.PositionSpaceX, MyMatrix.PositionSpaceY] == 1)
            {
                SpaceFatalCollision();
            }
            else
                MyMatrix.MatrixLed[MyMatrix.PositionSpaceX, MyMatrix.PositionSpaceY] = 2;
        }


        /// <summary>
        /// Resets LetterIndex so the next game starts the pattern from the top, and keeps the
        /// highest SpacePoint as the record.
        /// </summary>
        private void SpaceFatalCollision()
        {
            MyMatrix.LetterIndex = 0;
            if (MyMatrix.SpacePoint > MyMatrix.SpacePointRecord)
                MyMatrix.SpacePointRecord = MyMatrix.SpacePoint;

            GameOver();
        }

        #endregion

        #region Simon

        /// <summary>
        /// Paints the four blocks, sets a one-step round at 400 ms, fills the step memory and
        /// starts appsimon_Tick.
        /// </summary>
        private void SimonConstructor()
        {
            InitMatrixSimon();

            //Initialisation des variables
            MyMatrix.SimonPoint = 1;
            MyMatrix.SimonPointCount = 0;
            MyMatrix.SpeedSimon = 400;
            MyMatrix.SimonIsLight = false;
            MyMatrix.SimonIsEndSequence = false;


            //Random des cases allumees
            Random rand = new Random((int)DateTime.Now.Ticks);
            // Fills 500 steps with values 0-3, one per block of SimonLight. Round n plays the
            // first n of them.
            for (int i = 0; i < 500; i++)
            {
                MyMatrix.SimonMemory[i] = rand.Next(4);
            }
            //Timergenerate
            TimerLed = new System.Windows.Threading.DispatcherTimer();
            // Each played step takes two ticks, one lit and one dark, so the first round takes two
            // ticks.
            TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.SpeedSimon);
            TimerLed.Tick += new EventHandler(appsimon_Tick);
            TimerLed.Start();
        }

        /// <summary>
        /// Plays SimonMemory[0 .. SimonPoint - 1]: a step lights its block on one tick and the
        /// next tick darkens it. A block lit by a key is darkened the same way.
        /// </summary>
        private void appsimon_Tick(object sender, EventArgs e)
        {
            if (MyMatrix.SimonIsLight)
            {
                InitMatrix();
                MyMatrix.SimonIsLight = false;
                // After the last step the keys are taken, checked from step 0.
                if (!MyMatrix.SimonIsEndSequence && MyMatrix.SimonPointCount == MyMatrix.SimonPoint)
                {
                    MyMatrix.SimonIsEndSequence = true;
                    MyMatrix.SimonPointCount = 0;
                }
            }
            else if (!MyMatrix.SimonIsEndSequence)
            {
                // Trace with SimonPoint 2: tick 1 lights step 0 and count becomes 1, tick 2
                // darkens, tick 3 lights step 1 and count becomes 2, tick 4 darkens and, as count
                // equals 2, switches to taking keys with count 0. While keys are awaited and
                // nothing is lit, a tick only refreshes.
                SimonLight(MyMatrix.SimonMemory[MyMatrix.SimonPointCount]);
                MyMatrix.SimonPointCount++;
            }
            RefreshScreen();
        }

        /// <summary>
        /// Lights the pressed block and checks it against the step SimonPointCount.
        /// </summary>
        private void UpdateSimonByUser()
        {
            // Clears the grid first, so only the pressed block shows. SimonLight sets
            // SimonIsLight, so the next tick darkens it.
            InitMatrix();
            SimonLight(MyMatrix.SimonUserPress);
            RefreshScreen();

            // Compares the key with step SimonPointCount, which was set to 0 when key input began
            // and grows with each correct key.
            if (MyMatrix.SimonUserPress == MyMatrix.SimonMemory[MyMatrix.SimonPointCount])
            {
                MyMatrix.SimonPointCount++;
                if (MyMatrix.SimonPointCount == MyMatrix.SimonPoint)
                {
                    // Round repeated: one step more, played faster by level.
                    MyMatrix.SimonPoint++;
                    // The step goes from 400 ms to 300 at 2 steps, 250 at 3, 220 at 4, 200 at 5
                    // and 190 at 6, then stays at 190.
                    switch (MyMatrix.SimonPoint)
                    {
                        case 2: MyMatrix.SpeedSimon = MyMatrix.SpeedSimon - 100; break;
                        case 3: MyMatrix.SpeedSimon = MyMatrix.SpeedSimon - 50; break;
                        case 4: MyMatrix.SpeedSimon = MyMatrix.SpeedSimon - 30; break;
                        case 5: MyMatrix.SpeedSimon = MyMatrix.SpeedSimon - 20; break;
                        case 6: MyMatrix.SpeedSimon = MyMatrix.SpeedSimon - 10; break;
                    }
                    TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.SpeedSimon);
                    // Count back at 0 and playback turned on again make the next ticks replay the
                    // longer sequence from step 0.
                    MyMatrix.SimonPointCount = 0;
                    MyMatrix.SimonIsEndSequence = false;
                }
            }
            else
            {
                // The record stores SimonPoint, the length of the round in which the wrong key
                // came.
                if (MyMatrix.SimonPoint > MyMatrix.SimonPointRecord)
                    MyMatrix.SimonPointRecord = MyMatrix.SimonPoint;

                GameOver();
            }
        }

        /// <summary>
        /// Lights a block as InitMatrixSimon paints it: 0 up (blue rows 1-5), 1 right (green
        /// columns 8-12), 2 left (red columns 1-5), 3 down (yellow rows 16-20). Value 1 keeps
        /// the block's fill at full size; the rest stays 0, off.
        /// </summary>
        private void SimonLight(int block)
        {
            for (int i = 0; i < MyMatrix.WidthMatrix; i++)
                for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                {
                    if ((block == 0 && i < 5) || (block == 1 && i > 4 && i < 15 && j > 6) || (block == 2 && i > 4 && i < 15 && j < 5) || (block == 3 && i > 14))
                        MyMatrix.MatrixLed[i, j] = 1;
                }
            MyMatrix.SimonIsLight = true;
        }
        #endregion

        #region Mastermind

        /// <summary>
        /// Draws a hidden code, clears the row and marks, resets counters and flags, and starts
        /// appmastermind_Tick at 300 ms. MastermindPointRecord is left as it is, so the best result
        /// carries across games.
        /// </summary>
        private void MastermindConstructor()
        {
            InitMatrix();

            //Random of the hidden code: six pegs in six colours
            Random rand = new Random((int)DateTime.Now.Ticks);
            for (int i = 0; i < 6; i++)
            {
                // Colours are 0-5 and may repeat within the code.
                MyMatrix.MastermindSolution[i] = rand.Next(6);
            }
            // Pegs 0-5 of the row and the marks 6-11 start at 0.
            for (int i = 0; i < 12; i++)
            {
                MyMatrix.MastermindUserProposition[i] = 0;
            }

            // MastermindPoint is the current row, 0-19. MastermindCurrentLED is the cursor peg,
            // 0-5.
            MyMatrix.MastermindPoint = 0;
            MyMatrix.MastermindCurrentLED = 0;
            MyMatrix.MastermindCurrentLEDIsLightning = false;
            MyMatrix.MastermindGoodPosition = 0;
            MyMatrix.MastermindWrongPosition = 0;
            MyMatrix.MastermindIsWrongPosition = false;
            MyMatrix.MastermindIsGameFinish = false;
            MyMatrix.MastermindSpeed = 300;

            //Timergenerate
            TimerLed = new System.Windows.Threading.DispatcherTimer();
            TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.MastermindSpeed);
            TimerLed.Tick += new EventHandler(appmastermind_Tick);
            TimerLed.Start();
        }

        /// <summary>
        /// Draws the current row MastermindPoint (peg k at column 11 - k, colour + 4) and blinks
        /// the peg under the cursor.
        /// </summary>
        private void appmastermind_Tick(object sender, EventArgs e)
        {
            // Colour c is drawn as c + 4, so colours 0-5 use LED values 4-9, and the pegs fill
            // columns 6-11 with peg 0 at column 11.
            for (int k = 0; k < 6; k++)
                MyMatrix.MatrixLed[MyMatrix.MastermindPoint, 11 - k] = MyMatrix.MastermindUserProposition[k] + 4;

            // Every second tick the cursor peg is shown as 3, so one blink cycle lasts two ticks,
            // 600 ms at the start speed. The row is redrawn first on each tick, so the peg
            // returns.
            MyMatrix.MastermindCurrentLEDIsLightning = !MyMatrix.MastermindCurrentLEDIsLightning;
            if (!MyMatrix.MastermindCurrentLEDIsLightning)
                MyMatrix.MatrixLed[MyMatrix.MastermindPoint, 11 - MyMatrix.MastermindCurrentLED] = 3;

            RefreshScreen();
        }

        /// <summary>
        /// Counts the row's pegs in place and of the right colour misplaced, shows them on
        /// columns 0-5 (red in place, then white misplaced) and ends the game when the code is
        /// found or the row is the last one.
        /// </summary>
        private void MastermindVerification()
        {
            // In place: the matched solution peg is marked in 6-11. The row is drawn as
            // validated, in case a change came after the last tick.
            for (int k = 0; k < 6; k++)
            {
                MyMatrix.MatrixLed[MyMatrix.MastermindPoint, 11 - k] = MyMatrix.MastermindUserProposition[k] + 4;
                if (MyMatrix.MastermindUserProposition[k] == MyMatrix.MastermindSolution[k])
                {
                    // Both counters and the marks in 6-11 grow from their current values.
                    // MastermindConstructor sets them to 0; this method does not clear them.
                    MyMatrix.MastermindGoodPosition++;
                    MyMatrix.MastermindUserProposition[6 + k] = 1;
                }
            }

            // Misplaced: each other peg takes one unmarked solution peg of its colour.
            for (int k = 0; k < 6; k++)
            {
                // The flag is reset for each peg, so a peg claims at most one solution peg. The
                // inner loop keeps going, but the flag blocks further matches. For example, with
                // code 1,2,3,3,0,0 and row 3,2,1,1,5,5: peg 1 is in place, peg 0 takes solution 2,
                // peg 2 takes solution 0, and peg 3 finds no free 1. The result is 1 in place and
                // 2 misplaced.
                MyMatrix.MastermindIsWrongPosition = false;
                // Pegs already in place are skipped; their solution pegs were marked in the first
                // pass.
                if (MyMatrix.MastermindUserProposition[k] != MyMatrix.MastermindSolution[k])
                {
                    for (int m = 0; m < 6; m++)
                    {
                        if (!MyMatrix.MastermindIsWrongPosition && MyMatrix.MastermindUserProposition[6 + m] == 0 && MyMatrix.MastermindUserProposition[k] == MyMatrix.MastermindSolution[m])
                        {
                            MyMatrix.MastermindUserProposition[6 + m] = 1;
                            MyMatrix.MastermindWrongPosition++;
                            MyMatrix.MastermindIsWrongPosition = true;
                        }
                    }
                }
            }

            // Each solution peg is marked at most once, so in place plus misplaced is never more
            // than 6. The marks therefore stay in columns 0-5, beside the pegs in 6-11.
            for (int j = 0; j < MyMatrix.MastermindGoodPosition; j++)
                MyMatrix.MatrixLed[MyMatrix.MastermindPoint, j] = 4;
            for (int j = MyMatrix.MastermindGoodPosition; j < MyMatrix.MastermindGoodPosition + MyMatrix.MastermindWrongPosition; j++)
                MyMatrix.MatrixLed[MyMatrix.MastermindPoint, j] = 2;

            // Code found or row 20 used. MastermindPoint + 1 rows are used; fewer beat the record.
            if (MyMatrix.MastermindGoodPosition == 6 || MyMatrix.MastermindPoint == 19)
            {
                // Set before GameOver so that the finished state is in place when GameOver runs.
                MyMatrix.MastermindIsGameFinish = true;
                if (MyMatrix.MastermindPoint + 1 < MyMatrix.MastermindPointRecord)
                    MyMatrix.MastermindPointRecord = MyMatrix.MastermindPoint + 1;

                GameOver();
            }
        }
        #endregion
    }
}
