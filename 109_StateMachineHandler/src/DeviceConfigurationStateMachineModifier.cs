/*
 * Reshapes a workflow state machine for device configuration after the base factory's own changes
 * have run, choosing its edits by the storage's configuration mode and type. Changes happen only
 * in DirectorySource mode: Validation removes fifteen activities and rewires a linear chain of
 * states, while Full removes one activity and redirects three Done transitions. Every other mode
 * or type keeps the base result. Activity IDs are resolved through StringLookup.kq with numeric
 * keys, and identical keys name the same activity across both branches.
 */
using ActivitiesExecutor;
using FeaturesHandler.Activity;
using WorkflowActivities.Storage;

class DeviceConfigurationStateMachineModifier : WorkflowStateMachineFactory
{
    /// <summary>
    /// Resolved again through the lookup each time the property is read, not cached in a field.
    /// </summary>
    protected override string CancelTargetId
    {
        get
        {
            return StringLookup.kq(16864);
        }
    }

    public override void ModifyStateMachine(ActivitiesExecutor.StateMachine stateMachine, WorkflowStorage workflowStorage, bool waitForUserInput)
    {
        // The base call runs first, so the removals and rewires below act on whatever graph the
        // base step produced.
        base.ModifyStateMachine(stateMachine, workflowStorage, waitForUserInput);

        switch (workflowStorage.ConfigurationMode)
        {
            case DeviceConfigurationMode.DirectorySource:
            {
                switch (workflowStorage.ConfigurationType)
                {
                    case DeviceConfigurationType.Validation:
                    {
                        // Key 16869 is removed in both the Validation and Full branches; the other
                        // fourteen removals apply to Validation only.
                        stateMachine.RemoveActivity(StringLookup.kq(16869));
                        stateMachine.RemoveActivity(StringLookup.kq(16643));
                        stateMachine.RemoveActivity(StringLookup.kq(16515));
                        stateMachine.RemoveActivity(StringLookup.kq(16634));
                        stateMachine.RemoveActivity(StringLookup.kq(16595));
                        stateMachine.RemoveActivity(StringLookup.kq(16530));
                        stateMachine.RemoveActivity(StringLookup.kq(16619));
                        stateMachine.RemoveActivity(StringLookup.kq(17292));
                        stateMachine.RemoveActivity(StringLookup.kq(17309));
                        stateMachine.RemoveActivity(StringLookup.kq(16400));
                        stateMachine.RemoveActivity(StringLookup.kq(16480));
                        stateMachine.RemoveActivity(StringLookup.kq(17315));
                        stateMachine.RemoveActivity(StringLookup.kq(17342));
                        stateMachine.RemoveActivity(StringLookup.kq(16502));
                        stateMachine.RemoveActivity(StringLookup.kq(16474));

                        // Key 16643 was removed above, so here 16689 finishes to 16422, whereas
                        // the Full branch sends the same Done edge to 16643.
                        stateMachine.ModifyTransition(StringLookup.kq(16689), TransitionType.Done, StringLookup.kq(16422));
                        stateMachine.ModifyTransition(StringLookup.kq(16882), TransitionType.Done, StringLookup.kq(16892));
                        // With the next lines this builds a chain of Done edges, 16742 to 16553 to
                        // 16708 to 16855 to 16684, where ModifiedStorageServices from any of the
                        // first three jumps to 16720.
                        stateMachine.ModifyTransition(StringLookup.kq(16742), TransitionType.Done, StringLookup.kq(16553));
                        stateMachine.ModifyTransition(StringLookup.kq(16742), TransitionType.ModifiedStorageServices, StringLookup.kq(16720));
                        stateMachine.ModifyTransition(StringLookup.kq(16742), TransitionType.CheckIfModified, StringLookup.kq(16758));
                        stateMachine.ModifyTransition(StringLookup.kq(16742), TransitionType.Cancel, StringLookup.kq(16684));
                        // NoChanges loops this state back onto itself; 16708 does the same on its
                        // NoChanges edge.
                        stateMachine.ModifyTransition(StringLookup.kq(16742), TransitionType.NoChanges, StringLookup.kq(16742));
                        stateMachine.ModifyTransition(StringLookup.kq(16435), TransitionType.Done, StringLookup.kq(16742));
                        stateMachine.ModifyTransition(StringLookup.kq(16553), TransitionType.Done, StringLookup.kq(16708));
                        stateMachine.ModifyTransition(StringLookup.kq(16553), TransitionType.ModifiedStorageServices, StringLookup.kq(16720));
                        // NoChanges here detours through 16435, whose Done edge returns to 16742
                        // and restarts the chain.
                        stateMachine.ModifyTransition(StringLookup.kq(16553), TransitionType.NoChanges, StringLookup.kq(16435));
                        stateMachine.ModifyTransition(StringLookup.kq(16708), TransitionType.Done, StringLookup.kq(16855));
                        stateMachine.ModifyTransition(StringLookup.kq(16708), TransitionType.ModifiedStorageServices, StringLookup.kq(16720));
                        stateMachine.ModifyTransition(StringLookup.kq(16708), TransitionType.NoChanges, StringLookup.kq(16708));

                        // Both branches end 16855 at 16684 and send 16882 to 16892.
                        stateMachine.ModifyTransition(StringLookup.kq(16855), TransitionType.Done, StringLookup.kq(16684));
                        break;
                    }
                    case DeviceConfigurationType.Full:
                    {
                        stateMachine.RemoveActivity(StringLookup.kq(16869));

                        stateMachine.ModifyTransition(StringLookup.kq(16689), TransitionType.Done, StringLookup.kq(16643));

                        stateMachine.ModifyTransition(StringLookup.kq(16882), TransitionType.Done, StringLookup.kq(16892));

                        stateMachine.ModifyTransition(StringLookup.kq(16855), TransitionType.Done, StringLookup.kq(16684));
                        break;
                    }
                    // Other configuration types under DirectorySource keep the base state machine
                    // unchanged.
                    default:
                    {
                        break;
                    }
                }
                break;
            }
        }
    }
}
