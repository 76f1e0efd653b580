namespace CapabilitiesModule
{
    public enum CapabilitiesMode
    {
        Default = 0,
        OwpOnly = 1,
    }
}
