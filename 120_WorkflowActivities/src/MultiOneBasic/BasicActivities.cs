using System.Linq;
using ActivitiesInterface;
using CommLayer;
using CommLayerInterface;
using WorkflowActivities.Storage;
using WorkflowDataHandler;

namespace WorkflowActivities.MultiOneBasic
{
    /// <summary>
    /// Prepares MultiOne Basic: both protocols are set up and the protocol of the run is the one whose
    /// interface is connected; none or more than one connected interface stops the run.
    /// </summary>
    public class PrepareBasicSystemActivity : PrepareSystemActivity
    {
        public PrepareBasicSystemActivity(MultiOneBasicStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override void RunActivity()
        {
            Storage.CommunicationManager = Storage.CommunicationManager ?? CommunicationManager.Instance;
            InitProtocol(CommType.Dali);
            InitProtocol(CommType.Nfc);

            var connected = Storage.CommunicationManager.GetConnectedInterfaces();
            if (connected.Count == 0)
            {
                Fail(Step.NoSupportedInterfaceConnected, ExitCode.ThereIsNoMultiOneInterfaceToConnectTo, Languages.Resources.WorkflowStrings.SystemErrorView_SystemError);
                return;
            }

            if (connected.Count > 1)
            {
                Fail(Step.MultipleSupportedInterfacesConnected, ExitCode.MultipleInterfacesConnected, Languages.Resources.WorkflowStrings.SystemErrorView_SystemError);
                return;
            }

            Storage.CommunicationType = connected.Single();
            base.RunActivity();
        }
    }

    /// <summary>Waits on the Basic start page until the user chooses what to do next.</summary>
    public class ChooseActionActivity : WorkflowActivity
    {
        public ChooseActionActivity(MultiOneBasicStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.ChooseUserAction;

        protected override void RunActivity()
        {
            if (!WaitForUser())
            {
                InvokeDone(new CancelPurpose());
                return;
            }

            Succeed();
        }
    }

    /// <summary>End page of a Basic action: shows the result and waits for the user to go on.</summary>
    public class MultiOneBasicStopActivity : WorkflowActivity
    {
        public MultiOneBasicStopActivity(MultiOneBasicStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.MultiOneBasicStop;

        protected override void RunActivity()
        {
            WaitForUser();
            InvokeDone(new SuccessPurpose());
        }
    }
}
