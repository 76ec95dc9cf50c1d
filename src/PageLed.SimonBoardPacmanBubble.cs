/*
 * Sets up the LED panel for three page modes: a fixed colour board, a maze game driven by a timer,
 * and a tap game that bursts groups of same-coloured bubbles. InitMatrixSimon adds gradient stops
 * to the five brushes held on MyMatrix and paints the named LED shapes directly. PacmanConstructor
 * copies PacmanMap into MatrixLed, places the player and four monsters, and starts TimerLed, whose
 * apppacman_Tick moves everyone, scores, and redraws through RefreshScreen. BubbleConstructor
 * fills MatrixLed with random codes 4 to 7, and UpdateBubble then handles each tap: it marks the
 * group, drops the columns, scores and tests for the end. Both games share MatrixLed,
 * MultifunctionDisplay for score and record, VibrateOn and GameOver.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace e_led_me
{
    public partial class Page1 : PhoneApplicationPage
    {

        /// <summary>
        /// Gives the five shared MyMatrix brushes their stops, then assigns one brush to every LED
        /// shape by name. The stops are appended to brushes that outlive this call, so each further
        /// call adds two more stops to each brush instead of replacing the earlier ones.
        /// </summary>
        private void InitMatrixSimon()
        {
            #region Brushes

            // Each brush gets two stops. White stays white out to offset 0.3 and fades to black by
            // 0.8. Red, blue, green and yellow hold full colour at 0.5 and reach black at 1, so
            // the coloured lights have a wider dark rim than the white ones.
            GradientStop stop1_1_1 = new GradientStop();
            GradientStop stop1_1_2 = new GradientStop();
            GradientStop stop1_2_1 = new GradientStop();
            GradientStop stop1_2_2 = new GradientStop();
            GradientStop stop1_3_1 = new GradientStop();
            GradientStop stop1_3_2 = new GradientStop();
            GradientStop stop1_4_1 = new GradientStop();
            GradientStop stop1_4_2 = new GradientStop();

            stop1_1_1.Color = Colors.White;
            stop1_1_1.Offset = 0.3;
            stop1_1_2.Color = Colors.Black;
            stop1_1_2.Offset = 0.8;

            MyMatrix.gradientWhite.GradientStops.Add(stop1_1_2);
            MyMatrix.gradientWhite.GradientStops.Add(stop1_1_1);

            stop1_2_1.Color = Colors.Black;
            stop1_2_1.Offset = 1;
            stop1_2_2.Color = Colors.Red;
            stop1_2_2.Offset = 0.5;

            MyMatrix.gradientRed.GradientStops.Add(stop1_2_2);
            MyMatrix.gradientRed.GradientStops.Add(stop1_2_1);

            stop1_3_1.Color = Colors.Black;
            stop1_3_1.Offset = 1;
            stop1_3_2.Color = Colors.Blue;
            stop1_3_2.Offset = 0.5;

            MyMatrix.gradientBlue.GradientStops.Add(stop1_3_2);
            MyMatrix.gradientBlue.GradientStops.Add(stop1_3_1);


            stop1_4_1.Color = Colors.Black;
            stop1_4_1.Offset = 1;
            stop1_4_2.Color = Colors.Green;
            stop1_4_2.Offset = 0.5;

            MyMatrix.gradientGreen.GradientStops.Add(stop1_4_2);
            MyMatrix.gradientGreen.GradientStops.Add(stop1_4_1);

            GradientStop stop1_5_1 = new GradientStop();
            GradientStop stop1_5_2 = new GradientStop();

            stop1_5_1.Color = Colors.Black;
            stop1_5_1.Offset = 1;
            stop1_5_2.Color = Colors.Yellow;
            stop1_5_2.Offset = 0.5;

            MyMatrix.gradientYellow.GradientStops.Add(stop1_5_2);
            MyMatrix.gradientYellow.GradientStops.Add(stop1_5_1);

            #endregion

            // Rows 1 to 5, all twelve columns, are blue: 60 lights.
            LED1_1.Fill = MyMatrix.gradientBlue;
            LED1_2.Fill = MyMatrix.gradientBlue;
            LED1_3.Fill = MyMatrix.gradientBlue;
            LED1_4.Fill = MyMatrix.gradientBlue;
            LED1_5.Fill = MyMatrix.gradientBlue;
            LED1_6.Fill = MyMatrix.gradientBlue;
            LED1_7.Fill = MyMatrix.gradientBlue;
            LED1_8.Fill = MyMatrix.gradientBlue;
            LED1_9.Fill = MyMatrix.gradientBlue;
            LED1_10.Fill = MyMatrix.gradientBlue;
            LED1_11.Fill = MyMatrix.gradientBlue;
            LED1_12.Fill = MyMatrix.gradientBlue;

            LED2_1.Fill = MyMatrix.gradientBlue;
            LED2_2.Fill = MyMatrix.gradientBlue;
            LED2_3.Fill = MyMatrix.gradientBlue;
            LED2_4.Fill = MyMatrix.gradientBlue;
            LED2_5.Fill = MyMatrix.gradientBlue;
            LED2_6.Fill = MyMatrix.gradientBlue;
            LED2_7.Fill = MyMatrix.gradientBlue;
            LED2_8.Fill = MyMatrix.gradientBlue;
            LED2_9.Fill = MyMatrix.gradientBlue;
            LED2_10.Fill = MyMatrix.gradientBlue;
            LED2_11.Fill = MyMatrix.gradientBlue;
            LED2_12.Fill = MyMatrix.gradientBlue;

            LED3_1.Fill = MyMatrix.gradientBlue;
            LED3_2.Fill = MyMatrix.gradientBlue;
            LED3_3.Fill = MyMatrix.gradientBlue;
            LED3_4.Fill = MyMatrix.gradientBlue;
            LED3_5.Fill = MyMatrix.gradientBlue;
            LED3_6.Fill = MyMatrix.gradientBlue;
            LED3_7.Fill = MyMatrix.gradientBlue;
            LED3_8.Fill = MyMatrix.gradientBlue;
            LED3_9.Fill = MyMatrix.gradientBlue;
            LED3_10.Fill = MyMatrix.gradientBlue;
            LED3_11.Fill = MyMatrix.gradientBlue;
            LED3_12.Fill = MyMatrix.gradientBlue;

            LED4_1.Fill = MyMatrix.gradientBlue;
            LED4_2.Fill = MyMatrix.gradientBlue;
            LED4_3.Fill = MyMatrix.gradientBlue;
            LED4_4.Fill = MyMatrix.gradientBlue;
            LED4_5.Fill = MyMatrix.gradientBlue;
            LED4_6.Fill = MyMatrix.gradientBlue;
            LED4_7.Fill = MyMatrix.gradientBlue;
            LED4_8.Fill = MyMatrix.gradientBlue;
            LED4_9.Fill = MyMatrix.gradientBlue;
            LED4_10.Fill = MyMatrix.gradientBlue;
            LED4_11.Fill = MyMatrix.gradientBlue;
            LED4_12.Fill = MyMatrix.gradientBlue;

            LED5_1.Fill = MyMatrix.gradientBlue;
            LED5_2.Fill = MyMatrix.gradientBlue;
            LED5_3.Fill = MyMatrix.gradientBlue;
            LED5_4.Fill = MyMatrix.gradientBlue;
            LED5_5.Fill = MyMatrix.gradientBlue;
            LED5_6.Fill = MyMatrix.gradientBlue;
            LED5_7.Fill = MyMatrix.gradientBlue;
            LED5_8.Fill = MyMatrix.gradientBlue;
            LED5_9.Fill = MyMatrix.gradientBlue;
            LED5_10.Fill = MyMatrix.gradientBlue;
            LED5_11.Fill = MyMatrix.gradientBlue;
            LED5_12.Fill = MyMatrix.gradientBlue;

            // Rows 6 to 15, columns 1 to 5, are red: 50 lights.
            LED6_1.Fill = MyMatrix.gradientRed;
            LED6_2.Fill = MyMatrix.gradientRed;
            LED6_3.Fill = MyMatrix.gradientRed;
            LED6_4.Fill = MyMatrix.gradientRed;
            LED6_5.Fill = MyMatrix.gradientRed;

            LED7_1.Fill = MyMatrix.gradientRed;
            LED7_2.Fill = MyMatrix.gradientRed;
            LED7_3.Fill = MyMatrix.gradientRed;
            LED7_4.Fill = MyMatrix.gradientRed;
            LED7_5.Fill = MyMatrix.gradientRed;

            LED8_1.Fill = MyMatrix.gradientRed;
            LED8_2.Fill = MyMatrix.gradientRed;
            LED8_3.Fill = MyMatrix.gradientRed;
            LED8_4.Fill = MyMatrix.gradientRed;
            LED8_5.Fill = MyMatrix.gradientRed;

            LED9_1.Fill = MyMatrix.gradientRed;
            LED9_2.Fill = MyMatrix.gradientRed;
            LED9_3.Fill = MyMatrix.gradientRed;
            LED9_4.Fill = MyMatrix.gradientRed;
            LED9_5.Fill = MyMatrix.gradientRed;

            LED10_1.Fill = MyMatrix.gradientRed;
            LED10_2.Fill = MyMatrix.gradientRed;
            LED10_3.Fill = MyMatrix.gradientRed;
            LED10_4.Fill = MyMatrix.gradientRed;
            LED10_5.Fill = MyMatrix.gradientRed;

            LED11_1.Fill = MyMatrix.gradientRed;
            LED11_2.Fill = MyMatrix.gradientRed;
            LED11_3.Fill = MyMatrix.gradientRed;
            LED11_4.Fill = MyMatrix.gradientRed;
            LED11_5.Fill = MyMatrix.gradientRed;

            LED12_1.Fill = MyMatrix.gradientRed;
            LED12_2.Fill = MyMatrix.gradientRed;
            LED12_3.Fill = MyMatrix.gradientRed;
            LED12_4.Fill = MyMatrix.gradientRed;
            LED12_5.Fill = MyMatrix.gradientRed;

            LED13_1.Fill = MyMatrix.gradientRed;
            LED13_2.Fill = MyMatrix.gradientRed;
            LED13_3.Fill = MyMatrix.gradientRed;
            LED13_4.Fill = MyMatrix.gradientRed;
            LED13_5.Fill = MyMatrix.gradientRed;

            LED14_1.Fill = MyMatrix.gradientRed;
            LED14_2.Fill = MyMatrix.gradientRed;
            LED14_3.Fill = MyMatrix.gradientRed;
            LED14_4.Fill = MyMatrix.gradientRed;
            LED14_5.Fill = MyMatrix.gradientRed;

            LED15_1.Fill = MyMatrix.gradientRed;
            LED15_2.Fill = MyMatrix.gradientRed;
            LED15_3.Fill = MyMatrix.gradientRed;
            LED15_4.Fill = MyMatrix.gradientRed;
            LED15_5.Fill = MyMatrix.gradientRed;

            // Rows 6 to 15, columns 8 to 12, are green: 50 lights. Columns 6 and 7 of these rows
            // are left for the white strip below.
            LED6_8.Fill = MyMatrix.gradientGreen;
            LED6_9.Fill = MyMatrix.gradientGreen;
            LED6_10.Fill = MyMatrix.gradientGreen;
            LED6_11.Fill = MyMatrix.gradientGreen;
            LED6_12.Fill = MyMatrix.gradientGreen;


            LED7_8.Fill = MyMatrix.gradientGreen;
            LED7_9.Fill = MyMatrix.gradientGreen;
            LED7_10.Fill = MyMatrix.gradientGreen;
            LED7_11.Fill = MyMatrix.gradientGreen;
            LED7_12.Fill = MyMatrix.gradientGreen;

            LED8_8.Fill = MyMatrix.gradientGreen;
            LED8_9.Fill = MyMatrix.gradientGreen;
            LED8_10.Fill = MyMatrix.gradientGreen;
            LED8_11.Fill = MyMatrix.gradientGreen;
            LED8_12.Fill = MyMatrix.gradientGreen;

            LED9_8.Fill = MyMatrix.gradientGreen;
            LED9_9.Fill = MyMatrix.gradientGreen;
            LED9_10.Fill = MyMatrix.gradientGreen;
            LED9_11.Fill = MyMatrix.gradientGreen;
            LED9_12.Fill = MyMatrix.gradientGreen;

            LED10_8.Fill = MyMatrix.gradientGreen;
            LED10_9.Fill = MyMatrix.gradientGreen;
            LED10_10.Fill = MyMatrix.gradientGreen;
            LED10_11.Fill = MyMatrix.gradientGreen;
            LED10_12.Fill = MyMatrix.gradientGreen;

            LED11_8.Fill = MyMatrix.gradientGreen;
            LED11_9.Fill = MyMatrix.gradientGreen;
            LED11_10.Fill = MyMatrix.gradientGreen;
            LED11_11.Fill = MyMatrix.gradientGreen;
            LED11_12.Fill = MyMatrix.gradientGreen;

            LED12_8.Fill = MyMatrix.gradientGreen;
            LED12_9.Fill = MyMatrix.gradientGreen;
            LED12_10.Fill = MyMatrix.gradientGreen;
            LED12_11.Fill = MyMatrix.gradientGreen;
            LED12_12.Fill = MyMatrix.gradientGreen;

            LED13_8.Fill = MyMatrix.gradientGreen;
            LED13_9.Fill = MyMatrix.gradientGreen;
            LED13_10.Fill = MyMatrix.gradientGreen;
            LED13_11.Fill = MyMatrix.gradientGreen;
            LED13_12.Fill = MyMatrix.gradientGreen;

            LED14_8.Fill = MyMatrix.gradientGreen;
            LED14_9.Fill = MyMatrix.gradientGreen;
            LED14_10.Fill = MyMatrix.gradientGreen;
            LED14_11.Fill = MyMatrix.gradientGreen;
            LED14_12.Fill = MyMatrix.gradientGreen;

            LED15_8.Fill = MyMatrix.gradientGreen;
            LED15_9.Fill = MyMatrix.gradientGreen;
            LED15_10.Fill = MyMatrix.gradientGreen;
            LED15_11.Fill = MyMatrix.gradientGreen;
            LED15_12.Fill = MyMatrix.gradientGreen;

            // Rows 16 to 20, all twelve columns, are yellow: 60 lights.
            LED16_1.Fill = MyMatrix.gradientYellow;
            LED16_2.Fill = MyMatrix.gradientYellow;
            LED16_3.Fill = MyMatrix.gradientYellow;
            LED16_4.Fill = MyMatrix.gradientYellow;
            LED16_5.Fill = MyMatrix.gradientYellow;
            LED16_6.Fill = MyMatrix.gradientYellow;
            LED16_7.Fill = MyMatrix.gradientYellow;
            LED16_8.Fill = MyMatrix.gradientYellow;
            LED16_9.Fill = MyMatrix.gradientYellow;
            LED16_10.Fill = MyMatrix.gradientYellow;
            LED16_11.Fill = MyMatrix.gradientYellow;
            LED16_12.Fill = MyMatrix.gradientYellow;

            LED17_1.Fill = MyMatrix.gradientYellow;
            LED17_2.Fill = MyMatrix.gradientYellow;
            LED17_3.Fill = MyMatrix.gradientYellow;
            LED17_4.Fill = MyMatrix.gradientYellow;
            LED17_5.Fill = MyMatrix.gradientYellow;
            LED17_6.Fill = MyMatrix.gradientYellow;
            LED17_7.Fill = MyMatrix.gradientYellow;
            LED17_8.Fill = MyMatrix.gradientYellow;
            LED17_9.Fill = MyMatrix.gradientYellow;
            LED17_10.Fill = MyMatrix.gradientYellow;
            LED17_11.Fill = MyMatrix.gradientYellow;
            LED17_12.Fill = MyMatrix.gradientYellow;

            LED18_1.Fill = MyMatrix.gradientYellow;
            LED18_2.Fill = MyMatrix.gradientYellow;
            LED18_3.Fill = MyMatrix.gradientYellow;
            LED18_4.Fill = MyMatrix.gradientYellow;
            LED18_5.Fill = MyMatrix.gradientYellow;
            LED18_6.Fill = MyMatrix.gradientYellow;
            LED18_7.Fill = MyMatrix.gradientYellow;
            LED18_8.Fill = MyMatrix.gradientYellow;
            LED18_9.Fill = MyMatrix.gradientYellow;
            LED18_10.Fill = MyMatrix.gradientYellow;
            LED18_11.Fill = MyMatrix.gradientYellow;
            LED18_12.Fill = MyMatrix.gradientYellow;

            LED19_1.Fill = MyMatrix.gradientYellow;
            LED19_2.Fill = MyMatrix.gradientYellow;
            LED19_3.Fill = MyMatrix.gradientYellow;
            LED19_4.Fill = MyMatrix.gradientYellow;
            LED19_5.Fill = MyMatrix.gradientYellow;
            LED19_6.Fill = MyMatrix.gradientYellow;
            LED19_7.Fill = MyMatrix.gradientYellow;
            LED19_8.Fill = MyMatrix.gradientYellow;
            LED19_9.Fill = MyMatrix.gradientYellow;
            LED19_10.Fill = MyMatrix.gradientYellow;
            LED19_11.Fill = MyMatrix.gradientYellow;
            LED19_12.Fill = MyMatrix.gradientYellow;

            LED20_1.Fill = MyMatrix.gradientYellow;
            LED20_2.Fill = MyMatrix.gradientYellow;
            LED20_3.Fill = MyMatrix.gradientYellow;
            LED20_4.Fill = MyMatrix.gradientYellow;
            LED20_5.Fill = MyMatrix.gradientYellow;
            LED20_6.Fill = MyMatrix.gradientYellow;
            LED20_7.Fill = MyMatrix.gradientYellow;
            LED20_8.Fill = MyMatrix.gradientYellow;
            LED20_9.Fill = MyMatrix.gradientYellow;
            LED20_10.Fill = MyMatrix.gradientYellow;
            LED20_11.Fill = MyMatrix.gradientYellow;
            LED20_12.Fill = MyMatrix.gradientYellow;

            //White Squares

            LED8_6.Fill = MyMatrix.gradientWhite;
            // The 20 white lights fill columns 6 and 7 of rows 6 to 15. Together with 60 blue, 50
            // red, 50 green and 60 yellow, that makes 240 lights, so each of the 20 by 12 shapes
            // gets exactly one brush.
            LED8_7.Fill = MyMatrix.gradientWhite;
            LED6_6.Fill = MyMatrix.gradientWhite;
            LED6_7.Fill = MyMatrix.gradientWhite;
            LED7_6.Fill = MyMatrix.gradientWhite;
            LED7_7.Fill = MyMatrix.gradientWhite;
            LED9_6.Fill = MyMatrix.gradientWhite;
            LED9_7.Fill = MyMatrix.gradientWhite;
            LED10_6.Fill = MyMatrix.gradientWhite;
            LED10_7.Fill = MyMatrix.gradientWhite;
            LED11_6.Fill = MyMatrix.gradientWhite;
            LED11_7.Fill = MyMatrix.gradientWhite;
            LED12_6.Fill = MyMatrix.gradientWhite;
            LED12_7.Fill = MyMatrix.gradientWhite;
            LED13_6.Fill = MyMatrix.gradientWhite;
            LED13_7.Fill = MyMatrix.gradientWhite;
            LED14_6.Fill = MyMatrix.gradientWhite;
            LED14_7.Fill = MyMatrix.gradientWhite;
            LED15_6.Fill = MyMatrix.gradientWhite;
            LED15_7.Fill = MyMatrix.gradientWhite;
        }

        #region Pacman

        private void PacmanConstructor()
        {
            // The maze comes in with its walls (5) and food (2); the player starts in the middle
            // and a monster in each corner.
            for (int i = 0; i < MyMatrix.WidthMatrix; i++)
                for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                    MyMatrix.MatrixLed[i, j] = MyMatrix.PacmanMap[i, j];

            // At 250 ms per tick the player and the monsters each take at most four steps a
            // second. The score starts from zero, but PacmanPointRecord is kept from earlier
            // games.
            MyMatrix.PacmanPoint = 0;
            MyMatrix.SpeedPacman = 250;
            // -1 is no key, so the player stands still until the first key.
            MyMatrix.PacmanUserPress = -1;
            // Only the player is written into MatrixLed, as code 7. The monsters start in the four
            // cells at (1,1), (18,1), (1,10) and (18,10) and are kept only in their position
            // fields.
            MyMatrix.PositionPacmanX = 9;
            MyMatrix.PositionPacmanY = 6;
            MyMatrix.MatrixLed[MyMatrix.PositionPacmanX, MyMatrix.PositionPacmanY] = 7;
            MyMatrix.PositionPacmanMonster1X = 1;
            MyMatrix.PositionPacmanMonster1Y = 1;
            MyMatrix.PositionPacmanMonster2X = 18;
            MyMatrix.PositionPacmanMonster2Y = 1;
            MyMatrix.PositionPacmanMonster3X = 1;
            MyMatrix.PositionPacmanMonster3Y = 10;
            MyMatrix.PositionPacmanMonster4X = 18;
            MyMatrix.PositionPacmanMonster4Y = 10;

            // The score line shows the label, the current score and the record.
            MultifunctionDisplay("Score : ", MyMatrix.PacmanPoint.ToString(), MyMatrix.PacmanPointRecord);
            //Timergenerate
            TimerLed = new System.Windows.Threading.DispatcherTimer();
            // The interval is read from SpeedPacman once, here, so changing SpeedPacman later has
            // no effect on this timer until a new TimeSpan is assigned.
            TimerLed.Interval = System.TimeSpan.FromMilliseconds(MyMatrix.SpeedPacman);
            TimerLed.Tick += new System.EventHandler(apppacman_Tick);
            TimerLed.Start();
        }

        /// <summary>
        /// Each tick runs in this order: move the player, test for a catch, move the monsters and
        /// test again, store their positions, end the game or refill the food, then draw. No range
        /// check guards any index into MatrixLed, so the walls (5) in PacmanMap are all that keep
        /// the player and the monsters inside the grid.
        /// </summary>
        private void apppacman_Tick(object sender, System.EventArgs e)
        {
            // The player (7, yellow) steps in the last key's direction, on Snake's axes: up and
            // down along the first index, left raising the second and right lowering it.
            int nextX = MyMatrix.PositionPacmanX;
            int nextY = MyMatrix.PositionPacmanY;
            // Any value outside 0 to 3, including the starting -1, leaves next equal to the
            // current cell. That cell holds 7, not 5, so the move below clears it and writes 7
            // back, and the player stays where he was.
            switch (MyMatrix.PacmanUserPress)
            {
                case 0: nextX--; break;
                case 1: nextY--; break;
                case 2: nextY++; break;
                case 3: nextX++; break;
            }
            // A wall stops him; each food eaten scores a point.
            if (MyMatrix.MatrixLed[nextX, nextY] != 5)
            {
                // The cell he leaves becomes 0, so the food he ate is gone from the grid until the
                // refill.
                if (MyMatrix.MatrixLed[nextX, nextY] == 2)
                    MyMatrix.PacmanPoint++;
                MyMatrix.MatrixLed[MyMatrix.PositionPacmanX, MyMatrix.PositionPacmanY] = 0;
                MyMatrix.PositionPacmanX = nextX;
                MyMatrix.PositionPacmanY = nextY;
                MyMatrix.MatrixLed[nextX, nextY] = 7;
            }

            // The monsters live in their position pairs only, so the food under a monster is
            // still in the grid when it moves on.
            int[] monsterX = { MyMatrix.PositionPacmanMonster1X, MyMatrix.PositionPacmanMonster2X, MyMatrix.PositionPacmanMonster3X, MyMatrix.PositionPacmanMonster4X };
            int[] monsterY = { MyMatrix.PositionPacmanMonster1Y, MyMatrix.PositionPacmanMonster2Y, MyMatrix.PositionPacmanMonster3Y, MyMatrix.PositionPacmanMonster4Y };
            // This first test catches a player who stepped onto a monster. When it hits, the
            // monsters do not move this tick.
            bool caught = false;
            for (int k = 0; k < 4; k++)
                if (monsterX[k] == MyMatrix.PositionPacmanX && monsterY[k] == MyMatrix.PositionPacmanY)
                    caught = true;

            if (!caught)
            {
                for (int k = 0; k < 4; k++)
                {
                    // Each monster draws its step: -1, 0 or 1 along the first index, and on 0 a
                    // side step, to the right (second index down) when PacmanMonsterMove is true.
                    MyMatrix.PacmanMonsterRandomPositionX = MyMatrix.RandomX.Next(3) - 1;
                    MyMatrix.PacmanMonsterMove = MyMatrix.RandomY.Next(2) == 0;
                    MyMatrix.PacmanMonsterRandomPositionY = 0;
                    if (MyMatrix.PacmanMonsterRandomPositionX == 0)
                    {
                        if (MyMatrix.PacmanMonsterMove)
                            MyMatrix.PacmanMonsterRandomPositionY = -1;
                        else
                            MyMatrix.PacmanMonsterRandomPositionY = 1;
                    }
                    // Only walls block a step. A blocked monster stays put for this tick and draws
                    // nothing else. Monsters may share a cell or step onto the player's 7, which
                    // the test just below then counts as a catch.
                    if (MyMatrix.MatrixLed[monsterX[k] + MyMatrix.PacmanMonsterRandomPositionX, monsterY[k] + MyMatrix.PacmanMonsterRandomPositionY] != 5)
                    {
                        monsterX[k] = monsterX[k] + MyMatrix.PacmanMonsterRandomPositionX;
                        monsterY[k] = monsterY[k] + MyMatrix.PacmanMonsterRandomPositionY;
                    }
                    if (monsterX[k] == MyMatrix.PositionPacmanX && monsterY[k] == MyMatrix.PositionPacmanY)
                        caught = true;
                }
            }
            // The moved positions are stored even when the player is caught, so the next tick
            // starts from them.
            MyMatrix.PositionPacmanMonster1X = monsterX[0];
            MyMatrix.PositionPacmanMonster1Y = monsterY[0];
            MyMatrix.PositionPacmanMonster2X = monsterX[1];
            MyMatrix.PositionPacmanMonster2Y = monsterY[1];
            MyMatrix.PositionPacmanMonster3X = monsterX[2];
            MyMatrix.PositionPacmanMonster3Y = monsterY[2];
            MyMatrix.PositionPacmanMonster4X = monsterX[3];
            MyMatrix.PositionPacmanMonster4Y = monsterY[3];

            if (caught)
            {
                // The record only ever rises. The return skips the refill, the drawing and the
                // score update below, so the panel and the score line keep the state of the
                // previous tick.
                if (MyMatrix.PacmanPoint > MyMatrix.PacmanPointRecord)
                    MyMatrix.PacmanPointRecord = MyMatrix.PacmanPoint;
                GameOver();
                return;
            }

            // No food left: the maze fills again around the player.
            bool foodLeft = false;
            // Every cell is scanned on every tick. Monsters are not in the grid at this point, so
            // food under a monster still counts as left.
            for (int i = 0; i < MyMatrix.WidthMatrix; i++)
                for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                    if (MyMatrix.MatrixLed[i, j] == 2)
                        foodLeft = true;
            if (!foodLeft)
            {
                // Only empty cells (0) take the map value again, so walls and the player's 7 stay
                // as they are, and each eaten cell gets its food back. VibrateOn(10) marks the new
                // round for the player.
                for (int i = 0; i < MyMatrix.WidthMatrix; i++)
                    for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                        if (MyMatrix.MatrixLed[i, j] == 0)
                            MyMatrix.MatrixLed[i, j] = MyMatrix.PacmanMap[i, j];
                VibrateOn(10);
            }

            // The monsters are drawn over the maze for this refresh, red, magenta, cyan and
            // brown, then the cells under them are put back, last first, so that two monsters
            // on one cell leave the maze as it was.
            int[] monsterColor = { 4, 8, 9, 10 };
            // Worked case: monsters 1 and 3 stand on one food cell. Then under[0] = 2 and the cell
            // becomes 4; under[2] = 4 and the cell becomes 9. Restoring k = 2 writes 4, then k = 0
            // writes 2, so the food is back and no monster colour is left behind in the grid.
            int[] under = new int[4];
            for (int k = 0; k < 4; k++)
            {
                under[k] = MyMatrix.MatrixLed[monsterX[k], monsterY[k]];
                MyMatrix.MatrixLed[monsterX[k], monsterY[k]] = monsterColor[k];
            }
            // The monsters appear only in the frame drawn here. By the next tick they are gone
            // from MatrixLed again.
            RefreshScreen();
            for (int k = 3; k >= 0; k--)
                MyMatrix.MatrixLed[monsterX[k], monsterY[k]] = under[k];

            MultifunctionDisplay("Score : ", MyMatrix.PacmanPoint.ToString(), MyMatrix.PacmanPointRecord);
        }
        #endregion

        #region Bubble

        /// <summary>
        /// Next(4) + 4 gives codes 4 to 7, so every cell starts filled and 0 is left to mean empty.
        /// The record is kept across games. The other counters and IsGameEnd start fresh so the
        /// first tap begins from a clean state.
        /// </summary>
        private void BubbleConstructor()
        {
            // The whole panel is filled with bubbles of four colours: red, blue, green, yellow.
            for (int i = 0; i < MyMatrix.WidthMatrix; i++)
                for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                    MyMatrix.MatrixLed[i, j] = MyMatrix.RandomX.Next(4) + 4;

            MyMatrix.BubblePoint = 0;
            MyMatrix.BubbleCount = 0;
            MyMatrix.SelectedColorBubble = 0;
            MyMatrix.IsGameEnd = false;
            MultifunctionDisplay("Score : ", MyMatrix.BubblePoint.ToString(), MyMatrix.BubblePointRecord);
            RefreshScreen();
        }

        /// <summary>
        /// Runs after UserSelectedLED on every tap, in every mode; it acts only in app 6. The
        /// picked bubble bursts with the bubbles of its colour that touch it, two at least.
        /// </summary>
        private void UpdateBubble()
        {
            // Other modes and other apps return at once, so the taps they handle leave the bubble
            // grid untouched.
            if (!MyMatrix.AppsMode || MyMatrix.AppItem != 6)
                return;
            // A tap that matches no light leaves the earlier selection in place: it bursts nothing.
            if (MyMatrix.TapX <= 40 * (11 - MyMatrix.SelectedLEDY) || MyMatrix.TapX >= 40 * (12 - MyMatrix.SelectedLEDY)
                || MyMatrix.TapY <= 40 * MyMatrix.SelectedLEDX || MyMatrix.TapY >= 40 * (MyMatrix.SelectedLEDX + 1))
                return;

            // The test before this line reads each light as a 40-unit square. Row SelectedLEDX
            // runs along TapY from 40X to 40(X+1), and column SelectedLEDY runs along TapX in
            // reverse, from 40(11-Y) to 40(12-Y). For X = 3 and Y = 2, the tap must fall strictly
            // inside 360 < TapX < 400 and 120 < TapY < 160. A tap that lands exactly on a border
            // line does not match.
            MyMatrix.SelectedColorBubble = MyMatrix.MatrixLed[MyMatrix.SelectedLEDX, MyMatrix.SelectedLEDY];
            // A tap on an empty cell (0) ends here with no change to the grid.
            if (MyMatrix.SelectedColorBubble == 0)
                return;

            // The group is marked -1, from the picked bubble out to each bubble of its colour
            // touching a marked one, pass after pass until a pass marks nothing more.
            MyMatrix.MatrixLed[MyMatrix.SelectedLEDX, MyMatrix.SelectedLEDY] = -1;
            // The count starts at one, for the picked bubble.
            MyMatrix.BubbleCount = 1;
            bool marked = true;
            // The limits 19 and 11 fix the grid at 20 by 12 cells, whatever WidthMatrix and
            // HeightMatrix hold. Because cells are marked during the scan, one pass can reach far.
            // With (0,0) picked and the same colour at (0,1) and (0,2), the first pass marks (0,1)
            // and then (0,2), giving a count of 3. The second pass marks nothing and the loop
            // ends.
            while (marked)
            {
                marked = false;
                for (int i = 0; i < MyMatrix.WidthMatrix; i++)
                    for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                        if (MyMatrix.MatrixLed[i, j] == MyMatrix.SelectedColorBubble
                            && ((i > 0 && MyMatrix.MatrixLed[i - 1, j] == -1) || (i < 19 && MyMatrix.MatrixLed[i + 1, j] == -1)
                            || (j > 0 && MyMatrix.MatrixLed[i, j - 1] == -1) || (j < 11 && MyMatrix.MatrixLed[i, j + 1] == -1)))
                        {
                            MyMatrix.MatrixLed[i, j] = -1;
                            MyMatrix.BubbleCount++;
                            marked = true;
                        }
            }

            // A lone bubble does not burst.
            if (MyMatrix.BubbleCount < 2)
            {
                // With a count of 1, the picked cell is the only one marked -1, so putting its
                // colour back leaves the grid exactly as it was.
                MyMatrix.MatrixLed[MyMatrix.SelectedLEDX, MyMatrix.SelectedLEDY] = MyMatrix.SelectedColorBubble;
                return;
            }

            // In each column the bubbles left come down toward row 19 and the top is emptied.
            for (int j = 0; j < MyMatrix.HeightMatrix; j++)
            {
                // Cells above 0 are copied to the highest free index, while -1 and 0 are skipped,
                // so the burst cells disappear here. Since bottom never falls below i, no cell is
                // overwritten before it has been read. Example: 5 at index 19, -1 at 18 and 6 at
                // 17 give 5 at 19 and 6 at 18, and indices 17 down to 0 are then cleared.
                int bottom = 19;
                for (int i = 19; i >= 0; i--)
                    if (MyMatrix.MatrixLed[i, j] > 0)
                    {
                        MyMatrix.MatrixLed[bottom, j] = MyMatrix.MatrixLed[i, j];
                        bottom--;
                    }
                for (int i = bottom; i >= 0; i--)
                    MyMatrix.MatrixLed[i, j] = 0;
            }

            // The points grow with the square of the group: 2 bubbles give 4, 5 give 25.
            MyMatrix.BubblePoint = MyMatrix.BubblePoint + MyMatrix.BubbleCount * MyMatrix.BubbleCount;
            // The vibration, the score line and the redraw come only after a burst, never for a
            // tap that bursts nothing.
            VibrateOn(10);
            MultifunctionDisplay("Score : ", MyMatrix.BubblePoint.ToString(), MyMatrix.BubblePointRecord);
            RefreshScreen();

            // The game ends when no two touching bubbles share a colour.
            MyMatrix.IsGameEnd = true;
            // Checking only the neighbour at i + 1 and the one at j + 1 still covers every
            // touching pair once. Empty cells are skipped, so two touching zeros do not keep the
            // game going.
            for (int i = 0; i < MyMatrix.WidthMatrix; i++)
                for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                    if (MyMatrix.MatrixLed[i, j] != 0
                        && ((i < 19 && MyMatrix.MatrixLed[i + 1, j] == MyMatrix.MatrixLed[i, j]) || (j < 11 && MyMatrix.MatrixLed[i, j + 1] == MyMatrix.MatrixLed[i, j])))
                        MyMatrix.IsGameEnd = false;
            if (MyMatrix.IsGameEnd)
            {
                // As in the maze game, the record is raised before GameOver and never lowered.
                if (MyMatrix.BubblePoint > MyMatrix.BubblePointRecord)
                    MyMatrix.BubblePointRecord = MyMatrix.BubblePoint;
                GameOver();
            }
        }
        #endregion
    }
}
