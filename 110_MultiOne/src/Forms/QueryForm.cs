/*
 * Reads a set of device status values from the node selected in the network layout and shows each
 * value in its own status label. Each label is keyed by the command number used to read it. Read
 * either runs the reads at once or first starts an asynchronous communication initialization
 * through the proxy. ReadControls queues one read per active key, and DataChanged counts the
 * replies, updating each label's value and state until the count reaches the size of the active
 * set. After the last reply, the form finalizes communication if initialization was needed, then
 * logs the outcome and raises a status event. The checkbox adds the second group of keys to the
 * active set or takes it out, which changes what the next Read queries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using CommLayerInterface;
using CommLayer;
using CommLayer.InterfaceProxy;
using DeviceLayerInterface;
using NetworkLayout;
using LordeMex;
using ZentevikStatusControl;
using Utility;
using Logging;

namespace MultiOne.Forms {
                                  
    public sealed partial class QueryForm : ParentUserForm {

        /// <summary>
        /// OS version 6.1 is the dividing line for both the constructor and CreateParams, and their
        /// two conditions are exact complements. Version 6.2 gets form-level DoubleBuffered, while
        /// 6.1 and 6.0 get the composited window style, so each OS gets exactly one of the two.
        /// </summary>
        private const int WIN_7_MAJOR_VERSION = 6;
        private const int WIN_7_MINOR_VERSION = 1;
        /// <summary>
        /// Feature label passed to LogMessage when a read finishes.
        /// </summary>
        private const string FEATURE_TAB_NAME = "Query";

        /// <summary>
        /// Decides whether the selected node needs an initialization step and raises
        /// CommInitializationDone and CommFinalizationDone when those asynchronous steps end.
        /// </summary>
        private readonly CommInitializationProxy _commInitProxy;

        /// <summary>
        /// Replies received in the current read, reset in ReadControls and compared against
        /// _statusControls.Count to detect the last reply.
        /// </summary>
        private int _numberOfControls;
        /// <summary>
        /// Outcome flags, reset at the start of Read and set by DataChanged or by a failed
        /// initialization; InvokeDoneEvent turns them into the final result.
        /// </summary>
        private bool _collision;
        private bool _communicationFailure;

        private TableLayoutPanel tlpDaliEd1;
        private ZentevikStatusLabel statusControl;
        private ZentevikStatusLabel controlGearControl;
        private ZentevikStatusLabel lampFailControl;
        private ZentevikStatusLabel limitErrorControl;
        private ZentevikStatusLabel resetStateControl;
        private ZentevikStatusLabel missingShortAddressControl;
        private ZentevikStatusLabel versionNumberControl;
        private ZentevikStatusLabel contentDtr0Control;
        private ZentevikStatusLabel deviceTypeControl;
        private ZentevikStatusLabel physicalMinControl;
        private ZentevikStatusLabel lampPowerOnControl;
        private ZentevikStatusLabel powerFailControl;
        private ZentevikStatusLabel actualLevelControl;
        private ZentevikStatusLabel maxLevelControl;
        private ZentevikStatusLabel minLevelControl;
        private ZentevikStatusLabel onLevelControl;
        private ZentevikStatusLabel systemFailureControl;
        private ZentevikStatusLabel fadeTimeControl;
        private ZentevikStatusLabel groups07Control;
        private ZentevikStatusLabel groups815Control;
        private ZentevikStatusLabel randomHControl;
        private ZentevikStatusLabel randomMControl;
        private ZentevikStatusLabel randomLControl;
        private ZentevikStatusLabel sceneLevel15Control;
        private ZentevikStatusLabel sceneLevel2Control;
        private ZentevikStatusLabel sceneLevel14Control;
        private ZentevikStatusLabel sceneLevel1Control;
        private ZentevikStatusLabel sceneLevel13Control;
        private ZentevikStatusLabel sceneLevel0Control;
        private ZentevikStatusLabel sceneLevel12Control;
        private ZentevikStatusLabel sceneLevel11Control;
        private ZentevikStatusLabel sceneLevel10Control;
        private ZentevikStatusLabel sceneLevel9Control;
        private ZentevikStatusLabel sceneLevel8Control;
        private ZentevikStatusLabel sceneLevel7Control;
        private ZentevikStatusLabel sceneLevel6Control;
        private ZentevikStatusLabel sceneLevel5Control;
        private ZentevikStatusLabel sceneLevel4Control;
        private ZentevikStatusLabel sceneLevel3Control;
        private ZentevikStatusLabel contentDtr1Control;
        private ZentevikStatusLabel contentDtr2Control;
        private ZentevikStatusLabel extendedVersionControl;
        private TableLayoutPanel tlpOverview;
        private ZentevikCheckBox chkEnableDaliEd2;
        private TableLayoutPanel tlpDaliEd2;
        private ZentevikStatusLabel operatingModeControl;
        private ZentevikStatusLabel lightSourceTypeControl;
        private ZentevikStatusLabel manufacturerSpecificModeControl;
        private ZentevikStatusLabel nextDeviceTypeControl;
        private ZentevikStatusLabel extendedFadeTimeControl;
        private ZentevikGroupBox grpDaliEd1;
        private ZentevikGroupBox grpDaliEd2;
        private ZentevikStatusLabel controlGearFailureControl;

        /// <summary>
        /// The active set read on each Read: always the first group, plus the second group while
        /// its checkbox is checked. The two group dictionaries below stay fixed after construction.
        /// </summary>
        private readonly Dictionary<int, IZentevikStatusControl> _statusControls = new Dictionary<int, IZentevikStatusControl>();
        private readonly Dictionary<int, IZentevikStatusControl> _statusControlsDaliEd1 = new Dictionary<int, IZentevikStatusControl>();
        private readonly Dictionary<int, IZentevikStatusControl> _statusControlsDaliEd2 = new Dictionary<int, IZentevikStatusControl>();

        /// <summary>
        /// Order matters: InitializeComponent must create the labels before the dictionaries store
        /// references to them, and InitControlDictionary copies the first group, so it must run
        /// after InitDaliEd1ControlDictionary. The proxy is built from the _commManager that the
        /// base constructor stored.
        /// </summary>
        public QueryForm(FormData formData)
            : base(formData.DeviceLayer, formData.CommManager, formData.PreferencesManager.Preferences, formData.FocusDelegate, formData.Logger) {

            if ((Environment.OSVersion.Version.Major > WIN_7_MAJOR_VERSION) ||
                ((Environment.OSVersion.Version.Major == WIN_7_MAJOR_VERSION) &&
                 (Environment.OSVersion.Version.Minor > WIN_7_MINOR_VERSION))) {
                DoubleBuffered = true;
            }
            
            InitializeComponent();
            InitDaliEd1ControlDictionary();
            InitDaliEd2ControlDictionary();
            InitControlDictionary();
            _commInitProxy = new CommInitializationProxy(_commManager);
        }

        protected override CreateParams CreateParams {
            get {
                // Throws ObjectDisposedException if the form is already disposed, like the public
                // Read and CanRead entry points.
                CheckDisposedStatus();
                // turn on WS_EX_COMPOSITED (causes child controls to be double-buffered) on Win7 and older
                CreateParams createParams = base.CreateParams;

                if (Environment.OSVersion.Version.Major < WIN_7_MAJOR_VERSION ||
                    (Environment.OSVersion.Version.Major == WIN_7_MAJOR_VERSION && Environment.OSVersion.Version.Minor <= WIN_7_MINOR_VERSION)) {
                    createParams.ExStyle |= 0x02000000; // WS_EX_COMPOSITED;
                }
                return createParams;
            }
        }

        /// <summary>
        /// Status becomes Busy only in ReadControls, so on the path that needs initialization,
        /// Status stays unchanged until initialization succeeds.
        /// </summary>
        public override void Read() {
            CheckDisposedStatus();
            _collision = false;
            _communicationFailure = false;

            NetworkNode selectedNode = _commManager.GetNetworkLayout(_preferences.SelectedProtocol).SelectedNode;
            if (_commInitProxy.InitializationRequired(selectedNode)) {
                // The handler is attached before initialization starts so completion cannot be
                // missed, and it detaches itself, so repeated reads never stack handlers.
                _commInitProxy.CommInitializationDone += CommInitProxyOnCommInitializationDone;
                _commInitProxy.InitializeCommunication(selectedNode, ReadWriteStatus.Busy, false);
            } else {
                ReadControls();
            }
        }

        /// <summary>
        /// ReadControls sets Status to Busy and InvokeDoneEvent sets it back to Idle, so a second
        /// read cannot start while replies are still being counted.
        /// </summary>
        public override bool CanRead() {
            CheckDisposedStatus();
            return Status == ReadWriteStatus.Idle;
        }

        private void CheckDisposedStatus() {
            if (IsDisposed) {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// A false Result still counts as success when the status result is AlreadyInitialized. On
        /// any other failure, no reads are queued: the user is shown a message, the failure flag is
        /// set, and the done event is raised directly.
        /// </summary>
        private void CommInitProxyOnCommInitializationDone(object sender, StatusEventArgs eventArgs) {
            _commInitProxy.CommInitializationDone -= CommInitProxyOnCommInitializationDone;

            InitializeFinalizeStatusEventArgs statusEventArgs = eventArgs as InitializeFinalizeStatusEventArgs;
            if (eventArgs.Result || (statusEventArgs != null && statusEventArgs.StatusResult.Equals(StatusResultValue.AlreadyInitialized))) {
                ReadControls();
            } else {
                ZentevikMessageBox.Show(QueryFormStrings.NoDeviceDetectedMessage, QueryFormStrings.NoDeviceFoundTitle);
                _communicationFailure = true;
                InvokeDoneEvent();
            }
        }

        /// <summary>
        /// The checkbox is disabled during a read because changing the active set mid-read would
        /// change _statusControls.Count, which DataChanged uses to recognise the last reply.
        /// </summary>
        private void ControlsEnabled(bool controlsEnabled) {
            Threading.ExecuteAction(() => {
                chkEnableDaliEd2.Enabled = controlsEnabled;
            }, this);
        }

        /// <summary>
        /// All reads are queued between TrackStart and TrackStopCounting on the selected protocol,
        /// and the method returns without waiting; results arrive through DataChanged.
        /// </summary>
        private void ReadControls() {
            ControlsEnabled(false);

            _numberOfControls = 0;
            Status = ReadWriteStatus.Busy;
            _commManager.SwitchToProtocol(_preferences.SelectedProtocol).TrackStart();
            NetworkNode selectedNode = _commManager.GetNetworkLayout(_preferences.SelectedProtocol).SelectedNode;
            AddControlsToQueue(_statusControls, selectedNode);
            _commManager.SwitchToProtocol(_preferences.SelectedProtocol).TrackStopCounting();
        }

        private void AddControlsToQueue(Dictionary<int, IZentevikStatusControl> controlsList, NetworkNode selectedNode) {
            foreach (KeyValuePair<int, IZentevikStatusControl> control in controlsList) {
                // The label shows ReadOnly while its read is pending. DataChanged later replaces
                // that state, except for result values its switch does not handle, which leave the
                // label ReadOnly.
                control.Value.State = ZentevikStatusBaseControl.ControlState.ReadOnly;
                // The key is sent as a single-element command array, which is why DataChanged can
                // map a reply back to its label through message.Cmd[0].
                _commManager.CmdRead(selectedNode, new[] { control.Key }, DataChanged, null);
            }
        }

        /// <summary>
        /// A null message returns before the counter is incremented, so it never contributes to
        /// finishing the read.
        /// </summary>
        private void DataChanged(CommunicationMessage message) {
            if (message == null) {
                return;
            }

            // The counter rises for every non-null reply, whatever its result, so failed or
            // unsupported reads still count toward completion.
            _numberOfControls++;
            IZentevikStatusControl control = _statusControls[message.Cmd[0]];
            // BeginInvoke queues the label updates onto the form's thread and does not wait for
            // them, so the counting and completion checks below run immediately.
            BeginInvoke((Action)(() => control.Value = message.Data));
            switch (message.Result) {
                case Result.Failure:
                    _communicationFailure = true;
                    BeginInvoke((Action)(() => control.State = ZentevikStatusBaseControl.ControlState.Disabled));
                    break;
                case Result.NotSupported:
                    BeginInvoke((Action)(() => control.State = ZentevikStatusBaseControl.ControlState.NotSupported));
                    break;
                case Result.Success:
                    BeginInvoke((Action)(() => control.State = ZentevikStatusBaseControl.ControlState.ReadWrite));
                    break;
                // Collision and Failure both disable the label, but they set different flags, and
                // InvokeDoneEvent gives the collision flag priority.
                case Result.Collision:
                    _collision = true;
                    BeginInvoke((Action)(() => control.State = ZentevikStatusBaseControl.ControlState.Disabled));
                    break;
            }

            // With the second group off there are 42 keys, so the 42nd counted reply finishes the
            // read; with it on, the 48th does. Finalization runs only if the node needed
            // initialization, and its handler then reports completion.
            if (_numberOfControls == _statusControls.Count) {
                ControlsEnabled(true);
                NetworkNode selectedNode = _commManager.GetNetworkLayout(_preferences.SelectedProtocol).SelectedNode;
                if (_commInitProxy.InitializationRequired(selectedNode)) {
                    _commInitProxy.CommFinalizationDone += CommInitProxyOnCommFinalizationDone;
                    _commInitProxy.FinalizeCommunication(selectedNode);
                } else {
                    InvokeDoneEvent();
                }
            }
        }

        /// <summary>
        /// Reports completion whatever the finalization result was, after detaching itself so the
        /// next read attaches it fresh.
        /// </summary>
        private void CommInitProxyOnCommFinalizationDone(object sender, StatusEventArgs eventArgs) {
            _commInitProxy.CommFinalizationDone -= CommInitProxyOnCommFinalizationDone;
            InvokeDoneEvent();
        }

        /// <summary>
        /// The result is Failed unless neither flag is set, and a collision is named in the message
        /// even when a communication failure also happened.
        /// </summary>
        private void InvokeDoneEvent() {
            string strMessage = "Read done: ";
            var comResult = ParentUserForm.ComResult.Failed;
            if (_collision) {
                strMessage += "Collision";
            } else if (_communicationFailure) {
                strMessage += "Communication failure";
            } else {
                comResult = ParentUserForm.ComResult.Succes;
                strMessage += "Succes";
            }
            LogMessage(FEATURE_TAB_NAME, strMessage, comResult, null);
            // Status returns to Idle before the status event is raised, so a listener that calls
            // CanRead in response gets true.
            Status = ReadWriteStatus.Idle;
            InvokeCommunicationStatusEvent(strMessage, comResult);
        }

        /// <summary>
        /// Only the first group starts in the active set; the second is added when the checkbox is
        /// checked.
        /// </summary>
        private void InitControlDictionary() {
            foreach (KeyValuePair<int, IZentevikStatusControl> control in _statusControlsDaliEd1) {
                _statusControls.Add(control.Key, control.Value);
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "Grandfathered")]
        private void InitDaliEd1ControlDictionary() {
            // Each key is the command number passed to CmdRead and matched against replies.
            // Dictionary.Add throws on a duplicate key, so every key here must be unique.
            _statusControlsDaliEd1.Add(144, statusControl);
            _statusControlsDaliEd1.Add(145, controlGearControl);
            _statusControlsDaliEd1.Add(146, lampFailControl);
            _statusControlsDaliEd1.Add(147, lampPowerOnControl);
            _statusControlsDaliEd1.Add(148, limitErrorControl);
            _statusControlsDaliEd1.Add(149, resetStateControl);
            _statusControlsDaliEd1.Add(151, versionNumberControl);
            _statusControlsDaliEd1.Add(255, extendedVersionControl);
            _statusControlsDaliEd1.Add(152, contentDtr0Control);
            _statusControlsDaliEd1.Add(156, contentDtr1Control);
            _statusControlsDaliEd1.Add(157, contentDtr2Control);
            _statusControlsDaliEd1.Add(153, deviceTypeControl);
            _statusControlsDaliEd1.Add(154, physicalMinControl);
            _statusControlsDaliEd1.Add(160, actualLevelControl);
            _statusControlsDaliEd1.Add(161, maxLevelControl);
            _statusControlsDaliEd1.Add(162, minLevelControl);
            _statusControlsDaliEd1.Add(163, onLevelControl);
            _statusControlsDaliEd1.Add(164, systemFailureControl);
            _statusControlsDaliEd1.Add(165, fadeTimeControl);
            _statusControlsDaliEd1.Add(192, groups07Control);
            _statusControlsDaliEd1.Add(193, groups815Control);
            _statusControlsDaliEd1.Add(194, randomHControl);
            _statusControlsDaliEd1.Add(195, randomMControl);
            _statusControlsDaliEd1.Add(196, randomLControl);
            _statusControlsDaliEd1.Add(150, missingShortAddressControl);
            _statusControlsDaliEd1.Add(155, powerFailControl);
            _statusControlsDaliEd1.Add(176, sceneLevel0Control);
            _statusControlsDaliEd1.Add(177, sceneLevel1Control);
            _statusControlsDaliEd1.Add(178, sceneLevel2Control);
            _statusControlsDaliEd1.Add(179, sceneLevel3Control);
            _statusControlsDaliEd1.Add(180, sceneLevel4Control);
            _statusControlsDaliEd1.Add(181, sceneLevel5Control);
            _statusControlsDaliEd1.Add(182, sceneLevel6Control);
            _statusControlsDaliEd1.Add(183, sceneLevel7Control);
            _statusControlsDaliEd1.Add(184, sceneLevel8Control);
            _statusControlsDaliEd1.Add(185, sceneLevel9Control);
            _statusControlsDaliEd1.Add(186, sceneLevel10Control);
            _statusControlsDaliEd1.Add(187, sceneLevel11Control);
            _statusControlsDaliEd1.Add(188, sceneLevel12Control);
            _statusControlsDaliEd1.Add(189, sceneLevel13Control);
            _statusControlsDaliEd1.Add(190, sceneLevel14Control);
            _statusControlsDaliEd1.Add(191, sceneLevel15Control);
        }

        /// <summary>
        /// Second group, kept out of the active set until the checkbox adds it.
        /// </summary>
        private void InitDaliEd2ControlDictionary() {
            _statusControlsDaliEd2.Add(158, operatingModeControl);
            _statusControlsDaliEd2.Add(159, lightSourceTypeControl);
            _statusControlsDaliEd2.Add(166, manufacturerSpecificModeControl);
            _statusControlsDaliEd2.Add(167, nextDeviceTypeControl);
            _statusControlsDaliEd2.Add(168, extendedFadeTimeControl);
            _statusControlsDaliEd2.Add(170, controlGearFailureControl);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if a key is already present, so this relies on
        /// the checkbox alternating between adding and removing the group.
        /// </summary>
        private void AddControls(Dictionary<int, IZentevikStatusControl> controlsList) {
            foreach (KeyValuePair<int, IZentevikStatusControl> control in controlsList) {
                _statusControls.Add(control.Key, control.Value);
            }
        }

        /// <summary>
        /// Each label is reset to ReadWrite on the form's thread before its key leaves the active
        /// set. Removing a key that is absent does nothing.
        /// </summary>
        private void RemoveControls(Dictionary<int, IZentevikStatusControl> controlsList) {
            foreach (KeyValuePair<int, IZentevikStatusControl> control in controlsList) {
                BeginInvoke((Action)(() => {
                    control.Value.State = ZentevikStatusBaseControl.ControlState.ReadWrite;
                }));
                _statusControls.Remove(control.Key);
            }
        }

        /// <summary>
        /// Besides enabling the group box, this edits the active set, so the change takes effect on
        /// the next Read rather than on any read already in progress.
        /// </summary>
        private void ChkEnableDaliEd2CheckChangedEvent(object sender, EventArgs e) {
            grpDaliEd2.Enabled = chkEnableDaliEd2.Checked;

            if (chkEnableDaliEd2.Checked) {
                AddControls(_statusControlsDaliEd2);
            } else {
                RemoveControls(_statusControlsDaliEd2);
            }
        }
    }
}
