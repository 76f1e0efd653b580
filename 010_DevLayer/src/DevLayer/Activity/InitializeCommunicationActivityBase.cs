/*
 * Runs a communication-initialization activity. It walks the path of the network layout root for
 * the content's communication type and starts initialization for the first node the proxy says
 * needs it. It hands the completion status to a subclass through OnCommInitializationDone, and if
 * no node needs initialization it finishes at once with success. While an initialization is
 * pending, a storage change made under the stop-updating user action cancels it.
 */
using System;
using System.Threading;

using ActivitiesInterface;

using CommLayer.InterfaceProxy;

using CommLayerInterface;
using NetworkLayout;

using DevLayer.Properties;

namespace DevLayer.Activity
{
    /// <summary>
    /// Subclasses supply OnCommInitializationDone to act on the result, and Dispose releases the
    /// token source from the most recent started initialization, if any.
    /// </summary>
    public abstract class InitializeCommunicationActivityBase : ActivitiesInterface.Activity, IDisposable
    {
        /// <summary>
        /// These fields are set anew for each started initialization and read by the done and
        /// storage handlers, so RunActivity must have started an initialization before either
        /// handler fires.
        /// </summary>
        private CommInitializationProxy _proxy;
        private CancellationTokenSource _cancellationTokenSource;
        private CancellationToken _cancellationToken;

        protected abstract void OnCommInitializationDone(StatusEventArgs eventArgs);

        protected InitializeCommunicationActivityBase(IInitializeFinalizeCommunicationActivityContent activityContent,
            bool waitForUserInput)
            : base(activityContent, waitForUserInput)
        {
            ActivityContent = activityContent;
        }

        public override string Name => Strings.ACTIVITTY_NAME_COMMUNICATION_INITIALIZATION;

        protected IInitializeFinalizeCommunicationActivityContent ActivityContent { get; }

        public void Dispose()
        {
            _cancellationTokenSource?.Dispose();
        }

        protected override void ResetActivity()
        {
            // The step is stored as its enum member name, the string STEP_1, so each reset puts
            // the content back at the first step.
            ActivityContent.SetCurrentStep(Enum.GetName(typeof(InitializeFinalizeCommunicationActivityStep), InitializeFinalizeCommunicationActivityStep.STEP_1));
        }
        protected override void RunActivity()
        {
            _proxy = new CommInitializationProxy(ActivityContent.CommunicationManager);

            NetworkNode network = ActivityContent.CommunicationManager.GetNetworkLayout(ActivityContent.CommunicationType).Root;

            // Only the first node needing initialization is started, because the loop returns
            // right after it and later nodes on the path are not visited in this run.
            foreach (NetworkNode node in network.Path)
            {
                if (!_proxy.InitializationRequired(node) ) continue;

                // A fresh token source is created for each started initialization, so a cancel
                // from an earlier run is not seen by this one.
                _cancellationTokenSource = new CancellationTokenSource();
                _proxy.CommInitializationDone += CommInitializationDone;
                _cancellationToken = _cancellationTokenSource.Token;
                // Cancelling aborts the pending initialization, which then reports itself cancelled.
                _cancellationToken.Register(() => _proxy.AbortInitialization(ActivityContent.CommunicationManager.CurrentCommType));

                // Storage changes are watched only while an initialization is pending, and
                // CommInitializationDone unsubscribes both handlers. Subscribed before the call,
                // which blocks until the initialization ends on all but the virtual comm type.
                ActivityContent.StorageChangedEvent += OnStorageChangedEvent;

                // The last argument is true only when the user action is stop-updating at the
                // moment of the call.
                _proxy.InitializeCommunication(node, ReadWriteStatus.ReadAndWrite, ActivityContent.UserAction == UserAction.STOP_UPDATING_ACTION);
                return;
            }

            // This is reached only when no node on the path needs initialization, so no handlers
            // were subscribed and completion is reported at once.
            InvokeDone(new SuccessPurpose());
        }
        protected void CommInitializationDone(object sender, StatusEventArgs eventArgs)
        {
            // Both handlers are removed before the subclass is called, so a storage change can no
            // longer cancel once the result is being handled.
            _proxy.CommInitializationDone -= CommInitializationDone;
            ActivityContent.StorageChangedEvent -= OnStorageChangedEvent;

            OnCommInitializationDone(eventArgs);
        }

        private void OnStorageChangedEvent(object sender, EventArgs e)
        {
            // Other user actions leave the initialization running, and only stop-updating triggers
            // the cancel and, through it, the abort.
            if (ActivityContent.UserAction == UserAction.STOP_UPDATING_ACTION)
            {
                _cancellationTokenSource.Cancel();
            }
        }


    }
}
