using System;
using System.Windows.Forms;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using DevLayer;
using MultiOne.Forms;
using NetworkLayout;

namespace MultiOne.UserActions
{
    /// <summary>
    /// Steps shared by the discovery and commissioning jobs: a waiting form runs the job, the
    /// communication is initialized before the job's main function and finalized after it, and the
    /// found devices are loaded into the device layer.
    /// </summary>
    internal abstract class WaitingFormUserActionsTemplate
    {
        private readonly NetworkNode _networkNode;
        private readonly DeviceLayer _deviceLayer;
        private readonly CommInitializationProxy _commInitializationProxy;
        private WaitingForm _waitingForm;

        protected WaitingFormUserActionsTemplate(NetworkNode networkNode, DeviceLayer deviceLayer, CommInitializationProxy commInitializationProxy)
        {
            _networkNode = networkNode;
            _deviceLayer = deviceLayer;
            _commInitializationProxy = commInitializationProxy;
        }

        /// <summary>Raised when the job has ended and its waiting form is closed.</summary>
        internal event EventHandler JobFinished;

        protected Control Owner { get; private set; }

        /// <summary>Starts the job with its waiting form shown over the owner.</summary>
        internal void Start(Control owner)
        {
            Owner = owner;
            StartSpecific();
        }

        protected abstract void MainFunction();

        protected abstract void Abort();

        protected abstract string GetNoDevicesMessage();

        protected abstract void StartSpecific();

        protected void ShowWaitingForm(Action action, string header, string subheader, string customText, bool abortSupported)
        {
            using (_waitingForm = new WaitingForm(action))
            {
                _waitingForm.HeaderText = header;
                _waitingForm.SubheaderTextLine1 = subheader;
                _waitingForm.CustomTextLine1 = customText;
                _waitingForm.ShowAbortButton(abortSupported);
                _waitingForm.AbortButtonClicked += (sender, args) => Abort();
                _waitingForm.ShowDialog(Owner);
            }
            JobFinished?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Initializes the communication for the node, then runs the job's main function.</summary>
        protected void Initialize(string text)
        {
            _waitingForm.SubheaderTextLine1 = text;
            _commInitializationProxy.CommInitializationDone += OnCommInitializationDone;
            _commInitializationProxy.InitializeCommunication(_networkNode, ReadWriteStatus.None);
        }

        protected void UpdateWaitingForm(string header, string subheader1, string subheader2, string custom1, string custom2, bool abortSupported)
        {
            _waitingForm.HeaderText = header;
            _waitingForm.SubheaderTextLine1 = subheader1;
            _waitingForm.SubheaderTextLine2 = subheader2;
            _waitingForm.CustomTextLine1 = custom1;
            _waitingForm.CustomTextLine2 = custom2;
            Utility.Threading.ExecuteAction(() => _waitingForm.ShowAbortButton(abortSupported), _waitingForm);
        }

        protected void ShowProgress(string statusMessage, string status)
        {
            _waitingForm.SubheaderTextLine1 = statusMessage;
            _waitingForm.CustomTextLine1 = status;
        }

        protected void ShowErrorDialog(string text, string caption)
        {
            _waitingForm.ShowMessageBox(text, caption);
        }

        protected DialogResult ShowDialog(string text, string caption, MessageBoxButtons buttons)
        {
            return _waitingForm.ShowMessageBox(text, caption, buttons);
        }

        protected CommissioningChoice ShowDiscoveryConflictForm()
        {
            using (var conflictForm = new DiscoveryConflictForm())
            {
                return conflictForm.ShowDialog(_waitingForm) == DialogResult.OK ? conflictForm.CommissioningChoice : CommissioningChoice.None;
            }
        }

        /// <summary>Loads the devices found under the node; with none found the job's own message is shown.</summary>
        protected void LoadDevices()
        {
            if (!_networkNode.HasNodes || !System.Linq.Enumerable.Any(_networkNode.Nodes, node => node.HasNodes || node is DeviceNode))
            {
                ShowErrorDialog(GetNoDevicesMessage(), string.Empty);
                FinalizeJob();
                return;
            }
            _deviceLayer.DevicesLoaded += OnDevicesLoaded;
            _deviceLayer.LoadDevices(_networkNode, ApplicationState.ApplicationType);
        }

        protected void AbortLoadDevices(bool isInstantlyAborted)
        {
            _deviceLayer.AbortLoadDevices(isInstantlyAborted);
        }

        /// <summary>Finalizes the communication and closes the waiting form.</summary>
        protected void FinalizeJob()
        {
            _commInitializationProxy.CommFinalizationDone += OnCommFinalizationDone;
            _commInitializationProxy.FinalizeCommunication(_networkNode);
        }

        private void OnCommInitializationDone(object sender, StatusEventArgs e)
        {
            _commInitializationProxy.CommInitializationDone -= OnCommInitializationDone;
            if (e.Result)
            {
                MainFunction();
            }
            else
            {
                FinalizeJob();
            }
        }

        private void OnDevicesLoaded(object sender, EventArgs e)
        {
            _deviceLayer.DevicesLoaded -= OnDevicesLoaded;
            FinalizeJob();
        }

        private void OnCommFinalizationDone(object sender, StatusEventArgs e)
        {
            _commInitializationProxy.CommFinalizationDone -= OnCommFinalizationDone;
            _waitingForm.Stop();
        }
    }
}
