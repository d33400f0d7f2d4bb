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
            this.DataContext = ((App)App.Current).UserInput;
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
            Process.Start(e.Uri.AbsoluteUri);
        }
    }
}
