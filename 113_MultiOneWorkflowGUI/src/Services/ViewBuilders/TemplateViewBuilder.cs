/*
 * Sets up a generic TemplateView piece by piece. CreateTemplateView binds a new view to a view
 * model; the Add methods then show and fill the optional input field, the left and right buttons
 * and the icon, or colour the status text from an application resource. GetFinishedTemplateView
 * hands back that view. Every Add method needs CreateTemplateView called first, and calling it
 * again starts over with a fresh view.
 */
using MultiOneWorkflowGUI.Services.Views;
using MultiOneWorkflowGUI.ViewModels;
using MultiOneWorkflowGUI.Views;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace MultiOneWorkflowGUI.Services.ViewBuilders
{
    internal class TemplateViewBuilder
    {
        private TemplateView _templateView;

        public void CreateTemplateView(ViewModel viewModel)
        {
            _templateView = new TemplateView() { DataContext = viewModel };

        }

        public void AddInputField(InputField inputField)
        {
            _templateView.LblInputField.Visibility = Visibility.Visible;
            _templateView.LblInputField.Content = inputField.Label;
            _templateView.TbInputField.Visibility = Visibility.Visible;
            // The default value is only the starting text; later edits go to the text box itself.
            _templateView.TbInputField.Text = inputField.DefaultValue;
            _templateView.TbInputField.HorizontalAlignment = HorizontalAlignment.Right;
            // A fixed width of 125 device-independent units, right-aligned, so the field keeps its
            // size whatever text it holds.
            _templateView.TbInputField.Width = 125;
        }

        public void AddLeftButton(string text, ICommand command)
        {
            _templateView.BtnLeft.Content = text;
            _templateView.BtnLeft.Command = command;
            _templateView.BtnLeft.Visibility = Visibility.Visible;
        }

        public void AddRightButton(string text, ICommand command)
        {
            _templateView.BtnRight.Content = text;
            _templateView.BtnRight.Command = command;
            _templateView.BtnRight.Visibility = Visibility.Visible;
        }

        public void AddIcon()
        {
            _templateView.ImgIcon.Visibility = Visibility.Visible;
        }

        public void AddErrorStatus()
        {
            _templateView.TbStatus.Foreground = GetErrorBrush();
        }

        public TemplateView GetFinishedTemplateView()
        {
            return _templateView;
        }

        private Brush GetErrorBrush()
        {
            // FindResource throws if the key is not in the application's resources, so this method
            // depends on that brush being defined.
            return (Brush)Application.Current.FindResource("ZentevikColorCxpBrush");
        }
    }
}
