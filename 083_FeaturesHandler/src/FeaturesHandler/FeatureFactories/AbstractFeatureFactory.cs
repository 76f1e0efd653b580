/*
 * Builds the list of configurable features for a connected device. It matches the feature entries
 * the device reports against fixed feature groups, and for each match whose plugin loads it
 * creates a view model, a data handler and a script handler and wraps them in a FeatureInfo. Every
 * builder appends to one shared list in a fixed order. After the builders run, features not
 * enabled by the privilege provider are dropped. Occupancy-daylight and field-task-tuning are then
 * merged into one combined feature, and each remaining feature gets its type from the SQLite
 * feature-type table. Subclasses supply base and hardware features and the application profile
 * passed to every script handler.
 */
using DatabaseHandler;
using DeviceLayerInterface;
using Languages;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using Utility;
using GlobalConstants = Utility.GlobalConstants;
using FeaturesHandler.DataHandler;
using FeaturesHandler.ViewModel;
using FeatureGenerics.Interfaces;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureOwp;

namespace FeaturesHandler.FeatureFactories
{
    /// <summary>
    /// Template for feature factories: InitializeFeatures runs the shared builders, and derived
    /// classes add their own base and hardware features and supply the application profile used by
    /// every script data handler created here.
    /// </summary>
    public abstract class AbstractFeatureFactory : IFeatureFactory
    {
        /// <summary>
        /// Initializes features and their view model and script handler
        /// </summary>
        public List<IFeatureInfo> InitializeFeatures(List<IFeatureSettings> deviceFeatures, IDevice device = null)
        {
            // Despite its name, this list collects the features that will be removed because the
            // privilege provider does not enable them.
            List<IFeatureInfo> availableFeatureList = null;
            // One privilege provider is created per call and shared by every handler, FeatureInfo
            // and privilege query made during this build, so all features of one device see the
            // same privilege state.
            IProductActivator privileges = new PrivilegeProvider();
            List<IFeatureInfo> featureListToBuild = new List<IFeatureInfo>();

            // With no device, or a device whose properties report SupportsWriteProtectionError,
            // nothing is built and the method returns an empty list rather than null.
            if (device != null && !device.DeviceProperties.SupportsWriteProtectionError)
            {
                // fullFunctionality is always true on this path, so the ActiLume general, mode and
                // scene view models are built with full functionality.
                InitializeCommonFeature(featureListToBuild, deviceFeatures, device, privileges, true);
                InitializeLampSelectionFeatures(featureListToBuild, deviceFeatures, privileges);
                InitializeReadOnlyCommunicationFeature(featureListToBuild, deviceFeatures, privileges);
                InitializeStandardFeatures(featureListToBuild, deviceFeatures, privileges);
                InitializeCorridorFeature_(featureListToBuild, deviceFeatures, privileges);
                InitializeAmpFeature(featureListToBuild, deviceFeatures, privileges);
                InitializeBasicFeatures(featureListToBuild, deviceFeatures, privileges);
                InitializeDummyFeature(featureListToBuild, deviceFeatures, privileges);
                InitializeCodedLightFeatures(featureListToBuild, deviceFeatures, privileges);
                // Hardware features are added before InitializeOwpFeature runs, so they can be
                // marked OEM write-protectable if their IDs are in the OWP list. Base features are
                // added after it and are never marked by it.
                AddHardwareFeatures(featureListToBuild, deviceFeatures, privileges);
                // OWP must run after the other builders because it only marks and lists features
                // already present in featureListToBuild.
                InitializeOwpFeature(featureListToBuild, deviceFeatures, privileges);
                // Base features are still added before the privilege filter below, so they are
                // dropped too unless their feature code resolves and is enabled.
                AddBaseFeatures(featureListToBuild, privileges);

                availableFeatureList = new List<IFeatureInfo>();
                foreach (var feature in featureListToBuild)
                {
                    // A feature is kept only when its ID resolves to a FeatureCode and that code
                    // is enabled. An ID with no code is removed as well, not kept by default.
                    FeatureCode? featureCode = FeatureCodeResolver.ResolveFeatureCode(feature.Feature.FeatureId);
                    if (!featureCode.HasValue || !privileges.IsFeatureEnabled(featureCode.Value))
                    {
                        availableFeatureList.Add(feature);
                    }
                }

                // Removal is done in a second pass because removing items from featureListToBuild
                // while enumerating it in the loop above would throw.
                foreach (var feature in availableFeatureList)
                {
                    featureListToBuild.Remove(feature);
                }

                // The merge runs after filtering, so it only happens when both source features
                // survived the privilege check. The combined feature it adds is never checked
                // against privileges itself.
                CombineOccupancyDaylightAndFieldTaskTuning(featureListToBuild, deviceFeatures, privileges);

                // Types are applied last so the combined feature added by the merge also gets a
                // type lookup.
                ApplyLightControlFeatureTypes(featureListToBuild);
            }

            return featureListToBuild;
        }


        /// <summary>
        /// Shared builder for plain features. It keeps only the features of the given set that the
        /// device reports, then for each one with a loadable plugin builds the view model at the
        /// reported version, a data handler carrying that feature's privilege flags, and a script
        /// handler. Features without a plugin are skipped silently. The list is a reference type,
        /// so the appends are visible to the caller through the list itself, with or without ref.
        /// </summary>
        internal void AddFeaturesFromSet(List<IFeatures> featuresToInitialize, ref List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IProductActivator privileges)
        {
            // The filter is lazy and is evaluated once by the foreach below. Device entries are
            // matched only by FeatureId; the extension is ignored.
            var standardFeatures = featuresToInitialize.Where(f => deviceFeatures.Any(df => df.FeatureId.Equals(f.FeatureId)));
            foreach (var feat in standardFeatures)
            {
                IFeaturePlugin featurePlugin = FeaturePluginLoader.FindPlugin(feat.FeatureId);

                if (featurePlugin == null)
                    continue;

                // If the device reports the same ID more than once, the first entry's version
                // wins. The match is certain to exist because of the filter above, so
                // FirstOrDefault cannot return null here.
                int featureVersion = deviceFeatures.FirstOrDefault(f => f.FeatureId == feat.FeatureId).FeatureVersion;
                var viewModel = featurePlugin.GetViewModel(featureVersion);
                var featureDataHandler = featurePlugin.GetDataHandler(viewModel, feat, GetPrivilegesData(feat.FeatureId, privileges));
                // The final false is passed to each non-ActiLume script handler in this file. Only
                // the ActiLume mode and scene handlers in InitializeFeatures and
                // InitializeInterface pass true.
                var scriptDataHandler = new ScriptDataHandler(featureDataHandler, privileges, GetApplicationProfile(), false);

                // This FeatureInfo overload takes the version as an int. The cast to
                // IFileDataHandler throws InvalidCastException if a plugin returns a data handler
                // that does not implement it.
                featureListToBuild.Add(new FeatureInfo(scriptDataHandler, (IFileDataHandler)featureDataHandler, feat, viewModel, featureVersion, privileges));
            }
        }

        /// <summary>
        /// Adds the ComBox, PowerBox and ComBoxReadOnly features when the device reports them.
        /// </summary>
        private void InitializeBasicFeatures(List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IProductActivator privileges)
        {
            List<IFeatures> basicFeaturesList = new List<IFeatures>
            {
                FeatureSet.ComBox,
                FeatureSet.PowerBox,
                FeatureSet.ComBoxReadOnly
            };

            AddFeaturesFromSet(basicFeaturesList, ref featureListToBuild, deviceFeatures, privileges);
        }

        /// <summary>
        /// Adds the reset-modules-values command as a feature. Unlike AddFeaturesFromSet, it gives
        /// the data handler no privilege data and uses the FeatureInfo overload that takes a
        /// settings object and no file handler.
        /// </summary>
        private void InitializeDummyFeature(List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IProductActivator privileges)
        {
            IFeaturePlugin featurePlugin;
            FeatureViewModel viewModel;
            FeatureDataHandlerBase featureDataHandler;
            IScriptDataHandler scriptDataHandler;
            IFeatureSettings featureToAdd;

            if (deviceFeatures.Any(f => f.FeatureId == FeatureSet.ResetModulesValuesCommand.FeatureId))
            {
                // Single throws InvalidOperationException if the device reports this ID more than
                // once. The Any check above guarantees at least one entry.
                int featureVersion = deviceFeatures.Single(f => f.FeatureId == FeatureSet.ResetModulesValuesCommand.FeatureId).FeatureVersion;
                featurePlugin = FeaturePluginLoader.FindPlugin(FeatureSet.ResetModulesValuesCommand.FeatureId);

                if (featurePlugin != null)
                {
                    viewModel = featurePlugin.GetViewModel(featureVersion);
                    featureDataHandler = featurePlugin.GetDataHandler(viewModel);
                    scriptDataHandler = new ScriptDataHandler(featureDataHandler, privileges, GetApplicationProfile(), false);
                    // A fresh settings object is built from the ID and reported version rather
                    // than reusing the device entry, so any extension the device sent is not
                    // carried over.
                    featureToAdd = new FeatureSettings(FeatureSet.ResetModulesValuesCommand.FeatureId, featureVersion);
                    featureListToBuild.Add(new FeatureInfo(
                        scriptDataHandler, 
                        FeatureSet.ResetModulesValuesCommand, 
                        viewModel, 
                        featureToAdd, 
                        privileges, 
                        false));
                }
            }
        }

        /// <summary>
        /// Adds features implied by other reported features, not by their own device entries:
        /// CodedLightRandomize when CodedLight is at version 2, and DtlUnlock when DtlUnlock is
        /// reported with version 1 alongside DriverTemperatureProtection.
        /// </summary>
        private void InitializeCodedLightFeatures(List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IProductActivator privileges)
        {
            FeatureViewModel viewModel;
            FeatureDataHandlerBase featureDataHandler;
            IScriptDataHandler scriptDataHandler;
            IFeatureSettings featureToAdd;

            if (deviceFeatures.Any(f => f.FeatureId == FeatureSet.CodedLight.FeatureId))
            {
                int codedLightVersion = deviceFeatures.Single(f => f.FeatureId == FeatureSet.CodedLight.FeatureId).FeatureVersion;
                // Only CodedLight version 2 triggers the randomize feature. For example, a
                // reported version of 1 or 3 adds nothing here.
                if (codedLightVersion == 2)
                {
                    // The randomize feature is always built at version 1, independent of the
                    // CodedLight version.
                    int randomizeVersion = 1;
                    var codedLightRandomizePlugin = FeaturePluginLoader.FindPlugin(FeatureSet.CodedLightRandomize.FeatureId);
                    if (codedLightRandomizePlugin != null)
                    {
                        viewModel = codedLightRandomizePlugin.GetViewModel(randomizeVersion);
                        featureDataHandler = codedLightRandomizePlugin.GetDataHandler(viewModel);
                        scriptDataHandler = new ScriptDataHandler(featureDataHandler, privileges, GetApplicationProfile(), false);
                        featureToAdd = new FeatureSettings(FeatureSet.CodedLightRandomize.FeatureId, randomizeVersion);
                        featureListToBuild.Add(new FeatureInfo(scriptDataHandler, FeatureSet.CodedLightRandomize, viewModel, featureToAdd, privileges, false));
                    }
                }
            }

            // DtlUnlock needs both entries. A device reporting DtlUnlock without
            // DriverTemperatureProtection gets no unlock feature from this block.
            if (deviceFeatures.Any(f => f.FeatureId == FeatureSet.DriverTemperatureProtection.FeatureId) &&
                deviceFeatures.Any(f => f.FeatureId == FeatureSet.DtlUnlock.FeatureId))
            {
                // The DtlUnlock entry's version field is used as a status. Only the value 1 adds
                // the feature, and that same value is also passed as the view model version.
                var dtlStatus = deviceFeatures.Single(f => f.FeatureId == FeatureSet.DtlUnlock.FeatureId).FeatureVersion;

                if (dtlStatus == 1)
                {
                    var dtlPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.DtlUnlock.FeatureId);

                    if (dtlPlugin != null)
                    {
                        viewModel = dtlPlugin.GetViewModel(dtlStatus);
                        featureDataHandler = dtlPlugin.GetDataHandler(viewModel);
                        scriptDataHandler = new ScriptDataHandler(featureDataHandler, privileges, GetApplicationProfile(),false);
                        featureToAdd = new FeatureSettings(FeatureSet.DtlUnlock.FeatureId, dtlStatus);
                        featureListToBuild.Add(new FeatureInfo(scriptDataHandler, FeatureSet.DtlUnlock, viewModel, featureToAdd, privileges, false));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the ActiLume wired and wireless features first, then the common permitted feature
        /// set. OccupancyDaylight and FieldTaskTuning are added here and may be merged later by
        /// CombineOccupancyDaylightAndFieldTaskTuning.
        /// </summary>
        private void InitializeCommonFeature(List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IDevice device, IProductActivator privileges, bool fullFunctionality)
        {
            InitializeFeatures(featureListToBuild, deviceFeatures, privileges, fullFunctionality);
            InitializeActiLumeGeneralFeatures(featureListToBuild, deviceFeatures, privileges);
            InitializeInterface(featureListToBuild, deviceFeatures, device, privileges, fullFunctionality);

            List<IFeatures> commonPermittedFeatures = new List<IFeatures>
            {
                FeatureSet.ControlsInterfaceSelection,
                FeatureSet.TouchAndDim,
                FeatureSet.DaliPowerSupply,
                FeatureSet.SrPowerSupply,
                FeatureSet.OccupancyDaylight,
                FeatureSet.FieldTaskTuning,
                FeatureSet.Lcu2070,
                FeatureSet.Lcu2071,
                FeatureSet.DloDls,
                FeatureSet.OsGlb,
                FeatureSet.StepDimming,
                FeatureSet.SrBridgeLoadSpecification,
                FeatureSet.SrBridgeZtvOutput,
                FeatureSet.SrBridgeRelaySwitchedOutput,
                FeatureSet.DwellTime,
                FeatureSet.Lpt,
                FeatureSet.Fcc,
                FeatureSet.FccRed,
                FeatureSet.AuxPowerSupply,
                FeatureSet.TxPower
            };

            AddFeaturesFromSet(commonPermittedFeatures, ref featureListToBuild, deviceFeatures, privileges);
        }

        /// <summary>
        /// Adds the lamp-selection and dimming feature group when the device reports those IDs.
        /// </summary>
        private void InitializeLampSelectionFeatures(List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IProductActivator privileges)
        {
            List<IFeatures> lampSelectionFeatures = new List<IFeatures>
            {
                FeatureSet.LampSelection,
                FeatureSet.CloHid,
                FeatureSet.Dynadim,
                FeatureSet.LumiStep,
                FeatureSet.LineSwitch,
                FeatureSet.AmpDim,
                FeatureSet.Alo,
                FeatureSet.AloMin
            };

            AddFeaturesFromSet(lampSelectionFeatures, ref featureListToBuild, deviceFeatures, privileges);
        }

        /// <summary>
        /// Adds the read-only communication group, then Zenmetix separately. Several IDs here (Aoc,
        /// Clo, MtpIndoor and others) also appear in the OWP list, so they must already be present
        /// when InitializeOwpFeature runs.
        /// </summary>
        private void InitializeReadOnlyCommunicationFeature(List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IProductActivator privileges)
        {
            List<IFeatures> ampFeatures = new List<IFeatures>
            {
                FeatureSet.Aoc,
                FeatureSet.AocMultiChannel,
                FeatureSet.Clo,
                FeatureSet.CloMultiChannel,
                FeatureSet.CloLite,
                FeatureSet.ActiveCooling,
                FeatureSet.MinDimLevel,
                FeatureSet.CctMultiChannel,
                FeatureSet.CodedLight,
                FeatureSet.OemTraceability,
                FeatureSet.DriverTemperatureProtection,
                FeatureSet.DtlLock,
                FeatureSet.MtpIndoor,
                FeatureSet.MtpLite,
                FeatureSet.NtcOnLedSet,
                FeatureSet.DynadimmerDualChannel,
                FeatureSet.AocDualChannel,
                FeatureSet.CloDualChannel,
                FeatureSet.Apl,
                FeatureSet.UART,
                FeatureSet.Dipswitch
            };

            AddFeaturesFromSet(ampFeatures, ref featureListToBuild, deviceFeatures, privileges);

            // ZENMETIX is handled separately because its reported version is remapped before the plugin
            // sees it.
            if (deviceFeatures.Any(f => f.FeatureId == FeatureSet.Zenmetix.FeatureId))
            {
                int featureVersion = deviceFeatures.Single(f => f.FeatureId == FeatureSet.Zenmetix.FeatureId).FeatureVersion;
                // For example, a device reporting Zenmetix version 1 gets a view model and a
                // FeatureInfo at version 2. Any other version passes through unchanged.
                if (featureVersion == 1)
                    featureVersion = 2;

                var zenmetixPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.Zenmetix.FeatureId);
                if (zenmetixPlugin != null)
                {
                    var viewModel = zenmetixPlugin.GetViewModel(featureVersion);
                    var featureDataHandler = zenmetixPlugin.GetDataHandler(viewModel);
                    var scriptDataHandler = new ScriptDataHandler(featureDataHandler, privileges, GetApplicationProfile(), false);

                    // The stored version is the remapped one, so ApplyLightControlFeatureTypes
                    // later looks up the database type under version 2, not 1.
                    featureListToBuild.Add(new FeatureInfo(scriptDataHandler, (IFileDataHandler)featureDataHandler, FeatureSet.Zenmetix, viewModel, featureVersion, privileges));
                }
            }

        }

        /// <summary>
        /// Adds the standard feature group. MtpOutdoor, Eol, StartUpFadeTime, WorkingHours,
        /// MinDimLevelOneToTenVolt, DynadimLed and TunableWhite from this list can be marked by
        /// OWP, depending on the OWP version.
        /// </summary>
        private void InitializeStandardFeatures(List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IProductActivator privileges)
        {
            List<IFeatures> standardFeatures = new List<IFeatures>
            {
                FeatureSet.InterfaceSelection,
                FeatureSet.StartUpFadeTime,
                FeatureSet.Eol,
                FeatureSet.WorkingHours,
                FeatureSet.MinDimLevelOneToTenVolt,
                FeatureSet.MotorControl,
                FeatureSet.DriverAddressing,
                FeatureSet.DeviceInfo,
                FeatureSet.SelfContainedEmergency,
                FeatureSet.AmpDimLed,
                FeatureSet.DynadimLed,
                FeatureSet.TunableWhite,
                FeatureSet.MtpOutdoor
            };

            AddFeaturesFromSet(standardFeatures, ref featureListToBuild, deviceFeatures, privileges);
        }

        /// <summary>
        /// Adds corridor mode with its version remap, then BurnIn and QuickLampStart through the
        /// shared set builder.
        /// </summary>
        private void InitializeCorridorFeature_(List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IProductActivator privileges)
        {
            FeatureDataHandlerBase featureDataHandler;
            IScriptDataHandler scriptDataHandler;

            if (deviceFeatures.Any(f => f.FeatureId == FeatureSet.CorridorMode.FeatureId))
            {
                int featureVersion = deviceFeatures.Single(f => f.FeatureId == FeatureSet.CorridorMode.FeatureId).FeatureVersion;
                // Corridor mode version 1 is remapped to 3. As with ZENMETIX, the stored version
                // becomes 3, and the later type lookup uses 3.
                if (featureVersion == 1)
                    featureVersion = 3;

                var plugin = FeaturePluginLoader.FindPlugin(FeatureSet.CorridorMode.FeatureId);
                if (plugin != null)
                {
                    var viewModel = plugin.GetViewModel(featureVersion);
                    featureDataHandler = plugin.GetDataHandler(viewModel);
                    scriptDataHandler = new ScriptDataHandler(featureDataHandler, privileges, GetApplicationProfile(), false);

                    featureListToBuild.Add(new FeatureInfo(scriptDataHandler, (IFileDataHandler)featureDataHandler, FeatureSet.CorridorMode, viewModel, featureVersion, privileges));
                }
            }

            List<IFeatures> basicFeaturesList = new List<IFeatures>
            {
                FeatureSet.BurnIn,
                FeatureSet.QuickLampStart
            };

            AddFeaturesFromSet(basicFeaturesList, ref featureListToBuild, deviceFeatures, privileges);
        }

        /// <summary>
        /// Adds the emergency, DALI part and coded-mains feature group when the device reports
        /// those IDs.
        /// </summary>
        private void InitializeAmpFeature(List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IProductActivator privileges)
        {
            List<IFeatures> ampFeatures = new List<IFeatures>
            {
                FeatureSet.Emergency,
                FeatureSet.Dali102,
                FeatureSet.CodedMains,
                FeatureSet.CodedMainsReceiver,
                FeatureSet.Dali202,
                FeatureSet.GenericLampSelection,
                FeatureSet.DiiADiagnosticsLuminaireMaintenance,
                FeatureSet.Dali207,
                FeatureSet.Dali209,
                FeatureSet.MultiConfigMode,
                FeatureSet.Dali102DC,
                FeatureSet.Dali207DC,
                FeatureSet.Dali207MC,
                FeatureSet.Dali102MC
            };

            AddFeaturesFromSet(ampFeatures, ref featureListToBuild, deviceFeatures, privileges);
        }

        /// <summary>
        /// Builds the OEM write protection feature. It marks already-built features listed for the
        /// reported OWP version as write-protectable, and from version 3 on also lists each of
        /// them, plus OWP itself, in the OWP view model.
        /// </summary>
        private void InitializeOwpFeature(List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IProductActivator privileges)
        {
            if (deviceFeatures.Any(f => f.FeatureId == FeatureSet.Owp.FeatureId))
            {
                int featureVersion = deviceFeatures.Single(f => f.FeatureId == FeatureSet.Owp.FeatureId).FeatureVersion;
                var plugin = FeaturePluginLoader.FindPlugin(FeatureSet.Owp.FeatureId);
                if (plugin != null)
                {
                    // The cast throws InvalidCastException if the OWP plugin returns a view model
                    // of another type.
                    var viewModel = (OwpViewModel)plugin.GetViewModel(featureVersion);
                    // HasEnabled is true for OWP versions up to 2 and false from version 3 on,
                    // e.g. version 2 gives true and version 3 gives false.
                    viewModel.HasEnabled = featureVersion <= 2;

                    // The list grows with the version: 8 IDs below version 2, 9 at version 2, 28
                    // at version 3, and 38 from version 8 on.
                    var featuresWithOwp = GetFeaturesWithOwp(featureVersion);
                    // Only features already in the list are touched. An ID in the OWP list whose
                    // feature the device did not report, or whose plugin was missing, is silently
                    // ignored.
                    foreach (var feature in featureListToBuild.Where(x => featuresWithOwp.Contains(x.Feature.FeatureId)))
                    {
                        feature.IsOemWriteProtectable = true;

                        // Below version 3, features are only flagged and no per-feature entries go
                        // into the view model.
                        if (featureVersion < 3)
                            continue;

                        viewModel.Features.Add(new OwpFeature(feature.Feature.FeatureId, false));
                    }

                    // Add owp feature to the viewmodel which does not have the owp config structure in it
                    if (featureVersion >= 3)
                        viewModel.Features.Add(new OwpFeature(FeatureSet.Owp.FeatureId, false));

                    // The view model is fully populated before it is handed to GetDataHandler. No
                    // IFeatures object is passed (null), unlike AddFeaturesFromSet, but privilege
                    // data for the OWP ID is.
                    var dataHandler = plugin.GetDataHandler(viewModel, null, GetPrivilegesData(FeatureSet.Owp.FeatureId, privileges));
                    var scriptDataHandler = new ScriptDataHandler(dataHandler, privileges, GetApplicationProfile(), false);

                    // The OWP feature itself is always flagged as write-protectable, at every
                    // version.
                    var owpfeatureInfo = new FeatureInfo(scriptDataHandler,
                                                         (IFileDataHandler)dataHandler,
                                                         FeatureSet.Owp,
                                                         viewModel,
                                                         featureVersion,
                                                         privileges)
                    { IsOemWriteProtectable = true };

                    featureListToBuild.Add(owpfeatureInfo);
                }
            }
        }

        /// <summary>
        /// Returns the IDs of features that carry OEM write protection at the given OWP version.
        /// Each version threshold adds IDs on top of all lower ones, and the early returns stop at
        /// the first threshold not reached. For example, version 5 returns the 8 base IDs,
        /// MinDimLevelOneToTenVolt, the 19 IDs added at version 3, CodedMains and StepDimming: 30
        /// in all. Versions of 1 or below return only the 8 base IDs.
        /// </summary>
        List<string> GetFeaturesWithOwp(int featureVersion)
        {
            var featuresWithOwp = new List<string>
            {
                FeatureSet.AloMin.FeatureId,
                FeatureSet.Aoc.FeatureId,
                FeatureSet.MtpIndoor.FeatureId,
                FeatureSet.MtpOutdoor.FeatureId,
                FeatureSet.Clo.FeatureId,
                FeatureSet.CloLite.FeatureId,
                FeatureSet.AocMultiChannel.FeatureId,
                FeatureSet.CloMultiChannel.FeatureId
            };

            if (featureVersion < 2)
                return featuresWithOwp;

            featuresWithOwp.Add(FeatureSet.MinDimLevelOneToTenVolt.FeatureId);

            if (featureVersion < 3)
                return featuresWithOwp;

            featuresWithOwp.Add(FeatureSet.Dynadim.FeatureId);
            featuresWithOwp.Add(FeatureSet.DynadimLed.FeatureId);
            featuresWithOwp.Add(FeatureSet.LineSwitch.FeatureId);
            featuresWithOwp.Add(FeatureSet.CorridorMode.FeatureId);
            featuresWithOwp.Add(FeatureSet.AmpDim.FeatureId);
            featuresWithOwp.Add(FeatureSet.TouchAndDim.FeatureId);
            featuresWithOwp.Add(FeatureSet.Eol.FeatureId);
            featuresWithOwp.Add(FeatureSet.StartUpFadeTime.FeatureId);
            featuresWithOwp.Add(FeatureSet.MinDimLevel.FeatureId);
            featuresWithOwp.Add(FeatureSet.CodedLight.FeatureId);
            featuresWithOwp.Add(FeatureSet.LumiStep.FeatureId);
            featuresWithOwp.Add(FeatureSet.SrPowerSupply.FeatureId);
            featuresWithOwp.Add(FeatureSet.OemTraceability.FeatureId);
            featuresWithOwp.Add(FeatureSet.WorkingHours.FeatureId);
            featuresWithOwp.Add(FeatureSet.Alo.FeatureId);
            featuresWithOwp.Add(FeatureSet.Emergency.FeatureId);
            featuresWithOwp.Add(FeatureSet.MtpLite.FeatureId);
            featuresWithOwp.Add(FeatureSet.ActiveCooling.FeatureId);
            featuresWithOwp.Add(FeatureSet.Zenmetix.FeatureId);

            if (featureVersion < 4)
                return featuresWithOwp;

            featuresWithOwp.Add(FeatureSet.CodedMains.FeatureId);

            if (featureVersion < 5)
                return featuresWithOwp;

            featuresWithOwp.Add(FeatureSet.StepDimming.FeatureId);

            if (featureVersion < 6)
                return featuresWithOwp;

            featuresWithOwp.Add(FeatureSet.DriverTemperatureProtection.FeatureId);

            if (featureVersion < 7)
                return featuresWithOwp;

            featuresWithOwp.Add(FeatureSet.AuxPowerSupply.FeatureId);

            if (featureVersion < 8)
                return featuresWithOwp;

            featuresWithOwp.Add(FeatureSet.TunableWhite.FeatureId);
            featuresWithOwp.Add(FeatureSet.AocDualChannel.FeatureId);
            featuresWithOwp.Add(FeatureSet.CloDualChannel.FeatureId);
            featuresWithOwp.Add(FeatureSet.CctMultiChannel.FeatureId);
            featuresWithOwp.Add(FeatureSet.DynadimmerDualChannel.FeatureId);
            featuresWithOwp.Add(FeatureSet.Dipswitch.FeatureId);

            return featuresWithOwp;
        }

        /// <summary>
        /// Builds the ActiLume general feature and one feature per ActiLume mode and per scene
        /// entry. Modes and scenes are told apart by their FeatureIdExtension, which becomes the
        /// profile or scene ID.
        /// </summary>
        private void InitializeFeatures(List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IProductActivator privileges, bool fullFunctionality)
        {
            // Sorting by the nullable extension puts entries without an extension first. Those are
            // skipped in the loop below, so modes are built in ascending profile ID order.
            var profile = deviceFeatures.Where(f => f.FeatureId == FeatureSet.ActiLumeMode.FeatureId).OrderBy(f => f.FeatureIdExtension).ToList();
            if (deviceFeatures.Any(f => f.FeatureId == FeatureSet.ActiLumeGeneral.FeatureId))
            {
                var generalPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.ActiLumeGeneral.FeatureId);
                if (generalPlugin != null)
                {
                    int featureVersion = deviceFeatures.Single(f => f.FeatureId == FeatureSet.ActiLumeGeneral.FeatureId).FeatureVersion;
                    // The general view model gets the plain bool through the fullFunctionality
                    // argument, while the mode and scene view models below get an ExpandoObject
                    // through the same argument.
                    var viewModel = generalPlugin.GetViewModel(featureVersion, fullFunctionality: fullFunctionality);
                    var featureDataHandler = generalPlugin.GetDataHandler(viewModel);
                    var scriptDataHandler = new ScriptDataHandler(featureDataHandler, privileges, GetApplicationProfile(), false);

                    featureListToBuild.Add(new FeatureInfo(scriptDataHandler, (IFileDataHandler)featureDataHandler, FeatureSet.ActiLumeGeneral, viewModel, featureVersion, privileges));
                }
            }

            // The general feature does not depend on any mode entries, and modes are built even
            // when no general entry is reported.
            foreach (var configuration in profile)
            {
                if (configuration.FeatureIdExtension == null)
                {
                    continue;
                }
                var plugin = FeaturePluginLoader.FindPlugin(FeatureSet.ActiLumeMode.FeatureId);
                if (plugin != null)
                {
                    int profileId = configuration.FeatureIdExtension.Value;
                    int modeVersion = configuration.FeatureVersion;
                    // The mode plugin reads ProfileId and FullFunctionality from this dynamic
                    // object. Both members must be set before the call, because the view model is
                    // created from them.
                    dynamic modeParameters = new ExpandoObject();
                    modeParameters.ProfileId = profileId;
                    modeParameters.FullFunctionality = fullFunctionality;
                    FeatureViewModel modeViewModel = plugin.GetViewModel(modeVersion, fullFunctionality: modeParameters);
                    var modeDataHandler = plugin.GetDataHandler(modeViewModel);
                    // Mode and scene script handlers pass true as the last argument, unlike the
                    // other features built in this file.
                    var modeScriptDataHandler = new ScriptDataHandler(modeDataHandler, privileges, GetApplicationProfile(), true);
                    // The profile ID is stored as the settings extension, so several modes with
                    // the same feature ID and version stay distinct.
                    var modeSettings = new FeatureSettings(FeatureSet.ActiLumeMode.FeatureId, modeVersion, profileId);

                    featureListToBuild.Add(new FeatureInfo(
                        modeScriptDataHandler,
                        (IFileDataHandler)modeDataHandler,
                        FeatureSet.ActiLumeMode,
                        modeViewModel,
                        modeSettings,
                        privileges, false));
                }
            }

            // Scenes follow the same pattern as modes, with SceneId in the dynamic parameters and
            // the scene ID kept as the settings extension.
            var scenes = deviceFeatures.Where(f => f.FeatureId == FeatureSet.ActiLumeScene.FeatureId).OrderBy(f => f.FeatureIdExtension).ToList();
            foreach (var scene in scenes)
            {
                if (scene.FeatureIdExtension == null)
                {
                    continue;
                }
                var plugin = FeaturePluginLoader.FindPlugin(FeatureSet.ActiLumeScene.FeatureId);
                if (plugin != null)
                {
                    int sceneId = scene.FeatureIdExtension.Value;
                    int sceneVersion = scene.FeatureVersion;
                    dynamic sceneParameters = new ExpandoObject();
                    sceneParameters.SceneId = sceneId;
                    sceneParameters.FullFunctionality = fullFunctionality;
                    FeatureViewModel sceneViewModel = plugin.GetViewModel(sceneVersion, fullFunctionality: sceneParameters);
                    var sceneDataHandler = plugin.GetDataHandler(sceneViewModel);
                    var sceneScriptDataHandler = new ScriptDataHandler(sceneDataHandler, privileges, GetApplicationProfile(), true);
                    var sceneSettings = new FeatureSettings(FeatureSet.ActiLumeScene.FeatureId, sceneVersion, sceneId);

                    featureListToBuild.Add(new FeatureInfo(
                        sceneScriptDataHandler,
                        (IFileDataHandler)sceneDataHandler,
                        FeatureSet.ActiLumeScene,
                        sceneViewModel,
                        sceneSettings,
                        privileges,
                        false));
                }
            }
        }

        /// <summary>
        /// Builds the ActiLume wireless general feature and one wireless mode feature per reported
        /// profile. The general view model gets the sorted list of profile IDs, and each mode view
        /// model gets its own profile ID as an int.
        /// </summary>
        private void InitializeActiLumeGeneralFeatures(List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IProductActivator privileges)
        {
            // Only mode entries with an extension are taken, so the HasValue checks further down
            // never skip anything. For example, extensions 3 and 1 give the profile IDs [1, 3].
            var profile = deviceFeatures.Where(f => f.FeatureId == FeatureSet.ActiLumeWirelessMode.FeatureId && f.FeatureIdExtension.HasValue).OrderBy(f => f.FeatureIdExtension).ToList();
            if (deviceFeatures.Any(f => f.FeatureId == FeatureSet.ActiLumeWirelessGeneral.FeatureId))
            {
                var generalPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.ActiLumeWirelessGeneral.FeatureId);
                if (generalPlugin != null)
                {
                    var profileIds = profile.Where(f => f.FeatureIdExtension.HasValue).Select(f => f.FeatureIdExtension.Value).ToList();
                    int featureVersion = deviceFeatures.Single(f => f.FeatureId == FeatureSet.ActiLumeWirelessGeneral.FeatureId).FeatureVersion;
                    // The general feature is built even when the profile list is empty, in which
                    // case the view model gets an empty ID list.
                    var viewModel = generalPlugin.GetViewModel(featureVersion, fullFunctionality: profileIds);
                    // No feature object and no privilege data are given to the wireless data
                    // handlers.
                    var featureDataHandler = generalPlugin.GetDataHandler(viewModel, null, null);
                    var scriptDataHandler = new ScriptDataHandler(featureDataHandler, privileges, GetApplicationProfile(), false);

                    featureListToBuild.Add(new FeatureInfo(scriptDataHandler, (IFileDataHandler)featureDataHandler, FeatureSet.ActiLumeWirelessGeneral, viewModel, featureVersion, privileges));
                }
            }

            foreach (var configuration in profile)
            {
                if (!configuration.FeatureIdExtension.HasValue)
                {
                    continue;
                }
                var plugin = FeaturePluginLoader.FindPlugin(FeatureSet.ActiLumeWirelessMode.FeatureId);
                if (plugin != null)
                {
                    int profileId = configuration.FeatureIdExtension.Value;
                    int modeVersion = configuration.FeatureVersion;

                    var modeViewModel = plugin.GetViewModel(modeVersion, fullFunctionality: profileId);
                    var modeDataHandler = plugin.GetDataHandler(modeViewModel, null, null);
                    // Wireless mode script handlers pass false as the last argument, unlike the
                    // ActiLume and wired modes.
                    var modeScriptDataHandler = new ScriptDataHandler(modeDataHandler, privileges, GetApplicationProfile(),false);
                    // The nullable extension is passed straight through. It is known to be set
                    // here because of the filter and the check above.
                    var modeSettings = new FeatureSettings(FeatureSet.ActiLumeWirelessMode.FeatureId, modeVersion, configuration.FeatureIdExtension);

                    featureListToBuild.Add(new FeatureInfo(
                        modeScriptDataHandler,
                        (IFileDataHandler)modeDataHandler,
                        FeatureSet.ActiLumeWirelessMode,
                        modeViewModel,
                        modeSettings,
                        privileges,false));
                }
            }
        }

        /// <summary>
        /// Builds the ActiLume wired general, mode and scene features. Modes come from
        /// device.Features, while the general and scene entries come from deviceFeatures.
        /// </summary>
        private void InitializeInterface(List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IDevice device, IProductActivator privileges, bool fullFunctionality)
        {
            // If device.Features is null, profile stays null, and neither the wired general
            // feature nor any wired mode is built. Scenes still are.
            var profile = device.Features?.Where(f => f.FeatureId == FeatureSet.ActiLumeWiredMode.FeatureId && f.FeatureIdExtension.HasValue).OrderBy(f => f.FeatureIdExtension).ToList();
            if (deviceFeatures.Any(f => f.FeatureId == FeatureSet.ActiLumeWiredGeneral.FeatureId) && profile != null)
            {
                var profileIds = profile.Where(f => f.FeatureIdExtension.HasValue).Select(f => f.FeatureIdExtension.Value).ToList();
                // Unlike the wireless general feature, the wired general feature needs at least
                // one profile. For example, a device reporting wired modes with extensions 2 and 5
                // passes [2, 5] to the general view model.
                if (profileIds.Any())
                {
                    var generalPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.ActiLumeWiredGeneral.FeatureId);
                    if (generalPlugin != null)
                    {
                        int featureVersion = deviceFeatures.Single(f => f.FeatureId == FeatureSet.ActiLumeWiredGeneral.FeatureId).FeatureVersion;
                        var viewModel = generalPlugin.GetViewModel(featureVersion, fullFunctionality: profileIds);
                        var featureDataHandler = generalPlugin.GetDataHandler(viewModel, null, null);
                        var scriptDataHandler = new ScriptDataHandler(featureDataHandler, privileges, GetApplicationProfile(), false);

                        featureListToBuild.Add(new FeatureInfo(scriptDataHandler, (IFileDataHandler)featureDataHandler, FeatureSet.ActiLumeWiredGeneral, viewModel, featureVersion, privileges));
                    }
                }
            }

            if (profile != null)
            {
                foreach (var primaryFeatureSetting in profile)
                {
                    if (!primaryFeatureSetting.FeatureIdExtension.HasValue)
                    {
                        continue;
                    }
                    var plugin = FeaturePluginLoader.FindPlugin(FeatureSet.ActiLumeWiredMode.FeatureId);
                    if (plugin != null)
                    {
                        int profileId = primaryFeatureSetting.FeatureIdExtension.Value;
                        int modeVersion = primaryFeatureSetting.FeatureVersion;
                        // The count is the same for every mode in one build. With modes 2 and 5,
                        // each mode view model gets ProfileCount 2.
                        var numberOfLinkedFeatureSettings = profile.Count(x => x.FeatureIdExtension.HasValue);
                        dynamic modeParameters = new ExpandoObject();
                        modeParameters.ProfileId = profileId;
                        modeParameters.ProfileCount = numberOfLinkedFeatureSettings;
                        modeParameters.FullFunctionality = fullFunctionality;
                        FeatureViewModel primaryViewModel = plugin.GetViewModel(modeVersion, fullFunctionality: modeParameters);
                        var primaryDataHandler = plugin.GetDataHandler(primaryViewModel);
                        // Wired mode script handlers pass true as the last argument, like the
                        // ActiLume modes and scenes.
                        var ampScriptHandler = new ScriptDataHandler(primaryDataHandler, privileges, GetApplicationProfile(), true);
                        var featureSetting = new FeatureSettings(FeatureSet.ActiLumeWiredMode.FeatureId, modeVersion, profileId);

                        featureListToBuild.Add(new FeatureInfo(
                            ampScriptHandler,
                            (IFileDataHandler)primaryDataHandler,
                            FeatureSet.ActiLumeWiredMode,
                            primaryViewModel,
                            featureSetting,
                            privileges, false));
                    }
                }
            }

            // Wired scenes are read from deviceFeatures and built even when no wired profiles
            // exist.
            var scenes = deviceFeatures.Where(f => f.FeatureId == FeatureSet.ActiLumeWiredScene.FeatureId).OrderBy(f => f.FeatureIdExtension).ToList();
            foreach (var scene in scenes)
            {
                if (!scene.FeatureIdExtension.HasValue)
                {
                    continue;
                }
                var plugin = FeaturePluginLoader.FindPlugin(FeatureSet.ActiLumeWiredScene.FeatureId);
                if (plugin != null)
                {
                    int sceneVersion = scene.FeatureVersion;
                    int sceneId = scene.FeatureIdExtension.Value;
                    dynamic sceneParameters = new ExpandoObject();
                    sceneParameters.SceneId = sceneId;
                    sceneParameters.FullFunctionality = fullFunctionality;
                    FeatureViewModel sceneViewModel = plugin.GetViewModel(sceneVersion, fullFunctionality: sceneParameters);
                    var sceneDataHandler = plugin.GetDataHandler(sceneViewModel);
                    var sceneScriptDataHandler = new ScriptDataHandler(sceneDataHandler, privileges, GetApplicationProfile(), true);
                    var sceneSettings = new FeatureSettings(FeatureSet.ActiLumeWiredScene.FeatureId, sceneVersion, sceneId);

                    featureListToBuild.Add(new FeatureInfo(
                        sceneScriptDataHandler,
                        (IFileDataHandler)sceneDataHandler,
                        FeatureSet.ActiLumeWiredScene,
                        sceneViewModel,
                        sceneSettings,
                        privileges, false));
                }
            }
        }

        /// <summary>
        /// Merges occupancy daylight and field task tuning into one combined feature
        /// </summary>
        private void CombineOccupancyDaylightAndFieldTaskTuning(List<IFeatureInfo> featureList, List<IFeatureSettings> deviceFeatures, IProductActivator privileges)
        {
            // The merge needs OccupancyDaylight at version 2 or higher and FieldTaskTuning at
            // version 1 or higher in the device entries. For example, OccupancyDaylight version 1
            // leaves both features separate.
            var occupancyDaylightSetting = deviceFeatures.FirstOrDefault(t => t.FeatureId == FeatureSet.OccupancyDaylight.FeatureId && t.FeatureVersion >= 2);
            var fieldTaskTuningSetting = deviceFeatures.FirstOrDefault(t => t.FeatureId == FeatureSet.FieldTaskTuning.FeatureId && t.FeatureVersion >= 1);
            if (occupancyDaylightSetting == null || fieldTaskTuningSetting == null)
            {
                return;
            }

            // The built features are found by their view model's feature ID, and only the first
            // match of each is merged. Either one may be missing here because of the privilege
            // filter or a missing plugin.
            var occupancyDaylightFeature = featureList.FirstOrDefault(t => t.ViewModel.FeatureId == occupancyDaylightSetting.FeatureId);
            var fieldTaskTuningFeature = featureList.FirstOrDefault(t => t.ViewModel.FeatureId == fieldTaskTuningSetting.FeatureId);
            if (occupancyDaylightFeature == null || fieldTaskTuningFeature == null)
            {
                return;
            }

            // The combined view model wraps both original view models at version 1, in the order
            // occupancy-daylight, then field-task-tuning.
            var viewModel = new FttOsDhViewModel(
                new List<FeatureViewModel> { occupancyDaylightFeature.ViewModel, fieldTaskTuningFeature.ViewModel },
                FeatureSet.FttOsdh.FeatureId,
                FeatureSet.FttOsdh.ShortName,
                1);
            // The facade gets the script and file handlers of both features in the same order as
            // the view models, so calls on the combined feature reach both original handlers.
            var dataHandlerFacade = new FeatureDataHandlerFacade(
                FeatureSet.FttOsdh.FeatureId,
                new List<IScriptDataHandler> { occupancyDaylightFeature.ScriptHandler, fieldTaskTuningFeature.ScriptHandler },
                new List<IFileDataHandler> { occupancyDaylightFeature.FileHandler, fieldTaskTuningFeature.FileHandler },
                privileges);

            // Both originals are removed before the combined feature is added, so each one appears
            // only once, inside the combined feature.
            featureList.Remove(occupancyDaylightFeature);
            featureList.Remove(fieldTaskTuningFeature);
            featureList.Add(new FeatureInfo(dataHandlerFacade, FeatureSet.FttOsdh, viewModel, 1));
        }

        /// <summary>
        /// Get feature types from database and applies it to FeatureInfo file
        /// </summary>
        /// <param name="featureList"></param>
        private void ApplyLightControlFeatureTypes(List<IFeatureInfo> featureList)
        {
            // The table is read once per call, then searched linearly for each feature.
            var features = GetFeaturesTypeFromDatabase();

            foreach (var featureInfo in featureList)
            {
                // The match uses ID and version from each feature's settings, ignoring the
                // extension. If no row matches, FirstOrDefault leaves the enum's default value.
                featureInfo.FeatureType = features.Where(x => x.Key.FeatureId == featureInfo.FeatureSettings.FeatureId && x.Key.FeatureVersion == featureInfo.FeatureSettings.FeatureVersion).Select(x => x.Value).FirstOrDefault();
            }
        }

        /// <summary>
        /// Get FeaturesType From Database
        /// </summary>
        /// <returns></returns>
        public Dictionary<IFeatureSettings, FeatureType> GetFeaturesTypeFromDatabase()
        {
            // Any DatabaseException thrown while reading the table passes through to the caller.
            var table = GetFeatureTypesFromDatabase();

            Dictionary<IFeatureSettings, FeatureType> collection = new Dictionary<IFeatureSettings, FeatureType>();

            // Each row becomes a settings key with no extension, holding the feature ID and
            // version.
            foreach (DataRow row in table.Rows)
            {
                string lightControlFeature = row.Field<string>(GlobalConstants.SensorFeaturesTablesConstants.FEATUREID);
                // Field<int> throws if the version column holds a database null.
                int featureVersion = row.Field<int>(GlobalConstants.SensorFeaturesTablesConstants.FEATUREVERSION);
                string lightControlType = row.Field<string>(GlobalConstants.SensorFeaturesTablesConstants.FEATUREDESCRIPTION);
                // Description strings that match none of the known type constants map to Unknown.
                FeatureType featureType = GetFeatureType(lightControlType);
                IFeatureSettings currentFeature = new FeatureSettings(lightControlFeature, featureVersion, null);

                // Add throws ArgumentException if a key equal to one already stored is added.
                // Whether two rows collide depends on how FeatureSettings defines equality.
                collection.Add(currentFeature, featureType);
            }

            return collection;
        }


        /// <summary>
        /// Get Feature Type From Database
        /// </summary>
        /// <returns></returns>
        private DataTable GetFeatureTypesFromDatabase()
        {
            // Failures to get the database instance and SQLite query errors are both rethrown as
            // DatabaseException with the same localized message, carrying the caught exception's
            // inner exception. Other exception types propagate unchanged.
            ISqliteDatabaseHandler db;

            try
            {
                db = SqliteDatabaseHandler.Instance;
            }
            catch (System.IO.FileNotFoundException ex)
            {
                throw new DatabaseException(Localize.TranslateSting("E_SENSORCONFIG01"), ex.InnerException);
            }
            try
            {
                // The connection is validated before the query, so a connection failure surfaces
                // as the same wrapped exception.
                db.ValidateDatabaseConnection();
                return db.GetFeatureTypeByFeatures();
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                throw new DatabaseException(Localize.TranslateSting("E_SENSORCONFIG01"), ex.InnerException);
            }
        }

        /// <summary>
        /// Converts string to feature type
        /// </summary>
        /// <param name="featureType"></param>
        /// <returns></returns>
        private FeatureType GetFeatureType(string featureType)
        {

            // The comparison is an exact, case-sensitive string match. A null or unknown string
            // falls through to Unknown.
            switch (featureType)
            {
                case GlobalConstants.FeatureTypesTablesConstants.FEATURE_TYPE_GROUNDSTAFF:
                    return FeatureType.GroundStaff;

                case GlobalConstants.FeatureTypesTablesConstants.FEATURE_TYPE_EXPERT:
                    return FeatureType.Expert;

                case GlobalConstants.FeatureTypesTablesConstants.FEATURE_TYPE_ADMIN:
                    return FeatureType.Admin;

            }

            return FeatureType.Unknown;
        }

        #region Helper Methods

        /// <summary>
        /// Builds the four privilege flags for a feature from its resolved FeatureCode. If the ID
        /// does not resolve, the new PrivilegesData is returned with its flags untouched.
        /// </summary>
        private PrivilegesData GetPrivilegesData(string featureId, IProductActivator privileges)
        {
            var privilegesData = new PrivilegesData();
            FeatureCode? featureCode = FeatureCodeResolver.ResolveFeatureCode(featureId);

            if (featureCode.HasValue)
            {
                // Each flag is a separate query to the provider for one privilege kind on the same
                // code.
                privilegesData.AllowEnabledRead = privileges.AllowsFeatureOperation(featureCode.Value, PrivilegeKind.EnabledRead);
                privilegesData.AllowEnabledWrite = privileges.AllowsFeatureOperation(featureCode.Value, PrivilegeKind.EnabledWrite);
                privilegesData.AllowConfigurationRead = privileges.AllowsFeatureOperation(featureCode.Value, PrivilegeKind.ConfigurationRead);
                privilegesData.AllowConfigurationWrite = privileges.AllowsFeatureOperation(featureCode.Value, PrivilegeKind.ConfigurationWrite);
            }

            return privilegesData;
        }

        /// <summary>
        /// Called after OWP and before privilege filtering, so base features are filtered but never
        /// marked as OEM write-protectable by InitializeOwpFeature.
        /// </summary>
        internal abstract void AddBaseFeatures(List<IFeatureInfo> featureListToBuild, IProductActivator privileges);

        /// <summary>
        /// Called before InitializeOwpFeature, so hardware features whose IDs are in the OWP list
        /// get marked.
        /// </summary>
        internal abstract void AddHardwareFeatures(List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IProductActivator privileges);

        /// <summary>
        /// Called again for every script data handler this factory creates, once per built feature.
        /// </summary>
        protected abstract ApplicationProfile GetApplicationProfile();

        #endregion
    }
}
