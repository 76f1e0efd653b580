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
            if (OffControlThread(control))
                control.EndInvoke(control.BeginInvoke(action));
            else
                action();
        }

        /// <summary>
        /// Runs the action on the control's thread without waiting for it.
        /// </summary>
        public static void ExecuteActionAsync(Action action, Control control)
        {
            if (OffControlThread(control))
                control.BeginInvoke(action);
            else
                action();
        }

        /// <summary>
        /// Runs the function on the control's thread and returns its result.
        /// </summary>
        public static T ExecuteActionWithReturn<T>(Func<T> function, Control control)
        {
            if (OffControlThread(control))
                return (T)control.EndInvoke(control.BeginInvoke(function));
            return function();
        }

        /// <summary>
        /// True on a thread other than the control's, asked of the nearest control with a handle (a control not shown yet
        /// has none, and its children may). Mono's InvokeRequired asks the control alone and stays false until its handle
        /// creation returns, and a form's Load (with every dialog it shows) runs inside it: a thread without the Windows
        /// Forms context of a control's thread is another thread, and BeginInvoke reaches the control's thread then too.
        /// </summary>
        private static bool OffControlThread(Control control)
        {
            while (!control.IsHandleCreated && control.Parent != null)
                control = control.Parent;
            return control.InvokeRequired || (control.IsHandleCreated && !(System.Threading.SynchronizationContext.Current is WindowsFormsSynchronizationContext));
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
