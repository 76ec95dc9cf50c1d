/*
 * Page showing the version text from MyMatrix, with buttons that navigate back to MainPage.xaml,
 * reset and then call Sauvegarde on the records, open the store review screen, or prefill an
 * email.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;

namespace e_led_me
{
	public partial class Page2
	{
		public Page2()
		{
			this.InitializeComponent();
			textVersion.Text = MyMatrix.ProgrammVersion;
		}

		private void button1_Click(object sender, RoutedEventArgs e)
		{
			this.NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
		}

		private void button2_Click(object sender, RoutedEventArgs e)
		{
			MyMatrix.ResetRecords();
			// Sauvegarde runs after ResetRecords, so it works on the already reset state.
			MyMatrix.Sauvegarde();
		}

		private void button3_Click(object sender, RoutedEventArgs e)
		{
			var marketplaceReviewTask = new MarketplaceReviewTask();
			marketplaceReviewTask.Show();
		}

		private void button4_Click(object sender, RoutedEventArgs e)
		{
			var email = new EmailComposeTask();
			email.To = "contact@developer.example";
			email.Subject = "e-LeD Me";
			email.Show();
		}
	}
}
