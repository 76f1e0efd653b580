using System.Windows;
using MultiOneWorkflowGUI.Models;
using MultiOneWorkflowGUI.ViewModels;

namespace MultiOneWorkflowGUI.Views
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : Window
    {
        public MainView()
        {
            InitializeComponent();
        }

        public MainViewModel MainViewModel { get; set; }

        /// <summary>
        /// The window opens maximized when the preferences ask for it.
        /// </summary>
        public void SubscribeEvents()
        {
            SourceInitialized += (s, e) =>
            {
                if (WorkflowSettingsManager.Settings.StartMaximized)
                {
                    WindowState = WindowState.Maximized;
                }
            };
        }

        public void ShowMessageBox(object sender, string message)
        {
            MessageBox.Show(this, message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
