/*
 * Runs a trial countdown before a game starts. It restores saved data, shows TrailerCount and
 * takes one off each second. At zero it resets the count to 30 and opens PageLed. The back key
 * stops the timer and goes to MainPage, and the buy button opens the application's store detail
 * page.
 */
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Threading;

namespace e_led_me
{
    public partial class TrailerPage : PhoneApplicationPage
    {
        DispatcherTimer TimerTrailer = new DispatcherTimer();

        public TrailerPage()
        {
            InitializeComponent();
            // Restauration is called before LanguageVersion, FreeModeVersion and TrailerCount are
            // read below.
            MyMatrix.Restauration();
            if (MyMatrix.LanguageVersion == 1)
            {
                buttonBuyFullVersion.Content = "Pas d'attente? Version complète";
                textBlock1.Text = "Version d'essai, merci de patienter :";
                textBlock3.Text = "secondes";
            }
            // A nonzero FreeModeVersion replaces the first line with English text, even after the
            // French text above was set.
            if (MyMatrix.FreeModeVersion != 0) textBlock1.Text = "LITE version, please wait :";
            TimerTrailer = new DispatcherTimer();
            TimerTrailer.Interval = TimeSpan.FromSeconds(1);
            TimerTrailer.Tick += new EventHandler(TrailerPage_Tick);
            TimerTrailer.Start();
            textBlock2.Text=MyMatrix.TrailerCount.ToString();
        }

        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            // The timer is stopped before leaving, so no later tick navigates to PageLed from a
            // page no longer shown.
            TimerTrailer.Stop();
            e.Cancel = true;
            NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }

        private void TrailerPage_Tick(object sender, EventArgs e)
        {
            MyMatrix.TrailerCount--;
            textBlock2.Text = MyMatrix.TrailerCount.ToString();
            // Using <= also ends a countdown that began at zero or below; for example, a
            // TrailerCount of 0 becomes -1 on the first tick. Resetting the count to 30 makes the
            // replay check on the game-over page skip the trailer next time.
            if (MyMatrix.TrailerCount <= 0)
            {
                TimerTrailer.Stop();
                MyMatrix.TrailerCount = 30;
                NavigationService.Navigate(new Uri("/PageLed.xaml", UriKind.Relative));
            }
        }

        private void buttonBuyFullVersion_Click(object sender, RoutedEventArgs e)
        {
            MarketplaceDetailTask markConsulter = new MarketplaceDetailTask();
            markConsulter.ContentIdentifier
            = "00000000-0000-0000-0000-000000000000";
            markConsulter.ContentType
                = MarketplaceContentType.Applications;
            markConsulter.Show();
        }
    }
}
