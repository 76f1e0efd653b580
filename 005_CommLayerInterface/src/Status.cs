namespace CommLayerInterface
{
    /// <summary>
    /// Outcome of a discover or identify run.
    /// </summary>
    public enum Status
    {
        Ok = 0,
        Failed,
        NOT_SUPPORTED
    }
}
