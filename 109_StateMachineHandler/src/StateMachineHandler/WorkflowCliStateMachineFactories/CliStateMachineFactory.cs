/*
 * Chooses once, at construction, which command-line state machine factory matches the settings in
 * WorkflowStorage. It then forwards GetStateMachine and ModifyStateMachine to that factory
 * unchanged. The choice depends only on the storage passed to the constructor, not on the storage
 * passed to the later calls.
 */
using System.ComponentModel;
using ActivitiesExecutor;
using CommLayerInterface;
using WorkflowActivities.Storage;

namespace StateMachineHandler.WorkflowCliStateMachineFactories
{
    public class CliStateMachineFactory
    {
        private readonly IAbstractStateMachineFactory _currentStateMachineFactory;

        public CliStateMachineFactory(WorkflowStorage workflowStorage)
        {
            // IdentifyOnly takes precedence over the communication type, so an identify run never
            // reaches the switch below.
            if (workflowStorage.IdentifyOnly)
            {
                _currentStateMachineFactory = new IdentifyStateMachineFactory();
                return;
            }

            switch (workflowStorage.CommunicationType)
            {
                case CommType.Hid:
                    // On Hid, a null or empty scheduler file path selects
                    // DaliCliStateMachineFactory, and any other path selects
                    // ScheduleStateMachineFactory.
                    switch (string.IsNullOrEmpty(workflowStorage.SchedulerFileLocation))
                    {
                        case true:
                            _currentStateMachineFactory = new DaliCliStateMachineFactory();
                            break;
                        default:
                            _currentStateMachineFactory = new ScheduleStateMachineFactory();
                            break;
                    }
                    break;
                case CommType.IP:
                    _currentStateMachineFactory = new EcoCliStateMachineFactory();
                    break;
                // Any CommType other than Hid and IP, NotAvailable included, throws
                // InvalidEnumArgumentException carrying the numeric enum value.
                default:
                    throw new InvalidEnumArgumentException(Strings.LocalizedString, (int)workflowStorage.CommunicationType, typeof(CommType));
            }
        }

        public StateMachine GetStateMachine(WorkflowStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings)
        {
            return _currentStateMachineFactory.GetStateMachine(workflowStorage, waitForUserInput, ignoreWarnings);
        }

        public void ModifyStateMachine(StateMachine stateMachine, WorkflowStorage workflowStorage, bool waitForUserInput)
        {
            _currentStateMachineFactory.ModifyStateMachine(stateMachine, workflowStorage, waitForUserInput);
        }
    }
}
