namespace MultiOne.UserActions
{
    /// <summary>
    /// There are three possible states for the discovery state
    /// 1. Discovery
    /// 2. Identifying
    /// 3. LoadDevice
    /// </summary>
    public enum DiscoveryState
    {
        /// <summary>
        /// Default value
        /// </summary>
        None,

        /// <summary>
        /// value indicating that system is in discovery state
        /// </summary>
        Discovery,

        /// <summary>
        /// value indicating that system is in identifying state
        /// </summary>
        Identifying,

        /// <summary>
        /// value indicating that system is in load devices state
        /// </summary>
        LoadDevices
    }
}
