using System.Windows.Controls;

namespace MultiOneWorkflowGUI.Views
{
    /// <summary>
    /// Interaction logic for StartupPage.xaml
    /// </summary>
    public partial class StartupPage : UserControl
    {
        public StartupPage()
        {
            InitializeComponent();
        }
    }
}
