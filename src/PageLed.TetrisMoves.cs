/*
 * Moves the falling four-cell piece on the LED grid in response to one player input.
 * MyMatrix.MovingLed holds the requested direction and CurrentTetrisBlock picks the piece's shape
 * and orientation. TetrisBlock1x and TetrisBlock1y hold the first and second grid index of each of
 * the four cells, and MatrixLed is tested for 0 to find free cells. A "left" or "right" request
 * shifts every second index by one when a bound holds and chosen neighbouring cells are free.
 * "down" calls UpdateTetris repeatedly until the piece can drop no further, and "up" hands off to
 * RotationBlockTetris. Each call clears the piece first, then resets MovingLed to "stop" and
 * redraws through DisplayTetris and RefreshScreen.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Windows.Resources;

namespace e_led_me
{
    public partial class Page1 : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        /// <summary>
        /// Applies the move stored in MyMatrix.MovingLed to the current piece and redraws it. All
        /// of its state lives in MyMatrix, and cell i of the piece is (TetrisBlock1x[i],
        /// TetrisBlock1y[i]) for i from 0 to 3. Every path ends by setting MovingLed to "stop". A
        /// second call with no new input therefore moves nothing, but it still clears, beeps and
        /// redraws.
        /// </summary>
        void UserPushTetris()
        {
            // ClearTetris runs before any MatrixLed test, and DisplayTetris runs only at the end.
            // The collision checks below therefore read the grid in whatever state ClearTetris
            // leaves it, and moving this call after the switch would change what those checks see.
            ClearTetris();
            // This beep plays on every call, even when the requested move is refused or MovingLed
            // already holds "stop".
            PlaySound("TetrisBip.wav");

            //MOVER PIEZA
            switch (MyMatrix.CurrentTetrisBlock)
            {
                // Each case number stands for one shape and orientation and fixes which of the
                // four cells are tested. A value outside 0 to 18 matches no case, so sideways
                // input is ignored for it while "down", "up" and the redraw still run. In every
                // case "left" adds 1 to all four y values and "right" subtracts 1, so the piece
                // keeps its shape. MovingLed holds one string at a time, so at most one of the two
                // tests in a case can pass.
                case 0:
                    // A left move in case 0 needs y[1] below 11, so y[1] can reach 11 at most: 10
                    // becomes 11, and 11 is refused. It also needs the cells at y+1 beside cells 1
                    // and 3 to be 0. Because && evaluates left to right and stops at the first
                    // false term, the bound is checked before MatrixLed is indexed at y[1]+1.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[1] < 11 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        // All four y values are shifted together. Changing only some of them would
                        // split the piece across columns.
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // A right move needs y[0] above 0: a y[0] of 1 becomes 0, and a y[0] of 0 is
                    // refused. Only cells 0 and 2 are checked for a free cell at y-1. If this
                    // shape's cell order changes, the tested indices must change with it.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[0] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
                // In case 1 the left move checks all four cells at y+1 and takes its bound from
                // y[1] < 11. An occupied cell beside any part of the piece stops it.
                case 1: // blocateral vertical
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[1] < 11 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // The right move is split across two conditions: cells 0, 1 and 2 are tested
                    // here, and cell 3 in the nested test. The piece moves only when y[0] is above
                    // 0 and all four cells at y-1 are 0, which gives the same result as one
                    // combined condition.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[0] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] - 1] == 0)
                    {
                        if (MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] - 1] == 0)
                        {
                            MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                            MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                            MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                            MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                        }
                    }
                    break;
                case 2: // blocateral cacho izq
                    // Case 2 checks only cell 3 for a left move, with bound y[3] < 11. With a y[3]
                    // of 11 the piece stays put even if MatrixLed would be free further along.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[3] < 11 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // Only cell 0 is checked on the right side. For example, with y[0] at 4 and
                    // MatrixLed at cell 0's row and y 3 equal to 0, all four y values drop by 1
                    // and y[0] becomes 3.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[0] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
                case 3: // blocateral cacho der
                    // Case 3 takes its left bound from y[3] < 11 but checks cells 1 and 3 at y+1.
                    // Both checks must pass before any y value changes.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[3] < 11 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // A right move checks cells 0 and 2 at y-1 under the usual y[0] > 0 bound.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[0] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
                case 4:
                    // Case 4 takes its left bound from y[1] < 11 and checks cells 0, 1 and 3 at
                    // y+1.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[1] < 11 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // In this case the right bound comes from y[2]: a y[2] of 1 lets the piece
                    // move so that y[2] becomes 0, and a y[2] of 0 is refused. Cells 0, 2 and 3
                    // must each have a 0 at y-1.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[2] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
                    case 5:
                    // Case 5 bounds the left move by y[0] < 11 and checks cells 0 and 2 at y+1.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[0] < 11 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // The right bound comes from y[3] > 0, with cells 1 and 3 checked at y-1.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[3] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
                case 6: //blocateral arriba abajo
                    // In case 6 the left bound is y[1] < 10, one lower than in most cases, so y[1]
                    // can reach 10 at most: 9 becomes 10, and 10 is refused. Cells 0, 2 and 3 are
                    // checked at y+1.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[1] < 10 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // A right move in case 6 needs y[0] above 0 and free cells at y-1 beside cells
                    // 0, 1 and 3.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[0] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
                case 7: 
                    // Case 7 bounds the left move by y[3] < 11 and checks only cells 2 and 3 at
                    // y+1.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[3] < 11 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // A right move checks cells 0 and 2 at y-1, bounded by y[0] > 0.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[0] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
                case 8: // blocateral vertical sandio
                    // Case 8 takes its left bound from y[0] < 11 and checks cells 0, 1 and 3 at
                    // y+1.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[0] < 11 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // The right bound comes from y[2] > 0, and cells 0, 2 and 3 must be free at
                    // y-1.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[2] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
                case 9: // blocateral derecha
                    // Case 9 uses the tighter left bound y[1] < 10, so 9 is the largest y[1] that
                    // may still move. Only cells 2 and 3 are checked at y+1.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[1] < 10 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // A right move checks cell 3 and then cell 0 at y-1. The order of the && terms
                    // does not change the result, because both must be 0.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[0] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
                case 10: // blocateral izq
                    // Case 10 also bounds the left move by y[1] < 10 and checks cells 0, 2 and 3
                    // at y+1.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[1] < 10 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // A right move needs y[0] above 0 and free cells at y-1 beside cells 0, 1 and
                    // 3.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[0] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
                case 11:
                    // Case 11 bounds the left move by y[3] < 11 and checks cells 0 and 3 at y+1.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[3] < 11 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // A right move checks cells 0 and 1 at y-1 under y[0] > 0.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[0] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
                case 12:
                    // Case 12 bounds the left move by y[1] < 11 and checks cells 1, 2 and 3 at
                    // y+1. All three must be 0 for the shift to happen.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[1] < 11 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // A right move checks cells 0, 2 and 3 at y-1, bounded by y[0] > 0.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[0] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
                case 13:
                    // Case 13 takes its left bound from y[2] < 11 and checks cells 2 and 3 at y+1.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[2] < 11 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // A right move checks cells 3 and 0 at y-1 under y[0] > 0.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[0] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
                case 14:
                    // Case 14 bounds the left move by y[1] < 11 and checks cells 1, 2 and 3 at
                    // y+1.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[1] < 11 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // A right move checks cells 0, 2 and 3 at y-1 under y[0] > 0.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[0] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
                case 15:
                    // Case 15 bounds the left move by y[3] < 11 and checks cells 2 and 3 at y+1.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[3] < 11 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // A right move checks cells 0 and 3 at y-1 under y[0] > 0.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[0] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
                case 16:
                    // Case 16 uses the same bound and the same cells as case 12: y[1] < 11, with
                    // cells 1, 2 and 3 checked at y+1.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[1] < 11 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // The right test matches case 12's: y[0] > 0, with cells 0, 2 and 3 checked at
                    // y-1.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[0] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
                case 17:
                    // Case 17 repeats case 13's left test: y[2] < 11, with cells 2 and 3 checked
                    // at y+1.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[2] < 11 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // The right test matches case 13's: cells 3 and 0 are checked at y-1 under
                    // y[0] > 0.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[0] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
                case 18:
                    // Case 18 bounds the left move by y[3] < 11 and checks cells 0, 1 and 3 at
                    // y+1.
                    if (MyMatrix.MovingLed == "left" && MyMatrix.TetrisBlock1y[3] < 11 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] + 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3] + 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] + 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] + 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] + 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] + 1;
                    }
                    // A right move in case 18 checks cells 0, 1 and 2 at y-1 under y[0] > 0.
                    if (MyMatrix.MovingLed == "right" && MyMatrix.TetrisBlock1y[0] > 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] - 1] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2] - 1] == 0)
                    {
                        MyMatrix.TetrisBlock1y[0] = MyMatrix.TetrisBlock1y[0] - 1;
                        MyMatrix.TetrisBlock1y[1] = MyMatrix.TetrisBlock1y[1] - 1;
                        MyMatrix.TetrisBlock1y[2] = MyMatrix.TetrisBlock1y[2] - 1;
                        MyMatrix.TetrisBlock1y[3] = MyMatrix.TetrisBlock1y[3] - 1;
                    }
                    break;
            }

            //BAJAR PIEZA
            if (MyMatrix.MovingLed == "down")
            {
                // The drop loop continues only while none of the four cells has an x of 19. This
                // also stops the x+1 lookups on the next line from being made for a cell in row
                // 19. Each pass needs UpdateTetris to change the piece's x values: if they stayed
                // the same and the cells below stayed free, this condition and the next would keep
                // passing.
                while (MyMatrix.TetrisBlock1x[0] != 19 && MyMatrix.TetrisBlock1x[1] != 19 && MyMatrix.TetrisBlock1x[2] != 19 && MyMatrix.TetrisBlock1x[3] != 19)
                {
                    // All four cells must have a 0 directly below them, at x+1 with the same y.
                    // The first occupied cell below any of them triggers the break, and the piece
                    // stays where the previous pass left it.
                    if (MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0] + 1, MyMatrix.TetrisBlock1y[0]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1] + 1, MyMatrix.TetrisBlock1y[1]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2] + 1, MyMatrix.TetrisBlock1y[2]] == 0 && MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3] + 1, MyMatrix.TetrisBlock1y[3]] == 0)
                    {
                        UpdateTetris();
                    }
                    else
                        break;
                }
                // The drop sound plays once after the loop, however many passes ran, including
                // none.
                PlaySound("TetrisDown.wav");
            }

            //ROTAR PIEZA
            if (MyMatrix.MovingLed == "up")
            {
                // Rotation is handed off entirely, and this method makes no bound or collision
                // check for "up" itself.
                RotationBlockTetris();
            }

            // Resetting MovingLed to "stop" consumes the input. "stop" matches none of "left",
            // "right", "down" or "up", so a later call leaves the piece alone until MovingLed is
            // set again.
            MyMatrix.MovingLed = "stop";
            // The piece is drawn from its updated cells before the screen is refreshed. This
            // happens on every path, including refused moves, so the piece reappears after
            // ClearTetris.
            DisplayTetris();
            RefreshScreen();
        }
    }
}
