using System.IO;

/// <summary>
/// Neutral pass-through for the stream lookup used by <see cref="EmbeddedData"/>: the
/// stream is handed back unchanged (hidden values are not decoded).
/// </summary>
internal static class StreamDecoder
{
    internal static Stream mb(Stream stream) => stream;
}
