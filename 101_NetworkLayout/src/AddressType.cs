/*
 * Address kinds, numbered 0 to 4 in declaration order.
 */
namespace NetworkLayout
{
    public enum AddressType
    {
        SelectedDevice,

        BroadcastAddress,

        GroupAddress,

        SpecificAddress,

        /// <summary>
        /// Alias of SpecificAddress (3), so IpAddress after it gets 4, not 5.
        /// </summary>
        ShortAddress = SpecificAddress,

        IpAddress
    }
}
