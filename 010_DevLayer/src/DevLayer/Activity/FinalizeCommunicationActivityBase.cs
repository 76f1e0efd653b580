/*
 * Abstract base for the activity that closes communication, running two optional asynchronous
 * stages in order. If a write device exists and reports that a memory-bank finalization is
 * required, it first waits for that write's completion event. Next it takes the root of the
 * network layout for the content's communication type and asks a CommInitializationProxy whether
 * that node needs finalization. If it does, the proxy finalizes it and the resulting
 * StatusEventArgs go to the derived class's OnCommFinalizationDone; if not, the activity finishes
 * with success directly. Each event handler unsubscribes itself before continuing, and the proxy
 * field is shared by these continuation steps.
 */
using System;

using ActivitiesInterface;

using CommLayer.InterfaceProxy;
using CommLayerInterface;

using Languages.Resources;

using NetworkLayout;

namespace DevLayer.Activity
{
    public abstract class FinalizeCommunicationActivityBase : ActivitiesInterface.Activity
    {
        #region Constructor
        protected FinalizeCommunicationActivityBase(IInitializeFinalizeCommunicationActivityContent activityContent, bool waitForUserInput)
            : base(activityContent, waitForUserInput)
        {
            ActivityContent = activityContent;
        }
        #endregion

        #region Properties

        public override string Name
        {
            get { return ComponentStrings.FinalizeCommunication_Activity_Name; }
        }

        #endregion

        #region Protected

        protected IInitializeFinalizeCommunicationActivityContent ActivityContent { get; }

        protected override void ResetActivity()
        {
            // Resetting returns the content's current step to Open, stored as the enum name.
            ActivityContent.SetCurrentStep(Enum.GetName(typeof(InitializeFinalizeCommunicationActivityStep),
                InitializeFinalizeCommunicationActivityStep.Open));
        }

        /// <summary>
        /// In the derived class this method has to be overridden with the code which shall be called after all is finished.
        /// </summary>
        /// <param name="eventArgs"></param>
        protected abstract void OnCommFinalizationDone(StatusEventArgs eventArgs);

        protected override void RunActivity()
        {
            // A new proxy is created on every run, before either branch, because both continuation
            // methods read _proxy and would fail on null otherwise.
            _proxy = new CommInitializationProxy(ActivityContent.CommunicationManager);

            // A null WriteDevice or a write device needing no finalization skips the first stage
            // and continues synchronously on this call.
            if (ActivityContent.WriteDevice != null && ActivityContent.WriteDevice.FinalizeMemorybankWriteRequired())
            {
                // The handler is attached before the write starts, so a completion raised during
                // FinalizeMemorybankWrite is not missed.
                ActivityContent.WriteDevice.FinalizeMemorybankWriteDone += WriteDeviceOnFinalizeMemorybankWriteDone;
                ActivityContent.WriteDevice.FinalizeMemorybankWrite();
            }
            else
            {
                WriteDeviceOnFinalizeMemorybankWriteDone();
            }
        }
        #endregion

        #region Protected

        /// <summary>
        /// This method finishes the activity as unsuccessful and logs a message.
        /// </summary>
        /// <param name="step">the current step.</param>
        /// <param name="code">exit code.</param>
        /// <param name="logMessage">message to be logged.</param>
        protected void FinishAsUnsuccessful(InitializeFinalizeCommunicationActivityStep step, ExitCode code, string logMessage)
        {
            ActivityContent.LastExitCode = code;
            // The step is stored by its enum name, paired with the message for the GUI.
            ActivityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(InitializeFinalizeCommunicationActivityStep), step), logMessage);
            FinishAsUnsuccessful();
        }

        #endregion Protected

        #region Private

        private void WriteDeviceOnFinalizeMemorybankWriteDone(object sender, EventArgs e)
        {
            // Detaching first keeps a later run from attaching a second handler and continuing
            // twice.
            ActivityContent.WriteDevice.FinalizeMemorybankWriteDone -= WriteDeviceOnFinalizeMemorybankWriteDone;

            WriteDeviceOnFinalizeMemorybankWriteDone();
        }

        private void WriteDeviceOnFinalizeMemorybankWriteDone()
        {
            NetworkLayout.NetworkLayout networkLayout = ActivityContent.CommunicationManager.GetNetworkLayout(ActivityContent.CommunicationType);

            // Only the root node is checked and finalized, not its children.
            NetworkNode node = networkLayout.Root;

            if (_proxy.InitializationRequired(node))
            {
                // As with the write event, the handler is attached before finalization starts.
                _proxy.CommFinalizationDone += ProxyOnCommFinalizationDone;
                _proxy.FinalizeCommunication(node);
            }
            else
            {
                InvokeDone(new SuccessPurpose());
            }
        }

        private void ProxyOnCommFinalizationDone(object sender, StatusEventArgs e)
        {
            _proxy.CommFinalizationDone -= ProxyOnCommFinalizationDone;

            // On this path the base class never calls InvokeDone; the derived override alone
            // decides how the activity ends.
            OnCommFinalizationDone(e);
        }

        #endregion Private

        #region Members

        /// <summary>
        /// Set in RunActivity and used by the continuation methods.
        /// </summary>
        private CommInitializationProxy _proxy;

        #endregion Members
    }
}
