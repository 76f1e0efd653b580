// Hidden-value lookups of this folder: neutral
// pass-throughs. A number lookup returns its key unchanged; a string lookup returns an opaque token
// made of its method name and key. Nothing is decoded here.
namespace NfcCommunication
{
    internal static class NumberSource
    {
        internal static int qx(int key) => key;

        internal static int GetNumber(int key) => key;
    }

    internal static class StringTable
    {
        internal static string qu(int key) => "qu" + key;
    }
}
