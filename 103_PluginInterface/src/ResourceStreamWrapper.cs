using System.IO;

/// <summary>
/// Neutral pass-through for the missing stream lookup used by <see cref="DataLookup"/>: the stream
/// is handed back unchanged (hidden values are not decoded, see CONVENTIONS).
/// </summary>
internal static class ResourceStreamWrapper
{
    internal static Stream lj(Stream stream) => stream;
}
