namespace ActivitiesInterface
{
    /// <summary>
    /// Marks the outcome an activity reports when it is done (success, failure, skip, ...).
    /// </summary>
    public interface IMessagePurpose
    {
    }
}
