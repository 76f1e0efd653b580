/*
 * Network states with explicit codes 0 to 9; None, 0, is the value of an unset field.
 */
namespace NetworkLayout
{
    public enum NetworkState
    {
        None = 0,
        Ok = 1,
        Error = 2,
        Collision = 3,
        Enabled = 4,
        Running = 5,
        BeingDiagnosed = 6,
        NOFAMILYNAME = 7,
        StorageOnly = 8,
        ConfirmedByLogin = 9
    }
}
