/*
 * Names three access mechanisms, each also reachable under alias names.
 */
namespace CapabilitiesModule
{
    public enum AccessMechanism
    {
        None = 0,
        SimplePassword = 1,
        ExtendedPassword = 2,
        /// <summary>
        /// Aliases share values, so ToString may print either name.
        /// </summary>
        Default = None,
        StandardSet = None,
        Secondary = SimplePassword,
        AfterSalesAccessLevel = SimplePassword,
        Other = ExtendedPassword,
        OemReadOutProtection = ExtendedPassword,
    }
}
