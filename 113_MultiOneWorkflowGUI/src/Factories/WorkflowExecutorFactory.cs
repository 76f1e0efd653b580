/*
 * Builds the executor that runs a workflow. A state machine is created and adjusted from the
 * storage's communication type, execution state and configuration mode. It is then wrapped in an
 * executor class picked first by the startup flag and then by the mode. Every call also sets the
 * storage's application profile to MultiOne, so the passed storage is changed even when the call
 * throws.
 */
using ActivitiesExecutor;
using StateMachineHandler;
using StateMachineHandler.WorkflowGuiStateMachineFactories;
using System;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Factories
{
    public class WorkflowExecutorFactory : IAbstractExecutorFactory
    {

        public WorkflowExecutor GetExecutor(WorkflowStorage workflowStorage, bool startup = false, ExecutionDone executionDone = ExecutionDone.Unknown)
        {
            WorkflowStateMachineFactory factory = new WorkflowStateMachineFactory(workflowStorage.CommunicationType, executionDone, workflowStorage.ConfigurationMode);
            StateMachine stateMachine = factory.GetStateMachine(workflowStorage, true, false);
            factory.ModifyStateMachine(stateMachine, workflowStorage, true);
            workflowStorage.ApplicationProfile = WorkflowProfile.MultiOne;
            // Startup wins over mode: the initialize executor is returned whatever the
            // configuration mode is.
            if (startup)
            {
                return new WorkflowInitializeExecutor(stateMachine);
            }   
            switch (workflowStorage.ConfigurationMode)
            {
                case DeviceConfigurationMode.AllDevices:
                case DeviceConfigurationMode.WorkflowScript:
                      return new WorkflowExecutor(stateMachine);
                          
                    
                case DeviceConfigurationMode.SingleDevice:
                    // The default Unknown counts as Done here. For example, GetExecutor(storage)
                    // in single-device mode gives the pre-single-shot executor, and any other
                    // ExecutionDone value gives the single-shot executor.
                    if ((executionDone == ExecutionDone.Done) || (executionDone == ExecutionDone.Unknown))
                    {
                        return new WorkflowPreSingleShotExecutor(stateMachine);
                    }
                    return new WorkflowSingleShotExecutor(stateMachine);
                   
                // Any mode other than the three handled above throws, but only after the state
                // machine is built and the profile is set.
                default:
                    throw new ArgumentOutOfRangeException();
            }
            
        }
    }
}
