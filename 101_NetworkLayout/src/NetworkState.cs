namespace NetworkLayout
{
    public enum NetworkState
    {
        /// <summary>
        /// Zero is the default, so None means no state set yet.
        /// </summary>
        None = 0,
        Ok = 1,
        Error = 2,
        Collision = 3
    }
}
