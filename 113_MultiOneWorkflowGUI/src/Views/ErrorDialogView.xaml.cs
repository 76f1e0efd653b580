using System.Windows;

namespace MultiOneWorkflowGUI.Views
{
    /// <summary>
    /// Interaction logic for ErrorDialogView.xaml
    /// </summary>
    public partial class ErrorDialogView : Window
    {
        public ErrorDialogView()
        {
            InitializeComponent();
        }
    }
}
