/// <summary>
/// Parameter masks by value size: the value a parameter of that many bytes may hold beyond Max.
/// </summary>
internal static class ConstNumberOfBytes
{
    internal const ulong BYTE = 0xFF;
}
