/*
 * Builds the master feature handlers for a device's diagnostics and energy-meter panels, choosing
 * among legacy, LED, DiiA and motor-controller/emergency diagnostics from the features the
 * selected device reports. The public entry points read the selected device from the device layer
 * and return null or an empty list when there is none. For each feature they find a plugin through
 * FeaturePluginLoader, get a view model and data handler, and wrap the data handler in a
 * ScriptDataHandler. They then load a script through CommunicationManager.Instance, bind the
 * device node to the data handler, and package the result as a FeatureInfo inside a
 * MasterFeatureHandlerBase. When a plugin or script is missing, that feature is dropped and never
 * fails the whole call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommLayer;
using DeviceLayerInterface;
using FeatureDiagnostics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using FeaturesHandler.DataHandler;
using FeaturesHandler.DataHandler.Diagnostics;
using FeaturesHandler.MasterFeatureHandler;
using NetworkLayout;
using Utility;

namespace FeaturesHandler
{
    public static class TabbedFeatureFactory
    {
        /// <summary>
        /// Version used for the legacy diagnostics view model and its FeatureInfo; the legacy path
        /// has no device feature entry that could supply a version.
        /// </summary>
        private const int DIAGNOSTICS_VERSION = 1;

        /// <summary>
        /// Creates the diagnostics data handler. The tab control on the
        /// diagnostics panel supports either standard legacy diagnostics or the new diagnostics type per device.
        /// </summary>
        /// <param name="deviceLayer">The device layer.</param>
        /// <param name="communicationLayer">The communication layer.</param>
        /// <param name="profile">The user privileges.</param>
        /// <returns>Diagnostics Data Handler</returns>
        public static IDiagnosticsDataHandler GetDiagnosticsDataHandler(IDeviceLayer deviceLayer, ICommunicationLayer communicationLayer, ApplicationProfile profile)
        {
            IDevice selectedDevice = deviceLayer.SelectedDevice;
            // Without a selected device no diagnostics can be chosen, so the caller gets null
            // rather than a wrapper.
            if (selectedDevice == null)
            {
                return null;
            }
            // One privilege provider is shared by every handler built in this call and is passed
            // both to the ScriptDataHandler and to the FeatureInfo.
            IProductActivator privileges = new PrivilegeProvider();
            // The branches are exclusive and checked in order: legacy first, then the LED feature,
            // then the LED subsets. A device with legacy diagnostics and LED features therefore
            // only gets the legacy handler here.
            if (HasLegacyDiagnostics(selectedDevice))
            {
                MasterFeatureHandlerBase diagnosticsFeature = GetDiagnosticsLegacyFeatureInfoPackage(deviceLayer, communicationLayer, profile, privileges, selectedDevice);
                return new DiagnosticsMasterFeatureHandlerWrapper(diagnosticsFeature);
            }
            if (HasLedDiagnostics(selectedDevice))
            {
                // The LED handler is tagged with FeatureSet.DiagnosticsLed here, whereas the
                // combined panel tags the same handler with FeatureSet.Diagnostics.
                return new DiagnosticsMasterFeatureHandlerWrapper(BuildLedDiagnostics(profile, selectedDevice, privileges, FeatureSet.DiagnosticsLed));
            }
            IMasterFeatureHandler ledSubsetsHandler = BuildLedDiagnosticsSubsets(profile, selectedDevice, privileges);
            if (ledSubsetsHandler != null)
            {
                return new DiagnosticsMasterFeatureHandlerWrapper(ledSubsetsHandler);
            }

            // Reached when the device has diagnostics file content but neither the LED feature nor
            // any LED subset feature.
            return null;
        }

        /// <summary>
        ///     Returns all feature handlers which are required for the combined diagnostics panel.
        /// </summary>
        /// <param name="deviceLayer">The device layer.</param>
        /// <param name="communicationLayer">The communication layer.</param>
        /// <param name="profile">The user privileges.</param>
        /// <returns>
        ///     Diagnostics Data Handler
        /// </returns>
        public static List<IMasterFeatureHandler> GetDiagnosticsMasterFeatureHandlers(IDeviceLayer deviceLayer, ICommunicationLayer communicationLayer, ApplicationProfile profile)
        {
            var masterFeatureHandlerList = new List<IMasterFeatureHandler>();

            var selectedDevice = deviceLayer.SelectedDevice;
            if (selectedDevice == null)
            {
                return masterFeatureHandlerList;
            }
            IProductActivator privileges = new PrivilegeProvider();

            // Unlike GetDiagnosticsDataHandler, each check here is independent and adds its own
            // entry. A device with legacy diagnostics, the LED feature and two LED subsets yields
            // three handlers, in the order they are added below.
            var hasLegacyDiagnostics = HasLegacyDiagnostics(selectedDevice);
            if (hasLegacyDiagnostics)
            {
                var diagnosticsFeature = GetDiagnosticsLegacyFeatureInfoPackage(deviceLayer, communicationLayer, profile, privileges, selectedDevice);
                masterFeatureHandlerList.Add(diagnosticsFeature);
            }

            if (HasLedDiagnostics(selectedDevice))
            {
                var ledHandler = BuildLedDiagnostics(profile, selectedDevice, privileges, FeatureSet.Diagnostics);
                // BuildLedDiagnostics returns null only when the diagnostics plugin is missing or
                // of another type; a missing script still gives a handler with no feature info.
                if (ledHandler != null)
                {
                    masterFeatureHandlerList.Add(ledHandler);
                }
            }

            // The subset handler holds one FeatureInfo per LED subset feature that got a script,
            // or is null when none did.
            var handler = BuildLedDiagnosticsSubsets(profile, selectedDevice, privileges);
            if (handler != null)
            {
                masterFeatureHandlerList.Add(handler);
            }

            // Control-gear and light-source features are gathered into one shared handler, built
            // with the DiiA diagnostics plugin.
            handler = BuildDiiADiagnostics(profile, selectedDevice, privileges);
            if (handler != null)
            {
                masterFeatureHandlerList.Add(handler);
            }

            // Motor-controller and emergency features each add their own handler, so this can add
            // zero, one or two entries.
            var diiADiagnostics = BuildDiiADiagnosticsPackage(profile, selectedDevice, privileges);
            if (diiADiagnostics.Any())
            {
                masterFeatureHandlerList.AddRange(diiADiagnostics);
            }

            return masterFeatureHandlerList;
        }

        /// <summary>
        /// Gets the energy meter data handlers.
        /// </summary>
        /// <returns>List of IMasterFeatureHandlers</returns>
        public static List<IMasterFeatureHandler> GetEnergyMeterDataHandlers(IDeviceLayer deviceLayer, ApplicationProfile profile)
        {
            var features = new List<IMasterFeatureHandler>();

            var selectedDevice = deviceLayer.SelectedDevice;
            if (selectedDevice == null)
            {
                return features;
            }

            // The plain energy meter is added before the DiiA package, so when both exist the list
            // holds two handlers in that order.
            var energyMeter = BuildEnergyMeter(deviceLayer, profile);
            if (energyMeter != null)
            {
                features.Add(energyMeter);
            }

            var diiAEnergyMeter = BuildEnergyMeterPackage(deviceLayer, profile);
            if (diiAEnergyMeter != null)
            {
                features.Add(diiAEnergyMeter);
            }

            return features;
        }

        /// <summary>
        /// Determines whether [has Led diagnostics] [the specified device].
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>
        /// A value indicating whether it is Led diagnostics.
        /// </returns>
        public static bool HasLedDiagnostics(IDevice device)
        {
            // Checks only the main LED feature id; the four LED subset ids are looked up
            // separately by GetLedDiagnosticsSubsets.
            return device.HasFeature(FeatureSet.DiagnosticsLed.FeatureId);
        }

        /// <summary>
        /// Gets the LED diagnostics subsets.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>List of feature settings.</returns>
        public static List<IFeatureSettings> GetLedDiagnosticsSubsets(IDevice device)
        {
            var allSubsetFeatures = new List<string>
            {
                FeatureSet.DiagnosticsLedSubset1.FeatureId,
                FeatureSet.DiagnosticsLedSubset2.FeatureId,
                FeatureSet.DiagnosticsLedSubset3.FeatureId,
                FeatureSet.DiagnosticsLedSubset4.FeatureId,
            };

            // Keeps the device's own feature order, not the order of the id list, and keeps every
            // device entry whose id matches. A device reporting subsets 3 and 1 gives a two-item
            // list in that order.
            return device.Features.Where(f => allSubsetFeatures.Contains(f.FeatureId)).ToList();
        }

        /// <summary>
        /// Determines whether the specified device has legacy diagnostics.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>
        /// A value indicating whether it is legacy diagnostics.
        /// </returns>
        public static bool HasLegacyDiagnostics(IDevice device)
        {
            // Legacy is chosen when the device carries no diagnostics file content, meaning null
            // or an empty string.
            return string.IsNullOrEmpty(device.DiagnosticsFileContent);
        }

        private static List<IFeatureSettings> GetDiiADiagnosticsSubsets(IDevice device)
        {
            var diiADiagnosticsFeatures = new List<string>
            {
                FeatureSet.DiiADiagnosticsControlGear.FeatureId,
                FeatureSet.DiiADiagnosticsLightSource.FeatureId
            };

            // Same filtering as the LED subsets, for the two DiiA diagnostics ids; device order is
            // kept.
            return device.Features.Where(f => diiADiagnosticsFeatures.Contains(f.FeatureId)).ToList();
        }

        private static List<Tuple<IFeatureSettings, IFeatures>> GetDiiADiagnosticsSubsetsPackage(IDevice device)
        {
            var allAvailableFeatures = new List<IFeatures>
            {
                FeatureSet.DiagnosticsMotorController,
                FeatureSet.DiagnosticsEmergency
            };

            // Pairs each matching device feature setting with its FeatureSet definition. Find uses
            // the same id comparison as Any, so the second item is never null here. For example, a
            // device with only the emergency feature gives one tuple of that setting and
            // FeatureSet.DiagnosticsEmergency.
            return device.Features.Where(f => allAvailableFeatures.Any(af => af.FeatureId.Equals(f.FeatureId))).Select(df => new Tuple<IFeatureSettings, IFeatures>(df, allAvailableFeatures.Find(af => af.FeatureId.Equals(df.FeatureId)))).ToList();
        }

        private static IMasterFeatureHandler BuildEnergyMeterPackage(IDeviceLayer deviceLayer, ApplicationProfile profile)
        {
            var device = deviceLayer.SelectedDevice;
            // The null check here also covers BuildDiiAEnergyMeter, which reads the selected
            // device again without checking it.
            if (device == null)
            {
                return null;
            }

            // The package is created if any one of the three DiiA energy ids is present; each id
            // is then built on its own.
            if (device.Features.Any(x => x.FeatureId == FeatureSet.DiiAActiveEnergy.FeatureId) ||
                device.Features.Any(x => x.FeatureId == FeatureSet.DiiAApparentEnergy.FeatureId) ||
                device.Features.Any(x => x.FeatureId == FeatureSet.DiiALoadSideEnergy.FeatureId))
            {
                var masterEnergyMeter = new MasterFeatureHandlerBase();

                // Each missing or failed energy type is skipped. A device with active and
                // load-side energy whose scripts both load gives one master handler with two
                // FeatureInfos; if every script fails, the handler is still returned with none.
                var energyMeter = BuildDiiAEnergyMeter(deviceLayer, profile, FeatureSet.DiiAActiveEnergy);
                if (energyMeter != null)
                {
                    masterEnergyMeter.AddFeatureInfo(energyMeter);
                }

                energyMeter = BuildDiiAEnergyMeter(deviceLayer, profile, FeatureSet.DiiAApparentEnergy);
                if (energyMeter != null)
                {
                    masterEnergyMeter.AddFeatureInfo(energyMeter);
                }

                energyMeter = BuildDiiAEnergyMeter(deviceLayer, profile, FeatureSet.DiiALoadSideEnergy);
                if (energyMeter != null)
                {
                    masterEnergyMeter.AddFeatureInfo(energyMeter);
                }

                return masterEnergyMeter;
            }

            return null;
        }

        /// <summary>
        /// Builds the diiA energy meter.
        /// </summary>
        /// <param name="deviceLayer">The device layer.</param>
        /// <param name="profile">The user privileges.</param>
        /// <param name="feature">The feature.</param>
        /// <returns>FeatureInfo</returns>
        private static FeatureInfo BuildDiiAEnergyMeter(IDeviceLayer deviceLayer, ApplicationProfile profile, IFeatures feature)
        {
            var device = deviceLayer.SelectedDevice;

            // All returns true for a device without this feature id, so the method bails out
            // before First below could throw.
            if (device.Features.All(f => f.FeatureId != feature.FeatureId))
            {
                return null;
            }

            // Every DiiA energy type shares the single DiiA energy-meter plugin; the specific
            // feature id and short name select its view model.
            var diiAEnergyMeter = FeaturePluginLoader.FindPlugin(FeatureSet.DiiAEnergyMeter.FeatureId);
            if (diiAEnergyMeter == null)
            {
                return null;
            }

            // The version comes from the device's own feature entry, so the view model matches
            // what the device reports.
            var version = device.Features.First(f => f.FeatureId == feature.FeatureId).FeatureVersion;

            // Each energy type gets its own privilege provider, shared by its ScriptDataHandler
            // and its FeatureInfo.
            IProductActivator dataHandlerPrivilegesFeature = new PrivilegeProvider();

            const string script = null;
            var viewModel = diiAEnergyMeter.GetViewModel(version, feature.FeatureId, feature.ShortName);
            diiAEnergyMeter.InitializeViewModel(device.DeviceProperties, viewModel, null);
            var dataHandler = diiAEnergyMeter.GetDataHandler(viewModel, null, null);
            var handler = new ScriptDataHandler(dataHandler, dataHandlerPrivilegesFeature, profile);
            // The script id is resolved per feature id, so active, apparent and load-side energy
            // can each load a different script.
            var scriptId = device.GetFeatureScriptId(feature.FeatureId);

            var energyMeterScript = diiAEnergyMeter.GetScript(scriptId, CommunicationManager.Instance, script);

            // No script means the feature cannot communicate, so it is dropped and the caller
            // skips it.
            if (energyMeterScript == null)
            {
                return null;
            }

            dataHandler.Script = energyMeterScript;
            // Only the read node is bound on this path; the plain energy meter below binds both
            // read and write nodes.
            dataHandler.ReadNode = device.Node;

            // The FeatureInfo is tagged with the shared DiiAEnergyMeter feature, not the specific
            // energy type; the view model carries the specific id.
            return new FeatureInfo(handler, null, FeatureSet.DiiAEnergyMeter, viewModel, version, dataHandlerPrivilegesFeature);
        }

        /// <summary>
        /// Builds the energy meter.
        /// </summary>
        /// <param name="deviceLayer">The device layer.</param>
        /// <param name="profile">The user privileges.</param>
        /// <returns>IMasterFeatureHandler</returns>
        private static IMasterFeatureHandler BuildEnergyMeter(IDeviceLayer deviceLayer, ApplicationProfile profile)
        {
            var device = deviceLayer.SelectedDevice;

            var featureId = FeatureSet.EnergyMeter.FeatureId;

            // Returns null before touching the plugin when there is no device or the device lacks
            // the energy meter feature.
            if (device == null ||
                device.Features.All(f => f.FeatureId != featureId))
            {
                return null;
            }

            var featureEnergyMeter = FeaturePluginLoader.FindPlugin(featureId);

            if (featureEnergyMeter == null)
            {
                return null;
            }

            // Safe to call First here because the check above proved the feature exists.
            var version = device.Features.First(f => f.FeatureId == featureId).FeatureVersion;

            IProductActivator dataHandlerPrivilegesFeature = new PrivilegeProvider();

            const string script = null;
            var energyMeterViewModel = featureEnergyMeter.GetViewModel(version);
            featureEnergyMeter.InitializeViewModel(device.DeviceProperties, energyMeterViewModel);
            var energyMeterDataHandlerBase = featureEnergyMeter.GetDataHandler(energyMeterViewModel);
            var energyMeterConfigurationHandler = new ScriptDataHandler(energyMeterDataHandlerBase, dataHandlerPrivilegesFeature, profile);
            var scriptId = device.GetFeatureScriptId(featureId);

            var energyMeterScript = featureEnergyMeter.GetScript(scriptId, CommunicationManager.Instance, script);

            // A missing script drops the whole energy meter, so GetEnergyMeterDataHandlers adds
            // nothing for it.
            if (energyMeterScript == null)
            {
                return null;
            }

            energyMeterDataHandlerBase.Script = energyMeterScript;
            energyMeterDataHandlerBase.ReadNode = device.Node;
            energyMeterDataHandlerBase.WriteNode = device.Node;

            // The single energy meter is still wrapped in a master handler so callers can treat it
            // like the DiiA package.
            var masterEnergyMeter = new MasterFeatureHandlerBase();
            masterEnergyMeter.AddFeatureInfo(new FeatureInfo(energyMeterConfigurationHandler, null, FeatureSet.EnergyMeter, energyMeterViewModel, 
                version, dataHandlerPrivilegesFeature));

            return masterEnergyMeter;
        }

        /// <summary>
        /// Builds the diagnostics.
        /// </summary>
        /// <param name="diagnosticsFeatures">The diagnostics features.</param>
        /// <param name="feature">The feature.</param>
        /// <param name="device">The device.</param>
        /// <param name="profile">The user privileges.</param>
        /// <param name="privileges">The data handler privileges.</param>
        /// <returns>IEnumerable of IFeatureInfo</returns>
        private static IEnumerable<IFeatureInfo> BuildDiagnostics(IEnumerable<IFeatureSettings> diagnosticsFeatures, IFeatures feature, IDevice device, ApplicationProfile profile, IProductActivator privileges)
        {
            // Builds one FeatureInfo per device feature setting whose handler could be created;
            // settings without a plugin script are skipped.
            var featureInfoPackage = new List<IFeatureInfo>();

            foreach (var diiAFeature in diagnosticsFeatures)
            {
                var featureId = diiAFeature.FeatureId;

                // Only the DiiA diagnostics feature uses its own plugin; LED subsets,
                // motor-controller and emergency all go through the general diagnostics plugin.
                var plugin = feature.FeatureId.Equals(FeatureSet.DiiADiagnostics.FeatureId)
                    ? FeaturePluginLoader.FindPlugin(FeatureSet.DiiADiagnostics.FeatureId)
                    : FeaturePluginLoader.FindPlugin(FeatureSet.Diagnostics.FeatureId);

                // Without a plugin a bare DiagnosticsViewModel is built from the setting's id,
                // short name and version so a view model still exists.
                var diagnosticsViewModel = plugin != null
                    ? plugin.GetViewModel(diiAFeature.FeatureVersion, featureId, FeatureSet.GetShortNameByFeatureId(featureId)) as DiagnosticsViewModel
                    : new DiagnosticsViewModel(featureId, FeatureSet.GetShortNameByFeatureId(featureId), diiAFeature.FeatureVersion);

                var diiADiagnosticsScriptId = device.GetFeatureScriptId(featureId);

                IScriptDataHandler handler;

                // The handler is chosen by the same test as the plugin above. For example, an
                // emergency setting with feature FeatureSet.DiagnosticsEmergency goes to
                // GetDiagnosticsPackage.
                if (feature.FeatureId.Equals(FeatureSet.DiiADiagnostics.FeatureId))
                {
                    handler = GetDiiADiagnosticsPackage(device, profile, privileges, diagnosticsViewModel, diiADiagnosticsScriptId);
                }
                else
                {
                    handler = GetDiagnosticsPackage(device, profile, privileges, diagnosticsViewModel, diiADiagnosticsScriptId);
                }

                if (handler != null)
                {
                    // The FeatureInfo is tagged with the group feature passed in, while the view
                    // model carries the individual setting's id and version.
                    featureInfoPackage.Add(new FeatureInfo(handler, null, feature, diagnosticsViewModel, diiAFeature.FeatureVersion, privileges));
                }
            }

            return featureInfoPackage;
        }

        private static IScriptDataHandler GetDiiADiagnosticsPackage(IDevice device, ApplicationProfile profile, IProductActivator privileges, DiagnosticsViewModel viewModel, string scriptId)
        {
            // Returns null when the DiiA plugin is absent, and BuildDiagnostics then skips that
            // setting.
            var featurePlugin = FeaturePluginLoader.FindPlugin(FeatureSet.DiiADiagnostics.FeatureId);

            if (featurePlugin == null)
            {
                return null;
            }

            // The view model is not initialized with device properties on this path, unlike
            // GetDiagnosticsPackage.
            var diiADiagnosticsDataHandler = featurePlugin.GetDataHandler(viewModel);

            const string Script = null;
            var diiADiagnosticsHandler = new ScriptDataHandler(diiADiagnosticsDataHandler, privileges, profile);

            var diiADiagnosticsScript = featurePlugin.GetScript(scriptId, CommunicationManager.Instance, Script);

            // A setting whose script cannot be loaded yields no handler and so no FeatureInfo.
            if (diiADiagnosticsScript == null)
            {
                return null;
            }

            diiADiagnosticsDataHandler.Script = diiADiagnosticsScript;
            diiADiagnosticsDataHandler.ReadNode = device.Node;
            // Both nodes are bound to the device node, so the handler can read from and write to
            // the same device.
            diiADiagnosticsDataHandler.WriteNode = device.Node;

            return diiADiagnosticsHandler;
        }

        private static IScriptDataHandler GetDiagnosticsPackage(IDevice device, ApplicationProfile profile, IProductActivator privileges, DiagnosticsViewModel viewModel, string scriptId)
        {
            var featurePlugin = FeaturePluginLoader.FindPlugin(FeatureSet.Diagnostics.FeatureId);

            // The plugin must be the concrete FeatureDiagnostics type, which provides the data
            // handler and script used below; any other plugin yields null.
            if (!(featurePlugin is FeatureDiagnostics.FeatureDiagnostics diagnosticsScript))
            {
                return null;
            }

            // Device properties are applied to the view model before the data handler is created
            // from it.
            featurePlugin.InitializeViewModel(device.DeviceProperties, viewModel);

            var diagnosticsDataHandlerBase = diagnosticsScript.GetDataHandler(viewModel);

            const string Script = null;
            var diagnosticsConfigurationHandler = new ScriptDataHandler(diagnosticsDataHandlerBase, privileges, profile);

            var diagnosticsScriptF = diagnosticsScript.GetScript(scriptId, CommunicationManager.Instance, Script);

            if (diagnosticsScriptF == null)
            {
                return null;
            }

            // Script and nodes are set only once a script exists, so a returned handler always has
            // its script.
            diagnosticsDataHandlerBase.Script = diagnosticsScriptF;
            diagnosticsDataHandlerBase.ReadNode = device.Node;
            diagnosticsDataHandlerBase.WriteNode = device.Node;

            return diagnosticsConfigurationHandler;
        }

        private static MasterFeatureHandlerBase GetDiagnosticsLegacyFeatureInfoPackage(IDeviceLayer deviceLayer, ICommunicationLayer communicationLayer, ApplicationProfile profile, IProductActivator privileges, IDevice selectedDevice)
        {
            // The legacy view model uses the generic Diagnostics id and short name with the fixed
            // version, because no plugin or device feature entry is consulted.
            var viewModel = new DiagnosticsViewModel(FeatureSet.Diagnostics.FeatureId, FeatureSet.Diagnostics.ShortName, DIAGNOSTICS_VERSION);

            // The legacy data handler gets the device and communication layers directly instead of
            // coming from a plugin.
            var diagnosticsLegacyDataHandler = new DiagnosticsLegacyDataHandler(viewModel, deviceLayer, communicationLayer);

            var dataHandler = new ScriptDataHandler(diagnosticsLegacyDataHandler, privileges, profile);

            // The legacy script is constructed directly, so this path cannot fail on a missing
            // script and always returns a handler with one FeatureInfo.
            var diagnosticsLegacyScript = new DiagnosticsLegacyScript(CommunicationManager.Instance);

            diagnosticsLegacyDataHandler.Script = diagnosticsLegacyScript;
            diagnosticsLegacyDataHandler.ReadNode = selectedDevice.Node;

            var masterFeature = new MasterFeatureHandlerBase();
            
            masterFeature.AddFeatureInfo(new FeatureInfo(dataHandler, null, FeatureSet.Diagnostics, viewModel, DIAGNOSTICS_VERSION, privileges));

            return masterFeature;
        }

        private static IMasterFeatureHandler BuildLedDiagnostics(ApplicationProfile profile, IDevice selectedDevice, IProductActivator privileges, IFeatures feature)
        {
            MasterFeatureHandlerBase ledDiagnosticsHandler = null;

            var featurePlugin = FeaturePluginLoader.FindPlugin(FeatureSet.Diagnostics.FeatureId);

            // A missing or differently typed diagnostics plugin returns the still-null handler.
            if (!(featurePlugin is FeatureDiagnostics.FeatureDiagnostics diagnosticsPlugin))
            {
                return ledDiagnosticsHandler;
            }

            // Callers check HasLedDiagnostics first, so First finds the LED entry; without that
            // check it would throw.
            var version = selectedDevice.Features.First(f => f.FeatureId == FeatureSet.DiagnosticsLed.FeatureId).FeatureVersion;

            var viewModel = diagnosticsPlugin.GetViewModel(version, FeatureSet.DiagnosticsLed.FeatureId, FeatureSet.DiagnosticsLed.ShortName);
            featurePlugin.InitializeViewModel(selectedDevice.DeviceProperties, viewModel);
            var dataHandler = diagnosticsPlugin.GetDataHandler(viewModel);
            var handler = new ScriptDataHandler(dataHandler, privileges, profile);
            var scriptId = selectedDevice.GetFeatureScriptId(FeatureSet.DiagnosticsLed.FeatureId);

            // Null is passed for the script argument, matching the other builders that pass a null
            // constant.
            var ledDiagnosticsScript = diagnosticsPlugin.GetScript(scriptId, CommunicationManager.Instance, null);

            // The master handler is created before the script check, so a missing script returns
            // an empty handler rather than null.
            ledDiagnosticsHandler = new MasterFeatureHandlerBase();

            if (ledDiagnosticsScript == null)
            {
                return ledDiagnosticsHandler;
            }

            dataHandler.Script = ledDiagnosticsScript;
            dataHandler.ReadNode = selectedDevice.Node;

            // The FeatureInfo is tagged with the feature the caller passed, which differs between
            // the single-panel and combined-panel paths.
            ledDiagnosticsHandler.AddFeatureInfo(new FeatureInfo(handler, null, feature, viewModel, version, privileges));

            return ledDiagnosticsHandler;
        }

        private static IMasterFeatureHandler BuildLedDiagnosticsSubsets(ApplicationProfile profile, IDevice selectedDevice, IProductActivator privileges)
        {
            // Any of the four LED subset features present leads to one combined handler for all of
            // them.
            var ledDiagnostics = GetLedDiagnosticsSubsets(selectedDevice);
            if (ledDiagnostics.Any())
            {
                // Argument order selects the overload that returns a master handler, which wraps
                // the list-returning overload.
                return BuildDiagnostics(FeatureSet.DiagnosticsLed, ledDiagnostics, selectedDevice, profile, privileges);
            }

            return null;
        }
        
        private static IMasterFeatureHandler BuildDiiADiagnostics(ApplicationProfile profile, IDevice selectedDevice, IProductActivator privileges)
        {
            var diiADiagnostics = GetDiiADiagnosticsSubsets(selectedDevice);
            if (diiADiagnostics.Any())
            {
                // Control-gear and light-source settings share one master handler tagged with
                // FeatureSet.DiiADiagnostics, so the DiiA plugin is used for both.
                return BuildDiagnostics(FeatureSet.DiiADiagnostics, diiADiagnostics, selectedDevice, profile, privileges);
            }

            return null;
        }

        private static List<IMasterFeatureHandler> BuildDiiADiagnosticsPackage(ApplicationProfile profile, IDevice selectedDevice, IProductActivator privileges)
        {
            var diiADiagnostics = GetDiiADiagnosticsSubsetsPackage(selectedDevice);
            if (diiADiagnostics.Any())
            {
                var handlerPackages = new List<IMasterFeatureHandler>();
                foreach (var diiADiagnostic in diiADiagnostics)
                {
                    // Each motor-controller or emergency feature goes into its own master handler,
                    // so a device with both gives two entries. BuildDiagnostics can return null
                    // when no script loads, and such a null is left out of the list.
                    var package = BuildDiagnostics(diiADiagnostic.Item2, new List<IFeatureSettings> { diiADiagnostic.Item1 }, selectedDevice, profile, privileges);
                    if (package != null)
                    {
                        handlerPackages.Add(package);
                    }
                }

                return handlerPackages;
            }

            // Callers get an empty list instead of null when the device has neither
            // motor-controller nor emergency diagnostics.
            return new List<IMasterFeatureHandler>();
        }

        private static IMasterFeatureHandler BuildDiagnostics(IFeatures feature, IEnumerable<IFeatureSettings> diagnosticsFeatures, IDevice selectedDevice, ApplicationProfile profile, IProductActivator privileges)
        {
            var diagnosticsFeatureInfoPackage = BuildDiagnostics(diagnosticsFeatures, feature, selectedDevice, profile, privileges);
            // The FeatureInfo sequence is turned into a list once so that checking it and adding
            // its items do not build it twice.
            var diagnosticsFeatureInfoTask = diagnosticsFeatureInfoPackage.ToList();

            // A master handler is built only when at least one FeatureInfo exists. For example,
            // LED subsets 1 and 3 where only subset 1 loads a script give a handler with one
            // FeatureInfo.
            if (diagnosticsFeatureInfoTask.Any())
            {
                var diiADiagnosticsHandler = new MasterFeatureHandlerBase();

                foreach (var t in diagnosticsFeatureInfoTask)
                {
                    diiADiagnosticsHandler.AddFeatureInfo(t);
                }

                return diiADiagnosticsHandler;
            }

            // Null signals that no setting produced a handler, and every caller skips null.
            return null;
        }
    }
}
