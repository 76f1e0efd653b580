using System.Windows;

namespace MultiOneWorkflowGUI.Views
{
    /// <summary>
    /// Interaction logic for ConnectionSettingsView.xaml
    /// </summary>
    public partial class ConnectionSettingsView : Window
    {
        public ConnectionSettingsView()
        {
            InitializeComponent();
        }

        public void ShowMessageBox(object sender, string message)
        {
            MessageBox.Show(this, message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
