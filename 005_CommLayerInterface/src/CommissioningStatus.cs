namespace CommLayerInterface
{
    public enum CommissioningStatus
    {
        Finished = 0,
        Successful = Finished,
        Success = Finished,

        Cancelled,
        Error,
        NoDevicesFound
    }
}
