using CommLayer;
using System;
using ActivitiesInterface;
using DeviceLayerInterface;

namespace DevLayer.Activity
{
    /// <summary>
    /// Single step covering the short address reset.
    /// </summary>
    public enum ResetShortAddressActivityStep
    {
        ResetShortAddress,
        Reset = ResetShortAddress,
    }

    /// <summary>
    /// State for resetting the short address of ReadDevice; CommissionAll is read-only here and is
    /// only read by this stage.
    /// </summary>
    public interface IResetShortAddressActivityContent : IActivityContent
    {
        /// <summary>
        /// The communication manager used to read.
        /// </summary>
        ICommunicationManager CommunicationManager { get; set; }

        /// <summary>
        /// The device we want to reset the short address for
        /// </summary>
        IDevice ReadDevice { get; set; }

        /// <summary>
        /// True if we are in "commission all" mode
        /// </summary>
        bool CommissionAll { get; } 

        /// <summary>
        /// A tuple for the step and the gui message
        /// </summary>
        Tuple<string, string> StepAndGuiMessage { set; }

        /// <summary>
        /// Sets the current step
        /// </summary>
        /// <param name="step"></param>
        void SetCurrentStep(string step);
    }
}
