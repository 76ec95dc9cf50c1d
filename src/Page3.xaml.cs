/*
 * Shows the program version from MyMatrix and offers four buttons: back to the main page, a reset
 * of the records, a store review prompt and a pre-filled e-mail.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Tasks;
using Microsoft.Phone.Controls;
using System.IO.IsolatedStorage;
using System.Windows.Markup;
using System.Windows.Resources;

namespace e_led_me
{
    public partial class Page3 : PhoneApplicationPage
    {
        // Constructor
        public Page3()
        {
            InitializeComponent();
            textVersion.Text = MyMatrix.ProgrammVersion;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Sauvegarde is called right after the reset, so whatever it stores reflects the
            // cleared records and not the old ones.
            MyMatrix.ResetRecords();
            MyMatrix.Sauvegarde();
        }
        private void button3_Click(object sender, RoutedEventArgs e)
        {
            MarketplaceReviewTask markEvaluer = new MarketplaceReviewTask();
            markEvaluer.Show();
        }

        private void button4_Click(object sender, RoutedEventArgs e)
        {
            // The launcher task only opens the mail composer with the recipient and subject filled
            // in; nothing is sent until the user acts.
            EmailComposeTask email = new EmailComposeTask();
            email.To = "contact@mailbox.example";
            email.Subject= "e-LeD Me";
            email.Show();

        }
    }
}
