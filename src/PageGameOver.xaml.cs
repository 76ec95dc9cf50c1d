/*
 * Shows the score and best score of the game that just ended, picked by MyMatrix.AppItem, with the
 * labels switched to French when LanguageVersion is 1, then calls Sauvegarde. The menu button and
 * the back key both lead to MainPage. The replay button goes either through TrailerPage or
 * straight to PageLed, depending on the trial state held in MyMatrix.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using System.IO.IsolatedStorage;

namespace e_led_me
{
    public partial class PageGameOver : PhoneApplicationPage
    {
        // Constructor
        public PageGameOver()
        {
            InitializeComponent();

            // English or French version
            if (MyMatrix.LanguageVersion == 1)
            {
                textBlockYourScore.Text = "Votre score :";
                textBlockYourRecord.Text = "Votre record :";
                buttonReplay.Content = "Rejouer";
                buttonMainMenu.Content = "Menu Principal";
            }

            // Display actual score and Pointrecord in function off game type.
            switch (MyMatrix.AppItem)
            {
                case 1:
                    textBlockScore.Text = MyMatrix.SnakePoint.ToString();
                    textBlockPointRecord.Text = MyMatrix.SnakePointRecord.ToString();
                    break;

                case 2:
                    textBlockScore.Text = MyMatrix.SpacePoint.ToString();
                    textBlockPointRecord.Text = MyMatrix.SpacePointRecord.ToString();
                    break;

                case 3:
                    // Simon values are shown one lower than stored, so a stored SimonPoint of 5
                    // displays as 4; the record gets the same offset.
                    textBlockScore.Text = (MyMatrix.SimonPoint - 1).ToString();
                    textBlockPointRecord.Text = (MyMatrix.SimonPointRecord - 1).ToString();
                    break;

                case 4:
                    textBlockScore.Text = MyMatrix.PacmanPoint.ToString();
                    textBlockPointRecord.Text = MyMatrix.PacmanPointRecord.ToString();
                    break;

                case 5:
                    textBlockScore.Text = MyMatrix.MastermindPoint.ToString();
                    textBlockPointRecord.Text = MyMatrix.MastermindPointRecord.ToString();
                    break;

                case 6:
                    textBlockScore.Text = MyMatrix.BubblePoint.ToString();
                    textBlockPointRecord.Text = MyMatrix.BubblePointRecord.ToString();
                    break;

                case 7:
                    textBlockScore.Text = MyMatrix.TetrisPoint.ToString();
                    textBlockPointRecord.Text = MyMatrix.TetrisPointRecord.ToString();
                    break;
            }
            // Sauvegarde runs each time the page is constructed, after the scores are on screen.
            MyMatrix.Sauvegarde();
        }

        private void buttonMainMenu_Click(object sender, RoutedEventArgs e)
        {
            // Any value other than 30 makes a later replay check send an evaluation user through
            // TrailerPage again. TrailerPage also counts down from this value, so the wait starts
            // at 29.
            MyMatrix.TrailerCount = 29;
            NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }

        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops the default back-stack navigation; MainPage is opened instead.
            e.Cancel = true;
            NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }

        private void buttonReplay_Click(object sender, RoutedEventArgs e)
        {
            //Lancement du jeu, La jeu commence a la page 2. En fonction du choix de l'utilisateur, le programme ira a la page correspondante.
            if (MyMatrix.AppsMode && MyMatrix.TrailerCount != 30 && MyMatrix.IsEvaluationProgramm) NavigationService.Navigate(new Uri("/TrailerPage.xaml", UriKind.Relative));
            else NavigationService.Navigate(new Uri("/PageLed.xaml", UriKind.Relative));
        }
    }
}
