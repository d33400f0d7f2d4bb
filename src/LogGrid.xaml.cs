/*
 * Window that shows one of the two shared log tables in a grid and saves it as a spreadsheet. The
 * constructor flag fixes three things: which table is bound, which title is shown and which table
 * the Save button exports. The grid reads a DataView over the shared table, so rows logged while
 * the window is open show up without rebinding. The row-type column is dropped from the grid as
 * its columns are generated, but it stays in the table and so appears in the exported sheet.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace Calritor.TimeFlash
{
    /// <summary>
    /// Interaction logic for LogGrid.xaml
    /// </summary>
    public partial class LogGrid : Window
    {
        private bool isProgrammingLog;
        private string logTitle;

        public LogGrid(bool programmingLog)
        {
            InitializeComponent();
            isProgrammingLog = programmingLog;
            SaveBtn.Click += new RoutedEventHandler(SaveBtnClick);

            if (isProgrammingLog)
            {
                LogTitle = Branding.Properties.Resources.TitleProgramLog;
                DataLogGrid.ItemsSource = LogData.DtProgramDataLog.AsDataView();
            }
            else
            {
                LogTitle = Branding.Properties.Resources.TitleMeasureLog;
                DataLogGrid.ItemsSource = LogData.DtMeasureDataLog.AsDataView();
            }
        }

        /// <summary>
        /// Assigning the title also sets the label, so setting this property is what changes the
        /// heading.
        /// </summary>
        public string LogTitle
        {
            get
            {
                return logTitle;
            }

            set
            {
                logTitle = value;
                DataLogLbl.Content = logTitle;
            }
        }

        /// <summary>
        /// Nothing is written if the dialog is cancelled; otherwise the whole table, including the
        /// row-type column, becomes one worksheet named from a resource string.
        /// </summary>
        private void ExportToExcel()
        {
            Microsoft.Win32.SaveFileDialog saveFileDlg = new Microsoft.Win32.SaveFileDialog();
            saveFileDlg.CheckPathExists = true;
            saveFileDlg.FileName = "TimeFlash2Log";
            saveFileDlg.DefaultExt = "xlsx";
            saveFileDlg.Filter = "Excel files (*.xlsx)|*.xlsx|All files (*.*)|*.*";
            // Personal is the user's Documents folder.
            saveFileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (saveFileDlg.ShowDialog() == true)
            {
                var wb = new ClosedXML.Excel.XLWorkbook();
                if (isProgrammingLog)
                {
                    wb.Worksheets.Add(LogData.DtProgramDataLog, Branding.Properties.Resources.LogTabProgram);
                }
                else
                {
                    wb.Worksheets.Add(LogData.DtMeasureDataLog, Branding.Properties.Resources.LogTabMeasure);
                }

                wb.SaveAs(saveFileDlg.FileName);
            }
        }

        private void SaveBtnClick(object sender, RoutedEventArgs e)
        {
            ExportToExcel();
        }

        private delegate void SaveBtnClickDispatch(object sender, RoutedEventArgs e);

        /// <summary>
        /// Cancelling only stops the grid from creating this column; the table keeps it.
        /// </summary>
        private void DataLogGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            // The row-type column is for the export only.
            if(e.PropertyName == LogData.typeColumn)
            {
                e.Cancel = true;
            }
        }
    }
}
