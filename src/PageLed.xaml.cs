/*
 * Builds a phone page that drives an LED-style matrix display whose settings, brushes and grid all
 * live in static members of MyMatrix. The constructor reads the MyMatrix flags, fills seven
 * two-stop gradient brushes, allocates and initialises the grid, draws it once, and then starts
 * one display mode: scrolling text, a once-a-second clock, an ASCII sequence, or one of the
 * numbered apps. In text mode the user text is padded with spaces and stored in UserTextFormating.
 * A DispatcherTimer then calls timerLed_Tick, which repaints the screen and advances the matrix
 * with that string. PlaySound plays a packaged sound file when sound effects are switched on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using System.Resources;

namespace e_led_me
{
    public partial class Page1 : PhoneApplicationPage
    {

        /// <summary>
        /// Starts false and is set to true only by the constructor.
        /// </summary>
        bool newPageInstance = false;

        /// <summary>
        /// Each mode branch in the constructor replaces this timer with a new instance before
        /// starting it.
        /// </summary>
        private DispatcherTimer TimerLed = new DispatcherTimer();
        private DispatcherTimer TimerParty = new DispatcherTimer();

        public Page1()
        {
            InitializeComponent();

            MyMatrix.TrailerCount = 29;

            newPageInstance = true;

            if (!MyMatrix.WallpaperOn)
                LayoutRoot.Background = null;

            // While idle detection is disabled, the phone does not lock through inactivity, so the
            // display stays up. Nothing on this page turns it back on.
            if (MyMatrix.SleepModeOn)
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;

            if (MyMatrix.AppsMode)
            {
                // App 11 keeps the page's default orientations. Every other app is forced to
                // landscape, and the render origin is centred so that any transform applied on
                // rotation pivots around the middle of the layout.
                if (MyMatrix.AppItem != 11)
                {
                    SupportedOrientations = SupportedPageOrientation.Landscape;
                    LayoutRoot.RenderTransformOrigin = new Point(0.5, 0.5);
                    OrientationChanged += new EventHandler<OrientationChangedEventArgs>(Page1_OrientationChanged);
                }
            }

            // == Two typical gradient menu brush
            GradientStop gsa = new GradientStop();
            // Each colour brush gets the colour at offset 0.5 and black at 1.0, so the first half
            // is solid colour and the second half fades to black. The stops are added to the
            // shared static brushes rather than to new ones.
            gsa.Color = Colors.Black;
            gsa.Offset = 1.0;
            GradientStop gsb = new GradientStop();
            gsb.Color = Colors.Red;
            gsb.Offset = 0.5;
            MyMatrix.gradientRed.GradientStops.Add(gsb);
            MyMatrix.gradientRed.GradientStops.Add(gsa);

            GradientStop gsax = new GradientStop();
            gsax.Color = Colors.Black;
            gsax.Offset = 1.0;
            GradientStop gsbx = new GradientStop();
            gsbx.Color = Colors.Blue;
            gsbx.Offset = 0.5;
            MyMatrix.gradientBlue.GradientStops.Add(gsbx);
            MyMatrix.gradientBlue.GradientStops.Add(gsax);

            // all revert gradient brush in the save style, with the other color
            GradientStop gsay = new GradientStop();
            gsay.Color = Colors.Black;
            gsay.Offset = 1.0;
            GradientStop gsby = new GradientStop();
            gsby.Color = Colors.Green;
            gsby.Offset = 0.5;
            MyMatrix.gradientGreen.GradientStops.Add(gsby);
            MyMatrix.gradientGreen.GradientStops.Add(gsay);


            GradientStop gsaz = new GradientStop();
            gsaz.Color = Colors.Black;
            gsaz.Offset = 1.0;
            GradientStop gsbz = new GradientStop();
            gsbz.Color = Colors.Yellow;
            gsbz.Offset = 0.5;
            MyMatrix.gradientYellow.GradientStops.Add(gsbz);
            MyMatrix.gradientYellow.GradientStops.Add(gsaz);


            GradientStop gsaw = new GradientStop();
            gsaw.Color = Colors.Black;
            gsaw.Offset = 1.0;
            GradientStop gsbw = new GradientStop();
            gsbw.Color = Colors.Magenta;
            gsbw.Offset = 0.5;
            MyMatrix.gradientMagenta.GradientStops.Add(gsbw);
            MyMatrix.gradientMagenta.GradientStops.Add(gsaw);


            GradientStop gsav = new GradientStop();
            gsav.Color = Colors.Black;
            gsav.Offset = 1.0;
            GradientStop gsbv = new GradientStop();
            gsbv.Color = Colors.Cyan;
            gsbv.Offset = 0.5;
            MyMatrix.gradientCyan.GradientStops.Add(gsbv);
            MyMatrix.gradientCyan.GradientStops.Add(gsav);

            GradientStop gsau = new GradientStop();
            gsau.Color = Colors.Black;
            gsau.Offset = 1.0;
            GradientStop gsbu = new GradientStop();
            gsbu.Color = Colors.Brown;
            gsbu.Offset = 0.5;
            MyMatrix.gradientBrown.GradientStops.Add(gsbu);
            MyMatrix.gradientBrown.GradientStops.Add(gsau);

            // The white brush is the reverse pattern. Stops are ordered by offset, not by the
            // order they are added, so it is solid white up to 0.2, blends to black by 0.6, and
            // stays black to the end.
            GradientStop gst = new GradientStop();
            gst.Color = Colors.White;
            gst.Offset = 0.2;
            GradientStop gsu = new GradientStop();
            gsu.Color = Colors.Black;
            gsu.Offset = 0.6;
            MyMatrix.gradientWhite.GradientStops.Add(gsu);
            MyMatrix.gradientWhite.GradientStops.Add(gst);

            MyMatrix.Restauration();
            
            // Init matrix
            MyMatrix myMatrix = new MyMatrix();
            // The grid is sized from WidthMatrix by HeightMatrix and must exist before InitMatrix
            // and RefreshScreen run on the next lines.
            MyMatrix.MatrixLed = new int[MyMatrix.WidthMatrix, MyMatrix.HeightMatrix];
            
            myMatrix.InitMatrix();
            RefreshScreen();

            InitColorLed();

            // Scrolling text is the fallback when none of the clock, ASCII or app flags is set.
            if ( !MyMatrix.ClockMode && !MyMatrix.AsciiMode && !MyMatrix.AppsMode)
            {

                DateBlock.Text = "";

                // An empty UserText selects a default message: LanguageVersion 0 picks the US
                // text, and any other value picks the FR text. The trailing spaces let the message
                // scroll fully off before it repeats.
                if(MyMatrix.UserText == "")
                {
                    if(MyMatrix.LanguageVersion == 0)
                    MyMatrix.UserTextFormating = MyMatrix.DefaultLedTextUS + "             ";
                    else
                    MyMatrix.UserTextFormating = MyMatrix.DefaultLedTextFR + "             ";
                }
                else
                {
                    // For example, "HI" becomes three spaces, "HI" and thirteen spaces: 18
                    // characters in all.
                    MyMatrix.UserTextFormating = "   " + MyMatrix.UserText + "             ";
                }

                // The evaluation build overrides the string chosen above and always uses UserText.
                // When UserText is empty, the result is only padding followed by the evaluation
                // notice.
                if(MyMatrix.IsEvaluationProgramm)
                {
                    if(MyMatrix.LanguageVersion == 0)
                        MyMatrix.UserTextFormating = "   " + MyMatrix.UserText + "             " + MyMatrix.EvaluationVersionUS + "             ";
                    else
                        MyMatrix.UserTextFormating = "   " + MyMatrix.UserText + "             " + MyMatrix.EvaluationVersionFR + "             ";
                }

                TimerLed = new System.Windows.Threading.DispatcherTimer();
                // SpeedText is read as milliseconds per step, so a smaller value scrolls faster.
                TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.SpeedText);
                TimerLed.Tick += new EventHandler(timerLed_Tick);
                TimerLed.Start();
            }


            if (MyMatrix.ClockMode)
            {
                TimerLed = new System.Windows.Threading.DispatcherTimer();
                // The clock redraws once per second.
                TimerLed.Interval = TimeSpan.FromSeconds(1.0);
                TimerLed.Tick += new EventHandler(timerClock_Tick);
                TimerLed.Start();
            }


            if (MyMatrix.AsciiMode )
            {
                MyMatrix.AsciiIndex = 0;
                // No Interval is set, so the timer keeps DispatcherTimer's default of zero and
                // ticks as often as the dispatcher allows. AsciiIndex is reset first so that the
                // sequence starts from the beginning.
                TimerLed = new System.Windows.Threading.DispatcherTimer();
                TimerLed.Tick += new EventHandler(timerAscii_Tick);
                TimerLed.Start();
            }

            if (MyMatrix.AppsMode)
            {
                // Every listed app clears InvertMode before its setup method runs. AppItem 8, or
                // any value outside 1 to 12, matches no case, so no app setup runs and no timer is
                // started here.
                switch(MyMatrix.AppItem )
                {
                    case 1:
                       {
                           MyMatrix.InvertMode = false;
                           SnakeConstructor();
                           break;
                       }
                    case 2:
                       {
                           MyMatrix.InvertMode = false;
                           SpaceConstructor();
                           break;
                       }
                    case 3:
                       {
                           MyMatrix.InvertMode = false;
                           SimonConstructor();
                           break;
                       }
                    case 4:
                       {
                           MyMatrix.InvertMode = false;
                           PacmanConstructor();
                           break;
                       }
                    case 5:
                       {
                           MyMatrix.InvertMode = false;
                           MastermindConstructor();
                           break;
                       }
                    case 6:
                       {
                           MyMatrix.InvertMode = false;
                           BubbleConstructor();
                           break;
                       }
                     case 7:
                       {
                           MyMatrix.InvertMode = false;
                           TetrisConstructor();
                           break;
                       }
                    case 9:
                       {
                           MyMatrix.InvertMode = false;
                           ScorePanelConstructor();
                           break;
                       }
                    case 10:
                       {
                           MyMatrix.InvertMode = false;
                           FlashlightConstructor();
                           break;
                       }
                    case 11:
                       {
                           MyMatrix.InvertMode = false;
                           HeadsortailsConstructor();
                           break;
                       }
                     case 12:
                       {
                           MyMatrix.InvertMode = false;
                           PartyConstructor();
                           break;
                       }
                }
            }
        }


        /// <summary>
        /// The sound loads from the app package's Sounds folder, so Sound must be a file name such
        /// as a WAV that SoundEffect.FromStream can decode. A missing file throws from OpenStream.
        /// </summary>
        public void PlaySound(string Sound)
        {

            if (MyMatrix.SoundEffects == true)
            {

                using (System.IO.Stream fileStream = TitleContainer.OpenStream("Sounds/" + Sound))
                {
                    SoundEffect Soundeffect = SoundEffect.FromStream(fileStream);
                    // XNA audio used from a Silverlight page needs FrameworkDispatcher.Update
                    // before playback.
                    Microsoft.Xna.Framework.FrameworkDispatcher.Update();
                    Soundeffect.Play();
                }
            }
        }
        /// <summary>
        /// The screen is repainted before UpdateMatrix advances the text, so each tick shows the
        /// state computed on the previous tick, and the newest step appears on the next one.
        /// </summary>
        private void timerLed_Tick(object sender, EventArgs e)
        {

            RefreshScreen();
            UpdateMatrix(MyMatrix.UserTextFormating);

        }
    }
}
