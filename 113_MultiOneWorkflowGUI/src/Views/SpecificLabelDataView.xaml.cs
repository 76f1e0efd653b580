using System.Windows.Controls;

namespace MultiOneWorkflowGUI.Views
{
    /// <summary>
    /// Interaction logic for SpecificLabelDataView.xaml
    /// </summary>
    public partial class SpecificLabelDataView : UserControl
    {
        public SpecificLabelDataView()
        {
            InitializeComponent();
        }
    }
}
