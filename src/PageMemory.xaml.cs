/*
 * A phone page with ten memory slots for saving text and loading one back as the shared user text.
 * The constructor calls MyMatrix.Restauration before reading MemoryText1 to MemoryText10 into the
 * radio button labels. Load copies the checked slot's label, or the text box if no slot is
 * checked, into UserText. It then calls Sauvegarde, clears three mode flags and goes back to the
 * main page. Save writes the text box into the checked slot and its label, then calls Sauvegarde.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.IO.IsolatedStorage;

namespace e_led_me
{
    public partial class Page5 : PhoneApplicationPage
    {
        public Page5()
        {
            InitializeComponent();
            // The text box shows the current UserText, read before Restauration runs.
            this.textBoxMemory.Text = MyMatrix.UserText;

            //On réouvre les fichiers de sauvegarde
            MyMatrix.Restauration();
            // The labels are read only after Restauration, so they show the slot values it leaves
            // in MyMatrix.
            this.radioButton1.Content = MyMatrix.MemoryText1;
            this.radioButton2.Content = MyMatrix.MemoryText2;
            this.radioButton3.Content = MyMatrix.MemoryText3;
            this.radioButton4.Content = MyMatrix.MemoryText4;
            this.radioButton5.Content = MyMatrix.MemoryText5;
            this.radioButton6.Content = MyMatrix.MemoryText6;
            this.radioButton7.Content = MyMatrix.MemoryText7;
            this.radioButton8.Content = MyMatrix.MemoryText8;
            this.radioButton9.Content = MyMatrix.MemoryText9;
            this.radioButton10.Content = MyMatrix.MemoryText10;

            // Only a LanguageVersion of 1 switches the title and buttons to French; any other
            // value keeps the labels from the page markup.
            if (MyMatrix.LanguageVersion == 1)
            {
                this.PageTitle.Text = "Mémoire" ;
                this.buttonLoadText.Content = "Charger";
                this.buttonSaveText.Content = "Sauver";
            }
        }

        //On charge l'enregistrement sélectionné
        private void buttonLoadText_Click(object sender, RoutedEventArgs e)
        {
            // If a checked slot's Content is null, ToString throws and the catch sets UserText to
            // an empty string.
            try
            {
                
                // Each check assigns in turn, so if several buttons were checked, the
                // highest-numbered slot would win.
                if (this.radioButton1.IsChecked == true) MyMatrix.UserText = this.radioButton1.Content.ToString();
                if (this.radioButton2.IsChecked == true) MyMatrix.UserText = this.radioButton2.Content.ToString();
                if (this.radioButton3.IsChecked == true) MyMatrix.UserText = this.radioButton3.Content.ToString();
                if (this.radioButton4.IsChecked == true) MyMatrix.UserText = this.radioButton4.Content.ToString();
                if (this.radioButton5.IsChecked == true) MyMatrix.UserText = this.radioButton5.Content.ToString();
                if (this.radioButton6.IsChecked == true) MyMatrix.UserText = this.radioButton6.Content.ToString();
                if (this.radioButton7.IsChecked == true) MyMatrix.UserText = this.radioButton7.Content.ToString();
                if (this.radioButton8.IsChecked == true) MyMatrix.UserText = this.radioButton8.Content.ToString();
                if (this.radioButton9.IsChecked == true) MyMatrix.UserText = this.radioButton9.Content.ToString();
                if (this.radioButton10.IsChecked == true) MyMatrix.UserText = this.radioButton10.Content.ToString();

                // IsChecked is a nullable bool, so a null state counts neither as checked nor as
                // false. If every button is unchecked, the typed text is loaded. Otherwise, with
                // no button true, UserText keeps its old value.
                if ((this.radioButton1.IsChecked == false) && (this.radioButton2.IsChecked == false) && (this.radioButton3.IsChecked == false) && (this.radioButton4.IsChecked == false) && (this.radioButton5.IsChecked == false) && (this.radioButton6.IsChecked == false) && (this.radioButton7.IsChecked == false) && (this.radioButton8.IsChecked == false) && (this.radioButton9.IsChecked == false) && (this.radioButton10.IsChecked == false)) MyMatrix.UserText = this.textBoxMemory.Text;
            }

            catch
            {
                // A failed load leaves UserText empty rather than half-set.
                MyMatrix.UserText = "";
            }

            finally
            {
                // The finally block runs whether or not the load threw, so saving, clearing the
                // three modes and navigating always happen.
                MyMatrix.Sauvegarde();
                MyMatrix.AsciiMode = false;
                MyMatrix.ClockMode = false;
                MyMatrix.AppsMode = false;
                NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            }
        }

        //On sauvegarde dans l'enregistrement sélectionné
        private void buttonSaveText_Click(object sender, RoutedEventArgs e)
        {
            // The chained assignment stores the text in the slot and on the label together, so a
            // later Load reads the new value without reopening the page.
            if (this.radioButton1.IsChecked == true)  this.radioButton1.Content = MyMatrix.MemoryText1 = this.textBoxMemory.Text;
            if (this.radioButton2.IsChecked == true) this.radioButton2.Content = MyMatrix.MemoryText2 = this.textBoxMemory.Text;
            if (this.radioButton3.IsChecked == true) this.radioButton3.Content = MyMatrix.MemoryText3 = this.textBoxMemory.Text;
            if (this.radioButton4.IsChecked == true) this.radioButton4.Content = MyMatrix.MemoryText4 = this.textBoxMemory.Text;
            if (this.radioButton5.IsChecked == true) this.radioButton5.Content = MyMatrix.MemoryText5 = this.textBoxMemory.Text;
            if (this.radioButton6.IsChecked == true) this.radioButton6.Content = MyMatrix.MemoryText6 = this.textBoxMemory.Text;
            if (this.radioButton7.IsChecked == true) this.radioButton7.Content = MyMatrix.MemoryText7 = this.textBoxMemory.Text;
            if (this.radioButton8.IsChecked == true) this.radioButton8.Content = MyMatrix.MemoryText8 = this.textBoxMemory.Text;
            if (this.radioButton9.IsChecked == true) this.radioButton9.Content = MyMatrix.MemoryText9 = this.textBoxMemory.Text;
            if (this.radioButton10.IsChecked == true) this.radioButton10.Content = MyMatrix.MemoryText10 = this.textBoxMemory.Text;

            // Sauvegarde runs even when no slot is checked and nothing changed.
            MyMatrix.Sauvegarde();
        }

    }
}
