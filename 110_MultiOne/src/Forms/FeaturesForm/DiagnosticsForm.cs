/*
 * Builds the diagnostics tab of the features window and renders diagnostics readings for the
 * selected device as a name/value table next to histogram charts. Per-device page lists are cached
 * in InfoPerDevice, keyed by the current communication type and then by device. InitInfoPerDevice
 * fills or reuses that cache entry and rebuilds _diagnosticsHandlers, which UpdateTabsContent,
 * LoadDiagnosticsValues and InitializeDiagnosticsPanel then read in that order. A refresh starts
 * when the active page changes or when a communication finalization finishes uncancelled, and ends
 * with a message control or a master table placed on the active page. The read/write checks and
 * the feature-selection dialog treat pages matching _supportedMainDiagnosticsFeatures separately
 * from ordinary feature pages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using CapabilitiesModule;
using CommLayerInterface;
using DatabaseHandler.EcoFactoryLink;
using DeviceLayerInterface;
using FeatureDiagnostics;
using FeatureGenerics.ViewModel;
using FeaturesHandler;
using FeaturesHandler.MasterFeatureHandler;
using NetworkLayout;
using LordeMex;
using Traceability;
using Utility;
using MultiOne.Privileges;
using static Utility.Threading;

namespace MultiOne.Forms.FeaturesForm {
    /// <summary>
    /// A features tab whose pages are partly ordinary feature views and partly diagnostics panels,
    /// both built for the device currently selected in the device layer.
    /// </summary>
    internal class DiagnosticsForm : FeaturesForm {
        #region (Constants)

        /// <summary>
        /// Pixel height of every label row and of the header row of the master table; single-table
        /// height is budgeted at LABEL_HEIGHT + 3 per value.
        /// </summary>
        private const int LABEL_HEIGHT = 20;
        private const int LABEL_MARGIN = 3;

        #endregion


        #region (Members)

        /// <summary>
        /// Pages whose FeaturePage.UniqueId equals one of these feature ids count as main
        /// diagnostics pages: they are recreated on every fresh init, rendered by
        /// InitializeDiagnosticsPanel and kept out of write/replace selection. The two flags are
        /// read back as DisplayOrderedByName and DisplayOrderedByType.
        /// </summary>
        private readonly List<MainDiagnosticsFeature> _supportedMainDiagnosticsFeatures =
            new List<MainDiagnosticsFeature>
            {
                new MainDiagnosticsFeature(FeatureSet.DiiADiagnostics, false, false),
                new MainDiagnosticsFeature(FeatureSet.Diagnostics, true, true),
                new MainDiagnosticsFeature(FeatureSet.DiagnosticsLed, true, true),
                new MainDiagnosticsFeature(FeatureSet.DiagnosticsEmergency, true, true),
                new MainDiagnosticsFeature(FeatureSet.DiagnosticsMotorController, true, true)
            };

        /// <summary>
        /// Passed to InitializeFeatures whenever the feature pages for a device are built from
        /// scratch.
        /// </summary>
        private readonly ICloudDatabaseHandler _cloudDbHandler;

        private readonly PrivilegesController _privilegesController;
        private readonly PreferencesManager _preferencesManager;

        #endregion


        #region (Properties)

        /// <summary>
        /// Replaced on every InitializeDiagnosticsFeatures call; it stays null until
        /// InitInfoPerDevice has run once, and UpdateTabsContent and LoadDiagnosticsValues
        /// dereference it without a null check.
        /// </summary>
        private List<IMasterFeatureHandler> _diagnosticsHandlers;

        /// <summary>
        /// Merged view model for the active diagnostics page, built by LoadDiagnosticsValues and
        /// read by CreateMasterTable and the Add*Row methods; null means nothing has been read yet.
        /// </summary>
        private DiagnosticsViewModel _selectedDiagnosticsViewModel;

        /// <summary>
        /// Set by InitializeDiagnosticsFeatures and false when the factory returns no handlers;
        /// gates CanRead and makes the panel show a "no diagnostics" message.
        /// </summary>
        private bool _diagnosticsAllowed;

        #endregion


        #region Internal

        /// <summary>
        /// Routes device replacement and device initialization to the base handlers, comm
        /// finalization to DiagnosticsHandlerActionDone, and page switches to
        /// DiagnosticFormOnActivePageChanged.
        /// </summary>
        internal DiagnosticsForm(FormData formData, ICloudDatabaseHandler cloudDbHandler, PrivilegesController privilegesController, ITraceabilityController traceabilityController)
            : base(formData, Strings.DiagnosticsFeaturesTabName, traceabilityController) {
            _cloudDbHandler = cloudDbHandler;
            _privilegesController = privilegesController;

            _preferencesManager = formData.PreferencesManager;

            FeatureViewModel = new DiagnosticsDeviceViewModel(formData.DeviceLayer);

            FeatureViewModel.ViewModelReplaced += DevLayerDeviceSelectedEvent;
            FeatureViewModel.DeviceInitialized += DeviceOnDeviceInitializedEvent;
            FeatureViewModel.CommFinalizationDone += DiagnosticsHandlerActionDone;

            OnActivePageChanged = DiagnosticFormOnActivePageChanged;
        }

        /// <summary>
        /// Reading needs an idle, non-initializing form, diagnostics allowed, a selected device and
        /// a non-empty cached page list for that device under the current communication type.
        /// </summary>
        public override bool CanRead() {
            CheckDisposedStatus();

            // The ContainsKey check comes before the indexer, so the && short-circuit keeps the
            // indexer from throwing for a device that has no cache entry.
            var IsReadAllowed = IsNotInitializingAndDeviceSelectedAndIdle() && _diagnosticsAllowed && _devLayer.SelectedDevice != null &&
                                FeatureViewModel.Features.Any() && InfoPerDevice[_commManager.CurrentCommType].ContainsKey(FeatureViewModel.SelectedDevice) &&
                                InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.Any();

            var IsReadAllowedOnVirtualDevice = false;
            // For a virtual device that cannot read diagnostics, reading is also refused when
            // every cached page is a main diagnostics page. For example, pages {Diagnostics,
            // DiagnosticsLed} give false.
            if (IsVirtualDevice()) {
                IsReadAllowedOnVirtualDevice = IsReadAllowed && InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.Any(x =>
                    !_supportedMainDiagnosticsFeatures.Any(sf => sf.Feature.FeatureId.Equals(x.FeaturePage.UniqueId)));
            }

            return IsVirtualDevice() ? IsReadAllowedOnVirtualDevice : IsReadAllowed;
        }

        /// <summary>
        /// Main diagnostics pages are never written, so writing is enabled only if at least one
        /// cached page lies outside _supportedMainDiagnosticsFeatures, and only after the idle,
        /// feature and CanWriteFeature checks pass.
        /// </summary>
        public override bool CanWrite() {
            CheckDisposedStatus();

            if (!IsNotInitializingAndDeviceSelectedAndIdle() || !FeatureViewModel.Features.Any() || !CanWriteFeature()) {
                return false;
            }

            return InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.Any(x =>
                !_supportedMainDiagnosticsFeatures.Any(sf => sf.Feature.FeatureId.Equals(x.FeaturePage.UniqueId)));
        }

        /// <summary>
        /// When any selected FeatureInfo belongs to a main diagnostics page and the device node
        /// still needs initialization, the access mechanism is read first; otherwise the base
        /// readout-protection handling runs at once.
        /// </summary>
        protected override void HandleOemReadoutProtection() {
            _oemReadOutStat.Clear();

            // Flattens the FeatureInfos of every main diagnostics page and keeps only the selected
            // ones.
            var featureHandlers = InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.Where(x =>
                _supportedMainDiagnosticsFeatures.Any(sf => sf.Feature.FeatureId.Equals(x.FeaturePage.UniqueId))).SelectMany(x => x.MasterFeatureHandler.FeatureInfos).Where(x => x.Selected);

            if (featureHandlers.Any() && _commInitProxy.InitializationRequired(_devLayer.SelectedDevice.Node)) {
                ReadAccessMechanism();
            } else {
                base.HandleOemReadoutProtection();
            }
        }

        /// <summary>
        /// Calls the base implementation instead of the override above, so setting the access level
        /// does not start another access-mechanism read.
        /// </summary>
        protected override void OnAccessLevelSet() {
            base.HandleOemReadoutProtection();
        }

        #endregion


        #region Protected

        /// <summary>
        /// Once the mechanism has arrived, processing continues with the base handling and skips
        /// the diagnostics check.
        /// </summary>
        protected override void OnAccessMechanismReceived() {
            base.HandleOemReadoutProtection();
        }

        protected override void Dispose(bool disposing) {
            // Only the comm-finalization subscription is removed here; the handler list and merged
            // view model are dropped before base disposal.
            FeatureViewModel.CommFinalizationDone -= DiagnosticsHandlerActionDone;

            _diagnosticsHandlers?.Clear();
            _selectedDiagnosticsViewModel = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// EcoFactoryLink is removed before pages are built. _isInitializing stays true for the
        /// whole build, so CanRead and CanWrite return false meanwhile.
        /// </summary>
        protected override void InitDeviceFeatures(List<IFeatureInfo> features) {
            var itemsWithoutFemto = features.Where(x => x.Feature.FeatureId != FeatureSet.EcoFactoryLink.FeatureId).ToList();

            ExecuteAction(ClearWindow, this);
            _isInitializing = true;

            var info = InitInfoPerDevice(FeatureViewModel.SelectedDevice, itemsWithoutFemto);

            // With pages available the panels and tab control are shown; with none, the tab
            // control is hidden.
            if (info.Features.Any()) {
                ExecuteAction(() => ShowFeaturePanels(info.Features), this);
                ExecuteAction(() => {
                    zentevikVerticalTabControl.Visible = true;
                }, this);
            } else {
                // A device that supports the write-protection error but yields no pages is marked
                // SupportStatus.Failed and shown as not supported.
                if (FeatureViewModel.DeviceSelected && FeatureViewModel.SelectedDevice.DeviceProperties.SupportsWriteProtectionError) {
                    FeatureViewModel.SelectedDevice.Node.SupportStatus = SupportStatus.Failed;
                    ExecuteAction(() => lblMessage.Text = Strings.NotSupportedDevice, this);
                }
                ExecuteAction(() => {
                    zentevikVerticalTabControl.Visible = false;
                }, this);
            }
            // The initialized event is raised only while IsInitializing still reports true, and
            // the flag is cleared afterwards in every case.
            if (IsInitializing) {
                InvokeInitializedEvent();
            }
            _isInitializing = false;
        }

        /// <summary>
        /// Reuses the cached entry only when it already holds pages; otherwise it builds a fresh
        /// DeviceFeatureInfo, and in every case it writes the result back into InfoPerDevice.
        /// </summary>
        protected override DeviceFeatureInfo InitInfoPerDevice(IDevice device, List<IFeatureInfo> features) {
            var info = new DeviceFeatureInfo();
            if (InfoPerDevice[_commManager.CurrentCommType].ContainsKey(device) && InfoPerDevice[_commManager.CurrentCommType][device].Features.Any()) {
                info = InfoPerDevice[_commManager.CurrentCommType][device];
            }

            if (info.Features == null || !info.Features.Any()) {
                ExecuteAction(() => {
                    // Ordinary pages come first from InitializeFeatures; the diagnostics pages are
                    // then put in front of them.
                    info.Features = InitializeFeatures(device, features, _cloudDbHandler);
                }, this);

                ExecuteAction(() => {
                    var featureModelList = InitializeDiagnosticsFeatures();

                    if (featureModelList != null && featureModelList.Any()) {
                        foreach (var featureViewModel in featureModelList) {
                            // A diagnostics page is skipped when a page with the same LongName
                            // already exists (ordinal comparison). AddFirst reverses handler
                            // order: handlers A, B produce B, A, followed by the rest.
                            if (info.Features.FirstOrDefault(f => string.Equals(f.LongName, featureViewModel.LongName)) == null) {
                                info.Features.AddFirst(featureViewModel);
                            }
                        }
                    }
                }, this);

                // Main diagnostics pages are always given a new page, and so is any page that was
                // disposed; other live pages are kept as they are.
                foreach (var feature in info.Features) {
                    if (_supportedMainDiagnosticsFeatures.Any(x => x.Feature.FeatureId.Equals(feature.FeaturePage.UniqueId)) ||
                        feature.FeaturePage.IsDisposed) {
                        feature.CreateFeaturePage();
                    }
                }
            } else {
                // Cached features exist, so the pages are reused and only the handler list is
                // rebuilt.
                // Called here to recompute _diagnosticsAllowed. The returned page list is
                // discarded because the cached pages are reused.
                InitializeDiagnosticsFeatures();
                // The freshly created handlers are discarded, so the list holds exactly the
                // MasterFeatureHandler of each cached diagnostics page, the ones UpdateTabsContent
                // matches against.
                _diagnosticsHandlers.Clear();

                info.Features.Where(f => _supportedMainDiagnosticsFeatures.Any(sf => sf.Feature.FeatureId.Equals(f.FeaturePage.UniqueId))).ToList()
                    .ForEach(f => { _diagnosticsHandlers.Add(f.MasterFeatureHandler); });

                // Forces LoadDiagnosticsValues to rebuild the merged model for the reused pages.
                _selectedDiagnosticsViewModel = null;
            }

            // Adds or overwrites the entry, so a later call sees this page list as the cache.
            if (!InfoPerDevice[_commManager.CurrentCommType].ContainsKey(device)) {
                InfoPerDevice[_commManager.CurrentCommType].Add(device, info);
            } else {
                InfoPerDevice[_commManager.CurrentCommType][device] = info;
            }

            return info;
        }

        protected override DialogResult ShowFeatureSelectionDialog(ReadWriteStatus action, out bool includeDeviceInfo) {
            // The LinkedList copy holds the same MultiOneFeatureInfo references, so removals leave
            // the cached list intact but changes to those objects persist.
            LinkedList<MultiOneFeatureInfo> filteredFeatures = new LinkedList<MultiOneFeatureInfo>(InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features);

            // Main diagnostics pages are excluded on Replace, and on Write to a virtual device
            // that cannot read diagnostics.
            if ((action == ReadWriteStatus.Replace) || (IsVirtualDevice() && action == ReadWriteStatus.Write)) {
                foreach (MultiOneFeatureInfo feature in filteredFeatures.Where(x => _supportedMainDiagnosticsFeatures.Any(sf => sf.Feature.FeatureId.Equals(x.FeaturePage.UniqueId))).ToList()) {
                    // Their FeatureInfos are deselected on the shared handler objects, so they
                    // stay deselected after the dialog closes, not just hidden from it.
                    feature.MasterFeatureHandler.FeatureInfos.ForEach((x) => { x.Selected = false; });
                    filteredFeatures.Remove(feature);
                }
            }

            // The dialog options are copied into form state after ShowDialog returns and before
            // the using block disposes the form.
            using (var form = new FeatureSelectionForm(filteredFeatures, FeatureViewModel.SelectedDevice.DisplayName, FeatureViewModel.SelectedDevice.Version, action, _preferencesManager, FeatureViewModel.SelectedDevice.IsVirtualDevice)) {
                ExecuteAction(() => { form.ShowDialog(this); }, this);

                includeDeviceInfo = form.IncludeDeviceInfo;
                SetOwpPassword = form.SetOwpPassword;
                HasWriteProtection = form.HasWriteProtection;
                IncludeDaliSettings = form.IncludeDaliSettings;
                return form.DialogResult;
            }
        }

        /// <summary>
        /// Open features (IsOpoenFeature true) use the default mechanism; all others use the
        /// device's mechanism. A mechanism already recorded in _oemReadOutStat lets the feature
        /// proceed without another check.
        /// </summary>
        protected override bool ProcessNextFeature(MultiOneFeatureInfo feature) {
            AccessMechanism mechanism = default;
            if (!_accessMechanismReader.IsOpoenFeature(feature.LongName)) {
                mechanism = _accessMechanismReader.DeviceAccessMechanism;
            }
            if (_oemReadOutStat.ContainsKey(mechanism)) {
                return true;
            }

            return ProcessAccessMechanismForNextFeature(mechanism);
        }
        #endregion


        #region Private

        /// <summary>
        /// Fill-docked label with fixed height and margin, used for both cells of a single-values
        /// row.
        /// </summary>
        private static Label CreateSingleTableLabel(string text) {
            return new Label {
                Height = LABEL_HEIGHT,
                Margin = new Padding(LABEL_MARGIN),
                Dock = DockStyle.Fill,
                Text = text
            };
        }

        /// <summary>
        /// Auto-sized, top-left label that replaces the whole page content when there is nothing to
        /// chart or tabulate.
        /// </summary>
        private static Control CreateMessage(string text) {
            return new ZentevikLabel {
                Anchor = AnchorStyles.Left | AnchorStyles.Top,
                Padding = new Padding(0, 3, 0, 0),
                TextAlign = ContentAlignment.TopLeft,
                Text = text,
                AutoSize = true
            };
        }

        private bool IsNotInitializingAndDeviceSelectedAndIdle() {
            return !_isInitializing && FeatureViewModel.DeviceSelected && Status == ReadWriteStatus.Idle;
        }

        /// <summary>
        /// Removes its own subscription first so it fires once per read, then continues with the
        /// base readout-protection handling.
        /// </summary>
        private void AccessMechanismReceived(object sender, EventArgs eventArgs) {
            _accessMechanismReader.AccessMechanismReturned -= AccessMechanismReceived;
            AccessMechanism mechanism = _accessMechanismReader.DeviceAccessMechanism;

            base.HandleOemReadoutProtection();
        }

        /// <summary>
        /// Asks the factory for diagnostics master handlers matching the device layer, current
        /// communication layer and application profile. No handlers returns null, which callers
        /// check for.
        /// </summary>
        private List<MultiOneFeatureInfo> InitializeDiagnosticsFeatures() {

            _diagnosticsHandlers = TabbedFeatureFactory.GetDiagnosticsMasterFeatureHandlers(_devLayer, _commManager.GetCurrentCommunicationLayer, Profile.GetApplicationProfile());

            if (!_diagnosticsHandlers.Any()) {
                _diagnosticsAllowed = false;
                return null;
            }

            _diagnosticsAllowed = true;
            var dfvmList = new List<MultiOneFeatureInfo>();

            foreach (var masterFeatureHandler in _diagnosticsHandlers) {
                // Each handler becomes one fill-docked page named after its first FeatureInfo;
                // First() throws if a handler has no FeatureInfos.
                var feature = masterFeatureHandler.FeatureInfos.First();

                var dfvm = new MultiOneFeatureInfo(feature.Feature.FeatureId, masterFeatureHandler, DockStyle.Fill, feature.Feature.ShortName, feature.Feature.LongName);
                dfvmList.Add(dfvm);

                _diagnosticsAllowed |= masterFeatureHandler.FeatureInfos.All(fi => fi.ScriptHandler.PrivilegesShowAllowedOnFeature());
            }

            return dfvmList;
        }

        private void DiagnosticsHandlerActionDone(object sender, StatusEventArgs e) {
            // A cancelled finalization leaves the pages as they are; otherwise the active page is
            // refreshed.
            if (e.Cancelled) {
                return;
            }

            ExecuteAction(UpdateTabsContent, this);
        }

        private void UpdateTabsContent() {
            // Nothing is refreshed when no page is active, which also keeps the ActivePage
            // dereferences below safe.
            if (zentevikVerticalTabControl.ActivePage == null) {
                return;
            }

            var info = InfoPerDevice[_commManager.CurrentCommType][_devLayer.SelectedDevice];

            // A page owned by a diagnostics handler gets a rebuilt diagnostics panel; any other
            // page recreates its feature view with the current privileges. First() throws if no
            // cached page has the active page's id.
            if (_diagnosticsHandlers.Any(dh => dh.FeatureInfos.Any(fi => fi.Feature.FeatureId.Equals(zentevikVerticalTabControl.ActivePage.UniqueId)))) {
                ExecuteAction(InitializeDiagnosticsPanel, this);
            } else {
                ExecuteAction(() => {
                    var featureToUpdate = info.Features.First(x => x.FeaturePage.UniqueId == zentevikVerticalTabControl.ActivePage.UniqueId);
                    featureToUpdate.CreateFeatureView(_privilegesController.Privileges);
                }, this);
            }
        }

        private void DiagnosticFormOnActivePageChanged(object sender, EventArgs e) {
            ExecuteAction(UpdateTabsContent, this);
        }

        /// <summary>
        /// True only for a selected virtual device whose communication handler reports
        /// CanReadDiagnostics false; a virtual device that can read diagnostics is handled like a
        /// real one.
        /// </summary>
        private bool IsVirtualDevice() {
            return _devLayer.SelectedDevice != null &&
                   _devLayer.GetVirtualDevices().Contains(_devLayer.SelectedDevice) &&
                   !_commManager.GetCommunicationHandler(_commManager.CurrentCommType).GetVirtualDeviceProperties().CanReadDiagnostics;
        }

        /// <summary>
        /// Collects the DiagnosticsViewModel of every FeatureInfo in the handlers that own the
        /// active page, then merges them into one model under the Diagnostics feature id.
        /// </summary>
        private void LoadDiagnosticsValues() {
            if (!_diagnosticsHandlers.Any()) {
                _selectedDiagnosticsViewModel = null;

                return;
            }

            var vmList = _diagnosticsHandlers.Where(dh => dh.FeatureInfos.Any(fi => fi.Feature.FeatureId.Equals(zentevikVerticalTabControl.ActivePage.UniqueId)))
                .SelectMany(dh => dh.FeatureInfos.Select(x => x.ViewModel).Cast<DiagnosticsViewModel>().ToList()).ToList();

            // Merging happens only if every view model has Values. For example, models with 3 and
            // 2 values give 5 values in handler order, using the first model's Specification; a
            // single null Values yields a null model.
            if (vmList.All(vm => vm.Values != null)) {
                _selectedDiagnosticsViewModel = new DiagnosticsViewModel(
                    FeatureSet.Diagnostics.FeatureId, FeatureSet.Diagnostics.ShortName, 1, null) {
                    Values = vmList.SelectMany(vm => vm.Values).ToList(),
                    Specification = vmList.First().Specification
                };

                // When the active main feature asks for name ordering, values are sorted by
                // DisplayName. First() expects the active page to be one of
                // _supportedMainDiagnosticsFeatures.
                if (_supportedMainDiagnosticsFeatures.First(df => df.Feature.FeatureId.Equals(zentevikVerticalTabControl.ActivePage.UniqueId)).DisplayOrderedByName) {
                    _selectedDiagnosticsViewModel.Values = _selectedDiagnosticsViewModel.Values.OrderBy(value => value.DisplayName).ToList();
                }
            } else {
                _selectedDiagnosticsViewModel = null;
            }
        }

        /// <summary>
        /// Checks run in a fixed order: no diagnostics allowed, then unsupported virtual device,
        /// then no values read, then table build failure, each ending in a message. Only when all
        /// pass is the master table shown.
        /// </summary>
        private void InitializeDiagnosticsPanel() {
            if (_devLayer.SelectedDevice == null) {
                return;
            }

            var info = InfoPerDevice[_commManager.CurrentCommType][_devLayer.SelectedDevice];
            var featureviewModel = info.Features.First(x => x.FeaturePage.UniqueId.Equals(zentevikVerticalTabControl.ActivePage.UniqueId));

            if (!_diagnosticsAllowed) {
                featureviewModel.FeaturePage.Control = CreateMessage(DiagnosticsStrings.SelectedDeviceDoesNotHaveDiagnostics);
                return;
            }
            if (IsVirtualDevice()) {
                featureviewModel.FeaturePage.Control = CreateMessage(Strings.NoDiagnosticsForVirtualDevice);
                return;
            }


            if (_diagnosticsHandlers.Any()) {
                // The page's previous content is cleared before the values are reloaded and the
                // table is rebuilt.
                ExecuteAction(() => ClearControl(info), this);
                ExecuteAction(LoadDiagnosticsValues, this);

                if (_selectedDiagnosticsViewModel?.Values == null || !_selectedDiagnosticsViewModel.Values.Any()) {
                    featureviewModel.FeaturePage.Control = CreateMessage(Strings.NoDiagnosticsRead);
                    return;
                }

                if (!CreateMasterTable(out var masterTable, out var masterTableHeight)) {
                    featureviewModel.FeaturePage.Control = CreateMessage(Strings.DiagnosticsErrorOccuredWileProcessingData);
                    return;
                }
                masterTable.AutoScroll = true;
                // Right padding the width of a vertical scrollbar keeps the scrollbar from
                // covering the value column once AutoScroll is on.
                var scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
                masterTable.Padding = new Padding(0, 3, scrollBarWidth, 0);
                masterTable.Height = masterTableHeight;
                featureviewModel.FeaturePage.Control = masterTable;
            }
        }

        /// <summary>
        /// Two-column layout: a LABEL_HEIGHT header row, then one body row with the single-values
        /// table on the left and the histogram table on the right.
        /// </summary>
        private bool CreateMasterTable(out TableLayoutPanel masterTable, out int masterTableHeight) {
            masterTable = new TableLayoutPanel { Dock = DockStyle.Top };

            masterTable.RowStyles.Add(new RowStyle(SizeType.Absolute, LABEL_HEIGHT));

            var chartColumnPercentage = 0;

            // Any time, single or bit values switch the columns to 50/50; with none, they stay at
            // 0/100 and the histograms take the full width.
            if (_selectedDiagnosticsViewModel.SingleDiagnosticsValues.Any() ||
                _selectedDiagnosticsViewModel.TimeDiagnosticsValues.Any() ||
                _selectedDiagnosticsViewModel.BitDiagnosticsValues.Any()) {
                chartColumnPercentage = 50;

                var lblSingleValues = new ZentevikLabel {
                    Bold = true,
                    Text = DiagnosticsStrings.SingleValues,
                    Anchor = AnchorStyles.Left
                };
                masterTable.Controls.Add(lblSingleValues, 0, 0);
            }

            if (_selectedDiagnosticsViewModel.ListDiagnosticsValues.Any()) {
                var lblHistograms = new ZentevikLabel {
                    Bold = true,
                    Text = DiagnosticsStrings.Histograms,
                    Anchor = AnchorStyles.Left
                };
                masterTable.Controls.Add(lblHistograms, 1, 0);
            }

            masterTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, chartColumnPercentage));
            masterTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, chartColumnPercentage == 0 ? 100 : 50));
            try {
                var histTable = CreateHistogramTable(_selectedDiagnosticsViewModel.ListDiagnosticsValues, out var histTableHeight);
                var singleTable = CreateSingleTable(_selectedDiagnosticsViewModel.Values, out var singleTableHeight);

                // The body row takes the taller table's height. For example, 6 values (138) and 2
                // histograms (366) give a body row of 366 and a total height of 386.
                var maxTableHeight = Math.Max(histTableHeight, singleTableHeight);

                masterTable.RowStyles.Add(new RowStyle(SizeType.Absolute, maxTableHeight));

                masterTable.Controls.Add(singleTable, 0, 1);
                masterTable.Controls.Add(histTable, 1, 1);

                masterTableHeight = maxTableHeight + LABEL_HEIGHT;
            } catch (Exception) {
                masterTableHeight = LABEL_HEIGHT;
                masterTable = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Name/value table split 70/30. It throws ArgumentNullException on null values, which
        /// CreateMasterTable catches.
        /// </summary>
        private TableLayoutPanel CreateSingleTable(IList<DiagnosticsValue> values, out int singleTableHeight) {
            if (values == null) {
                throw new ArgumentNullException(nameof(values));
            }

            var singleTable = new TableLayoutPanel {
                Dock = DockStyle.Fill,
                Margin = new Padding(0)
            };

            singleTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70f));
            singleTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30f));

            var currentRow = 0;

            // Values are grouped as time, then single, then bit when the active page is not a main
            // feature or asks for type ordering. Otherwise they are interleaved in list order,
            // which may be the name order from LoadDiagnosticsValues. Other value types get no
            // row.
            if (!_supportedMainDiagnosticsFeatures.Any(df =>
                df.Feature.FeatureId.Equals(zentevikVerticalTabControl.ActivePage.UniqueId)) ||
                _supportedMainDiagnosticsFeatures.First(df => df.Feature.FeatureId.Equals(zentevikVerticalTabControl.ActivePage.UniqueId)).DisplayOrderedByType) {
                // Add single values (time, single and bit) which are presented in a table
                foreach (var value in values.OfType<TimeDiagnosticsValue>().ToList()) {
                    AddTimeDiagnosticsRow(value, ref singleTable, ref currentRow);
                }
                foreach (var value in values.OfType<SingleDiagnosticsValue>().ToList()) {
                    AddSingleDiagnosticsRow(value, ref singleTable, ref currentRow);
                }
                foreach (var value in values.OfType<BitDiagnosticsValue>().ToList()) {
                    AddBitDiagnosticsRow(value, ref singleTable, ref currentRow);
                }
            } else {
                foreach (var value in values) {
                    if (value is TimeDiagnosticsValue time) {
                        AddTimeDiagnosticsRow(time, ref singleTable, ref currentRow);
                    } else if (value is SingleDiagnosticsValue single) {
                        AddSingleDiagnosticsRow(single, ref singleTable, ref currentRow);
                    } else if (value is BitDiagnosticsValue bit) {
                        AddBitDiagnosticsRow(bit, ref singleTable, ref currentRow);
                    }
                }
            }

            // The height counts every entry passed in, at LABEL_HEIGHT + 3 each; for example, 6
            // values give 138 pixels.
            var height = values.Count * (LABEL_HEIGHT + 3);
            singleTableHeight = height;
            return singleTable;
        }

        /// <summary>
        /// Appends one fixed-height row. Both cells are fixed-size with ellipsis so long text
        /// cannot grow the row. currentRow is passed by ref so the row index carries across the
        /// three value kinds.
        /// </summary>
        private void AddTimeDiagnosticsRow(TimeDiagnosticsValue value, ref TableLayoutPanel singleTable, ref int currentRow) {
            singleTable.RowStyles.Add(new RowStyle(SizeType.Absolute, LABEL_HEIGHT));
            var displayName = CreateSingleTableLabel(value.DisplayName);
            displayName.AutoSize = false;
            displayName.AutoEllipsis = true;
            singleTable.Controls.Add(displayName, 0, currentRow);
            // The display text comes from the time converter with the merged model's
            // Specification, so _selectedDiagnosticsViewModel must be set before this runs.
            var displayvalue = CreateSingleTableLabel(FeatureDiagnostics.DiagnosticsValueConverter.ConvertTimeDiagnosticsValueToDisplayValue(value, _selectedDiagnosticsViewModel.Specification));
            displayvalue.AutoSize = false;
            displayvalue.AutoEllipsis = true;
            singleTable.Controls.Add(displayvalue, 1, currentRow);
            currentRow++;
        }

        private void AddSingleDiagnosticsRow(SingleDiagnosticsValue value, ref TableLayoutPanel singleTable, ref int currentRow) {
            singleTable.RowStyles.Add(new RowStyle(SizeType.Absolute, LABEL_HEIGHT));
            var displayName = CreateSingleTableLabel(value.DisplayName);
            displayName.AutoSize = false;
            displayName.AutoEllipsis = true;
            singleTable.Controls.Add(displayName, 0, currentRow);
            // Same row layout as the time row, with the text from the single-value converter.
            var displayvalue = CreateSingleTableLabel(FeatureDiagnostics.DiagnosticsValueConverter.ConvertSingleDiagnosticsValueToDisplayValue(value, _selectedDiagnosticsViewModel.Specification));
            displayvalue.AutoSize = false;
            displayvalue.AutoEllipsis = true;
            singleTable.Controls.Add(displayvalue, 1, currentRow);
            currentRow++;
        }

        private void AddBitDiagnosticsRow(BitDiagnosticsValue value, ref TableLayoutPanel singleTable, ref int currentRow) {
            singleTable.RowStyles.Add(new RowStyle(SizeType.Absolute, LABEL_HEIGHT));
            var displayName = CreateSingleTableLabel(value.DisplayName);
            displayName.AutoSize = false;
            displayName.AutoEllipsis = true;
            singleTable.Controls.Add(displayName, 0, currentRow);
            // Same row layout as the time row, with the text from the bit-value converter.
            var displayvalue = CreateSingleTableLabel(FeatureDiagnostics.DiagnosticsValueConverter.ConvertBitDiagnosticsValueToDisplayValue(value, _selectedDiagnosticsViewModel.Specification));
            displayvalue.AutoSize = false;
            displayvalue.AutoEllipsis = true;
            singleTable.Controls.Add(displayvalue, 1, currentRow);
            currentRow++;
        }

        /// <summary>
        /// One 270x180 chart per list value, stacked in 180-pixel rows. Points are placed at x =
        /// item index with y = DriverValue, labelled by item name, with values shown on the points.
        /// </summary>
        private TableLayoutPanel CreateHistogramTable(IList<ListDiagnosticsValue> listValues, out int histTableHeight) {
            var histHeight = 0;
            var histTable = new TableLayoutPanel();
            try {
                histTable.Dock = DockStyle.Fill;
                histTable.Margin = new Padding(0);

                if (listValues.Any()) {
                    foreach (var value in listValues) {
                        Chart chart = null;
                        ChartArea chartArea = null;
                        Title title = null;
                        Series series = null;
                        try {
                            chart = new Chart {
                                Width = 270,
                                Height = 180,
                                Anchor = AnchorStyles.Left | AnchorStyles.Top,
                                Margin = new Padding(3)
                            };

                            chartArea = new ChartArea {
                                Name = "chartArea"
                            };
                            chartArea.AxisX.MajorGrid.Enabled = false;
                            chartArea.AxisX.MinorGrid.Enabled = false;
                            chartArea.AxisX.LabelStyle.Font = new Font("Verdana", 8f, FontStyle.Regular);
                            chartArea.AxisY.MajorGrid.Enabled = false;
                            chartArea.AxisY.MinorGrid.Enabled = false;
                            chartArea.AxisY.LabelStyle.Font = new Font("Verdana", 8f, FontStyle.Regular);
                            chart.ChartAreas.Add(chartArea);

                            // The title reads "name (unit)" and is docked below the chart.
                            title = new Title(value.DisplayName + " (" + value.DisplayUnit + ")") {
                                Docking = Docking.Bottom
                            };
                            chart.Titles.Add(title);

                            series = new Series {
                                ChartArea = "chartArea",
                                IsValueShownAsLabel = true
                            };
                            var xColumnCounter = 0;
                            foreach (var listItem in value.ListItems) {
                                // A point that fails to be added is disposed here because the
                                // series does not own it yet; the exception then travels up.
                                var point = new DataPoint(xColumnCounter, listItem.DriverValue);
                                try {
                                    point.AxisLabel = listItem.DisplayName;
                                    series.Points.Add(point);
                                    xColumnCounter++;
                                } catch (Exception) {
                                    point.Dispose();
                                    throw;
                                }
                            }

                            chart.Series.Add(series);

                            histTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 180f));
                            histTable.Controls.Add(chart);
                        } catch (Exception) {
                            series?.Dispose();
                            title?.Dispose();
                            chartArea?.Dispose();
                            chart?.Dispose();
                            throw;
                        }
                    }

                    // Each chart needs 180 pixels plus 3 of margin, so 3 histograms give 549; an
                    // empty list leaves the height at 0 and the table empty.
                    histHeight = listValues.Count * 183;
                }
            } catch (Exception) {
                // On any failure the whole table, including charts already added, is disposed and
                // the exception goes on to CreateMasterTable.
                histTable.Dispose();
                throw;
            }
            histTableHeight = histHeight;
            return histTable;
        }

        #endregion
    }
}
