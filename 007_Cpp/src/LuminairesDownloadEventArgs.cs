using System;
using System.Collections.Generic;

namespace Cpp
{
    /// <summary>
    /// One downloaded chunk: its bytes and whether it is the last chunk of the page.
    /// </summary>
    public class LuminairesDownloadEventArgs : EventArgs
    {
        public LuminairesDownloadEventArgs(bool success, IEnumerable<byte> data, bool downloadIsFinished, string message, Exception exception)
        {
            Success = success;
            Data = data;
            DownloadIsFinished = downloadIsFinished;
            Message = message;
            Exception = exception;
        }

        public bool Success { get; private set; }

        public IEnumerable<byte> Data { get; private set; }

        public bool DownloadIsFinished { get; private set; }

        public string Message { get; private set; }

        public Exception Exception { get; private set; }
    }
}
