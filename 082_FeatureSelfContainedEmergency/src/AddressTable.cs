// Hidden-value lookup (neutral pass-through, no decoding):
// a number lookup returns its key unchanged.
internal static class AddressTable
{
    public static int mn(int key) => key;
}
