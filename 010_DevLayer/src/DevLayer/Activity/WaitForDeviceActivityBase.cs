/*
 * Provides the shared base for activities that wait for a device: the typed content, a cancel flag
 * and a communication-initialization proxy. RunActivity reports a single outcome: termination wins
 * over cancellation, and success comes only when neither flag is set. GetNetworkNode takes the
 * root of the layout for the content's communication type. DevicePresent asks the proxy for its
 * initialization status on that node. Subclasses must call InitializeCommProxy before
 * DevicePresent, because the proxy field is null until then.
 */
using ActivitiesInterface;
using CommLayer.InterfaceProxy;
using NetworkLayout;

namespace DevLayer.Activity
{
    public abstract class WaitForDeviceActivityBase : ActivitiesInterface.Activity
    {
        protected WaitForDeviceActivityBase(IWaitForDeviceActivityBaseContent activityContent, bool waitForUserInput, bool ignoreWarnings) : base(activityContent, waitForUserInput, ignoreWarnings)
        {
            // The content is kept here with the narrower interface type, so subclasses can reach
            // members such as CommunicationManager and UserAction.
            ActivityContent = activityContent;
        }

        protected WaitForDeviceActivityBase(IWaitForDeviceActivityBaseContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
            ActivityContent = activityContent;
        }

        public override string Name => Strings.LocalizedText22;

        protected IWaitForDeviceActivityBaseContent ActivityContent
        {
            get;
            set;
        }

        protected bool Canceling
        {
            get;
            set;
        }

        protected override void RunActivity()
        {
            // Termination is checked first, so it overrides a pending cancel.
            if (Terminating)
            {
                InvokeDone(new TerminatedPurpose());
                return;
            }

            if(Canceling)
            {
                InvokeDone(new CancelPurpose());
                return;
            }

            InvokeDone(new SuccessPurpose());
        }

        protected abstract override void ResetActivity();

        protected void InitializeCommProxy()
        {
            // Each call replaces the proxy with a fresh one bound to the current
            // CommunicationManager.
            _comProxy = new CommInitializationProxy(ActivityContent.CommunicationManager);
        }

        protected NetworkNode GetNetworkNode()
        {
            return ActivityContent.CommunicationManager.GetNetworkLayout(ActivityContent.CommunicationType).Root;
        }

        protected bool DevicePresent(NetworkNode node)
        {
            string networkStatus, stepId;
            // Both out values are discarded; any status other than the starting-initialization
            // value counts as the device being absent.
            return _comProxy.InitializationRequiresUserAction(node, out networkStatus, out stepId) == ConfigurationManager.CommInitStatusStartingInitialization;
        }

        private CommInitializationProxy _comProxy;
    }
}
