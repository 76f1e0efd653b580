/*
 * Outcome codes for DALI exchanges; OK is an alias of Success.
 */
namespace DaliCommunicationModule
{
    public enum CommunicationResult
    {
        Success,
        OK = Success,
        Fail,
        Collision,
        NoDataAvail,
        Unimplemented
    }
}
