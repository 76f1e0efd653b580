namespace ActivitiesInterface
{
    public enum UserAction
    {
        None,
        Continue,
        Skip,
        Retry,
        Cancel,
    }
}
