/*
 * Throws on a null stream; otherwise returns whatever BufferedStreams.mi gives back.
 */
using System;
using System.IO;

internal sealed class StreamUtility
{
	internal static Stream GetValidatedStream(Stream stream)
	{
		if (stream == null)
		{
			throw new InvalidOperationException("");
		}
		return BufferedStreams.mi(stream);
	}
}
