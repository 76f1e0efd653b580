using System;
using System.Windows;

namespace MultiOneWorkflowGUI.ViewModels
{
    /// <summary>
    /// The workflow reports its steps on its activity threads; pages are built on the UI thread.
    /// </summary>
    internal static class UiThread
    {
        internal static void Invoke(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.Invoke(action);
            }
        }
    }
}
