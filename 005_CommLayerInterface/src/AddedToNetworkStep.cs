namespace CommLayerInterface
{
    /// <summary>
    /// Step reached while a device is added to a network (AddedToNetworkEventArgs.CurrentStep).
    /// </summary>
    public enum AddedToNetworkStep
    {
    }
}
