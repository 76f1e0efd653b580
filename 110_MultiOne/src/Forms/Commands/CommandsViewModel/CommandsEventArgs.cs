using System;

namespace MultiOne.Forms.Commands.CommandsViewModel
{
    /// <summary>A light level chosen on the configuration view.</summary>
    internal class IntegerEventArgs : EventArgs
    {
        internal IntegerEventArgs(int message)
        {
            Message = message;
        }

        internal int Message { get; }
    }

    /// <summary>A command's outcome for the parent form's status bar.</summary>
    internal class ParentFormCommunicationStatusEventArgs : EventArgs
    {
        internal ParentFormCommunicationStatusEventArgs(string message, ParentUserForm.ComResult result)
        {
            Message = message;
            Result = result;
        }

        internal string Message { get; }

        internal ParentUserForm.ComResult Result { get; }
    }
}
