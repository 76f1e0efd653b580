/*
 * Shows the About window. Its close handler only closes it.
 */
using System.Windows;

namespace MultiOneWorkflowGUI.Views
{
    /// <summary>
    /// Interaction logic for AboutView.xaml
    /// </summary>
    public partial class AboutView : Window
    {
        public AboutView(bool hideHardwareInformation)
        {
            InitializeComponent();

            if (hideHardwareInformation)
            {
                // Zero height hides rows 2 and 3 while keeping every row index, so the other rows
                // stay where they are.
                applicationInformationGrid.RowDefinitions[2].Height = new GridLength(0);
                applicationInformationGrid.RowDefinitions[3].Height = new GridLength(0);
            }
        }

        private void CloseWindow(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
