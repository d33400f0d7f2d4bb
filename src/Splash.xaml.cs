/*
 * Splash window whose lifetime is driven by the SplashScreenTimeout setting in milliseconds, and
 * which shows the application's main window once it has closed. A one-shot timer closes it after
 * the timeout, and a key press or mouse click closes it sooner. The first Close is cancelled and
 * replaced with a fade-out lasting a tenth of the timeout; when the fade-out finishes, fCanClose
 * lets a second Close through. A timeout of zero or less skips the timer and both fades, so the
 * window closes at once.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Calritor.TimeFlash.Properties;
using System.Threading;
using System.Windows.Media.Animation;

namespace Calritor.TimeFlash
{
    public partial class Splash : Window
    {
        private Timer splashTimer = null;
        private bool fCanClose = false;
        
        public Splash()
        {
            InitializeComponent();
            
            // set up a timer so the splash screen automatically takes down when timeout expires
            int timeOut = Settings.Default.SplashScreenTimeout;
            if (timeOut > 0)
            {
                // Due time is the timeout and the period is Infinite, so it fires once: with 3000
                // the close starts at 3 s.
                splashTimer = new Timer(new TimerCallback(SplashTimedout), null, timeOut, Timeout.Infinite);
            }
            else
            {
                Close();
            }
        }

        void Window_KeyDown(object sender, KeyEventArgs e)
        {
            Close();
        }
        
        void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
        
        private void SplashTimedout(Object state)
        {
            // The time-outs occur on a secondary thread, so we need to marshal the call to the primary thread
            // before we can manipulate the UI.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Invoker(delegate() {
                Close();
            }));
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            App.Current.MainWindow.Show();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!fCanClose)
            {
                AnimationTimeline fadeOutAnimation;

                int timeOut = Settings.Default.SplashScreenTimeout;
                
                if (timeOut > 0)
                {
                    // Fades from the current opacity to zero, e.g. 300 ms for a 3000 ms timeout.
                    fadeOutAnimation = new DoubleAnimation(0.0, TimeSpan.FromMilliseconds(timeOut * 0.1));
                    fadeOutAnimation.Completed += new EventHandler(fadeOut_Completed);
                    this.BeginAnimation(OpacityProperty, fadeOutAnimation);

                    // Keeps the window open while the fade runs; fadeOut_Completed closes it for
                    // real.
                    e.Cancel = true;
                }
            }
        }

        void fadeOut_Completed(object sender, EventArgs e)
        {
            fCanClose = true;
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AnimationTimeline fadeInAnimation;
            // Reset so that any close after loading goes through the fade-out.
            fCanClose = false;

            int timeOut = Settings.Default.SplashScreenTimeout;

            if (timeOut > 0)
            {
                // Fade-in takes a fifth of the timeout, e.g. 600 ms for 3000.
                fadeInAnimation = new DoubleAnimation(0.0, 1.0, TimeSpan.FromMilliseconds(timeOut * 0.2));
                this.BeginAnimation(OpacityProperty, fadeInAnimation);
            }
        }
    }
}
