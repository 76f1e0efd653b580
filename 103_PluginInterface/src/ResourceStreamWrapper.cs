using System.IO;

/// <summary>
/// Neutral pass-through for the stream lookup used by <see cref="DataLookup"/>: the stream
/// is handed back unchanged (hidden values are not decoded).
/// </summary>
internal static class ResourceStreamWrapper
{
    internal static Stream lj(Stream stream) => stream;
}
