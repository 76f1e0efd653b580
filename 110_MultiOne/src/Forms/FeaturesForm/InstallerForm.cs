/*
 * Defines two device view models, one keeping only configuration features and one keeping only
 * installer features, and a form that shows the installer feature pages of the selected device.
 * The form builds feature info per device and caches it in InfoPerDevice, keyed first by the
 * current communication type and then by device. Tabs are shown only when features exist. Reading
 * needs a real, non-virtual device whose cached features include the driver temperature limit
 * unlock feature, and writing is further gated by a shared lock-status exchange tag. When
 * communication finishes without cancellation, or the active tab changes, the active page's view
 * is rebuilt with the current privileges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommLayerInterface;
using DatabaseHandler.EcoFactoryLink;
using DeviceLayerInterface;
using FeaturesHandler;
using FeatureGenerics.ViewModel;
using MultiOne.Privileges;
using NetworkLayout;
using Utility;

namespace MultiOne.Forms.FeaturesForm
{
    public class ConfigurationDeviceViewModel : FeaturesFormDeviceViewModel
    {
        internal ConfigurationDeviceViewModel(IDeviceLayer deviceLayer) : base(deviceLayer)
        {
        }

        internal override FeatureType FeatureType => FeatureType.Configuration;

        /// <summary>
        /// Returns a new list holding only the Configuration features, so the caller's list is left
        /// unchanged.
        /// </summary>
        internal override List<IFeatureInfo> FilterFeatures(List<IFeatureInfo> features)
        {
            return features.Where(x => x.FeatureType == FeatureType.Configuration).ToList();
        }
    }

    public class InstallerDeviceViewModel : FeaturesFormDeviceViewModel
    {
        internal InstallerDeviceViewModel(IDeviceLayer deviceLayer) : base(deviceLayer)
        {
        }

        internal override FeatureType FeatureType => FeatureType.Installer;

        /// <summary>
        /// Like the configuration view model, but keeps only the Installer features.
        /// </summary>
        internal override List<IFeatureInfo> FilterFeatures(List<IFeatureInfo> features)
        {
            return features.Where(x => x.FeatureType == FeatureType.Installer).ToList();
        }
    }

    internal class InstallerForm : FeaturesForm
    {
        private readonly ICloudDatabaseHandler _cloudDbHandler;
        private readonly PrivilegesController _privilegesController;

        internal InstallerForm(FormData formData, ICloudDatabaseHandler cloudDbHandler,
            PrivilegesController privilegesController, Traceability.ITraceabilityController traceabilityController)
            : base(formData, Strings.InstallerFeaturesTabName, traceabilityController)
        {
            _cloudDbHandler = cloudDbHandler;
            _privilegesController = privilegesController;

            // The installer view model decides which features reach this form, and its events
            // drive page setup and the refresh after communication.
            FeatureViewModel = new InstallerDeviceViewModel(formData.DeviceLayer);
            FeatureViewModel.ViewModelReplaced += DevLayerDeviceSelectedEvent;
            FeatureViewModel.DeviceInitialized += DeviceOnDeviceInitializedEvent;
            FeatureViewModel.CommFinalizationDone += InstallerHandlerActionDone;
            OnActivePageChanged = InstallerFormOnActivePageChanged;
        }

        /// <summary>
        /// All five conditions must hold for writing to be allowed.
        /// </summary>
        public override bool CanWrite()
        {
            CheckDisposedStatus();
            var canWrite = !_isInitializing
                           && FeatureViewModel.DeviceSelected
                           && Status == ReadWriteStatus.Idle
                           && FeatureViewModel.Features.Any()
                           && CanWriteFeature();
            // The tag is added as false when the unlock feature is present, so writing stays
            // blocked while that stored value is false.
            if (FeatureGenerics.ViewModel.FeatureViewModel.ExchangeTags.ContainsKey(FeatureSet.DtlUnlock.LockStatus))
                canWrite &= (bool)FeatureGenerics.ViewModel.FeatureViewModel.ExchangeTags[FeatureSet.DtlUnlock.LockStatus];

            return canWrite;
        }

        public override bool CanRead()
        {
            CheckDisposedStatus();

            // Virtual devices are never readable here, and reading also requires a cached entry
            // for this device under the current communication type.
            if (IsNotInitializingAndDeviceSelectedAndIdle() && _devLayer.SelectedDevice != null &&
                !_devLayer.SelectedDevice.IsVirtualDevice
                && FeatureViewModel.Features.Any() && InfoPerDevice[_commManager.CurrentCommType].ContainsKey(FeatureViewModel.SelectedDevice))
            {
                // Reading is offered only when the unlock feature, matched by its exact long name,
                // is among the cached features.
                return InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.Any(f => f.LongName == "Driver Temperature Limit Unlock");
            }

            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // Detached before the base disposal so a late finalization event does not refresh a
            // disposed form.
            FeatureViewModel.CommFinalizationDone -= InstallerHandlerActionDone;
            base.Dispose(disposing);
        }

        protected override void InitDeviceFeatures(List<IFeatureInfo> features)
        {
            // The EcoFactoryLink feature is removed before any page is built for this form.
            var filteredFeatures = features.Where(x => x.Feature.FeatureId != FeatureSet.EcoFactoryLink.FeatureId).ToList();
            Threading.ExecuteAction(ClearWindow, this);
            _isInitializing = true;
            // Clearing the shared tags keeps a previous device's lock status from gating writes
            // for this one.
            FeatureGenerics.ViewModel.FeatureViewModel.ExchangeTags.Clear();
            var info = InitInfoPerDevice(FeatureViewModel.SelectedDevice, filteredFeatures);

            if (info.Features.Any())
            {
                // SingleOrDefault throws if two features share this long name.
                var dtlUnlockFeature = info.Features.SingleOrDefault(x => x.LongName == "Driver Temperature Limit Unlock");
                if (dtlUnlockFeature != null && !FeatureGenerics.ViewModel.FeatureViewModel.ExchangeTags.ContainsKey(FeatureSet.DtlUnlock.LockStatus))
                {
                    FeatureGenerics.ViewModel.FeatureViewModel.ExchangeTags.Add(FeatureSet.DtlUnlock.LockStatus, false);
                }

                Threading.ExecuteAction(() => ShowFeaturePanels(info.Features), this);
                Threading.ExecuteAction(() => zentevikVerticalTabControl.Visible = true, this);
            }
            else
            {
                // With no features, a device that supports the write-protection error is marked
                // blocked and a not-supported message is shown; the tabs are hidden in every case.
                if (FeatureViewModel.DeviceSelected)
                {
                    if (FeatureViewModel.SelectedDevice.DeviceProperties.SupportsWriteProtectionError)
                    {
                        FeatureViewModel.SelectedDevice.Node.SupportStatus = SupportStatus.DeviceBlocked;
                        Threading.ExecuteAction(() => lblMessage.Text = Strings.NotSupportedDevice, this);
                    }
                }
                Threading.ExecuteAction(() => zentevikVerticalTabControl.Visible = false, this);
            }

            // The initialized event is raised only while IsInitializing reports true; the field
            // reset afterwards lets CanRead and CanWrite pass again.
            if (IsInitializing)
            {
                InvokeInitializedEvent();
            }
            _isInitializing = false;
        }

        /// <summary>
        /// Reuses the cached info when it already has features; otherwise it builds the features on
        /// the UI thread. For example, the first call for a device finds no entry, so the features
        /// are built and the info is added; a later call reuses that info.
        /// </summary>
        protected override DeviceFeatureInfo InitInfoPerDevice(IDevice device, List<IFeatureInfo> features)
        {
            var info = new DeviceFeatureInfo();
            if (InfoPerDevice[_commManager.CurrentCommType].ContainsKey(device) &&
                InfoPerDevice[_commManager.CurrentCommType][device].Features.Any())
            {
                info = InfoPerDevice[_commManager.CurrentCommType][device];
            }

            if (info.Features == null || !info.Features.Any())
            {
                Threading.ExecuteAction(() => info.Features = InitializeFeatures(device, features, _cloudDbHandler), this);
            }

            foreach (var feature in info.Features)
            {
                // Pages that were disposed, for example when the window was cleared, are recreated
                // so that cached features can be shown again.
                if (feature.FeaturePage.IsDisposed)
                {
                    feature.CreateFeaturePage();
                }
            }

            // Adds a new entry or replaces the existing one, so the cache always holds the info
            // that is returned.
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

        private bool IsVirtualDevice()
        {
            // True only when the selected device is one of the layer's virtual devices and the
            // handler's virtual-device properties disallow installer reads.
            return _devLayer.SelectedDevice != null && _devLayer.GetVirtualDevices().Contains(_devLayer.SelectedDevice) && !_commManager.GetCommunicationHandler(_commManager.CurrentCommType).GetVirtualDeviceProperties().CanReadInstaller;
        }

        private bool IsNotInitializingAndDeviceSelectedAndIdle() =>
            !_isInitializing && FeatureViewModel.DeviceSelected && Status == ReadWriteStatus.Idle;

        private void InstallerHandlerActionDone(object sender, StatusEventArgs e)
        {
            // A cancelled run leaves the tabs as they were.
            if (e.Cancelled) return;
            Threading.ExecuteAction(UpdateTabsContent, this);
        }

        private void UpdateTabsContent()
        {
            // Only the active page is rebuilt: its controls are cleared, then the feature whose
            // page UniqueId matches is given a fresh view with the current privileges.
            if (zentevikVerticalTabControl.ActivePage != null)
            {
                var info = InfoPerDevice[_commManager.CurrentCommType][_devLayer.SelectedDevice];
                Threading.ExecuteAction(() => ClearControl(info), this);
                Threading.ExecuteAction(() => info.Features.First(x => x.FeaturePage.UniqueId == zentevikVerticalTabControl.ActivePage.UniqueId).CreateFeatureView(_privilegesController.Privileges), this);
            }
        }

        private void InstallerFormOnActivePageChanged(object sender, EventArgs e)
        {
            // Switching tabs runs the same rebuild as a finished communication.
            Threading.ExecuteAction(UpdateTabsContent, this);
        }
    }
}
