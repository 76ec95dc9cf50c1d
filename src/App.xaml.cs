using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Navigation;

namespace e_led_me
{
    public partial class App : Application
    {
        /// <summary>
        /// This guard makes InitializePhoneApplication a no-op after its first call.
        /// </summary>
        private bool phoneApplicationInitialized = false;

        public PhoneApplicationFrame RootFrame { get; private set; }

        public App()
        {
            // The handler is attached before any other setup, so exceptions raised during
            // initialization also reach it.
            UnhandledException += Application_UnhandledException;

            // Display the current frame rate counters for debug builds.
            if (Debugger.IsAttached)
            {
                // Show the frame rate counter.
                Application.Current.Host.Settings.EnableFrameRateCounter = true;
            }

            // InitializeComponent loads App.xaml, including the PhoneApplicationService lifetime
            // events, before the frame is created.
            InitializeComponent();
            InitializePhoneApplication();
        }

        // Launching d'une application est activée en cliquant sur sur l"icône d'application dans le menu des application
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {            
        }

        // Activé après un appui sur la touche retour complet.
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // Code to execute if a navigation fails
        // Appelé si une navigation échoue.Par exemple une page non disponible
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Outside a debugger, a failed navigation gets no handling here.
            if (Debugger.IsAttached)
            {
                // A navigation has failed; break into the debugger
                Debugger.Break();
            }
        }

        // Code to execute on Unhandled Exceptions
        // Execute en cas d'exception non gérée
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // Outside a debugger this handler does nothing with the exception.
            if (Debugger.IsAttached)
            {
                // An unhandled exception has occurred; break into the debugger
                Debugger.Break();
            }
        }

        #region Phone application initialization

        // Avoid double-initialization
        // Initialisation de l 'application.
        private void InitializePhoneApplication()
        {
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new PhoneApplicationFrame();
            // RootVisual is only set on the first Navigated event, so the splash screen stays
            // until the first page has loaded.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // The flag is set only after the frame and both handlers are attached.
            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        // Utilisé pour établir le root page avec Silverlight Initialisation fini
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
