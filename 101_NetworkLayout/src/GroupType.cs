/*
 * Group kinds; None, 0, is the value of an unset field.
 */
namespace NetworkLayout
{
    public enum GroupType
    {
        None = 0,

        Occupancy = 1,

        MultiWay = 2
    }
}
