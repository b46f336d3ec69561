/*
 * Sets up the phone application. It registers an unhandled-exception handler, loads the XAML, and
 * creates the root navigation frame. Under a debugger it also turns on the frame rate counter and
 * stops the screen from idling. The frame becomes the root visual only after its first navigation,
 * and that one-shot handler then removes itself. Closing the app logs out through LoginKey. The
 * navigation-failure and unhandled-exception handlers do nothing except break into an attached
 * debugger.
 */
using System;
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

using com.dalterix.V2.Utility;

namespace com.dalterix.V2
{
    public partial class App : Application
    {
        public PhoneApplicationFrame RootFrame { get; private set;}

        private bool phoneApplicationInitialized = false;

        public App()
        {
            UnhandledException += new EventHandler<ApplicationUnhandledExceptionEventArgs>(Application_UnhandledException);
            
            InitializeComponent();

            InitializePhoneApplication();
            
            if (Debugger.IsAttached)
            {
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // With idle detection off, the screen-lock timeout no longer suspends the app
                // during a debug session.
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }

        }

        private void Application_Launching(object sender, LaunchingEventArgs e) { }

        private void Application_Activated(object sender, ActivatedEventArgs e) { }

        private void Application_Deactivated(object sender, DeactivatedEventArgs e) { }

        private void Application_Closing(object sender, ClosingEventArgs e) 
        {
            LoginKey.Logout();
        }

        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached) Debugger.Break();
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached) Debugger.Break();
        }

        private void InitializePhoneApplication()
        {
            // Guard so a second call cannot build a second frame or hook its events twice.
            if (phoneApplicationInitialized) return;
            
            RootFrame = new PhoneApplicationFrame();
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // RootVisual is assigned only once the frame has navigated to its first page, so the
            // frame is never shown empty.
            if (RootVisual != RootFrame) RootVisual = RootFrame;

            // Unhooked here so the root visual is set on the first navigation only, not on every
            // later page change.
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

    }
}
