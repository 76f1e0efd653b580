using NetworkLayout;

namespace CommLayer
{
    /// <summary>
    /// Values shared by the communication manager.
    /// </summary>
    internal static class Constant
    {
        /// <summary>
        /// The transaction counter restarts when it reaches this value.
        /// </summary>
        internal const int invalidTransactionId = int.MaxValue;

        internal static readonly byte daliBroadCastAddress = DaliAddress.BroadCastAddress.Address;
    }
}
