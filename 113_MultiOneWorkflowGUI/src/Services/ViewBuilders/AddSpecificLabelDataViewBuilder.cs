/*
 * Builds a SpecificLabelDataView step by step. CreateTemplateView must run first, because it makes
 * the view bound to the view model and AddRightButton writes straight into that view's right
 * button. GetFinishedTemplateView then returns the same instance. Calling CreateTemplateView again
 * replaces the view, so later calls affect only the new one.
 */
using System.Windows;
using System.Windows.Diagnostics;
using System.Windows.Ink;
using MultiOneWorkflowGUI.Services.Views;
using MultiOneWorkflowGUI.ViewModels;
using MultiOneWorkflowGUI.Views;
using Languages.Resources;
using System.Windows.Input;
using System.Windows.Controls;

namespace MultiOneWorkflowGUI.Services.ViewBuilders
{
    internal class AddSpecificLabelDataViewBuilder
    {
        private SpecificLabelDataView _addSpecificLabelDataView;

        public void CreateTemplateView(ViewModel viewModel)
        {
            _addSpecificLabelDataView = new SpecificLabelDataView() { DataContext = viewModel };

        }

        public void AddRightButton(string text, ICommand command)
        {
            _addSpecificLabelDataView.btnRight.Content = text;
            _addSpecificLabelDataView.btnRight.Command = command;
            _addSpecificLabelDataView.btnRight.Visibility = Visibility.Visible;
        }

        public SpecificLabelDataView GetFinishedTemplateView()
        {
            return _addSpecificLabelDataView;
        }
    }
}
