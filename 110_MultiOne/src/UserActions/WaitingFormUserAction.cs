/*
 * Internal values naming commissioning, discovery and area scanning as user actions.
 */
namespace MultiOne.UserActions
{
    internal enum WaitingFormUserAction
    {
        Commissioning,
        Discovery,
        AreaScanning
    }
}
