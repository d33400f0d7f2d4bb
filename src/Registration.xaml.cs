/*
 * Registration window whose fields bind to the application's UserInput object and which shows the
 * programmer's serial number as a label. Clicking Register first pushes both text boxes into their
 * binding source, because focus may not have left a box. If validation then reports no error on
 * either box, it calls App.RegisterDevice and closes; otherwise the window stays open.
 */
using System.Windows;
using System.Windows.Controls;


namespace Calritor.TimeFlash
{
    public partial class Registration : Window
    {
        public Registration()
        {
            // Required to initialize variables
            InitializeComponent();
            this.DataContext = ((App)App.Current).UserInput;
            LabelActualSN.Content = ((App)App.Current).Programmer.SerialNumber;
        }

        private void ButtonRegister_Click(object sender, RoutedEventArgs e)
        {
            // update the source since the focus might not have been lost before we click the register button
            this.TextBoxName.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.TextBoxOrganization.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            // GetHasError reflects the validation run by the UpdateSource calls just above, so
            // those calls must stay ahead of this check.
            if (!Validation.GetHasError(this.TextBoxName) && !Validation.GetHasError(this.TextBoxOrganization))
            {
                ((App)(App.Current)).RegisterDevice();
                Close();
            }

        }

        private void TextBoxName_LostFocus(object sender, RoutedEventArgs e)
        {
            this.TextBoxName.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        private void TextBoxOrganization_LostFocus(object sender, RoutedEventArgs e)
        {
            this.TextBoxOrganization.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
    }
}
