using System;
using System.IO;

/// <summary>
/// Wraps streams
/// </summary>
internal sealed class StreamHelper
{
    /// <summary>
    /// Wraps the input stream
    /// </summary>
    internal static Stream WrapStream(Stream inputStream)
    {
        if (inputStream == null)
        {
            throw new InvalidOperationException("NotAnMFCProject");
        }

        return StreamWrapper.Create(inputStream);
    }
}
