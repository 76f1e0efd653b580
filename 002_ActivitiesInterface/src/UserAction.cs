/*
 * Lists the actions a user may choose.
 */
namespace ActivitiesInterface
{
    public enum UserAction
    {
        None,
        Continue,
        Skip,
        Retry,
        Cancel,
        /// <summary>
        /// Shares Cancel's value, so the two compare equal.
        /// </summary>
        Abort = Cancel,
        Ignore,
        STOP_UPDATING_ACTION,
        UserActionExecutionStateMachine,
    }
}
