/*
 * Declares members to reset, signal success or failure, wait and retry.
 */
namespace Utility.Retry
{
    public interface IRetrySync
    {
        void Reset();
        void Set(bool success);
        bool Wait(int milliseconds = 0);
        bool Retry();
    }
}
