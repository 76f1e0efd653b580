/*
 * Turns the feature list of a loaded settings file into feature handlers for every physical
 * device, loads the file's values into them and checks that the write device can take them.
 * RunActivity checks and upgrades the save data, finds file features the workflow factory cannot
 * set up for the read device, applies an interface rule, builds master handlers per device and
 * loads each file feature into its matching feature info. Inputs and results share the activity
 * content object: file data, read and write devices and the device layer go in; converted
 * settings, unknown, unmapped and per-device features, exit code and step message come out. Apart
 * from the two null checks, which throw, every failure path goes through HandleDone, and success
 * ends with SuccessPurpose.
 */
using ActivitiesInterface;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.FileHandler;
using FeatureGenerics.ViewModel;
using FeaturesHandler.FeatureFactories;
using FeaturesHandler.MasterFeatureHandler;
using FeaturesHandler.ViewModel;
using Languages;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility;

namespace FeaturesHandler.Activity
{
    /// <summary>
    /// Whether the base was built to wait for user input decides, in HandleDone, whether a failure
    /// blocks for the user or ends at once.
    /// </summary>
    public class ConvertFeatureDataActivity : ActivitiesInterface.Activity
    {
        /// <summary>
        /// Shared content object: read for the file data, the read and write devices and the device
        /// layer, and written with every result that later steps or the user interface read.
        /// </summary>
        private readonly IConvertFeatureDataActivityContent _activityContent;

        /// <summary>
        /// waitForUserInput is only passed to the base; HandleDone reads it back through
        /// WaitForUserInput.
        /// </summary>
        public ConvertFeatureDataActivity(IConvertFeatureDataActivityContent activityContent, bool waitForUserInput)
            : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name
        {
            get { return Strings.LocalizedMessage02; }
        }

        /// <summary>
        /// The step is stored as the enum member's name text, the same form HandleDone uses for
        /// StepAndGuiMessage.
        /// </summary>
        protected override void ResetActivity()
        {
            _activityContent.SetCurrentStep(Enum.GetName(typeof(ConvertFeatureDataActivityStep), ConvertFeatureDataActivityStep.Initial));
        }

        protected override void RunActivity()
        {
            // Both checks run before SaveData is built from the file data, so a missing file or
            // feature list throws instead of ending through HandleDone.
            if (_activityContent.FeatureConfigFileData == null)
            {
                throw new NullReferenceException();
            }
            if (_activityContent.FeatureConfigFileData.Features == null)
            {
                throw new NullReferenceException();
            }

            // A file with an empty feature list ends with NoFeaturesInFile at the
            // ConvertExchangeFeatures step and does nothing more.
            SaveData saveDataConvert = new SaveData(_activityContent.FeatureConfigFileData);
            if (!saveDataConvert.Features.Any())
            {
                //007 On some settings files there will be no features. This is OK, but you cannot proceed with the transfer.
                InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_ConvertFeatureDataActivity_NoFeatures), LoggableEventArgs.Levels.Error);
                HandleDone(ActivitiesInterface.ExitCode.NoFeaturesInFile, Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_ConvertFeatureDataActivity_NoFeatures), ConvertFeatureDataActivityStep.ConvertExchangeFeatures);
            }
            else
            {
                // An unsupported save data version goes to the else branch at the end, which logs
                // the interfaces failure text but gives the user the conversion failure text.
                if (SaveDataMigrator.IsVersionSupported(saveDataConvert))
                {
                    /** Check if we need to validate locked interfaces in read device and do it if so. **/
                    bool valdiateLockedInterfaces = _activityContent.ReadDevice.Features.Any(f => f.FeatureId == FeatureSet.InterfaceSelection.FeatureId);

                    //019 Validate interface settings
                    List<string> listInterfaceErrors = new List<string>();
                    // Locked interfaces are validated only when the read device has the
                    // InterfaceSelection feature; problems found are added to listInterfaceErrors
                    // rather than thrown.
                    SaveDataMigrator.UpgradeSaveData(saveDataConvert, valdiateLockedInterfaces, _activityContent.ReadDevice, listInterfaceErrors);

                    // Interface errors are only logged at verbose level, each separated by a blank
                    // line; they do not end the activity.
                    if (listInterfaceErrors.Any())
                    {
                        //Strange, this log string has 2 line breaks before it is added.
                        InvokeLoggableEvent(string.Join(Environment.NewLine + Environment.NewLine, listInterfaceErrors.ToArray()), LoggableEventArgs.Levels.Verbose);
                    }
                    /** End: Check if we need to validate locked interfaces in read device and do it if so. **/

                    List<IFeatureSettings> featureSettingsFromFile = saveDataConvert.Features.Select(feature => new FeatureSettings(feature.FeatureId, feature.FeatureVersion, feature.FeatureIdExtension)).Cast<IFeatureSettings>().ToList();
                    // Only each file feature's id, version and extension are kept here, not its
                    // values; those are loaded later from saveDataConvert.
                    _activityContent.ConvertedFeatureConfigFileData = featureSettingsFromFile;

                    // New settings objects are built for the unknown-feature check so that
                    // InitializeFeatures and AdjustFeatureSettings work on this list and not on
                    // featureSettingsFromFile.
                    List<IFeatureSettings> notSupportedInDeviceSettings = featureSettingsFromFile.Select(feature => new FeatureSettings(feature)).Cast<IFeatureSettings>().ToList();
                    IFeatureFactory featureFactoryWorkflow = FeatureFactoryFactory.GetWorkflowFeatureFactory();
                    List<IFeatureInfo> listFileFull = featureFactoryWorkflow.InitializeFeatures(notSupportedInDeviceSettings, _activityContent.ReadDevice);
                    FeatureWriteWorkflow.AdjustFeatureSettings(notSupportedInDeviceSettings);
                    // A setting is unknown when no initialized feature info has the same id and
                    // extension; version is not compared. Example: the file holds a feature with
                    // extension 2 but the factory only returned one with extension 1, so the
                    // extension 2 entry is unknown.
                    _activityContent.UnknownFeatures = notSupportedInDeviceSettings.Where(f => !listFileFull.Any(fi => fi.FeatureSettings.FeatureId == f.FeatureId && fi.FeatureSettings.FeatureIdExtension == f.FeatureIdExtension)).ToList();

                    //Can be placed after UnknownFeatures are found
                    /** Validate mandatory interfaces. **/
                    if (!_activityContent.ReadDevice.Features.Any(f => f.FeatureId == FeatureSet.ControlsInterfaceSelection.FeatureId && f.FeatureVersion == 4))
                    {
                        // Reached only when the read device lacks ControlsInterfaceSelection
                        // version 4; then a file feature of any of the six listed kinds that
                        // carries the supported-feature-setting key ends the activity as invalid
                        // feature data.
                        foreach (FeatureData item in saveDataConvert.Features)
                        {
                            if (item.ItemKeys.Contains(FeatureGenerics.ResourceStrings.Strings.Key_SupportedFeatureSetting) && ((item.FeatureId == FeatureSet.Dynadim.FeatureId) || (item.FeatureId == FeatureSet.DynadimmerDualChannel.FeatureId) || (item.FeatureId == FeatureSet.LumiStep.FeatureId) || (item.FeatureId == FeatureSet.AmpDim.FeatureId) || (item.FeatureId == FeatureSet.LineSwitch.FeatureId) || (item.FeatureId == FeatureSet.MinDimLevelOneToTenVolt.FeatureId)))
                            {
                                InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_ConvertFeatureDataActivity_InterfacesFailure), LoggableEventArgs.Levels.Error);
                                HandleDone(ActivitiesInterface.ExitCode.InvalidFeatureData, Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_ConvertFeatureDataActivity_InterfacesFailure), ConvertFeatureDataActivityStep.ConvertExchangeFeatures);
                                // HandleDone does not stop RunActivity, so the return is needed to
                                // keep the remaining steps from running after done was invoked.
                                return;
                            }
                        }
                    }
                    /** End: Validate mandatory interfaces. **/

                    if (!_activityContent.UnknownFeatures.Any())
                    {
                        // Each physical device from the device layer maps to its own linked list
                        // of master handlers.
                        Dictionary<IDevice, LinkedList<IMasterFeatureHandler>> deviceFeatures = new Dictionary<IDevice, LinkedList<IMasterFeatureHandler>>();
                        foreach (IDevice physDevice in _activityContent.DevLayer.GetPhysicalDevices())
                        {
                            // Each device gets freshly built settings objects, so handlers of
                            // different devices do not share them; the handlers are built against
                            // the read device, not the physical one.
                            List<IFeatureSettings> supportedDeviceSettings = featureSettingsFromFile.Select(feature => new FeatureSettings(feature)).Cast<IFeatureSettings>().ToList();
                            LinkedList<IMasterFeatureHandler> supportedFeatures = FeatureWriteWorkflow.BuildMasterHandlers(supportedDeviceSettings, _activityContent.ReadDevice);
                            deviceFeatures.Add(physDevice, supportedFeatures);
                        }

                        // Tags set here come from the read device's features and are later used by
                        // feature view models.
                        if (_activityContent.ReadDevice.Features.Any())
                        {
                            //Set values derived from read device in features settings
                            foreach (IFeatureSettings feature in _activityContent.ReadDevice.Features.Where(f => f.FeatureId.Equals(FeatureSet.DtlClock.FeatureId, StringComparison.Ordinal)).Where(feature => !FeatureViewModel.ExchangeTags.ContainsKey(FeatureSet.DtlLock.FeatureId)))
                            {
                                // The ContainsKey filter is evaluated lazily for each element, so
                                // if the read device lists the clock feature twice the second one
                                // is skipped and Add never meets a duplicate key. The tag stays in
                                // ExchangeTags after this activity ends.
                                FeatureViewModel.ExchangeTags.Add(FeatureSet.DtlLock.FeatureId, true);
                            }
                        }

                        // Only the first device's handlers are checked. All is true on an empty
                        // sequence, so with nothing selected, or only software-only features
                        // selected, and the link disabled, the activity ends with
                        // NoFeaturesInFile.
                        if (!_activityContent.EcoFactoryLinkEnabled && deviceFeatures.Values.First().SelectMany(df => df.FeatureInfos).Where(fi => fi.Selected).All(fi => fi.IsSoftwareOnlyFeature))
                        {
                            /* 
                             * No selected features in any master, finish as there is nothing to do. 
                             * If EFL activity is to run, this activity must not finish in this case as it needs some variables from this activity.
                             */
                            InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_ConvertFeatureDataActivity_NoFeatures), LoggableEventArgs.Levels.Error);
                            // When the link is enabled this end is skipped even with nothing to
                            // write, so the later results are still stored.
                            HandleDone(ActivitiesInterface.ExitCode.NoFeaturesInFile, Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_ConvertFeatureDataActivity_NoFeatures), ConvertFeatureDataActivityStep.ConvertExchangeFeatures);
                        }
                        else
                        {
                            // View models and data handlers must exist before the mapping check,
                            // since IsSupportedByWriteDevice inspects each feature info's view
                            // model.
                            foreach (KeyValuePair<IDevice, LinkedList<IMasterFeatureHandler>> featureHandlers in deviceFeatures)
                            {
                                // Each device's feature infos are set up with that device's node
                                // and the write device's node.
                                _activityContent.FeaturesHandlerInitializers.InitViewModelsAndDataHandlers(featureHandlers.Key, featureHandlers.Value.SelectMany(f => f.FeatureInfos).ToList(), featureHandlers.Key.Node, _activityContent.WriteDevice.Node, null);
                            }
                            // Stored before AllSelectedFeaturesMapped, which reads DeviceFeatures
                            // to compute UnmappedFeatures.
                            _activityContent.DeviceFeatures = deviceFeatures;

                            // Any selected, non-software feature the write device cannot take ends
                            // the activity with UnmappedFeatures at the MapFeatures step instead.
                            if (AllSelectedFeaturesMapped())
                            {
                                //Finish
                                List<string> loadMessage = new List<string>();
                                // Counts, per device and master feature id, how many file features
                                // were matched through one of the master's sub view models; the
                                // count decides when the master is validated.
                                Dictionary<Tuple<IDevice, string>, int> featureViewModelCount = new Dictionary<Tuple<IDevice, string>, int>();

                                // Collects the file features whose id equals either of two
                                // looked-up ids; only the count of these is used below.
                                List<FeatureData> functionalFeatures = saveDataConvert.Features.Where(fd => fd.FeatureId == StringLookup.awb(17914) || fd.FeatureId == StringLookup.awb(17894)).ToList();
                                // Each file feature is matched against every device, so one file
                                // feature loads data into the handlers of all devices.
                                foreach (FeatureData feature in saveDataConvert.Features)
                                {
                                    FeatureSettings featureSettings = new FeatureSettings(feature.FeatureId, feature.FeatureVersion, feature.FeatureIdExtension);
                                    // Makes sure each file feature adds just one load message,
                                    // even when it matches on several devices.
                                    bool first = true;
                                    foreach (KeyValuePair<IDevice, LinkedList<IMasterFeatureHandler>> deviceFeature in deviceFeatures)
                                    {
                                        // Direct match by id and extension over all of the
                                        // device's feature infos; SingleOrDefault throws if two
                                        // infos match.
                                        IFeatureInfo matchedFeatureInfo = deviceFeature.Value.SelectMany(f => f.FeatureInfos).SingleOrDefault(x => x.FeatureSettings.FeatureId.Equals(featureSettings.FeatureId) && x.FeatureSettings.FeatureIdExtension.Equals(featureSettings.FeatureIdExtension));
                                        if (matchedFeatureInfo == null)
                                        {
                                            // Without a direct match, the file feature may be one
                                            // part of a master view model; such matches are
                                            // counted under the master's feature id.
                                            matchedFeatureInfo = FindFeatureInfo(deviceFeature.Value, feature);
                                            if (matchedFeatureInfo != null)
                                            {
                                                Tuple<IDevice, string> countKey = Tuple.Create(deviceFeature.Key, matchedFeatureInfo.Feature.FeatureId);
                                                if (!featureViewModelCount.ContainsKey(countKey))
                                                {
                                                    featureViewModelCount.Add(countKey, 1);
                                                }
                                                else
                                                {
                                                    featureViewModelCount[countKey]++;
                                                }
                                            }
                                        }
                                        if (matchedFeatureInfo != null)
                                        {
                                            // Only when exactly three matching file features were
                                            // found does the Alo view model get IsAloWrite; the
                                            // cast expects that view model to be an AloViewModel.
                                            if (functionalFeatures.Count == 3 && matchedFeatureInfo.Feature.FeatureId == FeatureSet.Alo.FeatureId)
                                            {
                                                ((FeatureAlo.AloViewModel)matchedFeatureInfo.ViewModel).IsAloWrite = true;
                                            }

                                            if (first)
                                            {
                                                // Each message line is the file feature's identity
                                                // followed by the identity of the feature info it
                                                // was loaded into.
                                                loadMessage.Add(FeatureIdentity.FeatureIdentityGenericString(feature.FeatureId, feature.FeatureIdExtension, feature.FeatureVersion) +
                                                    FeatureIdentity.FeatureIdentityGenericString(matchedFeatureInfo.FeatureSettings.FeatureId, matchedFeatureInfo.FeatureSettings.FeatureIdExtension, matchedFeatureInfo.FeatureSettings.FeatureVersion));
                                                first = false;
                                            }

                                            // A false result means the data was not accepted; the
                                            // activity ends with InvalidFeatureData and returns so
                                            // no further features are loaded.
                                            if (!matchedFeatureInfo.DataHandlerFacade.SetFeatureData(feature, true))
                                            {
                                                // For this one looked-up feature id the
                                                // configuration failure text is shown instead of the
                                                // invalid data text.
                                                if (matchedFeatureInfo.ViewModel.FeatureId == StringLookup.awb(17721))
                                                {
                                                    InvokeLoggableEvent(string.Format(Languages.Languages.GetEnglishResourceTextFromResource(Languages.Resources.ComponentStrings.Workflow_Configuration_Fail), matchedFeatureInfo.Feature.ShortName), LoggableEventArgs.Levels.Error);
                                                    HandleDone(ActivitiesInterface.ExitCode.InvalidFeatureData, string.Format(Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.Workflow_Configuration_Fail), matchedFeatureInfo.Feature.ShortName), ConvertFeatureDataActivityStep.ConvertExchangeFeatures);
                                                    return;
                                                }
                                                InvokeLoggableEvent(string.Format(Languages.Languages.GetEnglishResourceTextFromResource(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_ConvertFeatureDataActivityWritingFailure), matchedFeatureInfo.Feature.ShortName), LoggableEventArgs.Levels.Error);
                                                HandleDone(ActivitiesInterface.ExitCode.InvalidFeatureData, string.Format(Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_ConvertFeatureDataActivityContainsInvalidData), matchedFeatureInfo.Feature.ShortName), ConvertFeatureDataActivityStep.ConvertExchangeFeatures);
                                                return;
                                            }

                                            // A master view model is validated only after all its
                                            // parts were loaded: with three sub view models, the
                                            // third matching file feature brings the count to 3
                                            // and Validate runs. Keys exist only for matches found
                                            // by FindFeatureInfo, which returns master view models
                                            // alone, so the cast holds.
                                            if (featureViewModelCount.ContainsKey(Tuple.Create(deviceFeature.Key, matchedFeatureInfo.Feature.FeatureId)) && featureViewModelCount[Tuple.Create(deviceFeature.Key, matchedFeatureInfo.Feature.FeatureId)] == ((MasterViewModel)matchedFeatureInfo.ViewModel).ViewModels.Count)
                                            {
                                                matchedFeatureInfo.ViewModel.Validate();
                                                if (!matchedFeatureInfo.ViewModel.IsValid)
                                                {
                                                    InvokeLoggableEvent(string.Format(Languages.Languages.GetEnglishResourceTextFromResource(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_ConvertFeatureDataActivityWritingFailure), matchedFeatureInfo.Feature.ShortName), LoggableEventArgs.Levels.Error);
                                                    HandleDone(ActivitiesInterface.ExitCode.InvalidFeatureData, string.Format(Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_ConvertFeatureDataActivityContainsInvalidData), matchedFeatureInfo.Feature.ShortName), ConvertFeatureDataActivityStep.ConvertExchangeFeatures);
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                                // The success text is written once for the read device and once
                                // for the write device, then the loaded features header and one
                                // line per file feature.
                                InvokeLoggableEvent(
                                    string.Format(Languages.Languages.GetEnglishResourceTextFromResource(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_ConvertFeatureDataActivityWritingSuccess), _activityContent.ReadDevice) +
                                     string.Format(Languages.Languages.GetEnglishResourceTextFromResource(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_ConvertFeatureDataActivityWritingSuccess), _activityContent.WriteDevice) +
                                    Languages.Languages.GetEnglishResourceTextFromResource(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_ConvertFeatureDataActivityLoadedFeatures) +
                                    string.Join(Environment.NewLine, loadMessage.ToArray()),
                                    LoggableEventArgs.Levels.Verbose, LoggableEventArgs.Type.Information);
                                // Success bypasses HandleDone, so LastExitCode and
                                // StepAndGuiMessage are not set on this path.
                                InvokeDone(new SuccessPurpose());
                            }
                            else
                            {
                                // The unmapped list is already stored by
                                // AllSelectedFeaturesMapped, so no message text is passed.
                                HandleDone(ActivitiesInterface.ExitCode.UnmappedFeatures, string.Empty, ConvertFeatureDataActivityStep.MapFeatures);
                            }
                        }
                    }
                    else
                    {
                        //004 Contained unsupported features
                        InvokeLoggableEvent(string.Format(Languages.Languages.GetEnglishResourceTextFromResource(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_ConvertFeatureDataActivity_InterfacesFailure), string.Join(Environment.NewLine, _activityContent.UnknownFeatures.Select(x => Utility.FeatureSet.GetShortNameByFeatureId(x.FeatureId) + (x.FeatureIdExtension.HasValue ? string.Format("-{0}", x.FeatureIdExtension.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)) : string.Empty)).ToArray())), LoggableEventArgs.Levels.Error);
                        // Each unknown feature shows as its short name, with a hyphen and the
                        // extension in invariant culture when one exists, so extension 3 gives the
                        // name followed by -3, one per line.
                        HandleDone(ActivitiesInterface.ExitCode.UnsupportedFeatureData, string.Format(Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_ConvertFeatureDataActivity_UnknownFeaturesInFile), string.Join(Environment.NewLine, _activityContent.UnknownFeatures.Select(x => Utility.FeatureSet.GetShortNameByFeatureId(x.FeatureId) + (x.FeatureIdExtension.HasValue ? string.Format("-{0}", x.FeatureIdExtension.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)) : string.Empty)).ToArray())), ConvertFeatureDataActivityStep.ConvertExchangeFeatures);
                    }
                }
                else
                {
                    // Save data whose version is not supported ends here without any upgrade or
                    // handler building.
                    InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_ConvertFeatureDataActivity_InterfacesFailure), LoggableEventArgs.Levels.Error);
                    HandleDone(ActivitiesInterface.ExitCode.UnsupportedFeatureData, Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_ConvertFeatureDataActivity_ConversionFailure), ConvertFeatureDataActivityStep.ConvertExchangeFeatures);
                }
            }
        }

        /// <summary>
        /// Returns the first feature info, in handler order, whose master view model holds a sub
        /// view model with the file feature's id and extension; version is not compared, and null
        /// means no part matched.
        /// </summary>
        private IFeatureInfo FindFeatureInfo(LinkedList<IMasterFeatureHandler> featureHandlers, FeatureData data)
        {
            foreach (IMasterFeatureHandler featureHandler in featureHandlers)
            {
                foreach (IFeatureInfo fi in featureHandler.FeatureInfos)
                {
                    if (fi.ViewModel is MasterViewModel)
                    {
                        MasterViewModel masterViewModel = (MasterViewModel)fi.ViewModel;
                        foreach (FeatureViewModel viewModel in masterViewModel.ViewModels)
                        {
                            if (viewModel.FeatureId == data.FeatureId && viewModel.FeatureIdExtension == data.FeatureIdExtension)
                            {
                                return fi;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Only the first device's handlers are checked. With no devices UnmappedFeatures is not
        /// recomputed, so the result depends on whatever value it held before.
        /// </summary>
        private bool AllSelectedFeaturesMapped()
        {
            if (_activityContent.DeviceFeatures.Any())
            {
                _activityContent.UnmappedFeatures = _activityContent.DeviceFeatures.First().Value.SelectMany(GetFeatureInfos).Where(IsUnmappedFeature).ToList();
            }
            return (_activityContent.UnmappedFeatures.Any() == false);
        }

        /// <summary>
        /// Software-only features and unselected features never count as unmapped; selected ones
        /// are unmapped when the write device cannot take them.
        /// </summary>
        private bool IsUnmappedFeature(IFeatureInfo featureFromFile)
        {
            if (featureFromFile.IsSoftwareOnlyFeature)
            {
                return false;
            }

            if (featureFromFile.Selected)
            {
                return !IsSupportedByWriteDevice(featureFromFile);
            }
            return false;
        }

        /// <summary>
        /// Used as a method group in SelectMany to flatten each master handler into its feature
        /// infos.
        /// </summary>
        private IEnumerable<IFeatureInfo> GetFeatureInfos(IMasterFeatureHandler df)
        {
            return df.FeatureInfos;
        }

        /// <summary>
        /// A direct match by id and extension suffices, whatever the version. Otherwise a master
        /// view model is supported only when every sub view model matches id, version and extension
        /// on the write device; one with no sub view models passes, and any other view model fails.
        /// </summary>
        private bool IsSupportedByWriteDevice(IFeatureInfo featureFromFile)
        {
            if (_activityContent.WriteDevice.Features.Any(f => f.FeatureId == featureFromFile.FeatureSettings.FeatureId && f.FeatureIdExtension == featureFromFile.FeatureSettings.FeatureIdExtension))
            {
                return true;
            }

            if (featureFromFile.ViewModel is MasterViewModel masterViewModel)
            {
                foreach (FeatureViewModel fvm in masterViewModel.ViewModels)
                {
                    if (!_activityContent.WriteDevice.Features.Any(f => f.FeatureId == fvm.FeatureId && f.FeatureVersion == fvm.FeatureVersion && f.FeatureIdExtension == fvm.FeatureIdExtension))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Records the exit code and the step name with its message before ending. When waiting for
        /// input it blocks until the user finishes, then ends as terminated, cancelled or, for any
        /// other user action, retry; without waiting it ends as terminated or failure. Callers must
        /// return afterwards themselves.
        /// </summary>
        private void HandleDone(ActivitiesInterface.ExitCode exitCode, string message, ConvertFeatureDataActivityStep step)
        {
            _activityContent.LastExitCode = exitCode;

            _activityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(ConvertFeatureDataActivityStep), step), message);

            if (WaitForUserInput)
            {
                WaitForUserToCompleteInteraction();

                if (Terminating)
                {
                    InvokeDone(new TerminatedPurpose());
                }
                else
                {
                    if (_activityContent.UserAction == UserAction.Cancel)
                    {
                        InvokeDone(new CancelPurpose());
                    }
                    else
                    {
                        InvokeDone(new RetryPurpose());
                    }
                }
            }
            else
            {
                if (Terminating)
                {
                    InvokeDone(new TerminatedPurpose());
                }
                else
                {
                    InvokeDone(new FailurePurpose());
                }
            }
        }
    }
}
