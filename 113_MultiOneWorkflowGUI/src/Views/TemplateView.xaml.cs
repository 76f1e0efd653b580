using System.Windows.Controls;
using System.Windows.Input;
using MultiOneWorkflowGUI.Services;
using MultiOneWorkflowGUI.ViewModels;

namespace MultiOneWorkflowGUI.Views
{
    /// <summary>
    /// Interaction logic for TemplateView.xaml
    /// </summary>
    public partial class TemplateView : UserControl
    {
        public TemplateView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A barcode scanner types the code and ends it with Enter.
        /// </summary>
        private void BarcodeScannerOnKeyDown(object sender, KeyEventArgs e)
        {
            var viewModel = DataContext as GenericViewModel;
            if (e.Key == Key.Enter && viewModel != null && !string.IsNullOrWhiteSpace(BarcodeScanner.Text))
            {
                viewModel.BarcodeScanned(this, new BarcodeScannedEventArgs(BarcodeScanner.Text));
                BarcodeScanner.Clear();
            }
        }
    }
}
