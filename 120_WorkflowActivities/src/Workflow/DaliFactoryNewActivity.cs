using ActivitiesInterface;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using Utility.EventArgs;
using WorkflowActivities.Storage;
using WorkflowDataHandler;

namespace WorkflowActivities.Workflow
{
    /// <summary>
    /// When the workflow file asks for it (dalifactorynew), returns the devices on the DALI bus to
    /// factory-new addressing: every short address is cleared.
    /// </summary>
    public class DaliFactoryNewActivity : WorkflowActivity
    {
        private AddressingProxy _addressingProxy;

        public DaliFactoryNewActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.DaliFactoryNew;

        protected override void RunActivity()
        {
            if (!Storage.DaliFactoryNew)
            {
                Succeed();
                return;
            }

            _addressingProxy = new AddressingProxy(Storage.CommunicationManager);
            _addressingProxy.AllAddressesReset += AllAddressesReset;
            _addressingProxy.ResetAllAddresses(Storage.CommunicationManager.GetNetworkLayout(CommType.Dali).Root);
        }

        private void AllAddressesReset(object sender, ResultEventArgs e)
        {
            _addressingProxy.AllAddressesReset -= AllAddressesReset;

            if (!e.Result)
            {
                Fail(Step.DaliFactoryNew, ExitCode.DaliFactoryNewFailure, Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.DaliFactoryNewActivity_ResetFailure));
                return;
            }

            Succeed();
        }
    }
}
