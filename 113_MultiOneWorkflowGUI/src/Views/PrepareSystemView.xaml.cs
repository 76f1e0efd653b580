using System.Windows.Controls;

namespace MultiOneWorkflowGUI.Views
{
    /// <summary>
    /// Interaction logic for PrepareSystemView.xaml
    /// </summary>
    public partial class PrepareSystemView : UserControl
    {
        public PrepareSystemView()
        {
            InitializeComponent();
        }
    }
}
