using System.Text;
using System.Windows;
using Calritor.TimeFlash.Hardware;
using Calritor.TimeFlash.Properties;

namespace Calritor.TimeFlash
{
    public partial class App : Application
    {
        /// <summary>
        /// The slot in Settings.RegisteredFlag that records this registration.
        /// </summary>
        private const int registrationSlot = 0;

        private UserInput userInput = new UserInput();

        private UsbProgrammer programmer = new UsbProgrammer();

        public UserInput UserInput
        {
            get { return userInput; }
        }

        public UsbProgrammer Programmer
        {
            get { return programmer; }
        }

        /// <summary>
        /// Shows the splash, which shows the main window when it closes, and starts the update check.
        /// Registration opens over the main window until the registration has reached the server.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            MainWindow = new MainWindow();
            if (!Settings.Default.RegisteredFlag[registrationSlot])
            {
                MainWindow.ContentRendered += delegate
                {
                    new Registration { Owner = MainWindow }.Show();
                };
            }

            AsyncUpdater.CheckForUpdates();

            // With no timeout the splash has already closed in its constructor.
            Splash splash = new Splash();
            if (Settings.Default.SplashScreenTimeout > 0)
            {
                splash.Show();
            }
        }

        /// <summary>
        /// Uploads the registration as a text file named after the programmer. The flag in Settings is
        /// set once the server has it.
        /// </summary>
        public void RegisterDevice()
        {
            string registration = "Serial number: " + programmer.SerialNumber + "\r\n"
                + "Name: " + userInput.Name + "\r\n"
                + "Organization: " + userInput.Organization + "\r\n"
                + "Software version: " + userInput.SoftwareVersion + "\r\n";
            AsyncFtpClient.UploadFile(programmer.SerialNumber + ".txt", Encoding.UTF8.GetBytes(registration), registrationSlot);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // Keeps the registration flag for the next start.
            Settings.Default.Save();
            base.OnExit(e);
        }
    }
}
