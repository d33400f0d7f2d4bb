/*
 * Binds the main window to the application's shared UserInput. Its buttons hand the App's single
 * UsbProgrammer and that UserInput to PartTester, or open a log window.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;

namespace Calritor.TimeFlash
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // Every binding here resolves against the same UserInput that PartTester and
            // RegisterDevice read, so what is typed in this window is what gets programmed and
            // registered.
            this.DataContext = ((App)App.Current).UserInput;
        }

        private string DriveStrengthText
        {
            // This text only fills the log's Drive Strength column; the value actually programmed
            // comes from UserInput.DriveStrength.
            get { return ((ComboBoxItemDriveStrength)ComboBoxDriveStrength.SelectedItem).ValueDriveStrengthString; }
        }

        private void ButtonMeasure_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)App.Current;
            // false sends the row to the measurement log; the pass result returned is not used
            // here.
            PartTester.Measure(app.Programmer, app.UserInput, DriveStrengthText, false);
        }

        private void ButtonProgram_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)App.Current;
            PartTester.Program(app.Programmer, app.UserInput, DriveStrengthText);
        }

        private void ButtonMeasureLog_Click(object sender, RoutedEventArgs e)
        {
            new LogGrid(false).Show();
        }

        private void ButtonProgramLog_Click(object sender, RoutedEventArgs e)
        {
            new LogGrid(true).Show();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Hands the link's absolute address to the shell, which opens it with the default
            // handler for its scheme.
            Process.Start(e.Uri.AbsoluteUri);
        }
    }
}
