/*
 * Rejects a null stream with InvalidOperationException; otherwise returns what
 * StreamFactory.Create makes from it.
 */
using System.IO;
using CommLayer;

internal sealed class StreamHelper
{
    internal static Stream RequireStream(Stream stream)
    {
        if (null == stream)
        {
            throw new System.InvalidOperationException(CommLayerStrings.EX_InvalidGzipStream);
        }

        Stream result = StreamFactory.Create(stream);

        return result;
    }

}
