/*
 * Members of Page1 that paint a 20-by-12 grid of LED shapes, show a status line, turn taps into
 * grid cells and handle the Up and Right buttons, the back key and game over. Shared game state
 * lives in MyMatrix: AppsMode picks between a game and a plain display, AppItem picks which game
 * reacts to a key, and MovingLed carries the current direction. In display mode either button just
 * pauses or resumes TimerLed. GameOver and the back key both stop timers before the page is left.
 */
using System;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace e_led_me
{
  public partial class Page1 : PhoneApplicationPage
  {
    /// <summary>
    /// Gives the same brush object to every one of the 240 shapes, so the whole grid is repainted
    /// in one pass; no per-cell state is read.
    /// </summary>
    private void ColorLed(RadialGradientBrush color)
    {
      LED1_1.Fill = color; LED1_2.Fill = color; LED1_3.Fill = color; LED1_4.Fill = color; LED1_5.Fill = color; LED1_6.Fill = color; LED1_7.Fill = color; LED1_8.Fill = color; LED1_9.Fill = color; LED1_10.Fill = color; LED1_11.Fill = color; LED1_12.Fill = color;
      LED2_1.Fill = color; LED2_2.Fill = color; LED2_3.Fill = color; LED2_4.Fill = color; LED2_5.Fill = color; LED2_6.Fill = color; LED2_7.Fill = color; LED2_8.Fill = color; LED2_9.Fill = color; LED2_10.Fill = color; LED2_11.Fill = color; LED2_12.Fill = color;
      LED3_1.Fill = color; LED3_2.Fill = color; LED3_3.Fill = color; LED3_4.Fill = color; LED3_5.Fill = color; LED3_6.Fill = color; LED3_7.Fill = color; LED3_8.Fill = color; LED3_9.Fill = color; LED3_10.Fill = color; LED3_11.Fill = color; LED3_12.Fill = color;
      LED4_1.Fill = color; LED4_2.Fill = color; LED4_3.Fill = color; LED4_4.Fill = color; LED4_5.Fill = color; LED4_6.Fill = color; LED4_7.Fill = color; LED4_8.Fill = color; LED4_9.Fill = color; LED4_10.Fill = color; LED4_11.Fill = color; LED4_12.Fill = color;
      LED5_1.Fill = color; LED5_2.Fill = color; LED5_3.Fill = color; LED5_4.Fill = color; LED5_5.Fill = color; LED5_6.Fill = color; LED5_7.Fill = color; LED5_8.Fill = color; LED5_9.Fill = color; LED5_10.Fill = color; LED5_11.Fill = color; LED5_12.Fill = color;
      LED6_1.Fill = color; LED6_2.Fill = color; LED6_3.Fill = color; LED6_4.Fill = color; LED6_5.Fill = color; LED6_6.Fill = color; LED6_7.Fill = color; LED6_8.Fill = color; LED6_9.Fill = color; LED6_10.Fill = color; LED6_11.Fill = color; LED6_12.Fill = color;
      LED7_1.Fill = color; LED7_2.Fill = color; LED7_3.Fill = color; LED7_4.Fill = color; LED7_5.Fill = color; LED7_6.Fill = color; LED7_7.Fill = color; LED7_8.Fill = color; LED7_9.Fill = color; LED7_10.Fill = color; LED7_11.Fill = color; LED7_12.Fill = color;
      LED8_1.Fill = color; LED8_2.Fill = color; LED8_3.Fill = color; LED8_4.Fill = color; LED8_5.Fill = color; LED8_6.Fill = color; LED8_7.Fill = color; LED8_8.Fill = color; LED8_9.Fill = color; LED8_10.Fill = color; LED8_11.Fill = color; LED8_12.Fill = color;
      LED9_1.Fill = color; LED9_2.Fill = color; LED9_3.Fill = color; LED9_4.Fill = color; LED9_5.Fill = color; LED9_6.Fill = color; LED9_7.Fill = color; LED9_8.Fill = color; LED9_9.Fill = color; LED9_10.Fill = color; LED9_11.Fill = color; LED9_12.Fill = color;
      LED10_1.Fill = color; LED10_2.Fill = color; LED10_3.Fill = color; LED10_4.Fill = color; LED10_5.Fill = color; LED10_6.Fill = color; LED10_7.Fill = color; LED10_8.Fill = color; LED10_9.Fill = color; LED10_10.Fill = color; LED10_11.Fill = color; LED10_12.Fill = color;
      LED11_1.Fill = color; LED11_2.Fill = color; LED11_3.Fill = color; LED11_4.Fill = color; LED11_5.Fill = color; LED11_6.Fill = color; LED11_7.Fill = color; LED11_8.Fill = color; LED11_9.Fill = color; LED11_10.Fill = color; LED11_11.Fill = color; LED11_12.Fill = color;
      LED12_1.Fill = color; LED12_2.Fill = color; LED12_3.Fill = color; LED12_4.Fill = color; LED12_5.Fill = color; LED12_6.Fill = color; LED12_7.Fill = color; LED12_8.Fill = color; LED12_9.Fill = color; LED12_10.Fill = color; LED12_11.Fill = color; LED12_12.Fill = color;
      LED13_1.Fill = color; LED13_2.Fill = color; LED13_3.Fill = color; LED13_4.Fill = color; LED13_5.Fill = color; LED13_6.Fill = color; LED13_7.Fill = color; LED13_8.Fill = color; LED13_9.Fill = color; LED13_10.Fill = color; LED13_11.Fill = color; LED13_12.Fill = color;
      LED14_1.Fill = color; LED14_2.Fill = color; LED14_3.Fill = color; LED14_4.Fill = color; LED14_5.Fill = color; LED14_6.Fill = color; LED14_7.Fill = color; LED14_8.Fill = color; LED14_9.Fill = color; LED14_10.Fill = color; LED14_11.Fill = color; LED14_12.Fill = color;
      LED15_1.Fill = color; LED15_2.Fill = color; LED15_3.Fill = color; LED15_4.Fill = color; LED15_5.Fill = color; LED15_6.Fill = color; LED15_7.Fill = color; LED15_8.Fill = color; LED15_9.Fill = color; LED15_10.Fill = color; LED15_11.Fill = color; LED15_12.Fill = color;
      LED16_1.Fill = color; LED16_2.Fill = color; LED16_3.Fill = color; LED16_4.Fill = color; LED16_5.Fill = color; LED16_6.Fill = color; LED16_7.Fill = color; LED16_8.Fill = color; LED16_9.Fill = color; LED16_10.Fill = color; LED16_11.Fill = color; LED16_12.Fill = color;
      LED17_1.Fill = color; LED17_2.Fill = color; LED17_3.Fill = color; LED17_4.Fill = color; LED17_5.Fill = color; LED17_6.Fill = color; LED17_7.Fill = color; LED17_8.Fill = color; LED17_9.Fill = color; LED17_10.Fill = color; LED17_11.Fill = color; LED17_12.Fill = color;
      LED18_1.Fill = color; LED18_2.Fill = color; LED18_3.Fill = color; LED18_4.Fill = color; LED18_5.Fill = color; LED18_6.Fill = color; LED18_7.Fill = color; LED18_8.Fill = color; LED18_9.Fill = color; LED18_10.Fill = color; LED18_11.Fill = color; LED18_12.Fill = color;
      LED19_1.Fill = color; LED19_2.Fill = color; LED19_3.Fill = color; LED19_4.Fill = color; LED19_5.Fill = color; LED19_6.Fill = color; LED19_7.Fill = color; LED19_8.Fill = color; LED19_9.Fill = color; LED19_10.Fill = color; LED19_11.Fill = color; LED19_12.Fill = color;
      LED20_1.Fill = color; LED20_2.Fill = color; LED20_3.Fill = color; LED20_4.Fill = color; LED20_5.Fill = color; LED20_6.Fill = color; LED20_7.Fill = color; LED20_8.Fill = color; LED20_9.Fill = color; LED20_10.Fill = color; LED20_11.Fill = color; LED20_12.Fill = color;
    }
    #region Game over
    private void GameOver()
    {
      PlaySound("GameOver1.wav");
      VibrateOn(70);
      // TimerLed is stopped before navigating so its tick handler stops firing while the game-over
      // page is shown.
      TimerLed.Stop();
      NavigationService.Navigate(new System.Uri("/PageGameOver.xaml", UriKind.Relative));
    }
    #endregion
    # region Multifunction display
    /// <summary>
    /// Builds the status line as text followed by score, adding the record only in apps mode, e.g.
    /// "Score : ", "12", 30 gives "Score : 12 - Record : 30". The text colour follows the LED
    /// colour index 0 to 5; any other index leaves the previous foreground unchanged.
    /// </summary>
    private void MultifunctionDisplay(string text, string score, int record)
    {
      DateBlock.Text = text + score;
      if (MyMatrix.AppsMode)
      {
        DateBlock.Text += " - Record : " + record.ToString();
      }
      switch (MyMatrix.ColorLed)
      {
        case 0:
          DateBlock.Foreground = new SolidColorBrush(Colors.Red); break;
        case 1:
          DateBlock.Foreground = new SolidColorBrush(Colors.Blue); break;
        case 2:
          DateBlock.Foreground = new SolidColorBrush(Colors.Green); break;
        case 3:
          DateBlock.Foreground = new SolidColorBrush(Colors.Yellow); break;
        case 4:
          DateBlock.Foreground = new SolidColorBrush(Colors.Magenta); break;
        case 5:
          DateBlock.Foreground = new SolidColorBrush(Colors.Cyan); break;
      }
    }
    #endregion
    # region Initialise LED's matrix
    /// <summary>
    /// The first index runs to WidthMatrix and the second to HeightMatrix, so MatrixLed must be at
    /// least that large in that order.
    /// </summary>
    private void InitMatrix()
    {
      for (int y = 0; y < MyMatrix.WidthMatrix; y++)
      { for (int x = 0; x < MyMatrix.HeightMatrix; x++) MyMatrix.MatrixLed[y, x] = 0; }
    }
    #endregion
    #region User selected LED
    /// <summary>
    /// Maps a tap onto 40-pixel cells: i counts columns along TapX, j counts rows along TapY. For
    /// TapX 85 and TapY 130, i is 2 and j is 3, giving SelectedLEDX 3 and SelectedLEDY 11 - 2 = 9.
    /// The bounds are strict, so a tap exactly on a multiple of 40 or outside the grid matches no
    /// cell and keeps the previous selection.
    /// </summary>
    private void UserSelectedLED()
    {
      for (int i = 0; i < MyMatrix.HeightMatrix; i++)
      {
        for (int j = 0; j < MyMatrix.WidthMatrix; j++)
        {
          if ((MyMatrix.TapX > 40 * (i + 0) && MyMatrix.TapX < 40 * (1 + i) && (MyMatrix.TapY > 40 * (j + 0) && MyMatrix.TapY < 40 * (1 + j))))
          { MyMatrix.SelectedLEDX = j; MyMatrix.SelectedLEDY = 11 - i; }
        }
      }
    }
    #endregion
    #region Go back key
    /// <summary>
    /// Stops both timers and clears the three text indices before Restauration runs; e.Cancel is
    /// not set, so the back navigation still goes ahead.
    /// </summary>
    private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
    {
      TimerLed.Stop();
      TimerParty.Stop();
      MyMatrix.LetterIndex = 0; MyMatrix.UserTextIndex = 0; MyMatrix.AsciiIndex = 0;
      MyMatrix.Restauration();
    }
    #endregion
    #region User push
    private void buttonKeyUp_Click(object sender, RoutedEventArgs e)
    {
      // The AppItem checks are separate ifs, but since AppItem holds one value, at most one game
      // branch runs per press; the MovingLed update below runs for every game.
      if (MyMatrix.AppsMode)
      {
        // Refuses to turn straight from "down" to "up", so a press cannot reverse the current
        // direction.
        if (MyMatrix.MovingLed != "down") MyMatrix.MovingLed = "up"; 
        // Simon only takes input once its sequence has been shown; Up is reported as press code 0.
        if (MyMatrix.AppItem == 3 && MyMatrix.SimonIsEndSequence)
        { MyMatrix.SimonUserPress = 0; UpdateSimonByUser(); }
        if (MyMatrix.AppItem == 4)
        { MyMatrix.PacmanUserPress = 0; } 
        if (MyMatrix.AppItem == 5)
        {
          // Cycles the colour of the selected Mastermind slot through 0 to 5, so 5 plus one wraps
          // back to 0.
          MyMatrix.MastermindUserProposition[MyMatrix.MastermindCurrentLED]++;
          if (MyMatrix.MastermindUserProposition[MyMatrix.MastermindCurrentLED] > 5)
            MyMatrix.MastermindUserProposition[MyMatrix.MastermindCurrentLED] = 0;
        }
        // Tetris sets "up" unconditionally, overriding the reversal guard above, before handling
        // the push.
        if (MyMatrix.AppItem == 7)
        { MyMatrix.MovingLed = "up"; UserPushTetris(); }
        // Adds one to the left score and redraws the panel right away.
        if (MyMatrix.AppItem == 9)
        { MyMatrix.ScorePanelLeft++; ScorePanelUpdate();}
      }
      else
      {
        // Outside apps mode the key is a pause and resume toggle for the display timer.
        if (TimerLed.IsEnabled) TimerLed.Stop(); else TimerLed.Start();
      }
    }

    private void buttonKeyRight_Click(object sender, RoutedEventArgs e)
    {
      if (MyMatrix.AppsMode)
      {
        // Refuses to turn straight from "left" to "right", keeping the same reversal rule as Up.
        if (MyMatrix.MovingLed != "left") MyMatrix.MovingLed = "right";
        // Right is reported to Simon as press code 1, used only after the sequence has ended.
        if (MyMatrix.AppItem == 3 && MyMatrix.SimonIsEndSequence)
        { MyMatrix.SimonUserPress = 1; UpdateSimonByUser(); }
        if (MyMatrix.AppItem == 4) 
        { MyMatrix.PacmanUserPress = 1; }
        if (MyMatrix.AppItem == 5)
        {
          // Moves the Mastermind cursor across six slots, wrapping from 5 back to 0.
          MyMatrix.MastermindCurrentLED++;
          if (MyMatrix.MastermindCurrentLED > 5) MyMatrix.MastermindCurrentLED = 0;
        }
        // Unlike Up, Tetris here does not set MovingLed itself, so UserPushTetris sees the value
        // left by the guarded update above.
        if (MyMatrix.AppItem == 7)
        { UserPushTetris();}
    }
      else
      {
        // Same pause and resume toggle as the Up key when no game is active.
        if (TimerLed.IsEnabled) TimerLed.Stop(); else TimerLed.Start();
      }
    }
    #endregion
  }
}
