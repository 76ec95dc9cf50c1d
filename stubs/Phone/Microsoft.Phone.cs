// Stands in for the phone: the Microsoft.Phone members of Windows Phone 7 that the app calls (pages, the
// frame and its navigation, the application service, the store's licence and the tasks).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using PhoneStandIn;

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
        internal NavigationEventArgs(object content, Uri uri)
        {
            Content = content;
            Uri = uri;
        }

        public object Content { get; private set; }
        public Uri Uri { get; private set; }
    }

    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);

    public class NavigationFailedEventArgs : EventArgs
    {
        internal NavigationFailedEventArgs(Uri uri, Exception exception)
        {
            Uri = uri;
            Exception = exception;
        }

        public Uri Uri { get; private set; }
        public Exception Exception { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);

    public sealed class NavigationService
    {
        private readonly PhoneApplicationFrame frame;

        internal NavigationService(PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }
    }
}

namespace Microsoft.Phone.Controls
{
    /// <summary>
    /// This enum has no None, PortraitUp or PortraitDown, which the phone's PageOrientation has.
    /// </summary>
    [Flags]
    public enum PageOrientation
    {
        Portrait = 1,
        Landscape = 2,
        LandscapeLeft = 18,
        LandscapeRight = 34,
    }

    public enum SupportedPageOrientation
    {
        Portrait = 1,
        Landscape = 2,
        PortraitOrLandscape = 3,
    }

    public class OrientationChangedEventArgs : EventArgs
    {
        internal OrientationChangedEventArgs(PageOrientation orientation)
        {
            Orientation = orientation;
        }

        public PageOrientation Orientation { get; private set; }
    }

    public class PhoneApplicationPage : Page
    {
        public PhoneApplicationPage()
        {
            SupportedOrientations = SupportedPageOrientation.Portrait;
            Orientation = PageOrientation.Portrait;
            State = new Dictionary<string, object>();
        }

        public IDictionary<string, object> State { get; internal set; }
        public PageOrientation Orientation { get; set; }
        public SupportedPageOrientation SupportedOrientations { get; set; }

        public event EventHandler<OrientationChangedEventArgs> OrientationChanged;
        public event EventHandler<CancelEventArgs> BackKeyPress;

        /// <summary>The page's XAML file, as the frame navigated to it.</summary>
        internal Uri Source { get; set; }

        protected virtual void OnBackKeyPress(CancelEventArgs e)
        {
        }

        protected virtual void OnOrientationChanged(OrientationChangedEventArgs e)
        {
            if (OrientationChanged != null)
                OrientationChanged(this, e);
        }

        internal void PressBack(CancelEventArgs e)
        {
            if (BackKeyPress != null)
                BackKeyPress(this, e);
            OnBackKeyPress(e);
        }

        /// <summary>The page turns only to an orientation it supports.</summary>
        internal void Turn(PageOrientation orientation)
        {
            var landscape = (orientation & PageOrientation.Landscape) != 0;
            var supported = landscape ? SupportedOrientations != SupportedPageOrientation.Portrait : SupportedOrientations != SupportedPageOrientation.Landscape;
            if (!supported || Orientation == orientation)
                return;
            Orientation = orientation;
            OnOrientationChanged(new OrientationChangedEventArgs(orientation));
        }
    }

    /// <summary>
    /// Navigates by XAML file: it creates the class named by the file's x:Class, as the phone does.
    /// A navigation asked for while the app handles an input or a tick happens when that handler
    /// returns; the last one asked for wins.
    /// </summary>
    public class PhoneApplicationFrame : ContentControl
    {
        private readonly Stack<PhoneApplicationPage> backStack = new Stack<PhoneApplicationPage>();
        private readonly NavigationService navigationService;
        private Uri pending;
        private bool pendingBack;

        public PhoneApplicationFrame()
        {
            navigationService = new NavigationService(this);
            Device.Frame = this;
        }

        public event NavigatedEventHandler Navigated;
        public event NavigationFailedEventHandler NavigationFailed;

        internal bool CanGoBack
        {
            get { return backStack.Count > 0; }
        }

        internal PhoneApplicationPage Page
        {
            get { return Content as PhoneApplicationPage; }
        }

        internal bool HasPending
        {
            get { return pending != null || pendingBack; }
        }

        public bool Navigate(Uri source)
        {
            pending = source;
            pendingBack = false;
            return true;
        }

        internal void GoBack()
        {
            if (!CanGoBack)
                throw new InvalidOperationException("The back stack is empty.");
            pending = null;
            pendingBack = true;
        }

        /// <summary>Carries out the navigations asked for, in turn.</summary>
        internal void Pump()
        {
            while (HasPending)
            {
                if (pendingBack)
                {
                    pendingBack = false;
                    var previous = Page;
                    previous.RaiseNavigatedFrom(new NavigationEventArgs(null, previous.Source));
                    Show(backStack.Pop());
                }
                else
                {
                    var uri = pending;
                    pending = null;
                    var page = Create(uri);
                    if (page == null)
                        continue;
                    var previous = Page;
                    if (previous != null)
                    {
                        previous.RaiseNavigatedFrom(new NavigationEventArgs(page, uri));
                        backStack.Push(previous);
                    }
                    Show(page);
                }
            }
        }

        /// <summary>The phone dropped the app: the current page is made anew with the State saved as it left.</summary>
        internal void Remake(IDictionary<string, object> state)
        {
            var old = Page;
            var page = (PhoneApplicationPage)Activator.CreateInstance(old.GetType());
            page.Source = old.Source;
            page.State = state ?? page.State;
            Show(page);
        }

        private void Show(PhoneApplicationPage page)
        {
            page.NavigationService = navigationService;
            Content = page;
            Device.Print("page: " + page.Source.OriginalString);
            var args = new NavigationEventArgs(page, page.Source);
            if (Navigated != null)
                Navigated(this, args);
            page.RaiseNavigatedTo(args);
        }

        private PhoneApplicationPage Create(Uri uri)
        {
            var assembly = Application.Current.GetType().Assembly;
            var stream = assembly.GetManifestResourceStream(uri.OriginalString.TrimStart('/'));
            if (stream == null)
            {
                var args = new NavigationFailedEventArgs(uri, new InvalidOperationException("No XAML file " + uri.OriginalString));
                if (NavigationFailed != null)
                    NavigationFailed(this, args);
                throw args.Exception;
            }
            string xclass;
            using (stream)
                xclass = (string)XDocument.Load(stream).Root.Attribute(XName.Get("Class", "http://schemas.microsoft.com/winfx/2006/xaml"));
            try
            {
                var page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(xclass, true));
                page.Source = uri;
                return page;
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode
    {
        Enabled = 0,
        Disabled = 1,
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; internal set; }

        /// <summary>
        /// Only stored here; on the phone, Disabled keeps the screen from locking while the user is
        /// idle.
        /// </summary>
        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ClosingEventArgs> Closing;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;

        internal void Raise(string name)
        {
            Device.Print("app: " + name);
            switch (name)
            {
                case "Launching": if (Launching != null) Launching(this, new LaunchingEventArgs()); break;
                case "Closing": if (Closing != null) Closing(this, new ClosingEventArgs()); break;
                case "Activated": if (Activated != null) Activated(this, new ActivatedEventArgs()); break;
                case "Deactivated": if (Deactivated != null) Deactivated(this, new DeactivatedEventArgs()); break;
            }
        }
    }
}

namespace Microsoft.Phone.Marketplace
{
    /// <summary>The store always answers trial (unpaid); only a test's own call to Device.Start changes that.</summary>
    public sealed class LicenseInformation
    {
        public bool IsTrial()
        {
            return Device.Trial;
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    /// <summary>
    /// The phone's other value, Music, is left out here.
    /// </summary>
    public enum MarketplaceContentType
    {
        Applications = 1,
    }

    /// <summary>Printed by the host; nothing else happens.</summary>
    public sealed class MarketplaceDetailTask
    {
        public string ContentIdentifier { get; set; }
        public MarketplaceContentType ContentType { get; set; }

        public void Show()
        {
            Device.Print("task: marketplace detail " + ContentType + " " + ContentIdentifier);
        }
    }

    /// <summary>Printed by the host; nothing else happens.</summary>
    public sealed class MarketplaceReviewTask
    {
        public void Show()
        {
            Device.Print("task: marketplace review");
        }
    }

    /// <summary>Printed by the host; nothing else happens.</summary>
    public sealed class EmailComposeTask
    {
        public string To { get; set; }
        public string Subject { get; set; }

        public void Show()
        {
            Device.Print("task: email to " + To + ", subject " + Subject);
        }
    }
}
