/*
 * Chooses, when constructed, the GUI state machine factory that fits the communication type, the
 * execution that was done and the device configuration mode. It then forwards GetStateMachine and
 * ModifyStateMachine to that factory. A HardwareId or TestDeviceConfigurator run with mode None on
 * an available interface gets the select-file factory. Otherwise the communication type decides,
 * with Hid further split by configuration mode.
 */
using ActivitiesExecutor;
using CommLayerInterface;
using System;
using WorkflowActivities.Storage;

namespace StateMachineHandler.WorkflowGuiStateMachineFactories
{
    public class WorkflowStateMachineFactory
    {
        private readonly IAbstractStateMachineFactory _currentStateMachineFactory;

        public WorkflowStateMachineFactory(CommType commType, ExecutionDone executionDone, DeviceConfigurationMode deviceConfigurationMode)
        {
            // Because this check runs before the switch, it overrides the per-type choices; for
            // example, Hid with HardwareId and None yields SelectFileStateMachineFactory, not
            // DeviceConfigurationStateMachineModifier.
            if ((executionDone == ExecutionDone.HardwareId || executionDone == ExecutionDone.TestDeviceConfigurator)
                && deviceConfigurationMode == DeviceConfigurationMode.None && commType != CommType.NotAvailable)
            {
                _currentStateMachineFactory = new SelectFileStateMachineFactory();
                return;
            }

            switch (commType)
            {
                // With no interface, the execution and configuration-mode arguments play no
                // further part.
                case CommType.NotAvailable:
                    _currentStateMachineFactory = new NoInterfaceStateMachineFactory();
                    return;
                case CommType.Hid:
                    switch (deviceConfigurationMode)
                    {
                        case DeviceConfigurationMode.None:
                            _currentStateMachineFactory = new DeviceConfigurationStateMachineModifier();
                            return;
                        default:
                            // global:: selects the WorkflowStateMachineFactory in the global
                            // namespace rather than this class of the same name, which the
                            // unqualified name would otherwise resolve to.
                            _currentStateMachineFactory = new global::WorkflowStateMachineFactory();
                            return;
                    }
                case CommType.IP:
                    switch (deviceConfigurationMode)
                    {
                        // On IP, both branches select NfcWorkflowStateMachineFactory, whatever the
                        // configuration mode.
                        case DeviceConfigurationMode.None:
                            _currentStateMachineFactory = new NfcWorkflowStateMachineFactory();
                            return;
                        default:
                            _currentStateMachineFactory = new NfcWorkflowStateMachineFactory();
                            return;
                    }
                // Any other CommType value throws ArgumentOutOfRangeException naming commType.
                default:
                    throw new ArgumentOutOfRangeException(nameof(commType), Strings.LocalizedString);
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
