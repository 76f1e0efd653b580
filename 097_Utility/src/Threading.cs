using System;
using System.Windows.Forms;

namespace Utility
{
    /// <summary>
    /// Runs actions on the thread that owns a control, or on a new thread of their own.
    /// </summary>
    public static class Threading
    {
        /// <summary>
        /// Runs the action on the control's thread and waits for it to finish.
        /// </summary>
        public static void ExecuteAction(Action action, Control control)
        {
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Runs the action on the control's thread without waiting for it.
        /// </summary>
        public static void ExecuteActionAsync(Action action, Control control)
        {
            if (control.InvokeRequired)
                control.BeginInvoke(action);
            else
                action();
        }

        /// <summary>
        /// Runs the function on the control's thread and returns its result.
        /// </summary>
        public static T ExecuteActionWithReturn<T>(Func<T> function, Control control)
        {
            if (control.InvokeRequired)
                return (T)control.Invoke(function);
            return function();
        }

        /// <summary>
        /// Starts the action on a new background thread with the given name.
        /// </summary>
        public static void ThreadedExecution(Action action, string name = null)
        {
            var thread = new System.Threading.Thread(() => action()) { IsBackground = true };
            if (name != null)
                thread.Name = name;
            thread.Start();
        }
    }
}
