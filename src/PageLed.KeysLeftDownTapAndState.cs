/*
 * Handles the left and down keys, screen taps, and saving Tetris state across navigation for
 * Page1. In apps mode each key first sets the MovingLed direction, then passes the press to
 * whichever game AppItem selects (3 Simon, 4 Pacman, 5 Mastermind, 7 Tetris, 9 score panel);
 * outside apps mode both keys toggle TimerLed. OnNavigatedFrom writes the Tetris fields into page
 * State and clears newPageInstance, and OnNavigatedTo reads them back only for a new instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Windows.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Phone.Tasks;
using System.Windows.Navigation;
using Microsoft.Phone.Shell;


namespace e_led_me
{
    public partial class Page1 : PhoneApplicationPage
    {
        private void buttonKeyLeft_Click(object sender, RoutedEventArgs e)
        {
            if (MyMatrix.AppsMode)
            {
                // A direction is never replaced by its opposite, so "right" cannot turn straight
                // to "left"; any other value, null included, becomes "left".
                if (MyMatrix.MovingLed != "right") MyMatrix.MovingLed = "left";
                // Simon takes a press only after its sequence has ended; the left key reports 2
                // and the down key 3 to UpdateSimonByUser.
                if (MyMatrix.AppItem == 3 && MyMatrix.SimonIsEndSequence)
                {
                    MyMatrix.SimonUserPress = 2;
                    UpdateSimonByUser();
                }
                if (MyMatrix.AppItem == 4)
                {
                    // Pacman only records the press here, with no call.
                    MyMatrix.PacmanUserPress = 2;
                }
                if (MyMatrix.AppItem == 5)
                {
                    // The cursor moves over positions 0 to 5 and wraps from 0 back to 5.
                    MyMatrix.MastermindCurrentLED--;
                    if (MyMatrix.MastermindCurrentLED < 0) MyMatrix.MastermindCurrentLED = 5;
                }
                if (MyMatrix.AppItem == 7)
                {
                    UserPushTetris();
                }
                if (MyMatrix.AppItem == 9)
                {
                    ScorePanelNextMatch();
                }
            }
            else
            {
                // Outside apps mode both keys act as a pause toggle for TimerLed.
                if (TimerLed.IsEnabled) TimerLed.Stop();
                else TimerLed.Start();
            }
        }

        private void buttonKeyDown_Click(object sender, RoutedEventArgs e)
        {
            if (MyMatrix.AppsMode)
            {
                // Same rule as the left key: "up" is never replaced by "down".
                if (MyMatrix.MovingLed != "up") MyMatrix.MovingLed = "down";
                if (MyMatrix.AppItem == 3 && MyMatrix.SimonIsEndSequence)
                {
                    MyMatrix.SimonUserPress = 3;
                    UpdateSimonByUser();
                }
                if (MyMatrix.AppItem == 4)
                {
                    MyMatrix.PacmanUserPress = 3;
                }
                if (MyMatrix.AppItem == 5)
                {
                    // Once the game is finished, the down key does nothing in Mastermind.
                    if (!MyMatrix.MastermindIsGameFinish)
                    {
                        MastermindVerification();
                        // Writes into row MastermindPoint (the number of guesses so far), at
                        // column 11 minus the cursor, the proposition value plus 4. For example,
                        // point 3, cursor 2 and value 1 give MatrixLed[3,9] = 5. The point then
                        // advances to the next row.
                        MyMatrix.MatrixLed[MyMatrix.MastermindPoint, 11 - MyMatrix.MastermindCurrentLED] = MyMatrix.MastermindUserProposition[MyMatrix.MastermindCurrentLED] + 4;
                        MyMatrix.MastermindPoint++;
                        // Indexes 6 to 11 and both position counters are zeroed before the next
                        // guess, while indexes 0 to 5, the cursor slots, keep their values.
                        MyMatrix.MastermindUserProposition[6] = 0;
                        MyMatrix.MastermindUserProposition[7] = 0;
                        MyMatrix.MastermindUserProposition[8] = 0;
                        MyMatrix.MastermindUserProposition[9] = 0;
                        MyMatrix.MastermindUserProposition[10] = 0;
                        MyMatrix.MastermindUserProposition[11] = 0;
                        MyMatrix.MastermindGoodPosition = 0;
                        MyMatrix.MastermindWrongPosition = 0;
                        RefreshScreen();
                }
        }
                if (MyMatrix.AppItem == 7)
                {
                    UserPushTetris();
                }
                if (MyMatrix.AppItem == 9)
                {
                    // In the score panel the down key adds one to the right-hand score and redraws
                    // it, while the left key moves to the next match instead.
                    MyMatrix.ScorePanelRight++;
                    ScorePanelUpdate();
                }
            }

            else
            {
                if (TimerLed.IsEnabled) TimerLed.Stop();
                else TimerLed.Start();
            }
        }

        private void PhoneApplicationPage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The position is taken relative to the whole page (null reference) and stored for
            // UserSelectedLED and UpdateBubble. Both run on every tap, whichever game is active.
            MyMatrix.TapX = e.GetPosition(null).X;
            MyMatrix.TapY = e.GetPosition(null).Y;
            UserSelectedLED();
            UpdateBubble();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Restores only when saved state exists and newPageInstance is set. A page kept alive
            // had the flag cleared by OnNavigatedFrom, and its MyMatrix values are left as they
            // are.
            if (this.State.ContainsKey("CurrentTetrisBlockColor") && newPageInstance)
            {
                // In Tetris the saved piece takes the place of the one the constructor drew.
                bool tetris = MyMatrix.AppsMode && MyMatrix.AppItem == 7;
                // Clearing before the fields are overwritten, then drawing and refreshing
                // afterwards, swaps the piece shown on screen. Other games get only the fields
                // restored.
                if (tetris) ClearTetris();
                MyMatrix.CurrentTetrisBlockColor = (int)State["CurrentTetrisBlockColor"];
                MyMatrix.CurrentTetrisBlockLine = (int)State["CurrentTetrisBlockLine"];
                MyMatrix.TetrisPoint = (int)State["TetrisPoint"];
                MyMatrix.TetrisSpeed = (int)State["TetrisSpeed"];
                MyMatrix.TetrisBlock1x = (int[])State["TetrisBlock1x"];
                MyMatrix.TetrisBlock1y = (int[])State["TetrisBlock1y"];
                MyMatrix.CurrentTetrisBlock = (int)State["CurrentTetrisBlock"];
                if (tetris)
                {
                    DisplayTetris();
                    RefreshScreen();
                }
            }
            base.OnNavigatedTo(e);

        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            // Clearing the flag marks this instance as holding live values, so OnNavigatedTo skips
            // the restore when the user comes back to it.
            newPageInstance = false;
            // These keys must match the ones read in OnNavigatedTo. Only this key is checked
            // there, so every other key is expected whenever this one exists.
            State["CurrentTetrisBlockColor"] = MyMatrix.CurrentTetrisBlockColor;
            State["CurrentTetrisBlockLine"] = MyMatrix.CurrentTetrisBlockLine;
            State["TetrisPoint"] = MyMatrix.TetrisPoint;
            State["TetrisSpeed"] = MyMatrix.TetrisSpeed;
            State["TetrisBlock1x"] = MyMatrix.TetrisBlock1x;
            State["TetrisBlock1y"] = MyMatrix.TetrisBlock1y;
            State["CurrentTetrisBlock"] = MyMatrix.CurrentTetrisBlock;
            base.OnNavigatedFrom(e);
        }
    }
}
