/*
 * Device-test feature tab built on FeaturesForm that allows reading and writing but never loading,
 * saving or resetting. For the selected device it builds or reuses a DeviceFeatureInfo cached in
 * InfoPerDevice, keyed by the current comm type and then by device. It recreates disposed feature
 * pages, builds a fresh summary panel, and shows the feature panels only when there are features.
 * The summary holds an FccRed status item plus the feature view models that have enabled flags. UI
 * work goes through Threading.ExecuteAction on this form, and changing the active page builds that
 * page's feature view with the user's privileges.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommLayerInterface;
using DatabaseHandler.EcoFactoryLink;
using DeviceLayerInterface;
using FeaturesHandler;
using MultiOne.Forms.Summary;
using MultiOne.Forms.Summary.Views;
using Traceability;
using Utility;

namespace MultiOne.Forms.FeaturesForm
{
    internal partial class TestFeaturesForm : FeaturesForm
    {
        private readonly ICloudDatabaseHandler _cloudDbHandler;
        private readonly MultiOne.Privileges.PrivilegesController _privilegesController;

        /// <summary>
        /// Constructor for new control
        /// </summary>
        /// <param name="formData">Form data for the features form</param>
        internal TestFeaturesForm(MultiOne.Forms.FormData formData, ICloudDatabaseHandler cloudDbHandler, MultiOne.Privileges.PrivilegesController privilegesController, ITraceabilityController traceabilityController)
            : base(formData, Strings.DeviceTestFeaturesTabName, traceabilityController)
        {
            _cloudDbHandler = cloudDbHandler;
            _privilegesController = privilegesController;
            // The view model's events drive the form: selection changes reach
            // DevLayerDeviceSelectedEvent, and initialization reaches
            // DeviceOnDeviceInitializedEvent.
            FeatureViewModel = new TestFeaturesDeviceViewModel(formData.DeviceLayer);
            FeatureViewModel.ViewModelReplaced += DevLayerDeviceSelectedEvent;
            FeatureViewModel.DeviceInitialized += DeviceOnDeviceInitializedEvent;
            OnActivePageChanged = TestFeaturesFormOnActivePageChanged;
        }

        public override bool CanRead()
        {
            CheckDisposedStatus();
            // Besides the idle check, reading needs a cached entry for the selected device under
            // the current comm type, and that entry's feature list must not be empty.
            return IsNotInitializingAndDeviceSelectedAndIdle() && _devLayer.SelectedDevice != null &&
                   FeatureViewModel.Features.Any() &&
                   InfoPerDevice[_commManager.CurrentCommType].ContainsKey(FeatureViewModel.SelectedDevice) &&
                   InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.Any();
        }

        public override bool CanLoad()
        {
            CheckDisposedStatus();
            // Loading, saving and resetting are always unavailable on this tab.
            return false;
        }

        public override bool CanWrite()
        {
            CheckDisposedStatus();
            return IsNotInitializingAndDeviceSelectedAndIdle() && FeatureViewModel.Features.Any() && CanWriteFeature();
        }

        public override bool CanSave()
        {
            CheckDisposedStatus();
            return false;
        }

        public override bool CanReset()
        {
            CheckDisposedStatus();
            return false;
        }

        protected override void InitDeviceFeatures(List<IFeatureInfo> features)
        {
            Threading.ExecuteAction(() => { ClearWindow(); }, this);
            // Set while the panels are built so that CanRead and CanWrite return false in the
            // meantime.
            _isInitializing = true;
            
            var info = InitInfoPerDevice(FeatureViewModel.SelectedDevice, features);

            if (info.Features.Any())
            {
                Threading.ExecuteAction(() => { ShowFeaturePanels(info.Features); }, this);
                Threading.ExecuteAction(() => { zentevikVerticalTabControl.Visible = true; }, this);
            }
            else
            {
                // With no features, the vertical tab control is hidden instead of being left on
                // screen.
                Threading.ExecuteAction(() => { zentevikVerticalTabControl.Visible = false; }, this);
            }

           
            if (IsInitializing)
            {
                InvokeInitializedEvent();
            }

            _isInitializing = false;
        }

        protected override DeviceFeatureInfo InitInfoPerDevice(IDevice device, List<IFeatureInfo> features)
        {
            DeviceFeatureInfo info = new DeviceFeatureInfo();
            // A cached entry is reused only when it already has features; otherwise a new
            // DeviceFeatureInfo is built, and its features are created through InitializeFeatures
            // with the cloud database handler.
            if (InfoPerDevice[_commManager.CurrentCommType].ContainsKey(device) &&
                InfoPerDevice[_commManager.CurrentCommType][device].Features.Any())
            {
                info = InfoPerDevice[_commManager.CurrentCommType][device];
            }

            if (info.Features == null || !info.Features.Any())
            {
                Threading.ExecuteAction(
                    () => { info.Features = InitializeFeatures(device, features, _cloudDbHandler); }, this);
            }

            // Cached features can hold pages that have been disposed since their last use; those
            // pages are recreated.
            foreach (var item in info.Features)
            {
                if (item.FeaturePage.IsDisposed)
                {
                    item.CreateFeaturePage();
                }
            }

            // A new summary panel is created and filled on every call, even when the features come
            // from the cache.
            Threading.ExecuteAction(() => { info.Control = LoadSummaryPanel(); }, this);
            Threading.ExecuteAction(() => { InitializeSummaryPanel(info.Control, info.Features); }, this);

            // The result is stored under the current comm type, either added as a new entry or
            // written over the device's existing one.
            if (!InfoPerDevice[_commManager.CurrentCommType].ContainsKey(device))
            {
                InfoPerDevice[_commManager.CurrentCommType].Add(device, info);
            }
            else
            {
                InfoPerDevice[_commManager.CurrentCommType][device] = info;
            }

            return info;
        }

        [STAThread]
        private SummaryPanel LoadSummaryPanel()
        {
            return new SummaryPanel();
        }

        private void InitializeSummaryPanel(Control control, LinkedList<MultiOneFeatureInfo> features)
        {
            SummaryPanel summaryPanel = (SummaryPanel)control;
            DisabledFeaturesSummary disabledFeaturesSummary = new DisabledFeaturesSummary();

            try
            {
                // Flattens the feature infos of every master handler and keeps those whose view
                // model HasEnabled, e.g. two handlers with three infos each, where one info
                // qualifies, add a single view model.
                IEnumerable<IFeatureInfo> enabledFeatures = features
                    .SelectMany(multiOneFeatureInfo => multiOneFeatureInfo.MasterFeatureHandler.FeatureInfos,
                        (multiOneFeatureInfo, featureInfo) => new { multiOneFeatureInfo, featureInfo })
                    .Where(a => a.featureInfo.ViewModel.HasEnabled)
                    .Select(a => a.featureInfo);

                foreach (IFeatureInfo enabledFeature in enabledFeatures)
                {
                    disabledFeaturesSummary.Add(enabledFeature.ViewModel);
                }
            }
            catch (Exception)
            {
                // On any failure the disabled summary is disposed before the exception is
                // rethrown, because the panel does not hold it yet.
                disabledFeaturesSummary.Dispose();
                throw;
            }

            try
            {
                foreach (MultiOneFeatureInfo item in features)
                {
                    // Only the FccRed page gets its own status summary, built from its feature
                    // view model.
                    if (item.FeaturePage.UniqueId == FeatureSet.FccRed.FeatureId)
                    {
                        FccRedSummary featureStatusSummary =
                            new FccRedSummary((FeatureFccRed.FccRedViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.FccRed.FeatureId, featureStatusSummary);
                    }
                }

                // The disabled-features item is added only when another summary already exists and
                // it has enabled entries, so a device without an FccRed page never shows it;
                // otherwise it is disposed.
                if (summaryPanel.HasAnySummaries && disabledFeaturesSummary.HasEnabled)
                {
                    summaryPanel.AddSummaryItem("DisabledFeatures", disabledFeaturesSummary);
                }
                else
                {
                    disabledFeaturesSummary.Dispose();
                }

                summaryPanel.CreateLayout();
            }
            catch
            {
                disabledFeaturesSummary.Dispose();
                throw;
            }
        }

        private bool IsNotInitializingAndDeviceSelectedAndIdle()
        {
            // Shared gate for reading and writing: not initializing, a device selected, and status
            // IDLE.
            return !_isInitializing && FeatureViewModel.DeviceSelected && Status == ReadWriteStatus.IDLE;
        }

        private void TestFeaturesFormOnActivePageChanged(object sender, EventArgs e)
        {
            // Needs a cached entry for the selected device; the active page's feature is found by
            // UniqueId, and First throws when no feature matches.
            var info = InfoPerDevice[_commManager.CurrentCommType][_devLayer.SelectedDevice];
            if (info != null)
            {
                info.Features.First(x => x.FeaturePage.UniqueId == zentevikVerticalTabControl.ActivePage.UniqueId)
                    .CreateFeatureView(_privilegesController.Privileges);
                // ClearControl runs on this form after the feature view has been created.
                Threading.ExecuteAction(() => { ClearControl(info); }, this);
            }
        }
    }
}
