namespace Utility
{
    /// <summary>
    /// Hidden strings: a neutral pass-through returning an opaque token made of the method name
    /// and the key.
    /// </summary>
    internal static class cg
    {
        public static string pw(int key)
        {
            return "pw" + key;
        }
    }

    /// <summary>
    /// Hidden values: a neutral pass-through returning its key unchanged.
    /// </summary>
    internal static class cj
    {
        public static int pz(int key)
        {
            return key;
        }

        public static double vx(int key)
        {
            return key;
        }
    }
}
