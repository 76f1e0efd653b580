/*
 * Provides the device feature configuration tab, built on FeaturesForm, for the selected device
 * and the current communication type. Feature infos are cached per communication type and per
 * device in InfoPerDevice. InitDeviceFeatures and InitInfoPerDevice fill that cache and build the
 * tab pages and a summary panel. The Can* methods gate the actions; each requires that no
 * initialization is running, a device is selected and Status is Idle. WriteNetwork and Reset check
 * a completeness rule or start communication initialization, then continue in callbacks. Open and
 * Save move feature data between those cached infos and XML files, with _savePath and _saveAs
 * shared across saves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using CommLayerInterface;

using DatabaseHandler.EcoFactoryLink;

using DeviceLayerInterface;

using Logging;

using MultiOne.Forms.Summary;
using MultiOne.Forms.Summary.Views;
using MultiOne.Privileges;

using LordeMex;

using SecurityInterface;

using Traceability;

using Utility;

using ConversionWrapper;


using FeatureAloMin;

using FeatureAmpDim;

using FeatureAoc;

using FeatureAocDualChannel;

using FeatureAocMultiChannel;

using FeatureAuxPowerSupply;

using FeatureBurnIn;

using FeatureCctMultiChannel;

using FeatureClo;

using FeatureCloDualChannel;

using FeatureCloMultiChannel;

using FeatureCodedLight;

using FeatureCodedLightInjector;

using FeatureCodedMains;

using FeatureCodedMainsReceiver;

using FeatureControlsInterfaceSelection;

using FeatureCorridor;

using FeatureDali102;

using FeatureDali102DC;

using FeatureDali202;

using FeatureDali207;

using FeatureDali207DC;


using FeatureDaliPowerSupply;

using FeatureDeviceInfo;

using FeatureDiagnostics.DiiA;

using FeatureDloDls;

using FeatureDriverAddressing;

using FeatureDriverTemperatureProtection;

using FeatureDtlLock;

using FeatureDynadimmer;

using FeatureDynadimmerDualChannel;

using FeatureEmergency;

using FeatureEnergyMeter;

using FeatureEol;

using FeatureFcc;

using FeatureFieldTaskTuning;

using FeatureGenerics.DataHandler;

using FeatureGenerics.FileHandler;

using FeatureInterfaceSelection;

using FeatureLampSelection;

using FeatureLcu2070;

using FeatureLcu2071;

using FeatureLineSwitch;

using FeatureLpt;

using FeatureZenmetix;

using FeatureLumiStep;

using FeatureMinDimLevel;

using FeatureMinDimLevel1To10V;

using FeatureMtpIndoor;

using FeatureMtpIndoor.Lite;

using FeatureMtpIndoor.NtcOnLedSet;

using FeatureMtpIndoor.Outdoor;

using FeatureMotorControl;

using FeatureMultiConfigMode;

using FileHandler.XML;

using FeatureOccupancyDaylight;

using FeatureOemTraceability;

using FeatureOsGlb;

using FeatureOwp;

using FeatureQuickLampStart;

using FeatureSelfContainedEmergency;

using FeatureSrBridgeLoadSpecification;

using FeatureSrBridgeRelaySwitchedOutput;

using FeatureSrBridgeZtvOutput;

using FeatureSrPowerSupply;

using FeatureStartFadeUpTime;

using FeatureStepDimming;

using FeatureTouchAndDim;

using FeatureTunableWhite;

using FeatureTxPower;

using FeatureWorkingHours;


using FeaturesFormStrings = MultiOne.Forms.FeaturesForm.FeaturesFormStrings;

using FeatureGenerics.ViewModel;

using FeaturesHandler;

using FeaturesHandler.FeatureFactories;

using FeaturesHandler.FileHandler;

using FeaturesHandler.MasterFeatureHandler;

using FeaturesHandler.ViewModel;

namespace MultiOne.Forms.FeaturesForm
{
    /// <summary>
    /// Feature configuration tab for one device at a time. It adds file load/save, network write,
    /// reset and a summary page to the base form's per-device feature cache.
    /// </summary>
    internal class ConfigFeaturesForm : FeaturesForm
    {
        #region Fields
        /// <summary>
        /// Passed to InitializeFeatures when a device's feature infos are built for the first time
        /// under the current communication type.
        /// </summary>
        private readonly ICloudDatabaseHandler _cloudDbHandler;
        /// <summary>
        /// Its Privileges value is handed to CreateFeatureView each time a feature page is
        /// activated, so a view reflects the privileges at that moment.
        /// </summary>
        private readonly PrivilegesController _privilegesController;
        /// <summary>
        /// Used here only to put the log location into the summary error page.
        /// </summary>
        private readonly ILogging _errorLog;
        /// <summary>
        /// Read once in the constructor. Open uses it to pick the feature factory that describes
        /// file features the selected device lacks.
        /// </summary>
        private readonly ApplicationProfile _appProfile;
        /// <summary>
        /// Filled by the OEM password dialog in Save when SetOwpPassword is true, then converted
        /// into the saved file's OemWriteProtection password.
        /// </summary>
        private byte[] _owpPassword;
        /// <summary>
        /// Starts true, so the first save always asks for a path. Save clears it after a save made
        /// through the dialog, so later plain saves reuse _savePath. SaveToFile overwrites it on
        /// every call.
        /// </summary>
        private bool _saveAs = true;
        /// <summary>
        /// Empty until the first save through the dialog. It is both the feature file target and
        /// the base for the DALI settings file name.
        /// </summary>
        private string _savePath = string.Empty;
        /// <summary>
        /// Source of the DALI settings written next to the feature file when IncludeDaliSettings is
        /// set for a non-virtual device.
        /// </summary>
        private readonly FeaturesFormDaliSettingsController _daliSettingsController;
        #endregion

        #region Constructors
        /// <summary>
        /// Stores the services, then creates the configuration view model over the device layer.
        /// Its replace and initialize events drive the base form's device switching and feature
        /// initialization. The active-page handler is wired last.
        /// </summary>
        internal ConfigFeaturesForm(FormData formData, ICloudDatabaseHandler cloudDbHandler, PrivilegesController privilegesController, ILogging errorLog, ITraceabilityController traceabilityController, FeaturesFormDaliSettingsController daliSettingsController)
            : base(formData, Strings.DeviceFeaturesTabName, traceabilityController)
        {
            _cloudDbHandler = cloudDbHandler;
            _privilegesController = privilegesController;
            _errorLog = errorLog;
            _daliSettingsController = daliSettingsController;

            // The view model must exist before the handlers are attached. Every Can* method and
            // both file operations read FeatureViewModel, so they depend on it being set here.
            FeatureViewModel = new ConfigurationDeviceViewModel(formData.DeviceLayer);
            FeatureViewModel.ViewModelReplaced += DevLayerDeviceSelectedEvent;
            FeatureViewModel.DeviceInitialized += DeviceOnDeviceInitializedEvent;

            _appProfile = Profile.GetApplicationProfile();
            // Routes tab changes to DeviceFeaturesOnActivePageChanged, which builds feature views
            // and the summary page lazily.
            OnActivePageChanged = DeviceFeaturesOnActivePageChanged;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reading is allowed only when every condition holds. Because &amp;&amp; short-circuits,
        /// the communication handler is only asked once the cheaper state checks pass.
        /// </summary>
        public override bool CanRead()
        {
            CheckDisposedStatus();

            // The last clause passes for any non-virtual device. A virtual device also needs the
            // selected protocol's virtual device properties to allow reading features.
            return IsNotInitializingAndDeviceSelectedAndIdle()
                 && CanReadFeatures()
                 && FeatureViewModel.Features.Any()
                 && _commManager.GetCurrentCommunicationLayer.GetCommunicationHandler().CanCommunicateWithNetworkNode(_devLayer.SelectedDevice.Node)
                 && ((_devLayer.SelectedDevice != null && _devLayer.SelectedDevice.IsVirtualDevice) == false || _commManager.GetCommunicationHandler(_preferences.SelectedProtocol).GetVirtualDeviceProperties().CanReadFeatures);
        }

        /// <summary>
        /// Loading needs only the idle, selected, not-initializing state plus the base
        /// CanLoadFeatures check. Open then requires the device to have features.
        /// </summary>
        public override bool CanLoad()
        {
            CheckDisposedStatus();

            return IsNotInitializingAndDeviceSelectedAndIdle()
                && CanLoadFeatures();
        }

        /// <summary>
        /// Mirrors CanLoad for saving. SaveToFile still shows its own messages if no device or no
        /// features are present.
        /// </summary>
        public override bool CanSave()
        {
            CheckDisposedStatus();

            return IsNotInitializingAndDeviceSelectedAndIdle()
                && CanSaveFeatures();
        }

        /// <summary>
        /// Reset also needs at least one feature, so an unsupported device or one without features
        /// keeps the action disabled.
        /// </summary>
        public override bool CanReset()
        {
            CheckDisposedStatus();

            return IsNotInitializingAndDeviceSelectedAndIdle()
                && FeatureViewModel.Features.Any()
                && CanResetFeature();
        }

        /// <summary>
        /// Writing needs features, the base write permission and a network node the current
        /// communication handler can reach.
        /// </summary>
        public override bool CanWrite()
        {
            CheckDisposedStatus();

            return IsNotInitializingAndDeviceSelectedAndIdle()
                 && FeatureViewModel.Features.Any()
                 && CanWriteFeature()
                 && _commManager.GetCurrentCommunicationLayer.GetCommunicationHandler().CanCommunicateWithNetworkNode(_devLayer.SelectedDevice.Node);
        }

        /// <summary>
        /// Network writing differs from CanWrite: instead of node reachability, the selected device
        /// must be one of the device layer's virtual devices.
        /// </summary>
        public override bool CanWriteNetwork()
        {
            CheckDisposedStatus();

            return IsNotInitializingAndDeviceSelectedAndIdle()
                && FeatureViewModel.Features.Any()
                && CanWriteFeature()
                && _devLayer.GetVirtualDevices().Contains(_devLayer.SelectedDevice);
        }

        /// <summary>
        /// Asks the user which features to write, then checks that the selection is complete. It
        /// then hands over to OemWriteProtection, either through the OEM password flow or directly
        /// with no protection.
        /// </summary>
        public override void WriteNetwork()
        {
            CheckDisposedStatus();

            // Focus is applied through ExecuteAction, which takes this form as the target for the
            // call.
            Utility.Threading.ExecuteAction(() => Focus(), this);

            // Cleared at the start of every write so a traceability error from an earlier
            // operation does not carry over.
            TraceabilityError = false;

            if (CheckPreConditions())
            {
                if (GetSelectedDeviceFeaturesForWriting() == DialogResult.OK)
                {
                    // Flattens every master feature handler of the selected device into its
                    // individual feature infos. Only the ones ticked in the dialog are kept; the
                    // next line keeps all of them for comparison.
                    var selectedFeatures = InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.SelectMany(x => x.MasterFeatureHandler.FeatureInfos.Where(f => f.Selected)).ToList();
                    var allFeatures = InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.SelectMany(x => x.MasterFeatureHandler.FeatureInfos).ToList();

                    // If the selection leaves out features the selected ones depend on for a
                    // dimming interface, the missing ids are shown. The method then returns while
                    // Status is still Idle, so nothing is marked as writing.
                    if (!FeaturesHandler.FeatureCompletenessValidation.VerifyFeatureCompleteness(selectedFeatures, allFeatures, out List<string> missingFeatureIdsWithoutDimmingInterface))
                    {
                        ShowRequiredDimmingInterfaceFeaturesMissing(missingFeatureIdsWithoutDimmingInterface);
                        return;
                    }

                    // Set before the OEM branch so every Can* method now reports false while the
                    // write is in progress.
                    Status = ReadWriteStatus.FeatureWrite;
                    // The OEM password flow runs only when the device has write protection and at
                    // least one selected feature is covered by it. Otherwise the callback is
                    // called directly with NoOemWriteProtection and an empty password.
                    if (HasWriteProtection && FeaturesWithOemWriteProtectionSelected())
                    {
                        OemProtectionUtility.HandleOemWriteProtection(_commManager, _devLayer, OemWriteProtection, this.SetOwpPassword, OwpFeatureInfo.FeatureSettings.FeatureVersion,
                            this, GetAllFeatureInfos(InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features));
                    }
                    else
                    {
                        OemWriteProtection(OemProtectionStatus.NoOemWriteProtection, string.Empty);
                    }
                }
                else
                {
                    // A cancelled selection dialog is reported as "Aborted" with a success result.
                    InvokeCommunicationStatusEvent("Aborted", ComResult.Succes);
                }
            }
        }

        /// <summary>
        /// Resets the chosen features. It first switches to FeatureReset and disables the GUI, then
        /// runs communication initialization in one of three ways. Each way ends in
        /// DeviceCommInitializationDone.
        /// </summary>
        public override void Reset()
        {
            CheckDisposedStatus();

            Utility.Threading.ExecuteAction(() => Focus(), this);

            TraceabilityError = false;

            if (CheckPreConditions())
            {
                if (GetSelectedDeviceFeaturesForResetting() == DialogResult.OK)
                {
                    Status = ReadWriteStatus.FeatureReset;
                    // The GUI is disabled and CommunicationStatus set before any initialization
                    // starts, so the user cannot edit features while the device is being prepared.
                    FeatureGuiEnabled(false);
                    this.CommunicationStatus = true;

                    // Also fills the two message texts that the waiting form shows when the device
                    // needs a user action before initialization.
                    bool requiresUserAction = FeatureViewModel.InitializationRequiresUserAction(out string messageTop, out string messageBottom);
                    // Computed once before branching so every path initializes communication with
                    // the same feature list.
                    List<ushort> featuresToWrite = GetFeaturesToWrite();

                    if (requiresUserAction)
                    {
                        // The completion handler is subscribed before InitializeCommunication
                        // runs, so a completion raised during that call is still handled.
                        FeatureViewModel.CommInitializationDone += DeviceCommInitializationDone;
                        // The initialization runs behind a waiting form that shows the two
                        // messages. CanAbortInitialize decides whether the user may abort it.
                        ShowWaitingForm(() => FeatureViewModel.InitializeCommunication(Status, featuresToWrite, null), messageTop, messageBottom, CanAbortInitialize());
                    }
                    else if (FeatureViewModel.InitializationRequired())
                    {
                        FeatureViewModel.CommInitializationDone += DeviceCommInitializationDone;
                        FeatureViewModel.InitializeCommunication(Status, featuresToWrite, null);
                    }
                    else
                    {
                        // No initialization is needed, so the completion handler is called
                        // directly with a StatusEventArgs built from true and false.
                        DeviceCommInitializationDone(this, new StatusEventArgs(true, false));
                    }
                }
                else
                {
                    InvokeCommunicationStatusEvent("Aborted", ComResult.Succes);
                }
            }
        }

        /// <summary>
        /// Opens a file only for a selected device that has features; each failed condition shows
        /// its own info message instead.
        /// </summary>
        public override void LoadFromFile()
        {
            CheckDisposedStatus();
            if (FeatureViewModel.DeviceSelected)
            {
                if (FeatureViewModel.Features.Any())
                {
                    Open();
                }
                else
                {
                    ZentevikMessageBox.Show(this, "A feature data file can only be opened when the selected device has features.", "Info");
                }
            }
            else
            {
                ZentevikMessageBox.Show(this, "A feature data file can only be opened when a device is selected.", "Info");
            }
        }

        /// <summary>
        /// Reads an XML feature file and converts it for the selected device. It warns about file
        /// features the device lacks and applies the rest through each feature's data handler. It
        /// then reports dimming interface gaps and load failures. The GUI stays disabled from file
        /// choice to the end, and every early return re-enables it first.
        /// </summary>
        private void Open()
        {
            // The dialog is disposed by the using block whether or not a file is chosen;
            // cancelling skips straight to the final re-enable.
            using (OpenFileDialog openDialog = new OpenFileDialog())
            {
                openDialog.Filter = "XML files (*.xml)|*.xml";
                openDialog.RestoreDirectory = true;
                openDialog.DefaultExt = ".xml";
                openDialog.Multiselect = false;
                if (openDialog.ShowDialog() == DialogResult.OK)
                {
                    FeatureGuiEnabled(false);
                    SaveData readFromXml;

                    try
                    {
                        // A null result is turned into an IOException so it reaches the same
                        // message box and early return as a read failure.
                        readFromXml = FeatureFileHandler.OpenFeatureFile(openDialog.FileName);
                        if (readFromXml is null)
                        {
                            throw new IOException("Read from Xml return null value");
                        }
                    }
                    catch (IOException e)
                    {
                        // The error text is the exception message itself, including the one raised
                        // above for a null result.
                        Utility.Threading.ExecuteAction(() => ZentevikMessageBox.Show(this, e.Message, Strings.Error, MessageBoxButtons.OK), this);
                        FeatureGuiEnabled(true);
                        return;
                    }

                    // Kept so the later completeness check can take the file's own version into
                    // account.
                    int fileVersion = readFromXml.Version;
                    // Energy meter entries are dropped before conversion, so they are never
                    // applied and never reported as missing. Find and Remove act on the first
                    // matching entry only.
                    if (readFromXml.Features.Any(x => x.FeatureId == FeatureSet.EnergyMeter.FeatureId))
                    {
                        FeatureData energyMeter = readFromXml.Features.Find(x => x.FeatureId == FeatureSet.EnergyMeter.FeatureId);
                        _ = readFromXml.Features.Remove(energyMeter);
                    }

                    // Tells the conversion whether the device exposes InterfaceSelection, which
                    // ConvertFeatureData uses when converting the file data.
                    bool isInterfaceSelected = FeatureViewModel.Features.Any(f => f.FeatureId == FeatureSet.InterfaceSelection.FeatureId);

                    List<string> conversionInformations;
                    try
                    {
                        // An InvalidOperationException from the conversion is treated as a file
                        // version this tool cannot read. The user sees the unsupported-version
                        // message and nothing is applied.
                        FeatureFileHandler.ConvertFeatureData(readFromXml, isInterfaceSelected, FeatureViewModel.SelectedDevice, out conversionInformations);
                    }
                    catch (InvalidOperationException)
                    {
                        Utility.Threading.ExecuteAction(UnsupportedVersion, this);
                        FeatureGuiEnabled(true);
                        return;
                    }

                    // Each conversion note becomes its own paragraph; the notes are joined with a
                    // blank line between them.
                    if (conversionInformations.Any())
                    {
                        string message = string.Join(Environment.NewLine + Environment.NewLine, conversionInformations.ToArray());
                        _ = ZentevikMessageBox.Show(this, message, "Data converted");
                    }

                    // All feature infos of the selected device, flattened out of the master
                    // handlers, used for every lookup below.
                    LinkedList<IFeatureInfo> selectedDeviceFeatureInfos = new LinkedList<IFeatureInfo>();
                    List<FeatureData> missingFeatures = new List<FeatureData>();

                    foreach (IFeatureInfo featureInfo in InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.Select(f => f.MasterFeatureHandler).SelectMany(f => f.FeatureInfos))
                    {
                        selectedDeviceFeatureInfos.AddLast(featureInfo);
                    }

                    bool allFeaturesAvailable = true;
                    foreach (var fileFeature in readFromXml.Features)
                    {
                        // A direct match needs both FeatureId and FeatureIdExtension to be equal.
                        // SingleOrDefault throws if the device has two infos with the same pair.
                        IFeatureInfo feature = selectedDeviceFeatureInfos.SingleOrDefault(a => a.FeatureSettings.FeatureId == fileFeature.FeatureId && a.FeatureSettings.FeatureIdExtension == fileFeature.FeatureIdExtension);
                        // A master info whose child view model matches the file entry takes
                        // precedence over the direct match found above.
                        feature = FindFeatureInfoWithMasterViewModel(selectedDeviceFeatureInfos, fileFeature, feature);

                        if (feature is null)
                        {
                            allFeaturesAvailable = false;
                            missingFeatures.Add(fileFeature);
                        }
                    }

                    // Builds a numbered list of file features the device lacks. The user can then
                    // continue with the rest or cancel the whole load.
                    if (!allFeaturesAvailable)
                    {
                        StringBuilder message = new StringBuilder();
                        _ = message.AppendFormat(Strings.FeatureDifferenceMessagePart1);

                        var notExistingFileFeatures = new List<IFeatureSettings>();
                        foreach (FeatureData fileFeature in missingFeatures)
                        {
                            notExistingFileFeatures.Add(new FeatureSettings(fileFeature.FeatureId, fileFeature.FeatureVersion, fileFeature.FeatureIdExtension));
                        }
                        // A factory for the application profile builds throwaway feature infos for
                        // the missing entries, so they can be listed by long name. It is asked to
                        // initialize them for the selected device.
                        IFeatureFactory factory = FeatureFactoryFactory.GetFeatureFactory(_appProfile);
                        var featureInfoList = factory.InitializeFeatures(notExistingFileFeatures, FeatureViewModel.SelectedDevice);

                        // Software-only features drop out of the named list. They still appear in
                        // the id-only list below, because that list keeps any missing entry
                        // without a match in featureInfoList.
                        featureInfoList.RemoveAll(feature => feature.IsSoftwareOnlyFeature);

                        int i = 1;
                        bool hasStarDimmingInterfaceFeature = false;
                        foreach (IFeatureInfo info in featureInfoList)
                        {
                            _ = message.AppendFormat("{0}. ", i);
                            // LongName is used as a format string with the extension as its
                            // argument, so one feature with different extensions yields different
                            // lines.
                            _ = message.AppendFormat(info.Feature.LongName, info.FeatureSettings.FeatureIdExtension);

                            // An entry is starred when the device has a feature whose formatted
                            // long name is identical, for example the same feature in another
                            // version. Any star adds the third message part.
                            bool isCurrentDeviceFeature = selectedDeviceFeatureInfos.SingleOrDefault(a => string.Format(a.Feature.LongName, a.FeatureSettings.FeatureIdExtension) == string.Format(info.Feature.LongName, info.FeatureSettings.FeatureIdExtension)) != null;
                            if (isCurrentDeviceFeature)
                            {
                                _ = message.Append("*");
                                hasStarDimmingInterfaceFeature = true;
                            }

                            _ = message.Append(Environment.NewLine);
                            i++;
                        }

                        notExistingFileFeatures.Where(f => !featureInfoList.Any(fi => fi.FeatureSettings.FeatureId == f.FeatureId && fi.FeatureSettings.FeatureIdExtension == f.FeatureIdExtension))
                                       .ToList().ForEach(notExistingFileFeature =>
                                       {
                                           _ = message.AppendFormat("{0}. ", i);
                                           _ = message.AppendFormat("{0} {1}", notExistingFileFeature.FeatureId, notExistingFileFeature.FeatureIdExtension);
                                           _ = message.Append(Environment.NewLine);
                                           i++;
                                       });

                        _ = message.AppendFormat(Strings.FeatureDifferenceMessagePart2);

                        if (hasStarDimmingInterfaceFeature)
                        {
                            _ = message.AppendFormat(Strings.FeatureDifferenceMessagePart3);
                        }

                        // Defaults to Cancel, and the dialog result is written back through the
                        // closure. Only an explicit OK lets the load continue.
                        DialogResult result = DialogResult.Cancel;
                        Utility.Threading.ExecuteAction(() => result = ZentevikMessageBox.Show(this, message.ToString(), "Feature difference", MessageBoxButtons.OKCancel), this);
                        if (result == DialogResult.Cancel)
                        {
                            // Cancelling here applies nothing; no file data has been set yet.
                            FeatureGuiEnabled(true);
                            return;
                        }
                    }

                    // Starts true and is and-ed with each SetFeatureData result, so one failure
                    // keeps it false while the remaining features are still loaded.
                    bool allFeaturesLoaded = true;
                    bool minDimLevelOneToTenVoltLoaded = true;
                    // True only when the device has ControlsInterfaceSelection in version 2; other
                    // versions do not trigger the skip below.
                    bool dimmingInterfaceSet = FeatureViewModel.Features.Any(f => f.FeatureId == FeatureSet.ControlsInterfaceSelection.FeatureId && f.FeatureVersion == 2);

                    foreach (var fileFeature in readFromXml.Features)
                    {
                        // Same two-step lookup as in the availability pass. File features without
                        // a device counterpart are passed over silently here, having already been
                        // reported.
                        IFeatureInfo deviceFeatureInfo = selectedDeviceFeatureInfos.SingleOrDefault(a => a.FeatureSettings.FeatureId == fileFeature.FeatureId && a.FeatureSettings.FeatureIdExtension == fileFeature.FeatureIdExtension);
                        deviceFeatureInfo = FindFeatureInfoWithMasterViewModel(selectedDeviceFeatureInfos, fileFeature, deviceFeatureInfo);

                        if (deviceFeatureInfo != null)
                        {
                            // When ControlsInterfaceSelection version 2 is on the device, file
                            // entries for these dimming features that carry an "Enabled" item are
                            // skipped, not applied. Each skip sets allFeaturesLoaded to false, so "not all
                            // features loaded" is reported.
                            if (dimmingInterfaceSet && fileFeature.ItemKeys.Contains("Enabled"))
                            {
                                if (deviceFeatureInfo.FeatureSettings.FeatureId == FeatureSet.Dynadim.FeatureId || deviceFeatureInfo.FeatureSettings.FeatureId == FeatureSet.DynadimmerDualChannel.FeatureId || deviceFeatureInfo.FeatureSettings.FeatureId == FeatureSet.LumiStep.FeatureId
                                    || deviceFeatureInfo.FeatureSettings.FeatureId == FeatureSet.AmpDim.FeatureId || deviceFeatureInfo.FeatureSettings.FeatureId == FeatureSet.LineSwitch.FeatureId || deviceFeatureInfo.FeatureSettings.FeatureId == FeatureSet.MinDimLevelOneToTenVolt.FeatureId)
                                {
                                    allFeaturesLoaded = false;
                                    continue;
                                }
                            }

                            try
                            {
                                if (deviceFeatureInfo.FeatureSettings.FeatureId == FeatureSet.MinDimLevelOneToTenVolt.FeatureId)
                                {
                                    // The 1-10 V minimum dim level feature is tracked separately.
                                    // If allFeaturesLoaded is false after applying it, the end message
                                    // becomes "configuration fail" instead of the generic
                                    // not-all-loaded text.
                                    allFeaturesLoaded &= deviceFeatureInfo.DataHandlerFacade.SetFeatureData(fileFeature, false);
                                    // The check reads the combined flag, so a failure on any
                                    // earlier feature also marks the 1-10 V feature as not loaded.
                                    if (!allFeaturesLoaded)
                                    {
                                        minDimLevelOneToTenVoltLoaded = false;
                                    }
                                }
                                else
                                {
                                    // The false argument is passed unchanged to every data handler
                                    // in this loop.
                                    allFeaturesLoaded &= deviceFeatureInfo.DataHandlerFacade.SetFeatureData(fileFeature, false);
                                }
                            }
                            catch (InvalidCastException)
                            {
                                Utility.Threading.ExecuteAction(InvalidData, this);
                                FeatureGuiEnabled(true);
                                return;
                            }
                        }
                    }

                    // The selected set is every device info whose FeatureId occurs in the file,
                    // ignoring the extension; the full set is every device info. Failure only
                    // warns, and the loaded data stays in place.
                    if (!FeaturesHandler.FeatureCompletenessValidation.VerifyFeatureCompleteness(selectedDeviceFeatureInfos.Where(x => readFromXml.Features.Any(feature => feature.FeatureId == x.FeatureSettings.FeatureId)).ToList(), selectedDeviceFeatureInfos.ToList(), out List<string> featureIdsMissingDimmingInterfaceValues, fileVersion))
                    {
                        StringBuilder sb = new StringBuilder();
                        // Each missing id is turned into its long name before being joined with
                        // commas into the warning text.
                        sb.AppendLine(string.Format(FeaturesFormStrings.DimmingInterfaceLoadWarning, string.Join(", ", featureIdsMissingDimmingInterfaceValues.Select(Utility.FeatureSet.GetLongNameByFeatureId).ToArray())));

                        _ = ZentevikMessageBox.Show(this, sb.ToString(), FeaturesFormStrings.MissingRequiredDimmingInterfaceFeaturesWhileLoadingCaption);
                    }

                    // The 1-10 V case gets its own short message. Any other load failure shows the
                    // generic not-all-loaded text.
                    if (allFeaturesLoaded == false)
                    {
                        if (minDimLevelOneToTenVoltLoaded == false)
                        {
                            _ = ZentevikMessageBox.Show(this, "configuration fail", "Opening file");
                        }
                        else
                        {
                            _ = ZentevikMessageBox.Show(this, Strings.NotAllFeaturesLoaded, "Opening file");
                        }
                    }
                }
            }
            // Reached after a completed load and after a cancelled file dialog. The early returns
            // above re-enable the GUI themselves.
            FeatureGuiEnabled(true);
        }

        /// <summary>
        /// The save-as choice is stored before the checks, so it stays set even when a message box
        /// below stops the save.
        /// </summary>
        public override void SaveToFile(bool saveAs)
        {
            CheckDisposedStatus();
            _saveAs = saveAs;
            if (FeatureViewModel.DeviceSelected)
            {
                if (FeatureViewModel.Features.Any())
                {
                    Save();
                }
                else
                {
                    ZentevikMessageBox.Show(this, "A feature data file can only be saved when the selected device has features.", "Info");
                }
            }
            else
            {
                ZentevikMessageBox.Show(this, "A feature data file can only be saved when a device is selected.", "Info");
            }
        }

        /// <summary>
        /// Collects the selected features' data into a SaveData object, adding traceability, an
        /// optional OEM password and tool details. It then writes the file to _savePath or a path
        /// picked in a dialog. DALI settings are written beside it when requested.
        /// </summary>
        private void Save()
        {
            // The dialog decides which features are selected and whether device traceability
            // details go into the file.
            if (GetSelectedDeviceFeaturesForSaving(out bool includeTraceability) == DialogResult.OK)
            {
                var selectedFeatures = InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.SelectMany(x => x.MasterFeatureHandler.FeatureInfos.Where(f => f.Selected)).ToList();
                var allFeatures = InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.SelectMany(x => x.MasterFeatureHandler.FeatureInfos).ToList();

                // The same dimming interface completeness rule as in WriteNetwork. It runs before
                // the GUI is disabled, so this early return needs no re-enable.
                if (!FeaturesHandler.FeatureCompletenessValidation.VerifyFeatureCompleteness(selectedFeatures, allFeatures, out List<string> missingFeatureIdsWithoutDimmingInterface))
                {
                    ShowRequiredDimmingInterfaceFeaturesMissing(missingFeatureIdsWithoutDimmingInterface);
                    return;
                }

                FeatureGuiEnabled(false);
                // When SetOwpPassword is false the dialog is skipped and _owpPassword is left as
                // it was. A cancelled dialog re-enables the GUI and saves nothing.
                if (SetOwpPassword && OemProtectionUtility.ShowOemProtectionPasswordDialog(out _owpPassword, OemPasswordType.WriteProtection, this) != DialogResult.OK)
                {
                    FeatureGuiEnabled(true);
                    return;
                }

                SaveData saveData = new SaveData();

                if (includeTraceability)
                {
                    saveData.DeviceInfo.DeviceName = FeatureViewModel.SelectedDevice.DisplayName;
                    saveData.DeviceInfo.DeviceVersion = FeatureViewModel.SelectedDevice.Version;
                    // The twelve-digit code is taken in its displayable form from the device
                    // node's info.
                    saveData.DeviceInfo.DeviceTwelveNc = FeatureViewModel.SelectedDevice.Node.NodeInfo.GetDisplayableTwelveNumberedCode();
                }
                if (SetOwpPassword)
                {
                    saveData.OemWriteProtection.Password = ConversionDllWrapper.Convert(_owpPassword);
                }

                // Product name and full application version are always written, whether or not
                // traceability is included.
                saveData.ToolType = AssemblyInfo.GetProductName();
                saveData.ToolVersion = AssemblyInfo.GetApplicationVersionFull();

                // Data from every valid selected feature is gathered. A GetFeatureData failure
                // leaves its data out and clears allFeaturesSaved, but the save continues.
                bool allFeaturesSaved = true;
                List<string> invalidFeatures = new List<string>();
                foreach (MultiOneFeatureInfo item in InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features)
                {
                    foreach (IFeatureInfo featureInfo in item.MasterFeatureHandler.FeatureInfos.Where(f => f.Selected))
                    {
                        if (featureInfo.DataHandlerFacade.IsDataValidForSaving())
                        {
                            bool isDataSaved = featureInfo.DataHandlerFacade.GetFeatureData(out List<FeatureData> data);

                            allFeaturesSaved &= isDataSaved;

                            if (isDataSaved)
                            {
                                saveData.Features.AddRange(data);
                            }
                        }
                        else
                        {
                            // Recorded by the page's short name, so a page with several invalid
                            // features is listed once per invalid feature.
                            invalidFeatures.Add(item.FeaturePage.ShortName);
                        }
                    }
                }

                // Any invalid feature blocks the save completely. No file is written and _savePath
                // is not changed.
                if (invalidFeatures.Count > 0)
                {
                    // Names are joined with a newline and a dash, so ["A", "B"] becomes "A", a
                    // line break, then "- B" inside the InvalidErrors text.
                    _ = ZentevikMessageBox.Show(this, string.Format(FeaturesFormStrings.InvalidErrors, string.Join(Environment.NewLine + "- ", invalidFeatures.ToArray())));
                }
                else
                {
                    // A dialog is shown on save-as or when no earlier path exists; otherwise the
                    // file at _savePath is overwritten.
                    if (_saveAs || string.IsNullOrEmpty(_savePath))
                    {
                        using (SaveFileDialog saveDialog = new SaveFileDialog())
                        {
                            saveDialog.Filter = "XML files (*.xml)|*.xml";
                            saveDialog.RestoreDirectory = true;
                            saveDialog.DefaultExt = ".xml";
                            if (saveDialog.ShowDialog() == DialogResult.OK)
                            {
                                // The path is stored before writing, so a later plain save targets
                                // this file even if this write fails.
                                _savePath = saveDialog.FileName;
                                this.SaveFunction(saveData, allFeaturesSaved);
                                if (this.IncludeDaliSettings && !this.FeatureViewModel.SelectedDevice.IsVirtualDevice)
                                {
                                    this.SaveDaliSettings();
                                }
                                // Cleared only after a confirmed dialog. Cancelling leaves both
                                // _saveAs and _savePath as they were.
                                _saveAs = false;
                            }
                        }
                    }
                    else
                    {
                        this.SaveFunction(saveData, allFeaturesSaved);
                        if (this.IncludeDaliSettings && !this.FeatureViewModel.SelectedDevice.IsVirtualDevice)
                        {
                            this.SaveDaliSettings();
                        }
                    }
                }
            }
            FeatureGuiEnabled(true);
        }

        /// <summary>
        /// Warns about a partial save but writes the file anyway. A write IOException becomes a
        /// warning box instead of reaching the caller.
        /// </summary>
        private void SaveFunction(SaveData data, bool allFeaturesSaved)
        {
            if (!allFeaturesSaved)
            {
                _ = ZentevikMessageBox.Show(this, FeaturesFormStrings.NotAllFeaturesSaved, "Saving to file");
            }

            try
            {
                FeatureFileHandler.SaveFeatureFile(_savePath, data);
            }
            catch (IOException)
            {
                _ = ZentevikMessageBox.Show(this, FeaturesFormStrings.Error_UnableToSave, Strings.WarningLabel);
            }

            // Re-enables the GUI right after writing. Save re-enables it again at its end, which
            // has no further effect.
            FeatureGuiEnabled(true);
        }

        /// <summary>
        /// Writes the DALI settings from the controller as XML next to the feature file.
        /// Path.ChangeExtension replaces the last extension, so "cfg\a.xml" becomes
        /// "cfg\a.DALISettings.xml".
        /// </summary>
        private void SaveDaliSettings()
        {
            DaliSettings daliSettings = this._daliSettingsController.GetDaliSettings();
            // It runs after SaveFunction even when that call caught a write error for the feature
            // file.
            XMLHandler.SaveObjectToXml(Path.ChangeExtension(_savePath, "DALISettings.xml"), daliSettings, daliSettings.GetType());
        }

        /// <summary>
        /// Builds the tab content for the device now selected. It fills or reuses the cached
        /// feature info, sets shared exchange tags, then shows either the feature pages with a
        /// summary or a no-features message. _isInitializing is true for the whole run, which keeps
        /// every Can* method false.
        /// </summary>
        protected override void InitDeviceFeatures(List<IFeatureInfo> features)
        {
            Utility.Threading.ExecuteAction(ClearWindow, this);
            _isInitializing = true;

            // ExchangeTags is static on FeatureViewModel and shared by every view model. It is
            // cleared here so tags set for the previous device do not reach the new one.
            FeatureGenerics.ViewModel.FeatureViewModel.ExchangeTags.Clear();
            DeviceFeatureInfo info = InitInfoPerDevice(FeatureViewModel.SelectedDevice, features);

            if (features.Any())
            {
                // The Driver Temperature Limit Lock page is found by its long name. Both its
                // feature id and its Enabled key are then registered as true if absent, checked
                // one by one so neither add throws on a duplicate key.
                if (info.Features.SingleOrDefault(x => x.LongName == "Driver Temperature Limit Lock") != null)
                {
                    if (!FeatureGenerics.ViewModel.FeatureViewModel.ExchangeTags.ContainsKey(FeatureSet.DtlLock.FeatureId))
                    {
                        FeatureGenerics.ViewModel.FeatureViewModel.ExchangeTags.Add(FeatureSet.DtlLock.FeatureId, true);
                    }

                    if (!FeatureGenerics.ViewModel.FeatureViewModel.ExchangeTags.ContainsKey(FeatureSet.DtlLock.Enabled))
                    {
                        FeatureGenerics.ViewModel.FeatureViewModel.ExchangeTags.Add(FeatureSet.DtlLock.Enabled, true);
                    }
                }

                // Each UI step runs through ExecuteAction in this order: the tab control is made
                // visible, then the summary page is added, then the feature panels are shown.
                Utility.Threading.ExecuteAction(() => zentevikVerticalTabControl.Visible = true, this);
                Utility.Threading.ExecuteAction(() => AddSummaryControl(info), this);
                Utility.Threading.ExecuteAction(() => ShowFeaturePanels(info.Features), this);
            }
            else
            {
                Utility.Threading.ExecuteAction(ClearWindow, this);
                Utility.Threading.ExecuteAction(() => zentevikVerticalTabControl.Visible = false, this);
                // A device that supports the write-protection error but has no features has its
                // node marked NotSupported and gets the not-supported text. Any other device gets
                // the no-features text.
                if (FeatureViewModel.SelectedDevice != null && FeatureViewModel.SelectedDevice.DeviceProperties.SupportsWriteProtectionError)
                {
                    FeatureViewModel.SelectedDevice.Node.SupportStatus = NetworkLayout.SupportStatus.NotSupported;
                    Utility.Threading.ExecuteAction(() => lblMessage.Text = Strings.NotSupportedDevice, this);
                }
                else
                {
                    Utility.Threading.ExecuteAction(() => lblMessage.Text = Strings.NoFeatures, this);
                }
            }
            // The initialized event is raised only while IsInitializing reports true; the flag is
            // then cleared in either case.
            if (IsInitializing)
            {
                InvokeInitializedEvent();
            }

            _isInitializing = false;
        }

        /// <summary>
        /// Returns the cached feature info for a device under the current communication type,
        /// creating the features when the cache is empty or lacks them. Disposed pages are
        /// recreated and the summary panel is rebuilt on every call. The result is stored back into
        /// the cache, replacing any earlier entry.
        /// </summary>
        protected override DeviceFeatureInfo InitInfoPerDevice(IDevice device, List<IFeatureInfo> features)
        {
            DeviceFeatureInfo info = new DeviceFeatureInfo();

            // A cached entry is reused only when it holds at least one feature; otherwise the
            // fresh DeviceFeatureInfo is used.
            if (InfoPerDevice[_commManager.CurrentCommType].ContainsKey(device) && InfoPerDevice[_commManager.CurrentCommType][device].Features.Any())
            {
                info = InfoPerDevice[_commManager.CurrentCommType][device];
            }

            // A fresh DeviceFeatureInfo may have Features null, so both null and empty cases lead
            // to building the features. That runs through ExecuteAction on this form.
            if(info.Features is null || !info.Features.Any())
            {
                Utility.Threading.ExecuteAction(() => info.Features = InitializeFeatures(device, features, _cloudDbHandler), this);
            }

            // Registers the DtlLock tag when the incoming list holds a DtlLock feature.
            // SingleOrDefault throws if the list holds two such features.
            if (features.SingleOrDefault(x => x.Feature.FeatureId == FeatureSet.DtlLock.FeatureId) is object && !FeatureGenerics.ViewModel.FeatureViewModel.ExchangeTags.ContainsKey(FeatureSet.DtlLock.FeatureId))
            {
                FeatureGenerics.ViewModel.FeatureViewModel.ExchangeTags.Add(FeatureSet.DtlLock.FeatureId, true);
            }

            foreach (MultiOneFeatureInfo feature in info.Features)
            {
                // Reused infos can hold pages disposed when the window was cleared, so each
                // disposed page is recreated before the panels are shown again.
                if (feature.FeaturePage.IsDisposed)
                {
                    feature.CreateFeaturePage();
                }
            }

            // A new summary panel is created and filled every time, so the summary reflects the
            // current view model values rather than a cached snapshot.
            Utility.Threading.ExecuteAction(() => info.Control = LoadSummaryPanel(), this);
            Utility.Threading.ExecuteAction(() => InitializeSummaryPanel(info.Control, info.Features), this);

            // Adds the entry the first time and overwrites it afterwards; InfoPerDevice must
            // already hold a dictionary for the current communication type.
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

        /// <summary>
        /// The shared gate used by all Can* methods: no initialization in progress, a device
        /// selected and Status Idle.
        /// </summary>
        private bool IsNotInitializingAndDeviceSelectedAndIdle()
        {
            return _isInitializing == false
                && FeatureViewModel.DeviceSelected
                && Status == ReadWriteStatus.Idle;
        }

        /// <summary>
        /// Fills the summary panel from the features' view models in two passes. The first pass
        /// adds one summary per known feature page and keeps the two interface selection summaries.
        /// The second pass nests dimming features under those summaries when present. The control
        /// passed in must be a SummaryPanel or the cast throws.
        /// </summary>
        private void InitializeSummaryPanel(Control control, LinkedList<MultiOneFeatureInfo> features)
        {
            var summaryPanel = (SummaryPanel)control;

            DisabledFeaturesSummary disabledFeaturesSummary = new DisabledFeaturesSummary();
            InterfaceSelectionSummary interfaceSelection = null;
            ControlsInterfaceSelectionSummary controlsInterfaceSelection = null;

            try
            {
                // Every feature info under every master handler is visited. Only view models with
                // HasEnabled are handed to the disabled-features summary.
                foreach (FeatureViewModel viewModel in features.SelectMany(multiOneFeatureInfo => multiOneFeatureInfo.MasterFeatureHandler.FeatureInfos,
                    (multiOneFeatureInfo, featureInfo) => new { multiOneFeatureInfo, featureInfo })
                    .Where(a => a.featureInfo.ViewModel.HasEnabled).Select(a => a.featureInfo.ViewModel))
                {
                    disabledFeaturesSummary.Add(viewModel);
                }
            }
            catch (Exception)
            {
                // The summary is disposed before rethrowing because it is not yet owned by the
                // panel.
                disabledFeaturesSummary.Dispose();

                throw;
            }

            #region Interface Selection


            try
            {
                // Each page id is compared with every known feature id. A page matching none adds
                // nothing, and the view model is cast to the type that page id expects.
                foreach (var item in features)
                {
                    if (item.FeaturePage.UniqueId == FeatureSet.ActiveCooling.FeatureId)
                    {
                        ActiveCoolingSummary activeCoolingSummary = new ActiveCoolingSummary((FeatureActiveCooling.ActiveCoolingViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.ActiveCooling.FeatureId, activeCoolingSummary);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.Alo.FeatureId)
                    {
                        var aloMinInfo = item.MasterFeatureHandler.GetFeatureInfo(FeatureSet.AloMin.FeatureId);
                        // When the master handler also has an AloMin info, its view model is
                        // passed as a second argument, giving the Alo summary an extra source.
                        AloSummary summary = aloMinInfo == null ?
                            new AloSummary((FeatureAlo.AloViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel) :
                            new AloSummary((FeatureAlo.AloViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel, (AloMinViewModel)aloMinInfo.ViewModel);

                        summaryPanel.AddSummaryItem(FeatureSet.Alo.FeatureId, summary);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.Aoc.FeatureId)
                    {
                        AocSummary aoc = new AocSummary((FeatureAoc.AocViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.Aoc.FeatureId, aoc);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.AocMultiChannel.FeatureId)
                    {
                        AocMultiChannelSummary aocMulti = new AocMultiChannelSummary((FeatureAocMultiChannel.AocMultiChannelViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.AocMultiChannel.FeatureId, aocMulti);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.AocDualChannel.FeatureId)
                    {
                        AocDualChannelSummary aocDual = new AocDualChannelSummary((FeatureAocDualChannel.AocDualChannelViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.AocDualChannel.FeatureId, aocDual);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.AuxPowerSupply.FeatureId)
                    {
                        AuxPowerSupplySummary auxPwrSply = new AuxPowerSupplySummary((FeatureAuxPowerSupply.AuxPowerSupplyViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.AuxPowerSupply.FeatureId, auxPwrSply);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.BurnIn.FeatureId)
                    {
                        BurnInSummary burnin = new BurnInSummary((FeatureBurnIn.BurnInViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.BurnIn.FeatureId, burnin);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.CctMultiChannel.FeatureId)
                    {
                        CctMultiChannelSummary cctMulti = new CctMultiChannelSummary((FeatureCctMultiChannel.CctMultiChannelViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.CctMultiChannel.FeatureId, cctMulti);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.Clo.FeatureId)
                    {
                        CloLedSummary clo = new CloLedSummary((FeatureClo.CLOViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.Clo.FeatureId, clo);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.CloHid.FeatureId)
                    {
                        CloHidSummary cloHid = new CloHidSummary((FeatureClo.CloHidViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.CloHid.FeatureId, cloHid);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.CloLite.FeatureId)
                    {
                        CloLiteSummary cloLite = new CloLiteSummary((FeatureClo.CloLiteViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.CloLite.FeatureId, cloLite);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.CloMultiChannel.FeatureId)
                    {
                        CloMultiChannelSummary cloMulti = new CloMultiChannelSummary((FeatureCloMultiChannel.CloMultiChannelViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.CloMultiChannel.FeatureId, cloMulti);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.CloDualChannel.FeatureId)
                    {
                        CloDualChannelSummary cloDual = new CloDualChannelSummary((FeatureCloDualChannel.CloDualChannelViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.CloDualChannel.FeatureId, cloDual);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.CodedLight.FeatureId)
                    {
                        CodedLightSummary codedLight = new CodedLightSummary((FeatureCodedLight.CodedLightViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.CodedLight.FeatureId, codedLight);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.CodedLightInjector.FeatureId)
                    {
                        CodedLightInjectorSummary codedLightInj = new CodedLightInjectorSummary((FeatureCodedLightInjector.CodedLightInjectorViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.CodedLightInjector.FeatureId, codedLightInj);
                    }

                    // Kept in a local so the second loop can nest dimming summaries under it once
                    // all pages have been seen.
                    if (item.FeaturePage.UniqueId == FeatureSet.ControlsInterfaceSelection.FeatureId)
                    {
                        controlsInterfaceSelection = new ControlsInterfaceSelectionSummary((FeatureControlsInterfaceSelection.ControlsInterfaceSelectionViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.ControlsInterfaceSelection.FeatureId, controlsInterfaceSelection);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.CorridorMode.FeatureId)
                    {
                        CorridorSummary corridor = new CorridorSummary((FeatureCorridor.CorridorViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.CorridorMode.FeatureId, corridor);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.CodedMainsReceiver.FeatureId)
                    {
                        CodedMainsReceiverSummary codedmains = new CodedMainsReceiverSummary((FeatureCodedMainsReceiver.CodedMainsReceiverViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.CodedMainsReceiver.FeatureId, codedmains);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.Dali102.FeatureId)
                    {
                        Dali102Summary dali = new Dali102Summary((FeatureDali102.Dali102ViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.Dali102.FeatureId, dali);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.Dali202.FeatureId)
                    {
                        Dali202Summary dali202 = new Dali202Summary((FeatureDali202.Dali202ViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.Dali202.FeatureId, dali202);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.Dali207.FeatureId)
                    {
                        Dali207Summary dali207 = new Dali207Summary((FeatureDali207.Dali207ViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.Dali207.FeatureId, dali207);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.Dali207DC.FeatureId)
                    {
                        Dali207DCSummary dali207DC = new Dali207DCSummary((FeatureDali207DC.Dali207DCViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.Dali207DC.FeatureId, dali207DC);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.Dali102DC.FeatureId)
                    {
                        Dali102DCSummary dali102DC = new Dali102DCSummary((FeatureDali102DC.Dali102DCViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.Dali102DC.FeatureId, dali102DC);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.DaliPowerSupply.FeatureId)
                    {
                        DaliPowerSupplySummary daliPowerSupply = new DaliPowerSupplySummary((FeatureDaliPowerSupply.DaliPowerSupplyViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.DaliPowerSupply.FeatureId, daliPowerSupply);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.DeviceInfo.FeatureId)
                    {
                        DeviceInfoSummary deviceInfo = new DeviceInfoSummary((FeatureDeviceInfo.DeviceInfoViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.DeviceInfo.FeatureId, deviceInfo);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.DiiADiagnosticsLuminaireMaintenance.FeatureId)
                    {
                        DiiADiagnosticsLuminaireMaintenanceSummary diiA = new DiiADiagnosticsLuminaireMaintenanceSummary((FeatureDiagnostics.DiiA.DiiADiagnosticsLuminaireMaintenanceViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.DiiADiagnosticsLuminaireMaintenance.FeatureId, diiA);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.DloDls.FeatureId)
                    {
                        DloDlsSummary dloDls = new DloDlsSummary((FeatureDloDls.DloDlsViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.DloDls.FeatureId, dloDls);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.DriverAddressing.FeatureId)
                    {
                        DriverAddressingSummary da = new DriverAddressingSummary((FeatureDriverAddressing.DriverAddressingViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.DriverAddressing.FeatureId, da);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.DriverTemperatureProtection.FeatureId)
                    {
                        DriverTemperatureProtectionSummary driverTemperatureProtection = new DriverTemperatureProtectionSummary(
                            (FeatureDriverTemperatureProtection.DriverTemperatureProtectionViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.DriverTemperatureProtection.FeatureId, driverTemperatureProtection);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.DtlLock.FeatureId)
                    {
                        DTLLockSummary dtlLock = new DTLLockSummary((FeatureDtlLock.DtlLockViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.DtlLock.FeatureId, dtlLock);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.Emergency.FeatureId)
                    {
                        EmergencySummary emergency = new EmergencySummary((FeatureEmergency.EmergencyViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.Emergency.FeatureId, emergency);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.Eol.FeatureId)
                    {
                        EolSummary eol = new EolSummary((FeatureEol.EOLViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.Eol.FeatureId, eol);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.Fcc.FeatureId)
                    {
                        FccSummary fcc = new FccSummary((FeatureFcc.FccViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.Fcc.FeatureId, fcc);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.FieldTaskTuning.FeatureId)
                    {
                        FieldTaskTuningSummary fta = new FieldTaskTuningSummary((FeatureFieldTaskTuning.FieldTaskTuningViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.FieldTaskTuning.FeatureId, fta);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.FttOsdh.FeatureId)
                    {
                        // This page holds a master view model with child view models. The
                        // OccupancyDaylight and FieldTaskTuning children are found by feature id,
                        // and `as` yields null if a child is absent or of another type.
                        OccupancyDaylightViewModel osdh = ((MasterViewModel)item.MasterFeatureHandler.GetFeatureInfo(FeatureSet.FttOsdh.FeatureId).ViewModel).ViewModels.Find((d) => d.FeatureId == FeatureSet.OccupancyDaylight.FeatureId) as OccupancyDaylightViewModel;
                        FeatureFieldTaskTuning.FieldTaskTuningViewModel fta = ((MasterViewModel)item.MasterFeatureHandler.GetFeatureInfo(FeatureSet.FttOsdh.FeatureId).ViewModel).ViewModels.Find((d) => d.FeatureId == FeatureSet.FieldTaskTuning.FeatureId) as FeatureFieldTaskTuning.FieldTaskTuningViewModel;

                        FieldTaskTunningOccupancyDaylightSummary summary = new FieldTaskTunningOccupancyDaylightSummary(osdh, fta);
                        summaryPanel.AddSummaryItem(FeatureSet.FttOsdh.FeatureId, summary);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.GenericLampSelection.FeatureId)
                    {
                        LampSelectionSummary lampSelection = new LampSelectionSummary((FeatureLampSelection.LampSelectionViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.GenericLampSelection.FeatureId, lampSelection);
                    }

                    // Kept like the controls interface summary above; the second loop nests
                    // summaries under it by feature id rather than by long name.
                    if (item.FeaturePage.UniqueId == FeatureSet.InterfaceSelection.FeatureId)
                    {
                        interfaceSelection = new InterfaceSelectionSummary((FeatureInterfaceSelection.InterfaceSelectionViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.InterfaceSelection.FeatureId, interfaceSelection);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.LampSelection.FeatureId)
                    {
                        LampSelectionSummary lampSelection = new LampSelectionSummary((FeatureLampSelection.LampSelectionViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.LampSelection.FeatureId, lampSelection);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.Lcu2070.FeatureId)
                    {
                        Lcu2070Summary lcu2070 = new Lcu2070Summary((FeatureLcu2070.Lcu2070ViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.Lcu2070.FeatureId, lcu2070);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.Lcu2071.FeatureId)
                    {
                        Lcu2071Summary lcu2071 = new Lcu2071Summary((FeatureLcu2071.Lcu2071ViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.Lcu2071.FeatureId, lcu2071);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.Lpt.FeatureId)
                    {
                        LptSummary lpt = new LptSummary((FeatureLpt.LptViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.Lpt.FeatureId, lpt);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.Zenmetix.FeatureId)
                    {
                        ZenmetixSummary zenmetix = new ZenmetixSummary((FeatureZenmetix.ZenmetixViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.Zenmetix.FeatureId, zenmetix);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.LumiStep.FeatureId)
                    {
                        LumiStepSummary lumiStep = new LumiStepSummary((FeatureLumiStep.LumiStepViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.LumiStep.FeatureId, lumiStep);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.MinDimLevel.FeatureId)
                    {
                        MinDimLevelSummary minDim = new MinDimLevelSummary((FeatureMinDimLevel.MinDimLevelViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.MinDimLevel.FeatureId, minDim);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.MtpIndoor.FeatureId)
                    {
                        MtpIndoorSummary mtpI = new MtpIndoorSummary((FeatureMtpIndoor.MTPIndoorViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.MtpIndoor.FeatureId, mtpI);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.MotorControl.FeatureId)
                    {
                        MotorControlSummary motorControl = new MotorControlSummary((FeatureMotorControl.MotorControlViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.MotorControl.FeatureId, motorControl);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.MtpLite.FeatureId)
                    {
                        MtpLiteSummary mtpLite = new MtpLiteSummary((MTPLiteViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.MtpLite.FeatureId, mtpLite);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.MtpOutdoor.FeatureId)
                    {
                        MtpOutdoorSummary mtpOutdoor = new MtpOutdoorSummary((MTPOutdoorViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.MtpOutdoor.FeatureId, mtpOutdoor);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.MultiConfigMode.FeatureId)
                    {
                        MultiConfigModeSummary multiConfigModeSummary = new MultiConfigModeSummary((FeatureMultiConfigMode.MultiConfigModeViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.MultiConfigMode.FeatureId, multiConfigModeSummary);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.NtcOnLedSet.FeatureId)
                    {
                        NtcOnLedSetSummary ntcOnLedSetSummary = new NtcOnLedSetSummary((NtcOnLedSetViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.NtcOnLedSet.FeatureId, ntcOnLedSetSummary);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.OccupancyDaylight.FeatureId)
                    {
                        OccupancyDaylightSummary osdh = new OccupancyDaylightSummary((FeatureOccupancyDaylight.OccupancyDaylightViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.OccupancyDaylight.FeatureId, osdh);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.OemTraceability.FeatureId)
                    {
                        OemTraceabilitySummary oemTraceability = new OemTraceabilitySummary((FeatureOemTraceability.OemTraceabilityViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.OemTraceability.FeatureId, oemTraceability);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.OsGlb.FeatureId)
                    {
                        OsGlbSummary osGlb = new OsGlbSummary((FeatureOsGlb.OsGlbViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.OsGlb.FeatureId, osGlb);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.Owp.FeatureId)
                    {
                        OwpSummary owp = new OwpSummary((FeatureOwp.OwpViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.Owp.FeatureId, owp);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.QuickLampStart.FeatureId)
                    {
                        QuickLampSummary quickLamp = new QuickLampSummary((FeatureQuickLampStart.QuickLampStartViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.QuickLampStart.FeatureId, quickLamp);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.SelfContainedEmergency.FeatureId)
                    {
                        SelfContainedEmergencySummary emergency = new SelfContainedEmergencySummary((FeatureSelfContainedEmergency.SelfContainedEmergencyViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.SelfContainedEmergency.FeatureId, emergency);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.SrBridgeLoadSpecification.FeatureId)
                    {
                        SrBridgeLoadSpecificationSummary bridgeLoad = new SrBridgeLoadSpecificationSummary((FeatureSrBridgeLoadSpecification.SrBridgeLoadSpecificationViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.SrBridgeLoadSpecification.FeatureId, bridgeLoad);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.SrBridgeRelaySwitchedOutput.FeatureId)
                    {
                        SrBridgeRelaySwitchedOutputSummary bridRly = new SrBridgeRelaySwitchedOutputSummary((FeatureSrBridgeRelaySwitchedOutput.SrBridgeRelaySwitchedOutputViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.SrBridgeRelaySwitchedOutput.FeatureId, bridRly);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.SrBridgeZtvOutput.FeatureId)
                    {
                        SrBridgeZtvOutputSummary bridZtvOutput = new SrBridgeZtvOutputSummary((FeatureSrBridgeZtvOutput.SrBridgeZtvOutputViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.SrBridgeZtvOutput.FeatureId, bridZtvOutput);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.SrPowerSupply.FeatureId)
                    {
                        SrPowerSupplySummary srPowerSupply = new SrPowerSupplySummary((FeatureSrPowerSupply.SrPowerSupplyViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.SrPowerSupply.FeatureId, srPowerSupply);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.StartUpFadeTime.FeatureId)
                    {
                        StartFadeTimeSummary startFadeTime = new StartFadeTimeSummary((FeatureStartFadeUpTime.AdjustableStartupTimeViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.StartUpFadeTime.FeatureId, startFadeTime);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.StepDimming.FeatureId)
                    {
                        StepDimmingSummary stepDim = new StepDimmingSummary((FeatureStepDimming.StepDimmingViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.StepDimming.FeatureId, stepDim);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.TouchAndDim.FeatureId)
                    {
                        TouchAndDimSummary touchAndDim = new TouchAndDimSummary((FeatureTouchAndDim.TouchAndDimViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.TouchAndDim.FeatureId, touchAndDim);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.TunableWhite.FeatureId)
                    {
                        // Version 1 uses the DALI 209 summary; any other version uses the summary
                        // without DALI 209 and its matching view model type.
                        if (item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel.FeatureVersion == 1)
                        {
                            TunableWhiteSummary tunableWhite = new TunableWhiteSummary((FeatureTunableWhite.TunableWhiteViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                            summaryPanel.AddSummaryItem(FeatureSet.TunableWhite.FeatureId, tunableWhite);
                        }
                        else
                        {
                            TunableWhiteSummaryWithoutDALI209 tunableWhiteWithoutDALI209 = new TunableWhiteSummaryWithoutDALI209((FeatureTunableWhite.TunableWhiteWithoutDALI209ViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                            summaryPanel.AddSummaryItem(FeatureSet.TunableWhite.FeatureId, tunableWhiteWithoutDALI209);
                        }
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.TxPower.FeatureId)
                    {
                        TxPowerSummary txPower = new TxPowerSummary((FeatureTxPower.TxPowerViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.TxPower.FeatureId, txPower);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.WorkingHours.FeatureId)
                    {
                        WorkingHoursSummary workingHours = new WorkingHoursSummary((FeatureWorkingHours.WorkingHoursViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        summaryPanel.AddSummaryItem(FeatureSet.WorkingHours.FeatureId, workingHours);
                    }
                }

                // Runs after the first loop so both interface selection summaries already exist,
                // whatever order the pages come in.
                foreach (MultiOneFeatureInfo item in features)
                {
                    if (item.FeaturePage.UniqueId == FeatureSet.AmpDim.FeatureId)
                    {
                        AmpDimSummary ampDim = new AmpDimSummary((FeatureAmpDim.AmpDimViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        if (controlsInterfaceSelection != null)
                        {
                            // Nested under the controls interface summary by long name; without
                            // that summary it becomes a top-level item instead.
                            controlsInterfaceSelection.AddInterfaceSummary(FeatureSet.AmpDim.LongName, ampDim);
                        }
                        else
                        {
                            summaryPanel.AddSummaryItem(FeatureSet.AmpDim.FeatureId, ampDim);
                        }
                    }

                    // The LED variant is added only under an interface selection summary. Without
                    // one it does not appear on the panel at all.
                    if (item.FeaturePage.UniqueId == FeatureSet.AmpDimLed.FeatureId && interfaceSelection != null)
                    {
                        AmpDimSummary ampDim = new AmpDimSummary((FeatureAmpDim.AmpDimViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        interfaceSelection.AddInterfaceSummary(FeatureSet.AmpDimLed.FeatureId, ampDim);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.CodedMains.FeatureId)
                    {
                        CodedMainsSummary codedMains = new CodedMainsSummary((FeatureCodedMains.CodedMainsViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);

                        if (controlsInterfaceSelection != null)
                        {
                            controlsInterfaceSelection.AddInterfaceSummary(FeatureSet.CodedMains.LongName, codedMains);
                        }
                        else
                        {
                            summaryPanel.AddSummaryItem(FeatureSet.CodedMains.FeatureId, codedMains);
                        }
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.Dynadim.FeatureId)
                    {
                        // The device property picks the tunable-white variant of the Dynadim
                        // summary. Both variants are placed the same way: nested if a controls
                        // interface summary exists, top-level otherwise.
                        if (_devLayer.SelectedDevice.DeviceProperties.ShowTwBased == DynadimTwBased.Enabled)
                        {
                            DynadimTwSummary dynadimTw = new DynadimTwSummary((FeatureDynadimmer.DynadimmerViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                            if (controlsInterfaceSelection != null)
                            {
                                controlsInterfaceSelection.AddInterfaceSummary(FeatureSet.Dynadim.LongName, dynadimTw);
                            }
                            else
                            {
                                summaryPanel.AddSummaryItem(FeatureSet.Dynadim.FeatureId, dynadimTw);
                            }
                        }
                        else
                        {
                            DynadimSummary dynadim = new DynadimSummary((FeatureDynadimmer.DynadimmerViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                            if (controlsInterfaceSelection != null)
                            {
                                controlsInterfaceSelection.AddInterfaceSummary(FeatureSet.Dynadim.LongName, dynadim);
                            }
                            else
                            {
                                summaryPanel.AddSummaryItem(FeatureSet.Dynadim.FeatureId, dynadim);
                            }
                        }
                    }

                    // Like the LED AmpDim case, this appears only when an interface selection
                    // summary exists.
                    if (item.FeaturePage.UniqueId == FeatureSet.DynadimLed.FeatureId && interfaceSelection != null)
                    {
                        DynadimSummary dynadim = new DynadimSummary((FeatureDynadimmer.DynadimmerViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        interfaceSelection.AddInterfaceSummary(FeatureSet.DynadimLed.FeatureId, dynadim);
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.DynadimmerDualChannel.FeatureId)
                    {
                        DynadimmerDualChannelSummary dynadimm = new DynadimmerDualChannelSummary((FeatureDynadimmerDualChannel.DynadimmerDualChannelViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        if (controlsInterfaceSelection != null)
                        {
                            controlsInterfaceSelection.AddInterfaceSummary(FeatureSet.DynadimmerDualChannel.LongName, dynadimm);
                        }
                        else
                        {
                            summaryPanel.AddSummaryItem(FeatureSet.DynadimmerDualChannel.FeatureId, dynadimm);
                        }
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.LineSwitch.FeatureId)
                    {
                        LineSwitchSummary lineSwitch = new LineSwitchSummary((FeatureLineSwitch.LineSwitchViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        if (controlsInterfaceSelection != null)
                        {
                            controlsInterfaceSelection.AddInterfaceSummary(FeatureSet.LineSwitch.LongName, lineSwitch);
                        }
                        else
                        {
                            summaryPanel.AddSummaryItem(FeatureSet.LineSwitch.FeatureId, lineSwitch);
                        }
                    }

                    if (item.FeaturePage.UniqueId == FeatureSet.MinDimLevelOneToTenVolt.FeatureId)
                    {
                        OneToTenVoltSummary tenvolt = new OneToTenVoltSummary((FeatureMinDimLevel1To10V.MinDimLevel1To10VViewModel)item.MasterFeatureHandler.GetFeatureInfo(item.FeaturePage.UniqueId).ViewModel);
                        // Here InterfaceSelection takes precedence over
                        // ControlsInterfaceSelection, the reverse of no other case since the
                        // others never use both. It falls back to a top-level item.
                        if (interfaceSelection != null)
                        {
                            interfaceSelection.AddInterfaceSummary(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, tenvolt);
                        }
                        else if (controlsInterfaceSelection != null)
                        {
                            controlsInterfaceSelection.AddInterfaceSummary(FeatureSet.MinDimLevelOneToTenVolt.LongName, tenvolt);
                        }
                        else
                        {
                            summaryPanel.AddSummaryItem(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, tenvolt);
                        }
                    }
                }

                // The disabled-features summary is added only when the panel already shows
                // something and at least one collected view model has an enabled setting.
                // Otherwise it is disposed here because nothing owns it.
                if (summaryPanel.HasAnySummaries && disabledFeaturesSummary.HasEnabled)
                {
                    summaryPanel.AddSummaryItem("DisabledFeatures", disabledFeaturesSummary);
                }
                else
                {
                    disabledFeaturesSummary.Dispose();
                }

                // Layout is created once, after every summary has been added or nested.
                summaryPanel.CreateLayout();
            }
            catch
            {
                // Covers failures in either pass. If the disabled summary was already added just
                // above, it is disposed here as well.
                disabledFeaturesSummary.Dispose();

                throw;
            }
            #endregion

        }

        /// <summary>
        /// Adds up to two pages. A Summary page without a control is added when the panel has
        /// summaries; its control is attached only when the page is activated. An error page is
        /// added with a label pointing to the log location when the panel recorded an error.
        /// </summary>
        private void AddSummaryControl(DeviceFeatureInfo info)
        {
            var summaryPanel = (SummaryPanel)info.Control;
            if (summaryPanel != null && summaryPanel.HasAnySummaries)
            {
                // The UniqueId "Summary" is what DeviceFeaturesOnActivePageChanged tests to know
                // it must build the summary control.
                ZentevikVerticalTabControl.Page summaryPage = new ZentevikVerticalTabControl.Page()
                {
                    LongName = "Summary",
                    ShortName = "Summary",
                    UniqueId = "Summary"
                };
                zentevikVerticalTabControl.Pages.Add(summaryPage);
            }

            if (summaryPanel != null && summaryPanel.ErrorOccured)
            {
                // This page sets no UniqueId, so activating it takes the non-summary branch of the
                // page handler and keeps the label set here.
                ZentevikVerticalTabControl.Page errorPage = new ZentevikVerticalTabControl.Page()
                {
                    LongName = "Summary",
                    ShortName = "Summary",
                    Control = new ZentevikLabel()
                    {
                        Text = string.Format(Strings.SummaryErrorOccured, _errorLog.GetLogLocation()),
                        Dock = DockStyle.Fill,
                        TextAlign = ContentAlignment.MiddleCenter
                    }
                };
                zentevikVerticalTabControl.Pages.Add(errorPage);
            }
        }

        [STAThread]
        private SummaryPanel LoadSummaryPanel()
        {
            // Only creates an empty panel. Callers run it through ExecuteAction and then fill it
            // with InitializeSummaryPanel.
            return new SummaryPanel();
        }

        /// <summary>
        /// Runs whenever the active tab changes. It looks up the selected device's cached info,
        /// which must exist for the current communication type.
        /// </summary>
        private void DeviceFeaturesOnActivePageChanged(object sender, EventArgs e)
        {
            DeviceFeatureInfo info = InfoPerDevice[_commManager.CurrentCommType][_devLayer.SelectedDevice];
            // Summary panel
            if (zentevikVerticalTabControl.ActivePage.UniqueId == "Summary")
            {
                // The summary control is rebuilt on every activation, so values changed on other
                // pages appear the next time the summary is opened.
                Utility.Threading.ExecuteAction(() => info.Control = LoadSummaryPanel(), this);
                Utility.Threading.ExecuteAction(() => InitializeSummaryPanel(info.Control, info.Features), this);
                // The fresh panel replaces whatever control the page held before.
                zentevikVerticalTabControl.ActivePage.Control = info.Control;
            }
            else // All other pages
            {
                // A feature view is created only when its page is activated, using the current
                // privileges. Pages with no matching feature page, such as the error tab, get no
                // view.
                info.Features.FirstOrDefault(x => x.FeaturePage.UniqueId == zentevikVerticalTabControl.ActivePage.UniqueId)?.CreateFeatureView(_privilegesController.Privileges);
                // Called for every non-summary page after the view is created; the clearing is
                // done through ExecuteAction.
                Utility.Threading.ExecuteAction(() => ClearControl(info), this);
            }
        }

        /// <summary>
        /// Returns the first feature info whose master view model has a child matching the file
        /// entry's FeatureId and FeatureIdExtension. If none matches, it returns the fallback
        /// passed in, so a master match always wins over a direct match.
        /// </summary>
        private IFeatureInfo FindFeatureInfoWithMasterViewModel(LinkedList<IFeatureInfo> selectedDeviceFeatureInfos, FeatureData fileFeature, IFeatureInfo feature)
        {
            foreach (var item in selectedDeviceFeatureInfos)
            {
                // Only master view models are searched; plain feature infos are covered by the
                // caller's direct lookup.
                if (item.ViewModel is MasterViewModel)
                {
                    foreach (FeatureViewModel model in ((MasterViewModel)item.ViewModel).ViewModels)
                    {
                        if (model.FeatureId == fileFeature.FeatureId
                            && model.FeatureIdExtension == fileFeature.FeatureIdExtension)
                        {
                            return item;
                        }
                    }
                }
            }
            return feature;
        }

        /// <summary>
        /// Shown through ExecuteAction when converting a file's feature data throws
        /// InvalidOperationException.
        /// </summary>
        private void UnsupportedVersion()
        {
            _ = ZentevikMessageBox.Show(this, "The file version is not supported.\nPlease update to a newer version of MultiOne in order to open the file.", "Unsupported version");
        }

        /// <summary>
        /// Shown through ExecuteAction when applying file data throws InvalidCastException, after
        /// which Open stops loading.
        /// </summary>
        private void InvalidData()
        {
            _ = ZentevikMessageBox.Show(this, "The loaded file is invalid", "Error");
        }
        #endregion
    }
}
