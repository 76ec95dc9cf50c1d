/*
 * Drives the main settings page of a scrolling LED message app: the constructor copies state from
 * the static MyMatrix object into the page's controls, and the event handlers write each user
 * change back into MyMatrix. Three mode check boxes (clock, ASCII art, apps) are kept mutually
 * exclusive by their Checked handlers, which uncheck the other two, while each Unchecked handler
 * clears its own flag and re-enables the text controls. One check box, invertmode, serves two
 * settings: sound effects while apps mode is on, LED inversion otherwise. Start, memory and info
 * buttons store the typed text in MyMatrix before navigating to other pages, and start and memory
 * also call Sauvegarde.
 */
using System;
using Microsoft.Phone.Marketplace;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;

namespace e_led_me
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructeur
        public MainPage()
        {
            // Named controls only exist after InitializeComponent, so this must run before any of
            // them is read or set below.
            InitializeComponent();
            // IsTrial on this object tells whether the app runs under a trial licence; the result
            // becomes the evaluation flag below.
            LicenseInformation licenses = new LicenseInformation();

            // language version 0=en 1=fr
            MyMatrix.LanguageVersion = 0;

            // Evaluation version or full version
            MyMatrix.IsEvaluationProgramm = licenses.IsTrial();

            // Current programm version
            MyMatrix.ProgrammVersion = "Version 2.0";

            // No free mode version 0=pro&lite
            MyMatrix.FreeModeVersion = 0;

            // With French selected, only the buy button's label changes here; the other French
            // labels are set further down.
            if (MyMatrix.LanguageVersion == 1)
            {
                buttonBuyFullVersion.Content = "Version complète";
            }

            // A full licence in the normal build has nothing to buy, so the button is disabled and
            // left without text.
            if ((MyMatrix.IsEvaluationProgramm == false) && (MyMatrix.FreeModeVersion == 0))
            {
                buttonBuyFullVersion.IsEnabled = false;
                buttonBuyFullVersion.Content = "";
            }

            // Restauration runs after the language, licence and mode fields are set and before any
            // control is filled, so everything read from MyMatrix from here on reflects what it
            // leaves there.
            MyMatrix.Restauration();

            // Value 0 only adjusts the title size; every other listed value forces a single-game
            // build: red LEDs, evaluation mode, apps mode checked and locked, the colour, ASCII
            // and clock options disabled, a game title and a fixed AppItem. For example value 5
            // gives title size 60 and AppItem 5.
            switch (MyMatrix.FreeModeVersion)
            {
                case 0:
                    PageTitle.FontSize = 70;
                    break;

                case 1:
                    // ColorLed is forced to 0 here so the colour switch below checks the red
                    // button, matching the only colour left usable.
                    MyMatrix.ColorLed = 0;
                    MyMatrix.IsEvaluationProgramm = true;
                    colorblue.IsEnabled = false;
                    colorcyan.IsEnabled = false;
                    colorgreen.IsEnabled = false;
                    colorred.IsEnabled = false;
                    coloryellow.IsEnabled = false;
                    colormagenta.IsEnabled = false;
                    // Setting IsChecked raises the control's Checked event, so appsmode_Checked
                    // runs and turns AppsMode on in MyMatrix before the control is disabled.
                    appsmode.IsChecked = true;
                    appsmode.IsEnabled = false;
                    listBoxLedApps.IsEnabled = false;
                    asciimode.IsEnabled = false;
                    listBoxAsciiArt.IsEnabled = false;
                    clockmode.IsEnabled = false;
                    PageTitle.FontSize = 70;
                    PageTitle.Text = "e-Snake LITE";
                    MyMatrix.AppItem = 1;
                    break;

                case 3:
                    MyMatrix.ColorLed = 0;
                    MyMatrix.IsEvaluationProgramm = true;
                    colorblue.IsEnabled = false;
                    colorcyan.IsEnabled = false;
                    colorgreen.IsEnabled = false;
                    colorred.IsEnabled = false;
                    coloryellow.IsEnabled = false;
                    colormagenta.IsEnabled = false;
                    appsmode.IsChecked = true;
                    appsmode.IsEnabled = false;
                    listBoxLedApps.IsEnabled = false;
                    asciimode.IsEnabled = false;
                    listBoxAsciiArt.IsEnabled = false;
                    clockmode.IsEnabled = false;
                    PageTitle.FontSize = 70;
                    PageTitle.Text = "e-Simon LITE";
                    MyMatrix.AppItem = 3;
                    break;

                case 4:
                    MyMatrix.ColorLed = 0;
                    MyMatrix.IsEvaluationProgramm = true;
                    colorblue.IsEnabled = false;
                    colorcyan.IsEnabled = false;
                    colorgreen.IsEnabled = false;
                    colorred.IsEnabled = false;
                    coloryellow.IsEnabled = false;
                    colormagenta.IsEnabled = false;
                    appsmode.IsChecked = true;
                    appsmode.IsEnabled = false;
                    listBoxLedApps.IsEnabled = false;
                    asciimode.IsEnabled = false;
                    listBoxAsciiArt.IsEnabled = false;
                    clockmode.IsEnabled = false;
                    PageTitle.FontSize = 70;
                    PageTitle.Text = "e-Pacman LITE";
                    MyMatrix.AppItem = 4;
                    break;

                case 5:
                    MyMatrix.ColorLed = 0;
                    MyMatrix.IsEvaluationProgramm = true;
                    colorblue.IsEnabled = false;
                    colorcyan.IsEnabled = false;
                    colorgreen.IsEnabled = false;
                    colorred.IsEnabled = false;
                    coloryellow.IsEnabled = false;
                    colormagenta.IsEnabled = false;
                    appsmode.IsChecked = true;
                    appsmode.IsEnabled = false;
                    listBoxLedApps.IsEnabled = false;
                    asciimode.IsEnabled = false;
                    listBoxAsciiArt.IsEnabled = false;
                    clockmode.IsEnabled = false;
                    // Longer game titles get a smaller font: 60 here, 50 for the BubbleBuster
                    // title, 70 for the others.
                    PageTitle.FontSize = 60;
                    PageTitle.Text = "e-Mastermind LITE";
                    MyMatrix.AppItem = 5;
                    break;

                case 6:
                    MyMatrix.ColorLed = 0;
                    MyMatrix.IsEvaluationProgramm = true;
                    colorblue.IsEnabled = false;
                    colorcyan.IsEnabled = false;
                    colorgreen.IsEnabled = false;
                    colorred.IsEnabled = false;
                    coloryellow.IsEnabled = false;
                    colormagenta.IsEnabled = false;
                    appsmode.IsChecked = true;
                    appsmode.IsEnabled = false;
                    listBoxLedApps.IsEnabled = false;
                    asciimode.IsEnabled = false;
                    listBoxAsciiArt.IsEnabled = false;
                    clockmode.IsEnabled = false;
                    PageTitle.FontSize = 50;
                    PageTitle.Text = "e-BubbleBuster LITE";
                    MyMatrix.AppItem = 6;
                    break;

                case 7:
                    MyMatrix.ColorLed = 0;
                    MyMatrix.IsEvaluationProgramm = true;
                    colorblue.IsEnabled = false;
                    colorcyan.IsEnabled = false;
                    colorgreen.IsEnabled = false;
                    colorred.IsEnabled = false;
                    coloryellow.IsEnabled = false;
                    colormagenta.IsEnabled = false;
                    appsmode.IsChecked = true;
                    appsmode.IsEnabled = false;
                    listBoxLedApps.IsEnabled = false;
                    asciimode.IsEnabled = false;
                    listBoxAsciiArt.IsEnabled = false;
                    clockmode.IsEnabled = false;
                    PageTitle.FontSize = 70;
                    PageTitle.Text = "e-Tetris LITE";
                    MyMatrix.AppItem = 7;
                    break;


            }


            // Text and speed come from MyMatrix after Restauration, so the page shows the last
            // saved message and scrolling speed.
            textmessage.Text = MyMatrix.UserText;
            speedslider.Value = MyMatrix.SpeedText;
            
            // The ASCII art selection is restored only when ASCII mode is on; changing
            // SelectedIndex raises listBoxAsciiArt_SelectionChanged, which also checks asciimode
            // and unchecks clock mode.
            if (MyMatrix.AsciiMode == true)
                listBoxAsciiArt.SelectedIndex = MyMatrix.AsciiItem;

            if (MyMatrix.WallpaperOn == false)
                checkBoxWallpaper.IsChecked = false;
            else
                checkBoxWallpaper.IsChecked = true;

            LoopMode.IsChecked = MyMatrix.LoopMode;


            // Reverse of the colour handlers: 0 red, 1 blue, 2 green, 3 yellow, 4 magenta, 5 cyan;
            // any other value leaves no colour button checked.
            switch (MyMatrix.ColorLed)
            {
                case 0:
                    colorred.IsChecked = true;
                    break;

                case 1:
                    colorblue.IsChecked = true;
                    break;

                case 2:
                    colorgreen.IsChecked = true;
                    break;

                case 3:
                    coloryellow.IsChecked = true;
                    break;

                case 4:
                    colormagenta.IsChecked = true;
                    break;

                case 5:
                    colorcyan.IsChecked = true;
                    break;
            }


            // Clock is checked before ASCII, so if both flags are set, asciimode_Checked then
            // unchecks clock mode and clockmode_Unchecked clears ClockMode, leaving ASCII mode
            // active.
            if (MyMatrix.ClockMode == true)
            {
                clockmode.IsChecked = true;
            }

            if (MyMatrix.AsciiMode == true)
            {
                asciimode.IsChecked = true;
            }

            // Only French gets new labels here; the English texts are those already on the
            // controls.
            if (MyMatrix.LanguageVersion == 1)
            {
                textBlock1.Text = "Message e-Led";
                textBlock2.Text = "Vitesse de défilement";
                textBlock3.Text = "Couleur des LED";
                textBlock6.Text = "Boucle";
                textBlock9.Text = "LED Inversées";
                textBlock10.Text = "Horloge";
                BlockHelp.Text = "Besoin d'aide???";
                buttonMemory.Content = "Mémoire";
                buttonClearText.Content = "Effacer";
                textBlock7.Text = "Fond d'écran";
                textBlock8.Text = "Désactiver veille";
            }

            // In apps mode the invertmode check box is relabelled and shows SoundEffects instead
            // of InvertMode; the listbox selection is restored first, and its SelectionChanged
            // handler keeps appsmode checked.
            if (MyMatrix.AppsMode == true)
            {
                listBoxLedApps.SelectedIndex = MyMatrix.AppItem;

                if (MyMatrix.LanguageVersion == 0)
                    textBlock9.Text = "音效           ";
                else
                    textBlock9.Text = "Effets sonores";

                // Checking or unchecking invertmode runs its handlers, which with AppsMode true
                // write the same value back into SoundEffects.
                if (MyMatrix.SoundEffects == true)
                    invertmode.IsChecked = true;
                else
                    invertmode.IsChecked = false;
            }
            else
            {
                // Outside apps mode the box is only ever checked here; a false InvertMode leaves
                // it at its initial state.
                if (MyMatrix.InvertMode == true)
                    invertmode.IsChecked = true;
            }
        }

        /// <summary>
        /// Checking clock mode unchecks the other two modes, and their Unchecked handlers clear
        /// AppsMode or AsciiMode in MyMatrix.
        /// </summary>
        private void clockmode_Checked(object sender, RoutedEventArgs e)
        {
            if (asciimode.IsChecked == true) asciimode.IsChecked = false;
            if (appsmode.IsChecked == true) appsmode.IsChecked = false;
            MyMatrix.ClockMode = true;
            invertmode.IsEnabled = true;
        }

        /// <summary>
        /// Leaving clock mode re-enables the message, speed, loop, memory and clear controls before
        /// clearing the flag.
        /// </summary>
        private void clockmode_Unchecked(object sender, RoutedEventArgs e)
        {
            textmessage.IsEnabled = true;
            speedslider.IsEnabled = true;
            LoopMode.IsEnabled = true;
            buttonMemory.IsEnabled = true;
            buttonClearText.IsEnabled = true;

            MyMatrix.ClockMode = false;
        }

        /// <summary>
        /// Text and speed are copied into MyMatrix and saved with Sauvegarde before anything else,
        /// so the next page and the next launch both see them.
        /// </summary>
        private void startmessage_Click(object sender, RoutedEventArgs e)
        {
            MyMatrix.UserText = textmessage.Text;
            MyMatrix.SpeedText = speedslider.Value;
            MyMatrix.Sauvegarde();

            // Trial users of the normal build see the long evaluation notice first, in English
            // when LanguageVersion is 0 and in French for any other value.
            if (MyMatrix.IsEvaluationProgramm && (MyMatrix.FreeModeVersion == 0))
            {
                if ((MyMatrix.FreeModeVersion == 0) && (MyMatrix.LanguageVersion == 0))
                    MyMatrix.TrialAd(MyMatrix.EvaluationVersionLongUS);

                if ((MyMatrix.FreeModeVersion == 0) && (MyMatrix.LanguageVersion != 0))
                    MyMatrix.TrialAd(MyMatrix.EvaluationVersionLongFR);
            }

            // Trailer funny ad; TrailerPage goes on to the LED page itself when its wait ends.
            if (MyMatrix.AppsMode && (MyMatrix.TrailerCount != 30) && MyMatrix.IsEvaluationProgramm)
                NavigationService.Navigate(new Uri("/TrailerPage.xaml", UriKind.Relative));
            else
                NavigationService.Navigate(new Uri("/PageLed.xaml", UriKind.Relative));
        }



        /// <summary>
        /// Each colour handler writes one code into ColorLed; the constructor's switch maps the
        /// same codes back to the buttons.
        /// </summary>
        private void colorred_Checked(object sender, RoutedEventArgs e)
        {
            MyMatrix.ColorLed = 0;
        }

        private void colorblue_Checked(object sender, RoutedEventArgs e)
        {
            MyMatrix.ColorLed = 1;
        }

        private void colorgreen_Checked(object sender, RoutedEventArgs e)
        {
            MyMatrix.ColorLed = 2;
        }

        private void coloryellow_Checked(object sender, RoutedEventArgs e)
        {
            MyMatrix.ColorLed = 3;
        }

        private void colormagenta_Checked(object sender, RoutedEventArgs e)
        {
            MyMatrix.ColorLed = 4;
        }

        private void colorcyan_Checked(object sender, RoutedEventArgs e)
        {
            MyMatrix.ColorLed = 5;
        }

        /// <summary>
        /// Same exclusion as clock mode: checking ASCII mode unchecks clock and apps mode, whose
        /// Unchecked handlers clear their flags.
        /// </summary>
        private void asciimode_Checked(object sender, RoutedEventArgs e)
        {
            if (clockmode.IsChecked == true) clockmode.IsChecked = false;
            if (appsmode.IsChecked == true) appsmode.IsChecked = false;
            MyMatrix.AsciiMode = true;
            invertmode.IsEnabled = true;
        }

        private void asciimode_Unchecked(object sender, RoutedEventArgs e)
        {
            textmessage.IsEnabled = true;
            speedslider.IsEnabled = true;
            LoopMode.IsEnabled = true;
            buttonMemory.IsEnabled = true;
            buttonClearText.IsEnabled = true;
            MyMatrix.AsciiMode = false;
        }

        /// <summary>
        /// AppsMode is set before invertmode is synced, so when setting IsChecked raises
        /// invertmode's handlers they write to SoundEffects and leave InvertMode untouched.
        /// </summary>
        private void appsmode_Checked(object sender, RoutedEventArgs e)
        {
            if (clockmode.IsChecked == true) clockmode.IsChecked = false;
            if (asciimode.IsChecked == true) asciimode.IsChecked = false;
            MyMatrix.AppsMode = true;
            // The shared check box is relabelled as sound effects, in the English or French text
            // chosen by LanguageVersion.
            if (MyMatrix.LanguageVersion == 0)
                textBlock9.Text = "音效           ";
            else
                textBlock9.Text = "Effets sonores";

            if (MyMatrix.SoundEffects == true)
                invertmode.IsChecked = true;
            else
                invertmode.IsChecked = false;
        }

        /// <summary>
        /// AppsMode is cleared before invertmode is synced, so the handlers triggered here write to
        /// InvertMode; the box then shows the stored inversion setting again under its inversion
        /// label.
        /// </summary>
        private void appsmode_Unchecked(object sender, RoutedEventArgs e)
        {
            textmessage.IsEnabled = true;
            speedslider.IsEnabled = true;
            LoopMode.IsEnabled = true;
            buttonMemory.IsEnabled = true;
            buttonClearText.IsEnabled = true;
            MyMatrix.AppsMode = false;

            if (MyMatrix.LanguageVersion == 0)
                textBlock9.Text = "反相 LED    ";
            else
                textBlock9.Text = "LED inversées";

            if (MyMatrix.InvertMode == true)
                invertmode.IsChecked = true;
            else
                invertmode.IsChecked = false;
        }

        /// <summary>
        /// One check box, two settings: AppsMode decides whether a toggle changes SoundEffects or
        /// InvertMode, and the other value is kept.
        /// </summary>
        private void invertmode_Checked(object sender, RoutedEventArgs e)
        {
            if (MyMatrix.AppsMode) MyMatrix.SoundEffects = true;
            else MyMatrix.InvertMode = true;
        }

        private void invertmode_Unchecked(object sender, RoutedEventArgs e)
        {
            if (MyMatrix.AppsMode)
                MyMatrix.SoundEffects = false;
            else
                MyMatrix.InvertMode = false;
        }



        /// <summary>
        /// Picking an ASCII art item stores its index and switches to ASCII mode; unchecking clock
        /// runs clockmode_Unchecked, and checking asciimode also unchecks apps mode through
        /// asciimode_Checked.
        /// </summary>
        private void listBoxAsciiArt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            MyMatrix.AsciiItem = listBoxAsciiArt.SelectedIndex;

            if (clockmode.IsChecked == true) clockmode.IsChecked = false;
            asciimode.IsChecked = true;
            MyMatrix.AsciiMode = true;
        }





        /// <summary>
        /// Opens the English info page when LanguageVersion is 0 and the French one otherwise; in
        /// both cases the typed text is also copied into UserText.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {

            if (MyMatrix.LanguageVersion == 0)
            {
                NavigationService.Navigate(new Uri("/PageInfos.xaml", UriKind.Relative));
                MyMatrix.UserText = textmessage.Text;
            }
            else
            {
                NavigationService.Navigate(new Uri("/PageInfosFR.xaml", UriKind.Relative));
                MyMatrix.UserText = textmessage.Text;
            }
        }

        /// <summary>
        /// Loop mode is a plain flag in MyMatrix; the constructor restores the check box from it.
        /// </summary>
        private void LoopMode_Checked(object sender, RoutedEventArgs e)
        {
            MyMatrix.LoopMode = true;
        }

        private void LoopMode_Unchecked(object sender, RoutedEventArgs e)
        {
            MyMatrix.LoopMode = false;
        }


        /// <summary>
        /// Opens the store's detail page for the application named by ContentIdentifier; Show hands
        /// control to the store outside this page.
        /// </summary>
        private void buttonBuyFullVersion_Click(object sender, RoutedEventArgs e)
        {

            MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();
            marketplaceDetailTask.ContentIdentifier = "00000000-0000-0000-0000-000000000000";
            marketplaceDetailTask.ContentType = MarketplaceContentType.Applications;
            marketplaceDetailTask.Show();


        }

        /// <summary>
        /// Choosing an app item stores its index and selects apps mode, unchecking the other two
        /// modes so their Unchecked handlers clear their flags.
        /// </summary>
        private void listBoxLedApps_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            MyMatrix.AppItem = listBoxLedApps.SelectedIndex;

            if (clockmode.IsChecked == true) clockmode.IsChecked = false;
            if (asciimode.IsChecked == true) asciimode.IsChecked = false;
            appsmode.IsChecked = true;
            MyMatrix.AppsMode = true;
        }

     
        /// <summary>
        /// The text is stored and saved before navigation so the memory page starts from the
        /// current message.
        /// </summary>
        private void buttonLoadText_Click(object sender, RoutedEventArgs e)
        {
            MyMatrix.UserText = textmessage.Text;
            MyMatrix.Sauvegarde();
            NavigationService.Navigate(new Uri("/PageMemory.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Clears both the text box and the stored text, so a later start or save uses an empty
        /// message.
        /// </summary>
        private void buttonClearText_Click(object sender, RoutedEventArgs e)
        {
            textmessage.Text = "";
            MyMatrix.UserText = "";
        }

        /// <summary>
        /// This handler and the one below keep WallpaperOn equal to the wallpaper check box that
        /// the constructor fills from it.
        /// </summary>
        private void checkBox2_Checked(object sender, RoutedEventArgs e)
        {
            MyMatrix.WallpaperOn = true;
        }

        private void checkBoxWallpaper_Unchecked(object sender, RoutedEventArgs e)
        {
            MyMatrix.WallpaperOn = false;
        }

        /// <summary>
        /// The warning is shown before the flag is set; its text tells the user that sleep mode
        /// only comes back after a restart.
        /// </summary>
        private void checkBoxSleep_Checked(object sender, RoutedEventArgs e)
        {
            if (MyMatrix.LanguageVersion == 0)
            {
                MessageBox.Show("!!!! Be aware that disabling sleep mode will decrease battery life !!!! For enable it again, please restart application", "-=e-LeD Me=-", MessageBoxButton.OK);
            }
            else
            {
                MessageBox.Show("!!!! Soyez conscient que désactiver le mode veille du téléphone diminue la durée de vie de la batterie !!!! Pour le réactiver, merci de redémarrer l'application", "-=e-LeD Me=-", MessageBoxButton.OK);
            }
            MyMatrix.SleepModeOn = true;
        }



        /// <summary>
        /// Unchecking only clears SleepModeOn in MyMatrix and shows no message.
        /// </summary>
        private void checkBoxSleep_Unchecked(object sender, RoutedEventArgs e)
        {
            MyMatrix.SleepModeOn = false;
        }

    }
}
