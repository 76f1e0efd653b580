/*
 * Abstract base form that shows the features of the selected device as vertical tabs and drives
 * reading, writing, network writing and recovery of those features. Read and Write first let the
 * user pick features, then chain asynchronous steps through event callbacks: OEM write-protection
 * checks, reading the access mechanism, OEM readout protection, communication initialization, an
 * optional traceability session, feature-by-feature handling and communication finalization. The
 * features of one action are queued in a linked list and handled one at a time, and the completion
 * event of each feature starts the next. Feature data is cached per communication type and device
 * in InfoPerDevice, which derived classes fill through the abstract init methods. The Status
 * property and several flags carry state across these callbacks and are reset when an action ends,
 * fails or is aborted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CapabilitiesModule;
using CommLayer;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using DatabaseHandler.EcoFactoryLink;
using DeviceLayerInterface;
using FeatureDtlUnlock;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeaturesHandler;
using FeaturesHandler.DataHandler;
using FeaturesHandler.FeatureFactories;
using FeaturesHandler.MasterFeatureHandler;
using MultiOne.UserActions;
using NetworkLayout;
using LordeMex;
using SecurityInterface;
using Traceability;
using Utility;
using Threading = Utility.Threading;
using DevLayer;

namespace MultiOne.Forms.FeaturesForm

{
    /// <summary>
    /// Base for the feature tabs of a device. Derived classes decide how feature data is built
    /// through InitDeviceFeatures and InitInfoPerDevice, and they can override the selection
    /// dialog, clearing, access-mechanism hooks and read checks. The attribute maps the abstract
    /// type onto UserControl for type description.
    /// </summary>
    [TypeDescriptionProvider(typeof(AbstractControlDescriptionProvider<FeaturesForm, UserControl>))]
    public abstract class FeaturesForm : ParentUserForm
    {
        /// <summary>
        /// Supplies Preferences. The constructor subscribes to its CommunicationModeChanged event
        /// and Dispose removes that handler again.
        /// </summary>
        private readonly PreferencesManager _preferencesManager;

        /// <summary>
        /// Reports whether the device's access mechanism has been read during the current action.
        /// The access-mechanism callbacks set it and FinalizeCurrentAction clears it, so each new
        /// action reads the mechanism again. Throws ObjectDisposedException after disposal.
        /// </summary>
        public bool IsReadAccessMechanismRead
        {
            get
            {
                CheckDisposedStatus();
                return _isAccessMechanismRead;
            }
        }

        /// <summary>
        /// Feature data per communication type and device. The constructor creates an inner
        /// dictionary for every CommType value, so the outer indexer never misses. The inner entry
        /// for a device exists only after its features were initialized, so lookups either check
        /// ContainsKey or rely on HasFeatures having done so.
        /// </summary>
        protected readonly Dictionary<CommType, Dictionary<IDevice, DeviceFeatureInfo>> InfoPerDevice =
            new Dictionary<CommType, Dictionary<IDevice, DeviceFeatureInfo>>();

        /// <summary>
        /// Features queued for the running action, in processing order. PerformReadWrite and
        /// PerformRecover refill it. CommunicationDoneHandler walks it node by node, and the
        /// finalization steps use it to mark tab results.
        /// </summary>
        private readonly LinkedList<MultiOneFeatureInfo> _featuresToHandle = new LinkedList<MultiOneFeatureInfo>();
        /// <summary>
        /// Starts a traceability session before each write. Its SessionStarted result decides
        /// TraceabilityError.
        /// </summary>
        private readonly Traceability.ITraceabilityController _traceabilityController;
        /// <summary>
        /// Captured once in the constructor; BuildFeatureList uses it to pick the feature factory.
        /// </summary>
        private readonly ApplicationProfile _appProfile;
        /// <summary>
        /// View model of the selected device: selection, init status, feature settings and the
        /// communication initialization and finalization calls with their completion events. Every
        /// member that reads it assumes it has already been assigned.
        /// </summary>
        protected FeaturesFormDeviceViewModel FeatureViewModel;
        /// <summary>
        /// True while a recovery write started by PerformRecover runs. Tabs then show
        /// WriteAndVerify and the feature handlers receive the recovery flag. FinalizeCurrentAction
        /// clears it.
        /// </summary>
        private bool _recoveryExecuting;
        /// <summary>
        /// Waiting dialog shown during communication initialization, or null when none is open.
        /// While it is non-null, ShowWaitingForm runs new actions directly instead of opening a
        /// second dialog.
        /// </summary>
        private WaitingForm _waitingForm;
        /// <summary>
        /// Feature whose handler is currently communicating. Progress and completion events update
        /// its tab. It is null between actions, and both event handlers ignore events while it is
        /// null.
        /// </summary>
        private MultiOneFeatureInfo _currentFeatureHandled;
        /// <summary>
        /// Backing flag for IsReadAccessMechanismRead. The access-mechanism callbacks change it
        /// while holding the lock on _oemReadOutStat.
        /// </summary>
        private bool _isAccessMechanismRead;
        /// <summary>
        /// Read by IsInitializing when it decides whether a device without cached feature data
        /// still counts as initializing.
        /// </summary>
        protected bool _isInitializing;
        /// <summary>
        /// Set when a write-and-verify traceability session fails to start. Read and Write reset
        /// it, and DeviceCommFinalizationDone shows a warning when it is set. The write itself
        /// still runs.
        /// </summary>
        protected bool TraceabilityError;
        /// <summary>
        /// Memory bank ids that communication finalization reported as invalid. Features that use
        /// any of them get an Unknown tab status.
        /// </summary>
        protected List<ushort> InvalidDirtyBitsMemoryBanks = new List<ushort>();
        /// <summary>
        /// Overall success of the running action. ExecuteAction sets it to true, then each feature
        /// result and the finalization result are ANDed into it, so one failure makes the whole
        /// action report Failed.
        /// </summary>
        protected bool CommunicationStatus;
        /// <summary>
        /// HasWriteProtection, SetOwpPassword and IncludeDaliSettings hold the choices from the
        /// feature selection dialog and are overwritten each time it closes, whether confirmed or
        /// not. HasWriteProtection requests OEM write protection for the write. SetOwpPassword asks
        /// for a password and makes InvokeCommunicationDone end the protection after the write.
        /// </summary>
        protected bool HasWriteProtection;
        protected bool SetOwpPassword;
        protected bool IncludeDaliSettings;
        /// <summary>
        /// Handler created for the temporary OWP read during write initialization. Each such read
        /// replaces it.
        /// </summary>
        protected MasterFeatureHandlerBase MasterFeatureHandler;
        /// <summary>
        /// OWP feature built from the initialization result. Its FeatureVersion is passed to the
        /// protection utility, and version 1 is used while it is null.
        /// </summary>
        protected IFeatureInfo OwpFeatureInfo;
        /// <summary>
        /// Raised when the active tab changes, relayed from the tab control.
        /// </summary>
        protected EventHandler OnActivePageChanged;
        protected readonly CommInitializationProxy _commInitProxy;
        /// <summary>
        /// Reads the device's access mechanism asynchronously and exposes the result as
        /// DeviceAccessMechanism.
        /// </summary>
        protected readonly AccessMechanismReader _accessMechanismReader;
        /// <summary>
        /// Access mechanisms whose readout protection has passed for the current write. It is
        /// cleared when the action finalizes. The same instance is the lock object for the
        /// access-mechanism flag.
        /// </summary>
        protected Dictionary<AccessMechanism, bool> _oemReadOutStat;
        private Panel panel1;
        /// <summary>
        /// Shown instead of the tabs when there are no features or they are still being
        /// initialized.
        /// </summary>
        protected internal ZentevikLabel lblMessage;
        protected internal ZentevikVerticalTabControl zentevikVerticalTabControl;

        /// <summary>
        /// The order matters here. The per-type dictionaries exist before anything can look them
        /// up, the helpers are built from the shared communication manager, and InitializeComponent
        /// runs before lblMessage and the tab control are touched. Dispose removes the static
        /// ScanStarted and preference subscriptions again. The tab control stays hidden until
        /// features are shown.
        /// </summary>
        protected FeaturesForm(FormData formData, string title, ITraceabilityController traceabilityController) : base(
            formData.DeviceLayer, formData.CommManager, formData.PreferencesManager.Preferences, formData.FocusDelegate,
            formData.Logger)
        {
            _preferencesManager = formData.PreferencesManager;
            _traceabilityController = traceabilityController;
            _appProfile = Profile.GetApplicationProfile();
            foreach (CommType allCommType in Enum.GetValues(typeof(CommType)))
            {
                InfoPerDevice[allCommType] = new Dictionary<IDevice, DeviceFeatureInfo>();
            }

            _accessMechanismReader = new AccessMechanismReader(formData.CommManager);
            _commInitProxy = new CommInitializationProxy(_commManager);
            _oemReadOutStat = new Dictionary<AccessMechanism, bool>();

            InitializeComponent();
            UserActionsController.ScanStarted += ScanStartedEventHandler;
            Text = title;
            lblMessage.Text = Strings.NoFeatures;
            // The label is enlarged and sent behind the tab control, so it shows only while the
            // tabs are hidden.
            lblMessage.Size = new Size(450, 50);
            lblMessage.SendToBack();
            zentevikVerticalTabControl.Visible = false;
            zentevikVerticalTabControl.ActivePageChanged += FeatureFormOnActivePageChanged;
            _preferencesManager.Preferences.CommunicationModeChanged += PreferencesOnCommunicationModeChanged;
        }

        /// <summary>
        /// True only when a device is selected, its feature data is cached for the current
        /// CommType, and that data holds at least one feature. The Can* checks call this first so
        /// that their dictionary lookups cannot miss.
        /// </summary>
        public bool HasFeatures
        {
            get
            {
                CheckDisposedStatus();
                return FeatureViewModel.DeviceSelected &&
                       InfoPerDevice[_commManager.CurrentCommType]
                           .ContainsKey(FeatureViewModel.SelectedDevice) &&
                       InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features
                           .Any();
            }
        }

        /// <summary>
        /// With no device selected the answer is false. A selected device that has feature settings
        /// but no cached feature data while _isInitializing is false also counts as not
        /// initializing. Otherwise the view model's InitStatus decides, and only Busy means
        /// initializing.
        /// </summary>
        internal override bool IsInitializing
        {
            get
            {
                CheckDisposedStatus();
                if (FeatureViewModel.DeviceSelected)
                {
                    if (!_isInitializing && FeatureViewModel.Features.Any() &&
                        !InfoPerDevice[_commManager.CurrentCommType].ContainsKey(FeatureViewModel.SelectedDevice))
                    {
                        return false;
                    }

                    return FeatureViewModel.InitStatus == DeviceInitStatus.Busy;
                }

                return false;
            }
        }

        /// <summary>
        /// Receives the filtered feature list of the selected device once that device has
        /// initialized, so the derived class can build and show its tabs.
        /// </summary>
        protected abstract void InitDeviceFeatures(List<IFeatureInfo> features);

        /// <summary>
        /// Builds feature data for any device from its feature list. CreateNetworkFeatures calls it
        /// for each physical device and uses only the returned Features.
        /// </summary>
        protected abstract DeviceFeatureInfo InitInfoPerDevice(IDevice device, List<IFeatureInfo> features);

        /// <summary>
        /// Starts a read. The feature dialog picks the features, then HandleOemReadoutProtection
        /// continues asynchronously through callbacks. Cancelling the dialog reports Aborted with a
        /// success result. A missing device or missing features are reported as failures by
        /// CheckPreConditions.
        /// </summary>
        public override void Read()
        {
            CheckDisposedStatus();

            Threading.ExecuteAction(() => { Focus(); }, this);

            // Cleared for each action so that a traceability failure from an earlier action is not
            // reported again.
            TraceabilityError = false;

            if (CheckPreConditions())
            {
                if (GetSelectedDeviceFeaturesForReading() == DialogResult.OK)
                {
                    Status = ReadWriteStatus.Reading;
                    HandleOemReadoutProtection();
                }
                else
                {
                    InvokeCommunicationStatusEvent(@"Aborted", ComResult.Succes);
                }
            }
        }

        /// <summary>
        /// Starts a write. After the dialog, the selection is checked for completeness against all
        /// features of the device. Status then becomes Writing and InitializationDoneForOwp is
        /// subscribed before one of three paths runs: initialization behind a waiting dialog when
        /// the device needs user action, direct initialization when OEM write protection was
        /// requested for protectable features, or an immediate call of the handler with a
        /// successful result.
        /// </summary>
        public override void Write()
        {
            CheckDisposedStatus();

            Threading.ExecuteAction(() => { Focus(); }, this);

            TraceabilityError = false;

            if (CheckPreConditions())
            {
                if (GetSelectedDeviceFeaturesForWriting() == DialogResult.OK)
                {
                    // Selected infos and all infos across every feature of the device feed the
                    // completeness check, which returns the ids of required features that are
                    // missing.
                    var selectedFeatureInfos = InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice]
                        .Features.SelectMany(x => x.MasterFeatureHandler.FeatureInfos.Where(f => f.Selected)).ToList();

                    var allFeatureInfos = InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice]
                        .Features.SelectMany(x => x.MasterFeatureHandler.FeatureInfos).ToList();

                    if (!FeatureCompletenessValidation.VerifyFeatureCompleteness(selectedFeatureInfos,
                            allFeatureInfos,
                            out List<string> missingRequiredFeatures))
                    {
                        // No state has changed yet at this point, so returning leaves Status as it
                        // was.
                        ShowRequiredDimmingInterfaceFeaturesMissing(missingRequiredFeatures);
                        return;
                    }

                    Status = ReadWriteStatus.Writing;

                    // Subscribed before any branch so the handler also works when the third branch
                    // calls it directly. The handler unsubscribes itself as its first step, which
                    // keeps the subscription balanced on every path.
                    FeatureViewModel.CommInitializationDone += InitializationDoneForOwp;

                    if (FeatureViewModel.InitializationRequiresUserAction(out string header, out string text))
                    {
                        ShowWaitingForm(() => { FeatureViewModel.InitializeCommunication(Status); },
                            header, text, CanAbortInitialize());
                    }
                    else if (HasWriteProtection && FeaturesWithOemWriteProtectionSelected())
                    {
                        FeatureViewModel.InitializeCommunication(Status);
                    }
                    else
                    {
                        // A plain StatusEventArgs carries no OWP feature result, so the handler
                        // goes straight to ContinueOwpInitializationDone.
                        InitializationDoneForOwp(this, new StatusEventArgs(true, false));
                    }
                }
                else
                {
                    InvokeCommunicationStatusEvent(@"Aborted", ComResult.Succes);
                }
            }
        }

        /// <summary>
        /// Removes the subscriptions this control made to the layer, preferences, scan, view model
        /// and tab control events. Facade events are removed only for features of the selected
        /// device under the current CommType. CheckDisposedStatus is not called, because disposal
        /// must still be able to run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The current communication layer can be null, hence the check before detaching the
            // progress handler.
            if (_commManager.GetCurrentCommunicationLayer != null)
            {
                _commManager.GetCurrentCommunicationLayer.ProgressReceiver -= LayerProgressReceiver;
            }

            _preferences.CommunicationModeChanged -= PreferencesOnCommunicationModeChanged;

            UserActionsController.ScanStarted -= ScanStartedEventHandler;
            FeatureViewModel.ViewModelReplaced -= DevLayerDeviceSelectedEvent;
            FeatureViewModel.DeviceInitialized -= DeviceOnDeviceInitializedEvent;
            _preferencesManager.Preferences.CommunicationModeChanged -= PreferencesOnCommunicationModeChanged;

            if (FeatureViewModel.DeviceSelected &&
                InfoPerDevice[_commManager.CurrentCommType].ContainsKey(FeatureViewModel.SelectedDevice))
            {
                foreach (MultiOneFeatureInfo featureInfo in InfoPerDevice[_commManager.CurrentCommType][
                             FeatureViewModel.SelectedDevice].Features)
                {
                    if (featureInfo.MasterFeatureHandler != null)
                    {
                        foreach (var featureInfoData in featureInfo.MasterFeatureHandler.FeatureInfos)
                        {
                            featureInfo.MasterFeatureHandler.RemoveDataHandlerFacadeEvents(featureInfoData,
                                HighLevelLoggingHandler, ErrorMessageHandler);
                        }
                    }
                }
            }

            zentevikVerticalTabControl.ActivePageChanged -= FeatureFormOnActivePageChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Guard used by the public members. It throws ObjectDisposedException with the runtime
        /// type name, which is the derived form's class name.
        /// </summary>
        protected void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// True when any selected feature info can be OEM write protected. It needs cached data for
        /// the selected device under the current CommType, because the dictionary indexer throws
        /// KeyNotFoundException otherwise.
        /// </summary>
        protected bool FeaturesWithOemWriteProtectionSelected()
        {
            return InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.Select(f =>
                    f.MasterFeatureHandler)
                .SelectMany(m => m.FeatureInfos)
                .Any(f => f.Selected && f.IsOemWriteProtectable);
        }

        /// <summary>
        /// Opens a modal waiting dialog that is given actionHandler, or runs the action directly
        /// when a dialog is already open, so nested initialization steps reuse the visible dialog.
        /// The abort button is wired only when it is shown, and its handler detaches itself. The
        /// using block disposes the dialog once ShowDialog returns.
        /// </summary>
        protected void ShowWaitingForm(Action actionHandler, string header, string text, bool showAbortButton)
        {
            if (_waitingForm == null)
            {
                using (_waitingForm = new WaitingForm(actionHandler))
                {
                    _waitingForm.HeaderText = header;
                    _waitingForm.CustomTextLine1 = text;
                    _waitingForm.ShowAbortButton(showAbortButton);
                    if (showAbortButton)
                    {
                        _waitingForm.AbortButtonClicked += WaitingFormAbortButtonClicked;
                    }

                    // ShowDialog blocks this call until the dialog closes.
                    Threading.ExecuteAction(() => { _waitingForm.ShowDialog(this); }, this);
                }
            }
            else
            {
                actionHandler();
            }
        }

        /// <summary>
        /// Abort is offered only for Reading, Writing or Resetting, and only when the view model
        /// supports aborting initialization. WritingNetwork never gets an abort button.
        /// </summary>
        protected bool CanAbortInitialize()
        {
            bool validStatus = Status == ReadWriteStatus.Reading || Status == ReadWriteStatus.Writing ||
                               Status == ReadWriteStatus.Resetting;

            bool canAbortCommInit = FeatureViewModel.AbortInitializationSupported();

            return validStatus && canAbortCommInit;
        }

        /// <summary>
        /// Each Can* check is true when any feature handler of the selected device supports the
        /// operation. For example, one readable feature among ten makes reading possible. Every
        /// check returns false without cached features.
        /// </summary>
        protected virtual bool CanReadFeatures()
        {
            if (!HasFeatures)
            {
                return false;
            }

            return InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.Select(f =>
                f.MasterFeatureHandler).Any(m => m.CanRead());
        }

        /// <summary>
        /// Same pattern as CanReadFeatures, asking each handler whether it can load.
        /// </summary>
        protected bool CanLoadFeatures()
        {
            if (!HasFeatures)
            {
                return false;
            }

            return InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.Select(f =>
                f.MasterFeatureHandler).Any(m => m.CanLoad());
        }

        /// <summary>
        /// Same pattern, asking each handler whether it can save.
        /// </summary>
        protected bool CanSaveFeatures()
        {
            if (!HasFeatures)
            {
                return false;
            }

            return InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.Select(f =>
                f.MasterFeatureHandler).Any(m => m.CanSave());
        }

        /// <summary>
        /// Same pattern, asking each handler whether it can write.
        /// </summary>
        protected bool CanWriteFeature()
        {
            if (!HasFeatures)
            {
                return false;
            }

            return InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.Select(f =>
                f.MasterFeatureHandler).Any(m => m.CanWrite());
        }

        /// <summary>
        /// Same pattern, asking each handler whether it can reset.
        /// </summary>
        protected bool CanResetFeature()
        {
            if (!HasFeatures)
            {
                return false;
            }

            return InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.Select(f =>
                    f.MasterFeatureHandler)
                .Any(m => m.CanReset());
        }

        /// <summary>
        /// Checks that a device is selected and has feature settings, and reports a Failed status
        /// with a reason text when either is missing. It does not check the cached feature data,
        /// which the following dialog reads.
        /// </summary>
        protected bool CheckPreConditions()
        {
            if (!FeatureViewModel.DeviceSelected)
            {
                InvokeCommunicationStatusEvent("FAILED: No device selected", ComResult.Failed);
                return false;
            }

            if (!FeatureViewModel.Features.Any())
            {
                InvokeCommunicationStatusEvent("FAILED: Device has no features", ComResult.Failed);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the feature selection dialog for one action on the selected device's cached
        /// features. The dialog's choices are copied into the form fields whether or not the user
        /// confirmed. includeDeviceInfo matters only for saving; the other wrappers discard it.
        /// </summary>
        protected virtual DialogResult ShowFeatureSelectionDialog(ReadWriteStatus action,
            out bool includeDeviceInfo)
        {
            using (FeatureSelectionForm form = new FeatureSelectionForm(
                       InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features,
                       FeatureViewModel.SelectedDevice.DisplayName,
                       FeatureViewModel.SelectedDevice.Version, action, _preferencesManager,
                       FeatureViewModel.SelectedDevice.IsVirtualDevice))
            {
                Threading.ExecuteAction(() => { form.ShowDialog(this); }, this);
                includeDeviceInfo = form.IncludeDeviceInfo;
                SetOwpPassword = form.SetOwpPassword;
                HasWriteProtection = form.HasWriteProtection;
                IncludeDaliSettings = form.IncludeDaliSettings;
                return form.DialogResult;
            }
        }

        protected DialogResult GetSelectedDeviceFeaturesForReading()
        {
            return ShowFeatureSelectionDialog(ReadWriteStatus.Reading, out _);
        }

        protected DialogResult GetSelectedDeviceFeaturesForWriting()
        {
            return ShowFeatureSelectionDialog(ReadWriteStatus.Writing, out _);
        }

        protected DialogResult GetSelectedDeviceFeaturesForSaving(out bool includeDeviceInfo)
        {
            return ShowFeatureSelectionDialog(ReadWriteStatus.SaveFeatures, out includeDeviceInfo);
        }

        protected DialogResult GetSelectedDeviceFeaturesForResetting()
        {
            return ShowFeatureSelectionDialog(ReadWriteStatus.Resetting, out _);
        }

        /// <summary>
        /// Removes all tab pages on the UI thread without disposing any device control.
        /// </summary>
        protected virtual void ClearWindow()
        {
            Threading.ExecuteAction(() => { zentevikVerticalTabControl.Pages.Clear(); }, this);
        }

        /// <summary>
        /// Disposes the device's control and clears the reference, so a second call does nothing.
        /// </summary>
        protected virtual void ClearControl(DeviceFeatureInfo info)
        {
            Threading.ExecuteAction(() =>
            {
                if (info.Control != null)
                {
                    info.Control.Dispose();
                    info.Control = null;
                }
            }, this);
        }

        /// <summary>
        /// Does nothing for a null device or for one without cached data. Otherwise the pages and
        /// that device's control are cleared between Suspend and Resume of the tab control.
        /// </summary>
        protected virtual void ClearWindow(CommType type, IDevice device)
        {
            if (device != null && InfoPerDevice[type].ContainsKey(device))
            {
                zentevikVerticalTabControl.Suspend();

                Threading.ExecuteAction(() => { zentevikVerticalTabControl.Pages.Clear(); }, this);
                Threading.ExecuteAction(() => { ClearControl(InfoPerDevice[type][device]); }, this);

                zentevikVerticalTabControl.Resume();
            }
        }

        /// <summary>
        /// Adds one tab page per feature in the given order. Completion, logging and error events
        /// are wired for every feature info, so the results of later actions reach this form.
        /// </summary>
        protected virtual void ShowFeaturePanels(IEnumerable<MultiOneFeatureInfo> featureInfos)
        {
            foreach (MultiOneFeatureInfo feature in featureInfos)
            {
                Threading.ExecuteAction(() => { zentevikVerticalTabControl.Pages.Add(feature.FeaturePage); }, this);

                if (feature.MasterFeatureHandler != null)
                {
                    foreach (var featureInfoData in feature.MasterFeatureHandler.FeatureInfos)
                    {
                        SetMasterFeatureHandlerEvents(feature.MasterFeatureHandler, featureInfoData);
                    }
                }
            }
        }

        /// <summary>
        /// Enables or disables the whole tab control. Writes disable it, and
        /// InvokeCommunicationDone or the abort cleanup enable it again.
        /// </summary>
        protected void FeatureGuiEnabled(bool value)
        {
            zentevikVerticalTabControl.Enabled = value;
        }

        /// <summary>
        /// Reads the access mechanism and then reports through OnAccessMechanismReceived, the hook
        /// that derived classes override.
        /// </summary>
        protected virtual void ReadAccessMechanism()
        {
            ReadAccessMechanism(AccessMechanismReceived);
        }

        /// <summary>
        /// One-shot handler that unsubscribes from the static AccessLevelSet before continuing, so
        /// later changes of the access level do not restart the flow.
        /// </summary>
        private void OnAccessLevelSetHandler(object sender, EventArgs e)
        {
            AccessControl.AccessLevelSet -= OnAccessLevelSetHandler;
            OnAccessLevelSet();
        }

        /// <summary>
        /// Central step of both read and write. On the first call the mechanism is not known, so it
        /// starts reading it and returns; the callback sets the flag and calls back in. With the
        /// mechanism known, only Reading, Writing and WritingNetwork are accepted. When
        /// read-protected features are selected, reads always go through the readout protection
        /// utility, and writes do so only with WriteAndVerify on; the utility's callback then
        /// executes the action. In every other case the action runs directly.
        /// </summary>
        protected virtual void HandleOemReadoutProtection()
        {
            if (!_isAccessMechanismRead)
            {
                ReadAccessMechanism(AccessMechanismReceivedInternal);
                return;
            }

            if (Status != ReadWriteStatus.Reading && Status != ReadWriteStatus.Writing &&
                Status != ReadWriteStatus.WritingNetwork)
            {
                // Any other status, for example Resetting, is rejected with ArgumentException.
                throw new ArgumentException($@"The ReadWriteStatus can only be Reading or Writing: Was {Status}");
            }

            if (FeaturesWithOemReadoutProtectionSelected())
            {
                switch (Status)
                {
                    case ReadWriteStatus.Writing
                        when _preferences.WriteAndVerify:
                        OemProtectionUtility.HandleOemReadoutProtection(_commManager, _devLayer,
                            OemReadoutProtectionForWriting,
                            this);
                        return;
                    case ReadWriteStatus.WritingNetwork
                        when _preferences.WriteAndVerify:
                        OemProtectionUtility.HandleOemReadoutProtection(_commManager, _devLayer,
                            OemReadoutProtectionForWritingNetwork, this);
                        return;
                    // Writes without WriteAndVerify leave the switch and run below without the
                    // readout protection step.
                    case ReadWriteStatus.Writing:
                    case ReadWriteStatus.WritingNetwork:
                        break;
                    default:
                        OemProtectionUtility.HandleOemReadoutProtection(_commManager, _devLayer,
                            OemReadoutProtectionForReading,
                            this);
                        return;
                }
            }

            if (Status == ReadWriteStatus.Reading)
            {
                ExecuteRead();
                return;
            }

            if (Status == ReadWriteStatus.Writing)
            {
                ExecuteWrite();
                return;
            }

            if (Status == ReadWriteStatus.WritingNetwork)
            {
                ExecuteWriteNetwork();
            }
        }

        /// <summary>
        /// Gate called before each queued feature. Only the feature whose LongName is exactly "OEM
        /// Write Protection" is checked. If the device mechanism is OemReadOutProtection it
        /// proceeds; otherwise ProcessAccessMechanismForNextFeature decides. A false result makes
        /// HandleNextFeature end the whole action through FinalizeCurrentAction.
        /// </summary>
        protected virtual bool ProcessNextFeature(MultiOneFeatureInfo feature)
        {
            if (feature.LongName == "OEM Write Protection")
            {
                AccessMechanism accessMechanism = _accessMechanismReader.DeviceAccessMechanism;

                if (accessMechanism == AccessMechanism.OemReadOutProtection)
                {
                    return true;
                }

                return ProcessAccessMechanismForNextFeature(accessMechanism);
            }

            return true;
        }

        /// <summary>
        /// AfterSalesAccessLevel requests that access level for the selected node and returns true
        /// at once; OnAccessLevelSet runs later, once the level is set. OemReadOutProtection asks
        /// the utility for engineering protection and returns false when the utility does. None and
        /// unknown values report Success to OnPasswordSet, which then does nothing.
        /// </summary>
        protected bool ProcessAccessMechanismForNextFeature(AccessMechanism accessMechanism)
        {
            switch (accessMechanism)
            {
                case AccessMechanism.AfterSalesAccessLevel:
                    AccessControl.AccessLevelSet += OnAccessLevelSetHandler;
                    AccessControl.SetAfterSaleAccessLevel(_devLayer.SelectedDevice.Node);
                    break;
                case AccessMechanism.OemReadOutProtection:
                    if (!OemProtectionUtility.HandleOemReadoutProtectionForEngineering(_commManager, _devLayer,
                            OnPasswordSet, this))
                    {
                        return false;
                    }

                    break;
                case AccessMechanism.None:
                default:
                    OnPasswordSet(OemProtectionStatus.Success, string.Empty);
                    break;
            }

            return true;
        }

        /// <summary>
        /// Hook that runs after ReadAccessMechanism() has finished; it is empty in this class.
        /// </summary>
        protected virtual void OnAccessMechanismReceived()
        {
        }

        /// <summary>
        /// By default the read or write continues through HandleOemReadoutProtection once the
        /// requested access level is set.
        /// </summary>
        protected virtual void OnAccessLevelSet()
        {
            HandleOemReadoutProtection();
        }

        /// <summary>
        /// Completion of communication initialization for a read, write or reset. A plain success,
        /// or an InitializeFinalizeStatusEventArgs with a Warning result, counts as usable. Writes
        /// then start a traceability session and continue in its callback; other statuses go
        /// straight to PerformReadWrite. Cancellation cleans up, and any other failure shows the
        /// no-supported-device message and ends the action.
        /// </summary>
        protected void DeviceCommInitializationDone(object sender, StatusEventArgs eventArgs)
        {
            // Unsubscribe first, because ExecuteAction adds this handler anew for each action and
            // also calls it directly.
            FeatureViewModel.CommInitializationDone -= DeviceCommInitializationDone;
            // Initialization is over, so aborting is no longer offered.
            DisableWaitFormAbort();

            InitializeFinalizeStatusEventArgs initArgs = eventArgs as InitializeFinalizeStatusEventArgs;
            if (eventArgs.Result ||
                (initArgs != null && initArgs.StatusResult.Equals(StatusResultValue.Warning)))
            {
                if (Status == ReadWriteStatus.Writing || Status == ReadWriteStatus.WritingNetwork)
                {
                    _traceabilityController.SessionStarted += TraceabilityControllerSessionStarted;
                    _traceabilityController.StartSession(_devLayer.SelectedDevice,
                        UserTypeToTraceabilityProgrammerType(), _preferences.WriteAndVerify);
                }
                else
                {
                    PerformReadWrite();
                }
            }
            else if (eventArgs.Cancelled)
            {
                CleanupAfterAbortCommInitialization();
            }
            else
            {
                HandleInitializationFailure(FeaturesFormStrings.NoSupportedDeviceDetectedMessage,
                    FeaturesFormStrings.NoSupportedDeviceFoundTitle);
            }
        }

        /// <summary>
        /// Callback of the OEM write protection utility. Success continues to readout protection.
        /// InvalidPassword closes the waiting dialog and lets the user retry through
        /// HandlePasswordError. Error and Skip show the message and end the action as Idle, and any
        /// other status ends it as Idle without a message.
        /// </summary>
        protected void OemWriteProtection(OemProtectionStatus status, string message)
        {
            if (status == OemProtectionStatus.Success)
            {
                HandleOemReadoutProtection();
            }
            else if (status == OemProtectionStatus.InvalidPassword)
            {
                CloseWaitingForm();
                Threading.ExecuteAction(() => { HandlePasswordError(message); }, this);
            }
            else if (status == OemProtectionStatus.Error || status == OemProtectionStatus.Skip)
            {
                CloseWaitingForm();
                Threading.ExecuteAction(() =>
                {
                    ZentevikMessageBox.Show(this, message, FeatureSelectionFormStrings.OWPPasswordError);
                }, this);
                Status = ReadWriteStatus.Idle;
            }
            else
            {
                CloseWaitingForm();
                Status = ReadWriteStatus.Idle;
            }
        }

        /// <summary>
        /// Completion of the write's first initialization. On success, an OwpInitializeEventArgs
        /// with a FeatureResult means the OWP feature is read from the device first; without one
        /// the flow continues at ContinueOwpInitializationDone. Cancellation and failure end the
        /// action as in DeviceCommInitializationDone, but with the no-device message.
        /// </summary>
        protected void InitializationDoneForOwp(object sender, StatusEventArgs eventArgs)
        {
            FeatureViewModel.CommInitializationDone -= InitializationDoneForOwp;
            DisableWaitFormAbort();

            if (eventArgs.Result)
            {
                OwpInitializeEventArgs owpArgs = eventArgs as OwpInitializeEventArgs;
                if (owpArgs?.FeatureResult != null)
                {
                    HandleOwpInitializeFeatureResult(owpArgs.FeatureResult);
                }
                else
                {
                    ContinueOwpInitializationDone();
                }
            }
            else if (eventArgs.Cancelled)
            {
                CleanupAfterAbortCommInitialization();
            }
            else
            {
                HandleInitializationFailure(FeaturesFormStrings.NoDeviceDetectedMessage,
                    FeaturesFormStrings.NoDeviceFoundTitle);
            }
        }

        #region Event callbacks

        /// <summary>
        /// Ends the action on any non-success outcome. On success it does nothing, so the running
        /// feature sequence continues.
        /// </summary>
        private void OnPasswordSet(OemProtectionStatus status, string message)
        {
            if (status != OemProtectionStatus.Success)
            {
                Status = ReadWriteStatus.Idle;
                CloseWaitingForm();
            }
        }

        /// <summary>
        /// Starts an asynchronous read only while the mechanism is unknown and attaches the given
        /// handler, which must detach itself. Subscribing and starting the read happen under the
        /// lock on _oemReadOutStat, the same lock the callbacks take when they set the flag.
        /// </summary>
        private void ReadAccessMechanism(EventHandler handler)
        {
            if (!_isAccessMechanismRead)
            {
                lock (_oemReadOutStat)
                {
                    _isAccessMechanismRead = false;
                    _accessMechanismReader.AccessMechanismReturned += handler;
                    _accessMechanismReader.ReadAccessMechanism(_devLayer.SelectedDevice.Node);
                }
            }
        }

        /// <summary>
        /// Callback used by HandleOemReadoutProtection. It marks the mechanism as read and detaches
        /// under the lock, then re-enters HandleOemReadoutProtection outside the lock; that call
        /// now passes its first check.
        /// </summary>
        private void AccessMechanismReceivedInternal(object sender, EventArgs eventArgs)
        {
            lock (_oemReadOutStat)
            {
                _isAccessMechanismRead = true;
                _accessMechanismReader.AccessMechanismReturned -= AccessMechanismReceivedInternal;
            }

            HandleOemReadoutProtection();
        }

        /// <summary>
        /// Works like AccessMechanismReceivedInternal, but hands over to OnAccessMechanismReceived
        /// instead of continuing a read or write.
        /// </summary>
        private void AccessMechanismReceived(object sender, EventArgs eventArgs)
        {
            lock (_oemReadOutStat)
            {
                _isAccessMechanismRead = true;
                _accessMechanismReader.AccessMechanismReturned -= AccessMechanismReceived;
            }

            OnAccessMechanismReceived();
        }

        /// <summary>
        /// Reads without asking the user. Status becomes Reading, and each feature info is selected
        /// exactly when the selection dialog's view model would list it for reading. The read
        /// starts once node properties are available, either at once or from the
        /// NodePropertiesChanged event. It calls ExecuteRead directly, without the access-mechanism
        /// and readout protection steps that Read goes through.
        /// </summary>
        private void AutoReadDevice()
        {
            Status = ReadWriteStatus.Reading;

            var allFeatures = InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features;
            var formViewModel = new FeatureSelectionFormViewModel(allFeatures, ReadWriteStatus.Reading);

            foreach (var featureInfo in allFeatures.SelectMany(multiOneFeatureInfo =>
                         multiOneFeatureInfo.MasterFeatureHandler.FeatureInfos))
            {
                featureInfo.Selected = formViewModel.FormFeatures.Any(f => f.Features.Contains(featureInfo));
            }

            // Until the properties arrive the read waits on NodePropertiesChanged. The handler
            // detaches itself before reading, so one change triggers one read.
            if (!FeatureViewModel.SelectedDevice.Node.NodeInfo.PropertiesRead)
            {
                (_commManager.GetCommunicationHandler(_commManager.CurrentCommType) as INodeProperties)
                    .NodePropertiesChanged += OnSelectedDeviceNodePropertiesChanged;
            }
            else
            {
                ExecuteRead();
            }
        }

        private void OnSelectedDeviceNodePropertiesChanged(object sender, EventArgs e)
        {
            (_commManager.GetCommunicationHandler(_commManager.CurrentCommType) as INodeProperties)
                .NodePropertiesChanged -= OnSelectedDeviceNodePropertiesChanged;
            ExecuteRead();
        }

        /// <summary>
        /// Auto read is allowed only for Dimming features on a physical device, and only for a Dmx
        /// node under the Mgm protocol or a supported device under LifeAll. For example, LifeAll
        /// with a SupportStatus other than DeviceSupported gives false, as does a null selected
        /// device.
        /// </summary>
        private bool EnableAutoRead()
        {
            if (FeatureViewModel.SelectedDevice == null)
            {
                return false;
            }

            bool isMgmNode = _preferences.SelectedProtocol == CommType.Mgm &&
                             FeatureViewModel.SelectedDevice.Node.Type == ProtocolType.Dmx;

            bool isLifeAll = _preferences.SelectedProtocol == CommType.LifeAll &&
                             FeatureViewModel.SelectedDevice.Node.SupportStatus == SupportStatus.DeviceSupported;

            return FeatureViewModel.FeatureType == FeatureType.Dimming &&
                   !FeatureViewModel.SelectedDevice.IsVirtualDevice &&
                   (isMgmNode || isLifeAll);
        }

        /// <summary>
        /// Builds feature infos from the selected device's settings with the profile's factory,
        /// lets the view model filter them, and hands the result to InitDeviceFeatures.
        /// </summary>
        private void PrepareToInitializeFeatures()
        {
            List<IFeatureInfo> unfilteredFeatureInfos =
                BuildFeatureList(FeatureViewModel.Features, FeatureViewModel.SelectedDevice);

            List<IFeatureInfo> filteredFeatureInfos =
                FeatureViewModel.FilterFeatures(unfilteredFeatureInfos);

            InitDeviceFeatures(filteredFeatureInfos);
        }

        /// <summary>
        /// Switches the communication manager to the protocol now selected in preferences.
        /// </summary>
        private void PreferencesOnCommunicationModeChanged(object sender, EventArgs eventArgs)
        {
            _commManager.SwitchToProtocol(_preferences.SelectedProtocol);
        }

        /// <summary>
        /// Readout protection callback for reads. Success and Skip go on to the read; every other
        /// outcome ends the action as Idle. Unlike the write variants, it closes no waiting dialog.
        /// </summary>
        private void OemReadoutProtectionForReading(OemProtectionStatus status, string message)
        {
            if (status == OemProtectionStatus.Success || status == OemProtectionStatus.Skip)
            {
                ExecuteRead();
            }
            else
            {
                Status = ReadWriteStatus.Idle;
            }
        }

        /// <summary>
        /// For writes, a passed protection is recorded in _oemReadOutStat before the write runs.
        /// Each mechanism is recorded once, and only when the mechanism is known and not None.
        /// </summary>
        private void OemReadoutProtectionForWriting(OemProtectionStatus status, string message)
        {
            if (status == OemProtectionStatus.Success || status == OemProtectionStatus.Skip)
            {
                if (_isAccessMechanismRead &&
                    _accessMechanismReader.DeviceAccessMechanism != AccessMechanism.None &&
                    !_oemReadOutStat.ContainsKey(_accessMechanismReader.DeviceAccessMechanism))
                {
                    _oemReadOutStat.Add(_accessMechanismReader.DeviceAccessMechanism, true);
                }

                ExecuteWrite();
            }
            else
            {
                CloseWaitingForm();
                Status = ReadWriteStatus.Idle;
            }
        }

        /// <summary>
        /// Network counterpart of OemReadoutProtectionForWriting, without recording the access
        /// mechanism.
        /// </summary>
        private void OemReadoutProtectionForWritingNetwork(OemProtectionStatus status, string message)
        {
            // Only Success or Skip continues the network write. Other outcomes end the action.
            if (status == OemProtectionStatus.Success || status == OemProtectionStatus.Skip)
            {
                ExecuteWriteNetwork();
            }
            else
            {
                CloseWaitingForm();
                Status = ReadWriteStatus.Idle;
            }
        }

        /// <summary>
        /// Retry path for a wrong OWP password. SetOwpPassword is forced to true so that the
        /// protection is ended after the write. OK restarts write protection with the password
        /// request on, and the result reports to OemWriteProtection again, so the loop repeats
        /// until success or until the user declines. Declining ends the action as Idle. The OWP
        /// version falls back to 1 when no OWP feature was read.
        /// </summary>
        private void HandlePasswordError(string message)
        {
            SetOwpPassword = true;
            if (ZentevikMessageBox.Show(this, message, FeatureSelectionFormStrings.OWPPasswordError) ==
                DialogResult.OK)
            {
                OemProtectionUtility.HandleOemWriteProtection(_commManager, _devLayer, OemWriteProtection, true,
                    OwpFeatureInfo?.FeatureSettings.FeatureVersion ?? 1, this,
                    GetAllFeatureInfos(InfoPerDevice[_commManager.CurrentCommType][
                        FeatureViewModel.SelectedDevice].Features));
            }
            else
            {
                Status = ReadWriteStatus.Idle;
            }
        }

        /// <summary>
        /// True when any selected feature info is OEM read protected. It has the same lookup
        /// precondition as FeaturesWithOemWriteProtectionSelected.
        /// </summary>
        private bool FeaturesWithOemReadoutProtectionSelected()
        {
            return InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.Select(f =>
                    f.MasterFeatureHandler)
                .SelectMany(m => m.FeatureInfos)
                .Any(f => f.Selected && f.IsOemReadProtected);
        }

        private void ExecuteRead()
        {
            ExecuteAction();
        }

        /// <summary>
        /// Writes disable the tabs until the action ends; reads leave them enabled.
        /// </summary>
        private void ExecuteWrite()
        {
            FeatureGuiEnabled(false);
            ExecuteAction();
        }

        private void ExecuteWriteNetwork()
        {
            FeatureGuiEnabled(false);
            ExecuteAction();
        }

        /// <summary>
        /// Starts communication initialization for the current Status. CommunicationStatus is reset
        /// to true here and afterwards only ANDed down. Writes and resets pass the memory banks of
        /// selected valid features; reads pass null. When user action is needed, a waiting dialog
        /// runs the initialization. When initialization is required without user action, the call
        /// also gets the banks of all valid features. Otherwise DeviceCommInitializationDone is
        /// called at once with success.
        /// </summary>
        private void ExecuteAction()
        {
            CommunicationStatus = true;

            // For WritingNetwork this builds a network feature list just to collect its banks.
            List<ushort> featureToWrite = GetFeaturesToWrite();

            if (FeatureViewModel.InitializationRequiresUserAction(out string header, out string text))
            {
                FeatureViewModel.CommInitializationDone += DeviceCommInitializationDone;
                ShowWaitingForm(
                    () => { FeatureViewModel.InitializeCommunication(Status, featureToWrite); },
                    header, text, CanAbortInitialize());
            }
            else if (FeatureViewModel.InitializationRequired())
            {
                FeatureViewModel.CommInitializationDone += DeviceCommInitializationDone;
                FeatureViewModel.InitializeCommunication(Status, featureToWrite, GetFeaturesMemoryBanks(false));
            }
            else
            {
                DeviceCommInitializationDone(this, new StatusEventArgs(true, false));
            }
        }

        /// <summary>
        /// Detaches itself, so a second click does nothing, then asks the view model to abort
        /// initialization.
        /// </summary>
        private void WaitingFormAbortButtonClicked(object sender, EventArgs e)
        {
            _waitingForm.AbortButtonClicked -= WaitingFormAbortButtonClicked;
            FeatureViewModel.AbortInitialization();
        }

        /// <summary>
        /// Builds the queue and starts the first feature. For WritingNetwork the list comes from
        /// CreateNetworkFeatures; otherwise it is the selected device's cached features. Every tab
        /// in that list is reset, but only features with at least one selected info are queued. An
        /// empty queue goes straight to FinalizeCurrentAction, so the action still ends through the
        /// normal finalization.
        /// </summary>
        private void PerformReadWrite()
        {
            _featuresToHandle.Clear();
            InvalidDirtyBitsMemoryBanks.Clear();
            if (InfoPerDevice[_commManager.CurrentCommType].ContainsKey(FeatureViewModel.SelectedDevice))
            {
                LinkedList<MultiOneFeatureInfo> list =
                    Status == ReadWriteStatus.WritingNetwork
                        ? CreateNetworkFeatures()
                        : InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features;

                if (list.Count > 0)
                {
                    foreach (MultiOneFeatureInfo multiOneFeatureInfo in list)
                    {
                        multiOneFeatureInfo.FeaturePage.Status = ZentevikStatusTab.TabStatus.None;
                        multiOneFeatureInfo.FeaturePage.Action = ZentevikStatusTab.TabAction.None;
                        multiOneFeatureInfo.FeaturePage.StatusMessage = string.Empty;
                        if (multiOneFeatureInfo.MasterFeatureHandler.FeatureInfos.Any(f => f.Selected))
                        {
                            _featuresToHandle.AddLast(multiOneFeatureInfo);
                        }
                    }
                }
            }

            UpdateTabAction(_featuresToHandle);

            // Detached again in InvokeCommunicationDone and in the abort cleanup.
            _commManager.GetCurrentCommunicationLayer.ProgressReceiver += LayerProgressReceiver;

            LinkedListNode<MultiOneFeatureInfo> feature = _featuresToHandle.First;
            if (feature != null)
            {
                HandleNextFeature(feature);
            }
            else
            {
                FinalizeCurrentAction();
            }
        }

        /// <summary>
        /// Builds fresh feature data for every physical device and copies the selection and
        /// parameter values of the selected device's features onto it. Infos match on FeatureId,
        /// FeatureVersion and FeatureIdExtension. Features with no matching info are left out of
        /// the result, and each MultiOneFeatureInfo is added once however many of its infos match.
        /// Each call builds new objects.
        /// </summary>
        private LinkedList<MultiOneFeatureInfo> CreateNetworkFeatures()
        {
            LinkedList<MultiOneFeatureInfo> newFeatures = new LinkedList<MultiOneFeatureInfo>();
            LinkedList<MultiOneFeatureInfo> featuresToWrite =
                InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features;

            foreach (IDevice device in _devLayer.GetPhysicalDevices())
            {
                List<IFeatureInfo> features = BuildFeatureList(device.Features, device);
                foreach (MultiOneFeatureInfo info in InitInfoPerDevice(device, features).Features)
                {
                    foreach (var featureInfo in info.MasterFeatureHandler.FeatureInfos)
                    {
                        IFeatureInfo toWriteFeature = featuresToWrite.Select(f => f.MasterFeatureHandler)
                            .SelectMany(f => f.FeatureInfos)
                            .FirstOrDefault(x => x.FeatureSettings.FeatureId == featureInfo.FeatureSettings.FeatureId &&
                                                 x.FeatureSettings.FeatureVersion ==
                                                 featureInfo.FeatureSettings.FeatureVersion &&
                                                 x.FeatureSettings.FeatureIdExtension ==
                                                 featureInfo.FeatureSettings.FeatureIdExtension);
                        if (toWriteFeature != null)
                        {
                            // The selection follows the matching template info; parameters and
                            // events are set up only for selected infos.
                            featureInfo.Selected = toWriteFeature.Selected;
                            if (featureInfo.Selected)
                            {
                                SetMasterFeatureHandlerEvents(info.MasterFeatureHandler, featureInfo);
                                // Only keys present on both sides with non-null template values
                                // are copied.
                                foreach (var parameter in toWriteFeature.ViewModel.Parameters)
                                {
                                    if (featureInfo.ViewModel.Parameters.ContainsKey(parameter.Key) &&
                                        parameter.Value != null)
                                    {
                                        // A Parameter<int> value is copied into the existing
                                        // parameter object. Any other parameter is replaced by the
                                        // template's Clone result.
                                        if (featureInfo.ViewModel.Parameters[parameter.Key].GetType() ==
                                            typeof(Parameter<int>))
                                        {
                                            ((Parameter<int>)featureInfo.ViewModel.Parameters[parameter.Key]).Value =
                                                ((Parameter<int>)parameter.Value).Value;
                                        }
                                        else
                                        {
                                            featureInfo.ViewModel.Parameters[parameter.Key] =
                                                (Parameter)parameter.Value.Clone();
                                        }
                                    }
                                }
                            }

                            if (!newFeatures.Contains(info))
                            {
                                newFeatures.AddLast(info);
                            }
                        }
                    }
                }
            }

            return newFeatures;
        }

        /// <summary>
        /// Writes back the features that had recoverable read errors. Status switches to Writing
        /// with the recovery flag set, the queue is replaced, and the chain starts at its first
        /// node. It needs a non-empty collection, because HandleNextFeature reads the value of the
        /// first node.
        /// </summary>
        private void PerformRecover(IEnumerable<MultiOneFeatureInfo> featuresToRecover)
        {
            Status = ReadWriteStatus.Writing;
            _recoveryExecuting = true;
            _featuresToHandle.Clear();
            foreach (var multiOneFeatureInfo in featuresToRecover)
            {
                _featuresToHandle.AddLast(multiOneFeatureInfo);
            }

            UpdateTabAction(_featuresToHandle);

            HandleNextFeature(_featuresToHandle.First);
        }

        /// <summary>
        /// Marks each feature Pending and sets the expected action from Status. Writing shows
        /// WriteAndVerify when that preference is on or a recovery runs, and Write otherwise.
        /// WritingNetwork and any other unlisted status show no action.
        /// </summary>
        private void UpdateTabAction(IEnumerable<MultiOneFeatureInfo> features)
        {
            foreach (MultiOneFeatureInfo multiOneFeatureInfo in features)
            {
                multiOneFeatureInfo.FeaturePage.Status = ZentevikStatusTab.TabStatus.Pending;
                switch (Status)
                {
                    case ReadWriteStatus.Reading:
                        multiOneFeatureInfo.FeaturePage.Action = ZentevikStatusTab.TabAction.Read;
                        break;
                    case ReadWriteStatus.Writing:
                        multiOneFeatureInfo.FeaturePage.Action = _preferences.WriteAndVerify || _recoveryExecuting
                            ? ZentevikStatusTab.TabAction.WriteAndVerify
                            : ZentevikStatusTab.TabAction.Write;
                        break;
                    case ReadWriteStatus.Resetting:
                        multiOneFeatureInfo.FeaturePage.Action = ZentevikStatusTab.TabAction.Reset;
                        break;
                    default:
                        multiOneFeatureInfo.FeaturePage.Action = ZentevikStatusTab.TabAction.None;
                        break;
                }
            }
        }

        /// <summary>
        /// A new scan invalidates cached data. The window is cleared for the selected device and
        /// all cached entries for the current CommType are dropped; other communication types keep
        /// theirs.
        /// </summary>
        private void ScanStartedEventHandler(object sender, EventArgs e)
        {
            ClearWindow(_commManager.CurrentCommType, _devLayer.SelectedDevice);
            InfoPerDevice[_commManager.CurrentCommType].Clear();
        }

        /// <summary>
        /// Updates the view for the current selection. With no device, the tabs are hidden and the
        /// no-features text shows. A fully initialized device gets its features built now.
        /// Otherwise the window is cleared and the initializing text shows, and
        /// DeviceOnDeviceInitializedEvent builds the features later.
        /// </summary>
        private void InitSelectedDevice()
        {
            if (!FeatureViewModel.DeviceSelected)
            {
                Threading.ExecuteAction(() => { zentevikVerticalTabControl.Visible = false; }, this);
                Threading.ExecuteAction(() => { lblMessage.Text = Strings.NoFeatures; }, this);
                return;
            }

            if (FeatureViewModel.InitStatus == DeviceInitStatus.Completed)
            {
                PrepareToInitializeFeatures();
            }
            else
            {
                Threading.ExecuteAction(ClearWindow, this);
                Threading.ExecuteAction(() => { lblMessage.Text = Strings.InitFeatures; }, this);
            }
        }

        /// <summary>
        /// Removing before adding keeps exactly one ActionDone subscription per handler, because
        /// this runs once per feature info and one handler can hold several infos.
        /// </summary>
        private void SetMasterFeatureHandlerEvents(IMasterFeatureHandler masterFeatureHandler,
            IFeatureInfo featureInfo)
        {
            masterFeatureHandler.ActionDone -= CommunicationDoneHandler;
            masterFeatureHandler.ActionDone += CommunicationDoneHandler;
            masterFeatureHandler.SetDataHandlerFacadeEvents(featureInfo, HighLevelLoggingHandler,
                ErrorMessageHandler);
        }

        /// <summary>
        /// Layer progress is applied to the current feature's tab; events between actions are
        /// ignored. e.Progress is truncated to int by the cast.
        /// </summary>
        private void LayerProgressReceiver(object sender, ProgressStatusEventArgs e)
        {
            if (_currentFeatureHandled == null)
            {
                return;
            }

            _currentFeatureHandled.FeaturePage.ProgressStarted = true;
            _currentFeatureHandled.FeaturePage.Progress = (int)e.Progress;
        }

        /// <summary>
        /// Forwards data handler logging to this form's high-level log.
        /// </summary>
        private void HighLevelLoggingHandler(object sender, HighLevelLoggingEventArgs e)
        {
            InvokeHighLevelLogging(e);
        }

        /// <summary>
        /// Shows data handler errors in a message box owned by this form.
        /// </summary>
        private void ErrorMessageHandler(object sender, ResultEventArgs e)
        {
            ZentevikMessageBox.Show(this, e.Message, e.Title);
        }

        /// <summary>
        /// Completion of one queued feature. Its tab stops showing progress and becomes Failed if
        /// any result was Retried, Failed or Critical, and Success otherwise. The shown action
        /// follows the first result's CommunicationAction. The next queued node is then started;
        /// after the last node the action finalizes.
        /// </summary>
        private void CommunicationDoneHandler(object sender, MasterFeatureHandlerResultEventArgs e)
        {
            if (_currentFeatureHandled == null)
            {
                return;
            }

            _currentFeatureHandled.FeaturePage.ProgressStarted = false;
            _currentFeatureHandled.FeaturePage.Progress = 0;

            // Retried counts as a failure here. Example: the results Success and Retried give a
            // Failed tab that shows the Retried result's message.
            _currentFeatureHandled.FeaturePage.Status =
                e.ResultEventArgs.Any(r =>
                        r.Success == Success.Retried || r.Success == Success.Failed || (r.Success == Success.Critical))
                    ? ZentevikStatusTab.TabStatus.Failed
                    : ZentevikStatusTab.TabStatus.Success;

            if (e.ResultEventArgs.Any())
            {
                var action = e.ResultEventArgs.First();
                switch (action.CommunicationAction)
                {
                    case CommunicationAction.Reading:
                        _currentFeatureHandled.FeaturePage.Action = ZentevikStatusTab.TabAction.Read;
                        break;
                    case CommunicationAction.Writing:
                        _currentFeatureHandled.FeaturePage.Action = ZentevikStatusTab.TabAction.Write;
                        break;
                    case CommunicationAction.Resetting:
                        _currentFeatureHandled.FeaturePage.Action = ZentevikStatusTab.TabAction.Reset;
                        break;
                    case CommunicationAction.Recovering:
                        _currentFeatureHandled.FeaturePage.Action = ZentevikStatusTab.TabAction.Recover;
                        break;
                    case CommunicationAction.Verifying:
                        _currentFeatureHandled.FeaturePage.Action = ZentevikStatusTab.TabAction.Verify;
                        break;
                }
            }

            // Both message branches need at least one result, because First throws when nothing
            // matches. Example: Success and NotSelected give a Success tab that carries the
            // NotSelected message, since not all results are Success.
            if (_currentFeatureHandled.FeaturePage.Status == ZentevikStatusTab.TabStatus.Failed)
            {
                _currentFeatureHandled.FeaturePage.StatusMessage = e.ResultEventArgs.First(r =>
                    r.Success == Success.Retried || r.Success == Success.Failed ||
                    (r.Success == Success.Critical)).Message;
            }
            else
            {
                _currentFeatureHandled.FeaturePage.StatusMessage =
                    e.ResultEventArgs.All(r => r.Success == Success.Success)
                        ? e.ResultEventArgs.First(r => r.Success == Success.Success).Message
                        : e.ResultEventArgs.First(r => r.Success != Success.Success).Message;
            }

            // NotSelected keeps the overall status true. Retried, Failed or Critical make it false
            // for the rest of the action.
            CommunicationStatus &=
                e.ResultEventArgs.All(r => r.Success == Success.Success || r.Success == Success.NotSelected);

            // Find returns the first node equal to the current feature. A feature that is not in
            // the queue yields null and finalizes the action.
            var current = _featuresToHandle.Find(_currentFeatureHandled);
            // Closes the tracking that HandleNextFeature started for this feature.
            _commManager.GetCurrentCommunicationLayer.TrackStop();

            if (current?.Next == null)
            {
                FinalizeCurrentAction();
                return;
            }

            {
                LinkedListNode<MultiOneFeatureInfo> nextNode = current.Next;
                if (nextNode != null)
                {
                    // The next feature is started through Threading.ThreadedExecution rather than
                    // inside this handler.
                    Threading.ThreadedExecution(() => { HandleNextFeature(nextNode); },
                        nameof(CommunicationDoneHandler));
                }
                else
                {
                    FinalizeCurrentAction();
                }
            }
        }

        /// <summary>
        /// Applies the invalid memory bank ids reported by finalization to the tabs of queued
        /// features. Nothing changes when the list is empty.
        /// </summary>
        private void SetMultiOneDirtyBitsStatus()
        {
            if (InvalidDirtyBitsMemoryBanks.Any())
            {
                GetFeaturesMemoryBanks(false);
                SetMultiOneDirtyBitsForEachFeature();
            }
        }

        /// <summary>
        /// Collects the banks of all infos of a feature, selected or not, and marks the tab Unknown
        /// when any of them is invalid. Example: banks 3 and 4 with invalid bank 4 give Unknown,
        /// while invalid bank 7 leaves the tab unchanged.
        /// </summary>
        private void SetMultiOneDirtyBitsForEachFeature()
        {
            foreach (MultiOneFeatureInfo multiOneFeatureInfo in _featuresToHandle)
            {
                List<ushort> memoryBanks = new List<ushort>();
                foreach (var featureInfo in multiOneFeatureInfo.MasterFeatureHandler.FeatureInfos)
                {
                    foreach (var dataHandler in featureInfo.DataHandlerFacade.ScriptHandlers)
                    {
                        memoryBanks.AddRange(dataHandler.FeatureMemoryBanks);
                    }
                }

                if (memoryBanks.Intersect(InvalidDirtyBitsMemoryBanks).Any())
                {
                    multiOneFeatureInfo.FeaturePage.Status = ZentevikStatusTab.TabStatus.Unknown;
                    multiOneFeatureInfo.FeaturePage.StatusMessage = FeaturesFormStrings.FeatureNotSuccesfullyConfigured;
                }
            }
        }

        /// <summary>
        /// Marks every queued feature Unknown with the not-configured message, regardless of banks.
        /// </summary>
        private void SetMultiOneDirtyBitsForAllFeatures()
        {
            foreach (MultiOneFeatureInfo multiOneFeatureInfo in _featuresToHandle)
            {
                multiOneFeatureInfo.FeaturePage.Status = ZentevikStatusTab.TabStatus.Unknown;
                multiOneFeatureInfo.FeaturePage.StatusMessage = FeaturesFormStrings.FeatureNotSuccesfullyConfigured;
            }
        }

        /// <summary>
        /// Ends the feature sequence. The access-mechanism flag and the readout record are reset so
        /// the next action starts fresh. After a read, features whose script handler flagged a
        /// recoverable error while their value is valid are listed to the user and written back
        /// through PerformRecover. That switches Status to Writing, so the recovery's own
        /// finalization goes straight to FinalizeCommunication, and recovery runs at most once per
        /// read.
        /// </summary>
        private void FinalizeCurrentAction()
        {
            _isAccessMechanismRead = false;
            _oemReadOutStat.Clear();
            _recoveryExecuting = false;
            if (Status == ReadWriteStatus.Reading)
            {
                LinkedList<MultiOneFeatureInfo> recoverableFeatures = new LinkedList<MultiOneFeatureInfo>();
                foreach (MultiOneFeatureInfo multiOneFeatureInfo in _featuresToHandle)
                {
                    foreach (var featureInfo in multiOneFeatureInfo.MasterFeatureHandler.FeatureInfos)
                    {
                        // A feature is queued for recovery only if its script handler flagged a
                        // recoverable read error and the value just read is valid. The whole
                        // MultiOneFeatureInfo is added only once, however many FeatureInfos qualify.
                        if (featureInfo.ScriptHandler != null &&
                            featureInfo.ScriptHandler.RecoverableErrorDetectedDuringRead &&
                            featureInfo.ViewModel.IsValid &&
                            !recoverableFeatures.Contains(multiOneFeatureInfo))
                        {
                            recoverableFeatures.AddLast(multiOneFeatureInfo);
                        }
                    }
                }

                if (recoverableFeatures.Any())
                {
                    // Builds the list text. Example: one feature whose infos have the short names
                    // A and B gives a newline, a dash, a newline, then "-A-B" and a final newline.
                    string features = recoverableFeatures.Aggregate("\n", (list, feature) =>
                        list + "-" + feature.MasterFeatureHandler.FeatureInfos.Aggregate("\n",
                            (featureInfoList, featureInfo) => featureInfoList + "-" + featureInfo.Feature.ShortName) +
                        "\n");
                    string message = string.Format(FeaturesFormStrings.RecoverableErrorMessage, features);
                    Threading.ExecuteAction(() => { ZentevikMessageBox.Show(this, message); }, this);

                    PerformRecover(recoverableFeatures);
                }
                else
                {
                    FinalizeCommunication();
                }
            }
            else
            {
                FinalizeCommunication();
            }
        }

        /// <summary>
        /// Finalization first goes through a memory bank write when the view model requires one and
        /// Status is Writing; WritingNetwork and Resetting skip it. Either way,
        /// DeviceCommFinalizationDone receives the result.
        /// </summary>
        private void FinalizeCommunication()
        {
            FeatureViewModel.CommFinalizationDone += DeviceCommFinalizationDone;

            if (FeatureViewModel.FinalizeMemorybankWriteRequired() && Status == ReadWriteStatus.Writing)
            {
                FeatureViewModel.FinalizeMemorybankWriteDone += FinalizeMemorybankWriteDone;
                FeatureViewModel.FinalizeMemorybankWrite();
            }
            else
            {
                FeatureViewModel.FinalizeCommunication();
            }
        }

        /// <summary>
        /// Detaches itself and continues with the normal finalization.
        /// </summary>
        private void FinalizeMemorybankWriteDone(object sender, EventArgs e)
        {
            FeatureViewModel.FinalizeMemorybankWriteDone -= FinalizeMemorybankWriteDone;
            FeatureViewModel.FinalizeCommunication();
        }

        /// <summary>
        /// Common end of an action. OEM write protection is ended only after writes where the
        /// password was set, with OWP version 1 when none was read. The sound uses the final Status
        /// before it is set to Idle. Then the tabs are enabled, the overall status is reported, the
        /// progress handler is detached and the current feature is cleared.
        /// </summary>
        private void InvokeCommunicationDone()
        {
            if ((Status == ReadWriteStatus.Writing || Status == ReadWriteStatus.WritingNetwork) && SetOwpPassword)
            {
                int version = OwpFeatureInfo?.FeatureSettings.FeatureVersion ?? 1;
                OemProtectionUtility.EndOemWriteProtection(_commManager, _devLayer, version);
            }

            PlayCommunicationDoneSound(CommunicationStatus, Status);

            Status = ReadWriteStatus.Idle;

            Threading.ExecuteAction(() => { FeatureGuiEnabled(true); }, this);

            InvokeCommunicationStatusEvent();

            _commManager.GetCurrentCommunicationLayer.ProgressReceiver -= LayerProgressReceiver;
            _currentFeatureHandled = null;
        }

        /// <summary>
        /// Handles one queued feature. The gate may stop the whole action. Otherwise tracking
        /// starts with the count of selected infos, so 2 of 3 selected gives TrackStart(2); the
        /// handler then runs the feature and counting stops. The completion arrives through
        /// ActionDone at CommunicationDoneHandler.
        /// </summary>
        private void HandleNextFeature(LinkedListNode<MultiOneFeatureInfo> feature)
        {
            MultiOneFeatureInfo feat = feature.Value;
            if (!ProcessNextFeature(feat))
            {
                FinalizeCurrentAction();
                return;
            }

            // Set before the handler runs, so progress events during the run reach this tab.
            _currentFeatureHandled = feat;

            _commManager.GetCurrentCommunicationLayer.TrackStart(feat.MasterFeatureHandler.FeatureInfos.Count(f =>
                f.Selected));
            // Status, the recovery flag and the WriteAndVerify preference decide what the handler
            // does for its selected infos.
            feat.MasterFeatureHandler.HandleFeatureInfos(Status, _recoveryExecuting, _preferences.WriteAndVerify);
            _commManager.GetCurrentCommunicationLayer.TrackStopCounting();

            // The log entry is written when the call returns and uses whatever status message the
            // tab holds at that moment.
            ConstructAndLogMessage();
        }

        /// <summary>
        /// Logs only the serialized values of the feature's first info, as name, colon, value and
        /// unit separated by semicolons. For example, item Level with value 50 and unit % gives
        /// "Level: 50%; ". For the OWP feature, items whose names start with Password or Verify are
        /// logged as *. The entry uses ComResult.Succes whatever the feature's outcome.
        /// </summary>
        private void ConstructAndLogMessage()
        {
            StringBuilder messageBuilder = new StringBuilder();
            MultiOneFeatureInfo feature = _currentFeatureHandled;
            IFeatureInfo featureInfo = feature.MasterFeatureHandler.FeatureInfos.FirstOrDefault();
            if (featureInfo != null)
            {
                foreach (SerializedFeatureItemData itemValuePair in featureInfo.ViewModel.Serialize())
                {
                    foreach (SerializedFeatureItemData itemData in itemValuePair.ItemValues)
                    {
                        string value = itemValuePair.ItemName.Equals(FeatureSet.Owp.FeatureId) &&
                                       (itemData.ItemName.StartsWith("Password") ||
                                        itemData.ItemName.StartsWith("Verify"))
                            ? "*"
                            : itemData.ItemValue;
                        messageBuilder.Append(itemData.ItemName + ": " + value + itemData.ItemUnit + "; ");
                    }
                }
            }

            LogMessage(feature.LongName, feature.FeaturePage.StatusMessage, ComResult.Succes,
                messageBuilder.ToString());
        }

        /// <summary>
        /// Reads the OWP feature reported by initialization before writing. Its settings become a
        /// feature info with the device's script, and a new handler reads it without recovery or
        /// verify; OnOwpReadDone continues. No logging or error handlers are wired for this read.
        /// If no info can be built, the write ends with the OWP error message.
        /// </summary>
        private void HandleOwpInitializeFeatureResult(FeatureResult owp)
        {
            List<IFeatureInfo> featureToHandle = BuildFeatureList(new List<IFeatureSettings> { owp.FeatureSettings },
                _devLayer.SelectedDevice);

            OwpFeatureInfo = featureToHandle.FirstOrDefault();
            if (OwpFeatureInfo != null)
            {
                FeaturesHandlerInitializers facture = new FeaturesHandlerInitializers();
                facture.InitDataHandlerScript(_devLayer.SelectedDevice, OwpFeatureInfo, owp.FeatureScript);

                MasterFeatureHandler = new MasterFeatureHandlerBase();
                MasterFeatureHandler.AddFeatureInfo(OwpFeatureInfo);
                MasterFeatureHandler.SetDataHandlerFacadeEvents(OwpFeatureInfo, null, null);
                MasterFeatureHandler.ActionDone += OnOwpReadDone;
                MasterFeatureHandler.HandleFeatureInfos(ReadWriteStatus.Reading, false, false);
            }
            else
            {
                HandleInitializationFailure(FeaturesFormStrings.OwpErrorMessage,
                    FeaturesFormStrings.OwpFailureTitle);
            }
        }

        /// <summary>
        /// Detaches from the temporary handler, then refuses the write when OWP is already enabled
        /// on the device but the user did not request write protection. Otherwise the write
        /// continues.
        /// </summary>
        private void OnOwpReadDone(object sender, MasterFeatureHandlerResultEventArgs masterFeatureHandlerResultEventArgs)
        {
            MasterFeatureHandler.ActionDone -= OnOwpReadDone;
            MasterFeatureHandler.RemoveDataHandlerFacadeEvents(OwpFeatureInfo, null, null);
            if (OwpFeatureInfo.ViewModel.FeatureEnabled && !HasWriteProtection)
            {
                HandleInitializationFailure(FeaturesFormStrings.OwpEnabledMessage,
                    FeaturesFormStrings.OwpFailureTitle);
            }
            else
            {
                ContinueOwpInitializationDone();
            }
        }

        /// <summary>
        /// With write protection requested and protectable features selected, the protection
        /// utility runs with the dialog's password choice and all feature infos, and reports to
        /// OemWriteProtection. Otherwise OemWriteProtection is called directly with Success.
        /// </summary>
        private void ContinueOwpInitializationDone()
        {
            if (HasWriteProtection && FeaturesWithOemWriteProtectionSelected())
            {
                int version = OwpFeatureInfo?.FeatureSettings.FeatureVersion ?? 1;

                OemProtectionUtility.HandleOemWriteProtection(_commManager, _devLayer, OemWriteProtection,
                    SetOwpPassword, version, this,
                    GetAllFeatureInfos(InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice]
                        .Features));
            }
            else
            {
                OemWriteProtection(OemProtectionStatus.Success, string.Empty);
            }
        }

        /// <summary>
        /// Shows the failure and ends the action. While the waiting dialog is open, the message box
        /// is invoked on the dialog's thread and owned by it, and the dialog is closed afterwards.
        /// Otherwise the box is shown on this form. InvokeCommunicationDone then resets Status and
        /// reports the result.
        /// </summary>
        private void HandleInitializationFailure(string message, string title)
        {
            if (_waitingForm != null)
            {
                _waitingForm.Invoke(new Action(() =>
                {
                    ZentevikMessageBox.Show(_waitingForm, message, title);
                }));
                CloseWaitingForm();
            }
            else
            {
                Threading.ExecuteAction(() => ZentevikMessageBox.Show(this, message, title), this);
            }

            InvokeCommunicationDone();
        }

        /// <summary>
        /// One-shot handler: it detaches itself, records a failed write-and-verify session, and
        /// continues the write in any case.
        /// </summary>
        private void TraceabilityControllerSessionStarted(object sender, TraceabilitySessionEventArgs eventArgs)
        {
            _traceabilityController.SessionStarted -= TraceabilityControllerSessionStarted;
            if (eventArgs.SessionMode == TraceabilitySessionMode.WriteAndVerify && !eventArgs.Success)
            {
                TraceabilityError = true;
            }

            PerformReadWrite();
        }

        /// <summary>
        /// Last communication step. InitializeFinalizeStatusEventArgs supply the invalid memory
        /// banks for the Unknown marking. Other results are ANDed into CommunicationStatus, and a
        /// failure marks every queued tab Failed with the communication-failure message. The
        /// waiting dialog then closes, a traceability warning shows if needed, and
        /// InvokeCommunicationDone ends the action.
        /// </summary>
        private void DeviceCommFinalizationDone(object sender, StatusEventArgs e)
        {
            FeatureViewModel.CommFinalizationDone -= DeviceCommFinalizationDone;

            if (e is InitializeFinalizeStatusEventArgs args)
            {
                InvalidDirtyBitsMemoryBanks = args.MemoryBankIds;
                SetMultiOneDirtyBitsStatus();
                // With these args the overall result keeps the earlier feature results. Features
                // that use an invalid bank are marked Unknown instead of failing the action.
            }
            else
            {
                CommunicationStatus &= e.Result;
                if (!e.Result)
                {
                    foreach (var feature in _featuresToHandle)
                    {
                        feature.FeaturePage.Status = ZentevikStatusTab.TabStatus.Failed;
                        feature.FeaturePage.StatusMessage = FeaturesFormStrings.CommunicationFailure;
                    }
                }
            }

            CloseWaitingForm();

            if (TraceabilityError)
            {
                Threading.ExecuteAction(() =>
                {
                    ZentevikMessageBox.Show(this, FeaturesFormStrings.TraceabilityVerificationFailed);
                }, this);
            }

            InvokeCommunicationDone();
        }

        /// <summary>
        /// Ends an aborted initialization like InvokeCommunicationDone, but without the sound and
        /// without ending OEM write protection.
        /// </summary>
        private void CleanupAfterAbortCommInitialization()
        {
            CloseWaitingForm();
            Status = ReadWriteStatus.Idle;

            Threading.ExecuteAction(() => { FeatureGuiEnabled(true); }, this);
            InvokeCommunicationStatusEvent();

            _commManager.GetCurrentCommunicationLayer.ProgressReceiver -= LayerProgressReceiver;
            _currentFeatureHandled = null;
        }

        /// <summary>
        /// Maps CommunicationStatus to the result and the text reported to listeners.
        /// </summary>
        private void InvokeCommunicationStatusEvent()
        {
            ComResult result = CommunicationStatus ? ComResult.Succes : ComResult.Failed;
            string message = CommunicationStatus ? "Status: Success" : "Status: Failed";
            InvokeCommunicationStatusEvent(message, result);
        }

        #endregion

        /// <summary>
        /// Detaches the abort handler, stops the dialog and clears the field, so the next
        /// ShowWaitingForm opens a new dialog.
        /// </summary>
        protected void CloseWaitingForm()
        {
            if (_waitingForm != null)
            {
                _waitingForm.AbortButtonClicked -= WaitingFormAbortButtonClicked;
                _waitingForm.Stop();
                _waitingForm = null;
            }
        }

        /// <summary>
        /// Hides the abort button once initialization has finished. A disposed dialog is skipped.
        /// </summary>
        protected void DisableWaitFormAbort()
        {
            if (_waitingForm != null && !_waitingForm.IsDisposed)
            {
                _waitingForm.AbortButtonClicked -= WaitingFormAbortButtonClicked;

                Threading.ExecuteAction(() => { _waitingForm.ShowAbortButton(false); }, this);
            }
        }


        /// <summary>
        /// Flattens the infos of all features in their order; the OEM protection utility receives
        /// this list.
        /// </summary>
        protected List<IFeatureInfo> GetAllFeatureInfos(IEnumerable<MultiOneFeatureInfo> features)
        {
            List<IFeatureInfo> featureInfos = new List<IFeatureInfo>();
            foreach (MultiOneFeatureInfo feature in features.ToList())
            {
                featureInfos.AddRange(feature.MasterFeatureHandler.FeatureInfos);
            }

            return featureInfos;
        }

        /// <summary>
        /// Returns the banks of selected valid features for Resetting, Writing and WritingNetwork,
        /// and null for any other status such as Reading.
        /// </summary>
        protected List<ushort> GetFeaturesToWrite()
        {
            List<ushort> result = null;
            if (Status.Equals(ReadWriteStatus.Resetting) || Status.Equals(ReadWriteStatus.Writing) ||
                Status.Equals(ReadWriteStatus.WritingNetwork))
            {
                result = GetFeaturesMemoryBanks();
            }

            return result;
        }

        /// <summary>
        /// Collects the memory banks of every script handler of valid feature infos. With
        /// mustBeSelected false, unselected infos count too. Duplicates are kept, so two infos that
        /// both report bank 5 give [5, 5]. For WritingNetwork, each call builds a new network
        /// feature list.
        /// </summary>
        private List<ushort> GetFeaturesMemoryBanks(bool mustBeSelected = true)
        {
            List<ushort> memoryBanks = new List<ushort>();

            LinkedList<MultiOneFeatureInfo> features = Status == ReadWriteStatus.WritingNetwork
                ? CreateNetworkFeatures()
                : InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features;

            foreach (MultiOneFeatureInfo feature in features)
            {
                foreach (var featureInfo in feature.MasterFeatureHandler.FeatureInfos)
                {
                    if (featureInfo != null &&
                        featureInfo.ViewModel.IsValid &&
                        (featureInfo.Selected || !mustBeSelected))
                    {
                        foreach (var dataHandler in featureInfo.DataHandlerFacade.ScriptHandlers)
                        {
                            memoryBanks.AddRange(dataHandler.FeatureMemoryBanks);
                        }
                    }
                }
            }

            return memoryBanks;
        }

        /// <summary>
        /// Ignored while the form is hidden, since FeaturesFormVisibleChanged rebuilds the view
        /// when it is shown. Otherwise the window is cleared for the newly selected device and that
        /// device is initialized. An auto read starts when reading is possible and EnableAutoRead
        /// allows it, and the scrollable panel is disabled for that read.
        /// </summary>
        protected void DevLayerDeviceSelectedEvent(object sender, DeviceEventArgs e)
        {
            if (!Visible)
            {
                return;
            }

            ClearWindow(_commManager.CurrentCommType, _devLayer.SelectedDevice);

            InitSelectedDevice();

            if (CanRead() && EnableAutoRead())
            {
                AutoReadDevice();
                zentevikVerticalTabControl.EnablezentevikScrollablePanel(false);
            }
            else
            {
                zentevikVerticalTabControl.EnablezentevikScrollablePanel(true);
            }
        }

        /// <summary>
        /// Only a Device sender counts, and only the selected device: its features are built and
        /// the initialized event is raised.
        /// </summary>
        protected void DeviceOnDeviceInitializedEvent(object sender, EventArgs eventArgs)
        {
            if (!(sender is Device device))
            {
                return;
            }

            if (FeatureViewModel.IsDeviceSelected(device))
            {
                PrepareToInitializeFeatures();
                InvokeInitializedEvent();
            }
        }

        /// <summary>
        /// Shows the missing required feature ids as long names joined by commas.
        /// </summary>
        protected void ShowRequiredDimmingInterfaceFeaturesMissing(List<string> missingRequiredFeatures)
        {
            ZentevikMessageBox.Show(this,
                string.Format(FeaturesFormStrings.MissingRequiredDimmingInterfaceFeatures,
                    string.Join(", ", missingRequiredFeatures.Select(FeatureSet.GetLongNameByFeatureId).ToArray())),
                FeaturesFormStrings.MissingRequiredDimmingInterfaceFeaturesCaption);
        }

        /// <summary>
        /// Creates feature infos for a device with the factory picked for the application profile.
        /// </summary>
        protected List<IFeatureInfo> BuildFeatureList(List<IFeatureSettings> features, IDevice device)
        {
            return FeatureFactoryFactory.GetFeatureFactory(_appProfile).InitializeFeatures(features, device);
        }

        /// <summary>
        /// Builds tab data for a device. View models and data handlers are initialized first, then
        /// each feature info gets its own master handler, created from that info and the full list.
        /// Known FeatureIds become tabs; ids without a branch get a handler but no tab. The result
        /// is sorted by tab short name.
        /// </summary>
        protected LinkedList<MultiOneFeatureInfo> InitializeFeatures(IDevice device,
            List<IFeatureInfo> featureList,
            ICloudDatabaseHandler cloudDbHandler)
        {
            LinkedList<MultiOneFeatureInfo> result = new LinkedList<MultiOneFeatureInfo>();
            FeaturesHandlerInitializers factory = new FeaturesHandlerInitializers();
            factory.InitViewModelsAndDataHandlers(device, featureList, cloudDbHandler);

            // Extensions of all ActiLumeWiredMode infos as invariant strings; for example,
            // extensions 1 and 2 give "1" and "2". Each wired mode tab receives the whole list.
            List<string> lampSettings = featureList
                .Where(x => x.FeatureSettings.FeatureIdExtension != null &&
                            x.FeatureSettings.FeatureId == "ActiLumeWiredMode")
                .Select(x => x.FeatureSettings.FeatureIdExtension.Value
                    .ToString(CultureInfo.InvariantCulture)).ToList();

            foreach (IFeatureInfo featureInfo in featureList)
            {
                IMasterFeatureHandler handler = MasterFeatureHandlerFactory.CreateMasterFeatureHandler(
                    new List<IFeatureInfo> { featureInfo }, featureList);

                #region Real Features

                // The branches are independent ifs rather than else-ifs, so an info adds a tab for
                // each branch whose id it matches.
                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.ActiLumeGeneral.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.ActiLumeGeneral.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.ActiLumeMode.FeatureId)
                {
                    // Mode and scene tabs put the extension into the key and the names, with 0
                    // when it is null. For example, extension 3 gives the ActiLumeMode id followed
                    // by 3, and the long name gets the mode name appended.
                    int parameterValue = featureInfo.FeatureSettings.FeatureIdExtension ?? 0;
                    result.AddLast(new MultiOneFeatureInfo(
                        $"{FeatureSet.ActiLumeMode.FeatureId}{parameterValue}", handler,
                        DockStyle.Fill,
                        string.Format(FeatureSet.ActiLumeMode.ShortName, parameterValue),
                        $"{string.Format(FeatureSet.ActiLumeMode.LongName, parameterValue)}: " +
                        $"{FeatureSet.ActiLumeMode.GetActiLumeModeName(parameterValue)}"));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.ActiLumeScene.FeatureId)
                {
                    int parameterValue = featureInfo.FeatureSettings.FeatureIdExtension ?? 0;
                    result.AddLast(new MultiOneFeatureInfo(
                        $"{FeatureSet.ActiLumeScene.FeatureId}{parameterValue}",
                        handler,
                        DockStyle.Fill,
                        string.Format(FeatureSet.ActiLumeScene.ShortName, parameterValue),
                        string.Format(FeatureSet.ActiLumeScene.LongName, parameterValue)));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.ActiLumeWiredGeneral.FeatureId)
                {
                    // Tabs built with a DockStyle and names use them; the two-argument constructor
                    // leaves those choices to MultiOneFeatureInfo.
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.ActiLumeWiredGeneral.FeatureId, handler,
                        DockStyle.Top,
                        FeatureSet.ActiLumeWiredGeneral.ShortName,
                        FeatureSet.ActiLumeWiredGeneral.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.ActiLumeWiredMode.FeatureId)
                {
                    int parameterValue = featureInfo.FeatureSettings.FeatureIdExtension ?? 0;
                    result.AddLast(new MultiOneFeatureInfo(
                        $"{FeatureSet.ActiLumeWiredMode.FeatureId}{parameterValue}",
                        lampSettings, handler,
                        DockStyle.Top,
                        string.Format(FeatureSet.ActiLumeWiredMode.ShortName, parameterValue),
                        $"{string.Format(FeatureSet.ActiLumeWiredMode.LongName, parameterValue)}: " +
                        $"{FeatureSet.ActiLumeWiredMode.GetActiLumeWiredModeName(parameterValue)}"));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.ActiLumeWiredScene.FeatureId)
                {
                    int parameterValue = featureInfo.FeatureSettings.FeatureIdExtension ?? 0;
                    result.AddLast(new MultiOneFeatureInfo(
                        $"{FeatureSet.ActiLumeWiredScene.FeatureId}{parameterValue}",
                        handler,
                        DockStyle.Fill,
                        string.Format(FeatureSet.ActiLumeWiredScene.ShortName, parameterValue),
                        string.Format(FeatureSet.ActiLumeWiredScene.LongName, parameterValue)));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.ActiLumeWirelessGeneral.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.ActiLumeWirelessGeneral.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.ActiLumeWirelessMode.FeatureId)
                {
                    int parameterValue = featureInfo.FeatureSettings.FeatureIdExtension ?? 0;
                    result.AddLast(new MultiOneFeatureInfo(
                        $"{FeatureSet.ActiLumeWirelessMode.FeatureId}{parameterValue}", handler,
                        DockStyle.Fill,
                        string.Format(FeatureSet.ActiLumeWirelessMode.ShortName, parameterValue),
                        $"{string.Format(FeatureSet.ActiLumeWirelessMode.LongName, parameterValue)}: " +
                        $"{FeatureSet.ActiLumeWirelessMode.GetActiLumeWirelessModeName(parameterValue)}"));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.ActiveCooling.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.ActiveCooling.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Alo.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Alo.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.AmpDim.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.AmpDim.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.AmpDimLed.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.AmpDimLed.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Aoc.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Aoc.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.AocMultiChannel.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.AocMultiChannel.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.AocDualChannel.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.AocDualChannel.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.AuxPowerSupply.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.AuxPowerSupply.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.BurnIn.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.BurnIn.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.CctMultiChannel.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.CctMultiChannel.FeatureId, handler,
                        DockStyle.Fill,
                        FeatureSet.CctMultiChannel.ShortName,
                        FeatureSet.CctMultiChannel.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Clo.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Clo.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.CloHid.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.CloHid.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.CloLite.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.CloLite.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.CloMultiChannel.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.CloMultiChannel.FeatureId, handler,
                        DockStyle.Top,
                        FeatureSet.CloMultiChannel.ShortName,
                        FeatureSet.CloMultiChannel.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.CloDualChannel.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.CloDualChannel.FeatureId, handler,
                        DockStyle.Top,
                        FeatureSet.CloDualChannel.ShortName,
                        FeatureSet.CloDualChannel.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.CodedLight.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.CodedLight.FeatureId, handler,
                        DockStyle.Top,
                        FeatureSet.CodedLight.ShortName,
                        FeatureSet.CodedLight.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.CodedLightInjector.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.CodedLightInjector.FeatureId, handler,
                        DockStyle.Top,
                        FeatureSet.CodedLightInjector.ShortName,
                        FeatureSet.CodedLightInjector.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.CodedLightPwm.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.CodedLightPwm.FeatureId, handler,
                        DockStyle.Top,
                        FeatureSet.CodedLightPwm.ShortName,
                        FeatureSet.CodedLightPwm.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.CodedLightRandomize.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.CodedLightRandomize.FeatureId, handler,
                        DockStyle.Top,
                        FeatureSet.CodedLightRandomize.ShortName,
                        FeatureSet.CodedLightRandomize.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.CodedMains.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.CodedMains.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.CodedMainsReceiver.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.CodedMainsReceiver.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.ComBox.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.ComBox.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.ComBoxReadOnly.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.ComBoxReadOnly.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.ControlsInterfaceSelection.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.ControlsInterfaceSelection.FeatureId,
                        handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.CorridorMode.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.CorridorMode.FeatureId, handler,
                        DockStyle.Top,
                        FeatureSet.CorridorMode.ShortName,
                        FeatureSet.CorridorMode.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Dali102.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Dali102.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Dali202.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Dali202.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Dali207.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Dali207.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Dali207DC.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Dali207DC.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Dali102DC.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Dali102DC.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Dali209.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Dali209.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.DaliPowerSupply.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.DaliPowerSupply.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.DeviceInfo.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.DeviceInfo.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId ==
                    FeatureSet.DiiADiagnosticsLuminaireMaintenance.FeatureId)
                {
                    result.AddLast(
                        new MultiOneFeatureInfo(FeatureSet.DiiADiagnosticsLuminaireMaintenance.FeatureId,
                            handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.DloDls.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.DloDls.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.DriverAddressing.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.DriverAddressing.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.DriverTemperatureProtection.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.DriverTemperatureProtection.FeatureId,
                        handler,
                        DockStyle.Top,
                        FeatureSet.DriverTemperatureProtection.ShortName,
                        FeatureSet.DriverTemperatureProtection.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.DtlLock.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.DtlLock.FeatureId, handler, DockStyle.Top,
                        FeatureSet.DtlLock.ShortName,
                        FeatureSet.DtlLock.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.DtlUnlock.FeatureId)
                {
                    // Need access to the ViewModel directly in order to disable DTL status
                    DtlUnlockViewModel featureViewModel = handler.FeatureInfos.FirstOrDefault()?.ViewModel as
                        DtlUnlockViewModel;
                    if (featureViewModel != null)
                    {
                        featureViewModel.IsUnlockStatusAvailable = false;
                    }

                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.DtlUnlock.FeatureId, handler, DockStyle.Top,
                        FeatureSet.DtlUnlock.ShortName,
                        FeatureSet.DtlUnlock.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Dynadim.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Dynadim.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.DynadimLed.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.DynadimLed.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.DynadimmerDualChannel.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.DynadimmerDualChannel.FeatureId, handler,
                        DockStyle.Fill,
                        FeatureSet.DynadimmerDualChannel.ShortName,
                        FeatureSet.DynadimmerDualChannel.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Emergency.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Emergency.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.EnergyMeter.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.EnergyMeter.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Eol.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Eol.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Fcc.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Fcc.FeatureId, handler, DockStyle.Top,
                        FeatureSet.Fcc.ShortName,
                        FeatureSet.Fcc.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.FccRed.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.FccRed.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.FieldTaskTuning.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.FieldTaskTuning.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.FttOsdh.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.FttOsdh.FeatureId, handler, DockStyle.Top,
                        FeatureSet.FttOsdh.ShortName,
                        FeatureSet.FttOsdh.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.GenericLampSelection.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.GenericLampSelection.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.InterfaceSelection.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.InterfaceSelection.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.LampSelection.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.LampSelection.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Lcu2070.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Lcu2070.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Lcu2071.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Lcu2071.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.LineSwitch.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.LineSwitch.FeatureId, handler,
                        DockStyle.Top,
                        FeatureSet.LineSwitch.ShortName,
                        FeatureSet.LineSwitch.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Lpt.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Lpt.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Zenmetix.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Zenmetix.FeatureId, handler, DockStyle.Top,
                        FeatureSet.Zenmetix.ShortName,
                        FeatureSet.Zenmetix.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.LumiStep.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.LumiStep.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.MinDimLevel.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.MinDimLevel.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.MinDimLevelOneToTenVolt.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.MotorControl.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.MotorControl.FeatureId, handler, DockStyle.Top,
                        FeatureSet.MotorControl.ShortName,
                        FeatureSet.MotorControl.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.MtpIndoor.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.MtpIndoor.FeatureId, handler, DockStyle.Top,
                        FeatureSet.MtpIndoor.ShortName,
                        FeatureSet.MtpIndoor.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.MtpLite.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.MtpLite.FeatureId, handler, DockStyle.Top,
                        FeatureSet.MtpLite.ShortName,
                        FeatureSet.MtpLite.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.MtpOutdoor.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.MtpOutdoor.FeatureId, handler, DockStyle.Top,
                        FeatureSet.MtpOutdoor.ShortName,
                        FeatureSet.MtpOutdoor.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.MultiConfigMode.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.MultiConfigMode.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.NtcOnLedSet.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.NtcOnLedSet.FeatureId, handler,
                        DockStyle.Top,
                        FeatureSet.NtcOnLedSet.ShortName,
                        FeatureSet.NtcOnLedSet.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.OccupancyDaylight.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.OccupancyDaylight.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.OemTraceability.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.OemTraceability.FeatureId, handler,
                        DockStyle.Top,
                        FeatureSet.OemTraceability.ShortName,
                        FeatureSet.OemTraceability.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.OsGlb.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.OsGlb.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Owp.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.Owp.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.PowerBox.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.PowerBox.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.QuickLampStart.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.QuickLampStart.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.ResetModulesValuesCommand.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.ResetModulesValuesCommand.FeatureId,
                        handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.SrBridgeLoadSpecification.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.SrBridgeLoadSpecification.FeatureId,
                        handler, DockStyle.Top,
                        FeatureSet.SrBridgeLoadSpecification.ShortName,
                        FeatureSet.SrBridgeLoadSpecification.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.SrBridgeRelaySwitchedOutput.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.SrBridgeRelaySwitchedOutput.FeatureId,
                        handler, DockStyle.Top,
                        FeatureSet.SrBridgeRelaySwitchedOutput.ShortName,
                        FeatureSet.SrBridgeRelaySwitchedOutput.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.SrBridgeZtvOutput.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.SrBridgeZtvOutput.FeatureId, handler,
                        DockStyle.Top,
                        FeatureSet.SrBridgeZtvOutput.ShortName,
                        FeatureSet.SrBridgeZtvOutput.LongName));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.SrPowerSupply.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.SrPowerSupply.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.StartUpFadeTime.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.StartUpFadeTime.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.StepDimming.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.StepDimming.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.SelfContainedEmergency.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.SelfContainedEmergency.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.TouchAndDim.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.TouchAndDim.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.TunableWhite.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.TunableWhite.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.TxPower.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.TxPower.FeatureId, handler));
                }

                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.WorkingHours.FeatureId)
                {
                    result.AddLast(new MultiOneFeatureInfo(FeatureSet.WorkingHours.FeatureId, handler));
                }
                
                #endregion

            }

            // OrderByDescending with NaturalStringComparer followed by Reverse gives ascending
            // order under that comparer. Ties end up in reverse insertion order, because the sort
            // is stable before the reversal.
            return new LinkedList<MultiOneFeatureInfo>(
                result.OrderByDescending(x => x.FeaturePage.ShortName, new NaturalStringComparer()).Reverse()
                    .ToList());
        }

        /// <summary>
        /// Relays tab changes to OnActivePageChanged when there is a subscriber.
        /// </summary>
        private void FeatureFormOnActivePageChanged(object sender, EventArgs e)
        {
            OnActivePageChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Showing the form rebuilds the view for the selected device; hiding it clears the window.
        /// </summary>
        private void FeaturesFormVisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                InitSelectedDevice();
            }
            else
            {
                ClearWindow(_commManager.CurrentCommType, _devLayer.SelectedDevice);
            }
        }

        /// <summary>
        /// Layout: a filling panel holds the message label and the filling tab control.
        /// VisibleChanged is wired here rather than in the constructor. The constructor replaces
        /// the label text set here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FeaturesForm));
            zentevikVerticalTabControl = new ZentevikVerticalTabControl();
            panel1 = new Panel();
            lblMessage = new ZentevikLabel();
            panel1.SuspendLayout();
            SuspendLayout();

            zentevikVerticalTabControl.ActivePage = null;
            zentevikVerticalTabControl.BackColor = Color.FromArgb(225, 225, 225);
            zentevikVerticalTabControl.Dock = DockStyle.Fill;
            zentevikVerticalTabControl.Location = new Point(0, 0);
            zentevikVerticalTabControl.Name = "zentevikVerticalTabControl";
            zentevikVerticalTabControl.Size = new Size(734, 471);
            zentevikVerticalTabControl.TabBarResizable = true;
            zentevikVerticalTabControl.TabIndex = 0;

            panel1.Controls.Add(lblMessage);
            panel1.Controls.Add(zentevikVerticalTabControl);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(734, 471);
            panel1.TabIndex = 1;

            lblMessage.AutoSize = true;
            lblMessage.BackColor = Color.FromArgb(224, 224, 224);
            lblMessage.Font = new Font("Verdana", 8F);
            lblMessage.ForeColor = Color.FromArgb(75, 75, 75);
            lblMessage.Location = new Point(12, 9);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(128, 13);
            lblMessage.TabIndex = 1;
            lblMessage.Text = "Initializing features...";
            lblMessage.TextAlign = ContentAlignment.MiddleLeft;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(734, 471);
            Controls.Add(panel1);
            Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FeaturesForm";
            Text = "Device features";
            VisibleChanged += FeaturesFormVisibleChanged;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
