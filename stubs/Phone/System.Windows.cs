// Stands in for the phone: the System.Windows members of Silverlight for Windows Phone 7 that the app
// calls. Plain: properties hold what is set, events fire, nothing is laid out or drawn.
using System;
using System.Collections.Generic;
using PhoneStandIn;

namespace System.Windows
{
    public struct Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class DependencyObject
    {
    }

    public class UIElement : DependencyObject
    {
        public System.Windows.Media.Transform RenderTransform { get; set; }
        public Point RenderTransformOrigin { get; set; }

        public event System.Windows.Input.MouseButtonEventHandler MouseLeftButtonDown;

        internal void RaiseMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            if (MouseLeftButtonDown != null)
                MouseLeftButtonDown(this, e);
        }
    }

    public class FrameworkElement : UIElement
    {
        public FrameworkElement()
        {
            Width = double.NaN;
            Height = double.NaN;
        }

        public string Name { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        internal DependencyObject Parent { get; set; }

        /// <summary>The named elements of this element's tree, in document order.</summary>
        internal virtual IEnumerable<FrameworkElement> Descendants()
        {
            yield return this;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class SilverlightHost
    {
        private readonly Settings settings = new Settings();

        public Settings Settings
        {
            get { return settings; }
        }
    }

    public class Application
    {
        private readonly SilverlightHost host = new SilverlightHost();
        private readonly List<object> lifetimeObjects = new List<object>();

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public SilverlightHost Host
        {
            get { return host; }
        }

        public System.Collections.IList ApplicationLifetimeObjects
        {
            get { return lifetimeObjects; }
        }

        /// <summary>Never raised: the host prints the exception of a failing input itself.</summary>
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException
        {
            add { }
            remove { }
        }
    }

    public enum MessageBoxButton
    {
        OK = 0,
    }

    public enum MessageBoxResult
    {
        None = 0,
        OK = 1,
    }

    public static class MessageBox
    {
        /// <summary>Printed by the host; the user answers OK.</summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Device.Print("message: " + caption + ": " + messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}

namespace System.Windows.Ink
{
    /// <summary>Named by a using only.</summary>
    public class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    /// <summary>Named by a using only.</summary>
    public class Storyboard
    {
    }
}

namespace System.Windows.Resources
{
    /// <summary>Named by a using only.</summary>
    public class StreamResourceInfo
    {
    }
}

namespace System.Windows.Input
{
    public class MouseButtonEventArgs : RoutedEventArgs
    {
        private readonly Point position;

        internal MouseButtonEventArgs(Point position)
        {
            this.position = position;
        }

        /// <summary>Nothing is laid out, so every element sees the touch at the page's own point.</summary>
        public Point GetPosition(UIElement relativeTo)
        {
            return position;
        }
    }

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}

namespace System.Windows.Threading
{
    /// <summary>Ticks on the device's virtual clock, which only the host or a test moves forward.</summary>
    public class DispatcherTimer
    {
        private TimeSpan interval;

        public TimeSpan Interval
        {
            get { return interval; }
            set
            {
                interval = value;
                if (IsEnabled)
                    Due = Clock.Now + Step;
            }
        }

        public bool IsEnabled { get; private set; }

        public event EventHandler Tick;

        internal long Due { get; set; }

        /// <summary>An Interval of 0 ticks once per 16 ms, never in a loop.</summary>
        internal long Step
        {
            get { return Math.Max(16, (long)interval.TotalMilliseconds); }
        }

        public void Start()
        {
            if (IsEnabled)
                return;
            IsEnabled = true;
            Due = Clock.Now + Step;
            Clock.Add(this);
        }

        public void Stop()
        {
            IsEnabled = false;
        }

        internal void RaiseTick()
        {
            Due = Clock.Now + Step;
            if (Tick != null)
                Tick(this, EventArgs.Empty);
        }
    }
}
