/*
 * Internal enumeration with two values, Cpp and ComponentCloud, selecting a cloud database.
 */
namespace MultiOne
{
    internal enum CloudDatabase
    {
        Cpp,
        ComponentCloud
    }
}
