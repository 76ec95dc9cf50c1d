// Stands in for the phone: the device that runs the app. The host and the tests drive the app through
// this one small API (start, click, check, select, type, slide, tap, back, rotate, wait, screen) and read
// what the phone would show or do.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace PhoneStandIn
{
    /// <summary>The virtual clock that DispatcherTimer runs on; only Device.Wait moves it forward.</summary>
    internal static class Clock
    {
        private static readonly List<DispatcherTimer> timers = new List<DispatcherTimer>();

        internal static long Now { get; private set; }

        internal static void Add(DispatcherTimer timer)
        {
            if (!timers.Contains(timer))
                timers.Add(timer);
        }

        internal static void StopAll()
        {
            foreach (var timer in timers)
                timer.Stop();
            timers.Clear();
        }

        internal static void Reset()
        {
            StopAll();
            Now = 0;
        }

        /// <summary>Lets ms pass: the timers tick in due order, and each tick's navigation is carried out.</summary>
        internal static void Advance(long ms, Action afterTick)
        {
            var end = Now + ms;
            while (true)
            {
                DispatcherTimer next = null;
                foreach (var timer in timers)
                {
                    if (timer.IsEnabled && timer.Due <= end && (next == null || timer.Due < next.Due))
                        next = timer;
                }
                if (next == null)
                    break;
                Now = next.Due;
                next.RaiseTick();
                afterTick();
            }
            Now = end;
            timers.RemoveAll(t => !t.IsEnabled);
        }
    }

    public static class Device
    {
        private static Application app;
        private static IDictionary<string, object> savedState;

        /// <summary>Every line the phone printed since the start: page, message, task, vibrate, sound, app.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>Where printed lines go besides Log (the host sets the console).</summary>
        public static Action<string> Output;

        /// <summary>What the store answers; only Device.Start's trial argument sets it.</summary>
        internal static bool Trial { get; private set; }

        internal static PhoneApplicationFrame Frame { get; set; }

        public static bool Closed { get; private set; }

        public static PhoneApplicationPage Page
        {
            get { return Frame == null ? null : Frame.Page; }
        }

        public static string PagePath
        {
            get { return Page == null ? null : Page.Source.OriginalString; }
        }

        internal static void Print(string line)
        {
            Log.Add(line);
            if (Output != null)
                Output(line);
        }

        /// <summary>
        /// Starts the app from a fresh clock and the settings saved in storeFolder: creates the
        /// application, raises Launching and navigates its frame to /MainPage.xaml.
        /// </summary>
        public static void Start<TApp>(string storeFolder, bool trial = true) where TApp : Application, new()
        {
            Clock.Reset();
            Log.Clear();
            Closed = false;
            Frame = null;
            savedState = null;
            Trial = trial;
            IsolatedStorageSettings.ApplicationSettings.Load(storeFolder);
            app = new TApp();
            Service("Launching");
            Act(() => Frame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative)));
        }

        public static void Click(string name)
        {
            var button = Find<ButtonBase>(name);
            Enabled(button);
            Act(button.RaiseClick);
        }

        public static void Check(string name)
        {
            SetChecked(name, true);
        }

        public static void Uncheck(string name)
        {
            SetChecked(name, false);
        }

        public static void Select(string name, int index)
        {
            var list = Find<ListBox>(name);
            Enabled(list);
            Act(() => list.SelectedIndex = index);
        }

        public static void Type(string name, string text)
        {
            var box = Find<TextBox>(name);
            Enabled(box);
            Act(() => box.Text = text);
        }

        public static void Slide(string name, double value)
        {
            var slider = Find<Slider>(name);
            Enabled(slider);
            Act(() => slider.Value = value);
        }

        /// <summary>Touches the page at x, y (portrait page pixels, 480 x 800).</summary>
        public static void Tap(double x, double y)
        {
            Act(() => Page.RaiseMouseLeftButtonDown(new MouseButtonEventArgs(new Point(x, y))));
        }

        /// <summary>
        /// The Back key: the page's BackKeyPress and OnBackKeyPress; a handler that navigates keeps its
        /// navigation; otherwise, not cancelled, the frame goes back, and from the first page the app closes.
        /// </summary>
        public static void Back()
        {
            var args = new CancelEventArgs();
            Act(() =>
            {
                Page.PressBack(args);
                if (Frame.HasPending || args.Cancel)
                    return;
                if (Frame.CanGoBack)
                    Frame.GoBack();
                else
                    Quit();
            });
        }

        public static void Rotate(PageOrientation orientation)
        {
            Act(() => Page.Turn(orientation));
        }

        public static void Wait(long ms)
        {
            Clock.Advance(ms, Frame.Pump);
        }

        /// <summary>The phone sends the app to the background: Deactivated, the page's OnNavigatedFrom, every timer stops.</summary>
        public static void Deactivate()
        {
            Service("Deactivated");
            Page.RaiseNavigatedFrom(new System.Windows.Navigation.NavigationEventArgs(null, null));
            // The phone serializes State as the app leaves, so the page made at Activate gets copies.
            savedState = Page.State.ToDictionary(p => p.Key, p => p.Value is Array ? ((Array)p.Value).Clone() : p.Value);
            Clock.StopAll();
        }

        /// <summary>The app comes back after the phone dropped it: Activated, the current page made anew with its saved State.</summary>
        public static void Activate()
        {
            Service("Activated");
            Act(() => Frame.Remake(savedState));
        }

        public static void Quit()
        {
            if (Closed)
                return;
            Service("Closing");
            Clock.StopAll();
            Closed = true;
        }

        /// <summary>The current page as the host's `show` prints it.</summary>
        public static string Screen()
        {
            var text = new StringBuilder();
            text.AppendLine("page: " + PagePath);
            foreach (var element in Page.Descendants().Where(e => e.Name != null && !(e is Shape)))
            {
                var line = Describe(element);
                if (line != null)
                    text.AppendLine(line);
            }
            if (Named<Ellipse>("LED1_1") != null)
            {
                foreach (var row in Leds())
                    text.AppendLine(row);
            }
            return text.ToString().TrimEnd('\n');
        }

        /// <summary>
        /// The lights: line r, character c is LED{c+1}_{r+1}: '.' when its Width is 0, else its fill's
        /// colour letter, upper case when Width >= 40.
        /// </summary>
        public static string[] Leds()
        {
            var leds = Page.Descendants().OfType<Ellipse>().Where(e => e.Name != null).ToDictionary(e => e.Name);
            var rows = new string[12];
            for (int r = 0; r < 12; r++)
            {
                var row = new StringBuilder();
                for (int c = 0; c < 20; c++)
                {
                    var led = leds["LED" + (c + 1) + "_" + (r + 1)];
                    if (led.Width == 0)
                        row.Append('.');
                    else
                        row.Append(led.Width >= 40 ? Letter(led.Fill) : char.ToLowerInvariant(Letter(led.Fill)));
                }
                rows[r] = row.ToString();
            }
            return rows;
        }

        private static string Describe(FrameworkElement element)
        {
            var control = element as Control;
            var disabled = control != null && !control.IsEnabled ? " (disabled)" : "";
            if (element is TextBlock)
                return element.Name + ": " + ((TextBlock)element).Text;
            if (element is TextBox)
                return element.Name + ": " + ((TextBox)element).Text + disabled;
            if (element is ToggleButton)
            {
                return (((ToggleButton)element).IsChecked == true ? "[x] " : "[ ] ") + element.Name + disabled;
            }
            if (element is Button)
                return element.Name + ": " + ((Button)element).Content + disabled;
            if (element is ListBox)
                return element.Name + ": item " + ((ListBox)element).SelectedIndex + disabled;
            if (element is Slider)
                return element.Name + ": " + ((Slider)element).Value + disabled;
            if (element is Panel && element.RenderTransform is RotateTransform)
                return element.Name + ": rotated " + ((RotateTransform)element.RenderTransform).Angle;
            return null;
        }

        private static char Letter(Brush brush)
        {
            Color? color = null;
            if (brush is SolidColorBrush)
                color = ((SolidColorBrush)brush).Color;
            if (brush is GradientBrush)
            {
                foreach (var stop in ((GradientBrush)brush).GradientStops)
                {
                    if (!stop.Color.Equals(Colors.Black))
                    {
                        color = stop.Color;
                        break;
                    }
                }
            }
            var letters = new Dictionary<Color, char>
            {
                { Colors.Red, 'R' }, { Colors.Blue, 'B' }, { Colors.Green, 'G' }, { Colors.Yellow, 'Y' },
                { Colors.Magenta, 'M' }, { Colors.Cyan, 'C' }, { Colors.White, 'W' }, { Colors.Brown, 'N' },
            };
            char letter;
            return color.HasValue && letters.TryGetValue(color.Value, out letter) ? letter : '?';
        }

        private static T Named<T>(string name) where T : FrameworkElement
        {
            return Page.Descendants().OfType<T>().FirstOrDefault(e => e.Name == name);
        }

        private static T Find<T>(string name) where T : FrameworkElement
        {
            var element = Named<T>(name);
            if (element == null)
                throw new InvalidOperationException("no " + typeof(T).Name + " named " + name + " on " + PagePath);
            return element;
        }

        private static void Enabled(Control control)
        {
            if (!control.IsEnabled)
                throw new InvalidOperationException(control.Name + " is disabled");
        }

        private static void SetChecked(string name, bool isChecked)
        {
            var box = Find<ToggleButton>(name);
            Enabled(box);
            Act(() => box.IsChecked = isChecked);
        }

        private static void Service(string name)
        {
            foreach (var service in app.ApplicationLifetimeObjects.OfType<PhoneApplicationService>())
                service.Raise(name);
        }

        /// <summary>Runs one input, then the navigation it asked for.</summary>
        private static void Act(Action action)
        {
            action();
            Frame.Pump();
        }
    }
}
