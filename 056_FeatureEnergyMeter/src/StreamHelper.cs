/*
 * Throws InvalidOperationException on a null stream. Otherwise it returns the result of
 * InvalidOperationHandler.Handle.
 */
using System;
using System.IO;

internal sealed class StreamHelper
{
    internal static Stream RequireStream(Stream stream)
    {
        if (stream == null)
        {
            throw new InvalidOperationException("Source stream for debug content cannot be null.");
        }

        return InvalidOperationHandler.Handle(stream);
    }
}
