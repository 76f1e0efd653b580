namespace Traceability.Activity
{
    using System;
    using CommLayer;
    using DeviceLayerInterface;

    /// <summary>
    /// Traceability Activity Content interface.
    /// </summary>
    public interface ITraceabilityActivityContent : ActivitiesInterface.IActivityContent
    {
        /// <summary>
        /// Gets or sets the write device.
        /// </summary>
        IDevice WriteDevice { get; set; }

        /// <summary>
        /// Gets or sets communication manager.
        /// </summary>
        ICommunicationManager CommunicationManager { get; set; }

        /// <summary>
        /// Gets a value indicating whether is write and verify.
        /// </summary>
        bool WriteAndVerify { get; }

        /// <summary>
        /// Gets a value indicating whether is multiple device configuring.
        /// </summary>
        bool MultipleDeviceConfiguring { get; }

        /// <summary>
        /// Gets a value indicating whether is commission all.
        /// </summary>
        bool CommissionAll { get; }

        /// <summary>
        /// Sets the step and gui message.
        /// </summary>
        Tuple<string, string> StepAndGuiMessage { set; }

        /// <summary>
        /// Sets the current step.
        /// </summary>
        /// <param name="step">Current step.</param>
        void SetCurrentStep(string step);
    }

    /// <summary>
    /// Traceability activity step.
    /// </summary>
    public enum TraceabilityActivityStep
    {
        /// <summary>
        /// Starting Traceability Session.
        /// </summary>
        StartingTraceabilitySession,

        /// <summary>
        /// Traceability Session Failed.
        /// </summary>
        TraceabilitySessionFailed,
    }
}
