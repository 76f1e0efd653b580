/*
 * Attaches feature scripts and read/write network nodes to the data handlers of a device's
 * features, and lets feature plugins prepare each feature's view model. The main entry first sets
 * interface-selection capability flags from the device's feature list, then walks every feature
 * info. Master view models fan out over their sub script handlers, while other features use their
 * single handler. Each handler then takes an ActiLume path, a plugin-based usual path, or special
 * handling for features the device lacks. A correction pass follows, and features left without any
 * script are removed from the caller's list, except the factory link feature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommLayer;
using DatabaseHandler.EcoFactoryLink;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureEcoFactoryLink;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using FeaturesHandler.DataHandler;
using FeaturesHandler.ViewModel;
using FeatureActiLume.ViewModel;
using NetworkLayout;
using Utility;

namespace FeaturesHandler
{
    public class FeaturesHandlerInitializers : IFeaturesHandlerInitializers
    {
        /// <summary>
        /// Feature IDs whose scripts are built by InitViewModelsAndDataHandlersForActiLume, which
        /// passes the view model's FullFunctionality to the plugin instead of null.
        /// </summary>
        private static readonly List<string> _actiLumeScripts = new List<string>
        {
            FeatureSet.ActiLumeGeneral.FeatureId,
            FeatureSet.ActiLumeMode.FeatureId,
            FeatureSet.ActiLumeScene.FeatureId,
            FeatureSet.ActiLumeWiredMode.FeatureId,
            FeatureSet.ActiLumeWiredScene.FeatureId
        };

        private static readonly IProductActivator _privileges = new PrivilegeProvider();
        
        /// <summary>
        /// Builds a script from the plugin for the feature and points both nodes at the device's
        /// own node; unlike the list path, it does not check whether the device has the feature,
        /// and Script becomes null when no plugin matches.
        /// </summary>
        public void InitDataHandlerScript(IDevice deviceToInit, IFeatureInfo featureInfo, string script)
        {
            var verifier = GetScript(featureInfo.Feature.FeatureId, script, CommunicationManager.Instance);
            featureInfo.ScriptHandler.Script = verifier;
            featureInfo.ScriptHandler.ReadNode = deviceToInit.Node;
            featureInfo.ScriptHandler.WriteNode = deviceToInit.Node;
        }

        public void InitViewModelsAndDataHandlers(
            IDevice deviceToInit,
            List<IFeatureInfo> featuresInfos,
            ICloudDatabaseHandler cloudDbHandler = null)

        {
            // Reads and writes both go through the device's own node.
            InitViewModelsAndDataHandlers(deviceToInit, featuresInfos, deviceToInit.Node, deviceToInit.Node, cloudDbHandler);
        }

        public void InitViewModelsAndDataHandlers(
            IDevice deviceToInit,
            List<IFeatureInfo> featuresInfos,
            NetworkNode readNode,
            NetworkNode writeNode,
            ICloudDatabaseHandler cloudDbHandler = null)

        {
            // Runs before the loop so that plugins receiving DeviceProperties below already see
            // the updated flags.
            FixDevicePropertiesBasedOnFeatures(deviceToInit);

            foreach (var fi in featuresInfos)
            {
                string featureId;
                int? featureIdExtension;
                FeatureViewModel viewModel;

                // A master view model groups several sub-features; each of its script handlers
                // carries its own model with feature ID and extension, so each is initialized on
                // its own.
                if (fi.ViewModel is MasterViewModel)
                {
                    foreach (var scriptHandler in fi.DataHandlerFacade.ScriptHandlers)
                    {
                        featureId = scriptHandler.Model.FeatureId;
                        featureIdExtension = scriptHandler.Model.FeatureIdExtension;
                        viewModel = scriptHandler.Model;
                        InitViewModelsAndDataHandlersNodal(deviceToInit, readNode, writeNode, cloudDbHandler, featureId,
                            featureIdExtension, viewModel, scriptHandler);
                    }
                }
                else
                {
                    featureId = fi.FeatureSettings.FeatureId;
                    featureIdExtension = fi.FeatureSettings.FeatureIdExtension;
                    viewModel = fi.ViewModel;
                    var scriptHandler = fi.ScriptHandler;

                    InitViewModelsAndDataHandlersNodal(deviceToInit, readNode, writeNode, cloudDbHandler, featureId,
                        featureIdExtension, viewModel, scriptHandler);
                }
            }

            FeatureViewModelCorrection.ApplyCorrection(featuresInfos);

            // Prunes the caller's list in place: an entry stays only if its single handler has a
            // script, its facade has any script handlers, or it is EcoFactoryLink. For example, a
            // feature the device lacks gets no script and is removed. ScriptHandler may be null
            // here, but DataHandlerFacade is dereferenced directly.
            featuresInfos.RemoveAll(item => item.ScriptHandler?.Script == null && !item.DataHandlerFacade.ScriptHandlers.Any() && item.Feature.FeatureId != FeatureSet.EcoFactoryLink.FeatureId);
        }

        /// <summary>
        /// Only ever sets flags to true and never clears them; nothing happens when the properties
        /// do not implement IPropertiesInterfaceSelection.
        /// </summary>
        private static void FixDevicePropertiesBasedOnFeatures(IDevice device)
        {
            var deviceProperties = device.DeviceProperties as IPropertiesInterfaceSelection;
            if (deviceProperties != null)
            {
                if (device.Features.Any(f => f.FeatureId == FeatureSet.AmpDimLed.FeatureId))
                {
                    deviceProperties.SupportsAmpDim = true;
                }

                if (device.Features.Any(f => f.FeatureId == FeatureSet.MinDimLevelOneToTenVolt.FeatureId))
                {
                    deviceProperties.SupportsMinDimLevel = true;
                }

                if (device.Features.Any(f => f.FeatureId == FeatureSet.LineSwitch.FeatureId))
                {
                    deviceProperties.SupportsLineSwitch = true;
                }
            }
        }

        private void InitViewModelsAndDataHandlersNodal(IDevice deviceToInit, NetworkNode readNode, NetworkNode writeNode,
            ICloudDatabaseHandler cloudDbHandler, string featureId, int? featureIdExtension, FeatureViewModel viewModel,
            IScriptDataHandler scriptHandler)
        {
            // Read and write nodes are assigned after either path; features the device lacks get
            // handling only for the two IDs below.
            if (deviceToInit.HasFeature(featureId, featureIdExtension))
            {
                if (_actiLumeScripts.Contains(featureId))
                {
                    // The direct cast throws InvalidCastException if an ActiLume feature's view
                    // model is not a FeatureViewModelWithFullFunctionality.
                    InitViewModelsAndDataHandlersForActiLume(deviceToInit, featureId, featureIdExtension, scriptHandler,
                        (FeatureViewModelWithFullFunctionality)viewModel, readNode);
                }
                else
                {
                    var featurePlugin = FeaturePluginLoader.FindPlugin(featureId);
                    if (featurePlugin != null)
                    {
                        featurePlugin.InitializeViewModel(deviceToInit.DeviceProperties, viewModel, readNode);
                    }

                    InitViewModelsAndDataHandlersForUsualCases(deviceToInit, featureId, featureIdExtension,
                        scriptHandler);
                }

                scriptHandler.ReadNode = readNode;
                scriptHandler.WriteNode = writeNode;
            }
            else
            {
                // The factory link is handled even when the device lacks it: it gets the cloud
                // handler and plugin initialization with a null read node, but no script, which is
                // why the pruning step exempts it.
                if (featureId == FeatureSet.EcoFactoryLink.FeatureId && viewModel is FactoryLinkViewModel factoryLinkViewModel)
                {
                    factoryLinkViewModel.CloudDbHandler = cloudDbHandler;

                    var featurePlugin = FeaturePluginLoader.FindPlugin(featureId);
                    featurePlugin?.InitializeViewModel(deviceToInit.DeviceProperties, viewModel, null);
                }

                // The script is chosen from the view model's feature version, not from the device
                // script ID, and only WriteNode is set. For example, version 4 gives "Version4",
                // and any other version gives an empty string.
                if (featureId == FeatureSet.CodedLightRandomize.FeatureId)
                {
                    var featurePlugin = FeaturePluginLoader.FindPlugin(featureId);
                    var featureVersion = GetFeatureScriptVersion(viewModel.FeatureVersion);
                    scriptHandler.Script = featurePlugin?.GetScript(featureVersion, CommunicationManager.Instance, null);
                    scriptHandler.WriteNode = writeNode;
                }
            }
        }

        private void InitViewModelsAndDataHandlersForUsualCases(
            IDevice device,
            string featureId,
            int? featureIdExtension,
            IScriptDataHandler dataHandler)

        {
            string scriptId = device.GetFeatureScriptId(featureId, featureIdExtension);

            // The switch has only a default case, so every non-ActiLume feature gets its script
            // from its plugin, keyed by the device's script ID.
            switch (featureId)
            {
                default:
                    dataHandler.Script = GetScript(featureId, scriptId, CommunicationManager.Instance);
                    break;
            }
        }

        private void InitViewModelsAndDataHandlersForActiLume(IDevice device, string featureId, int? featureIdExtension, IScriptDataHandler dataHandler,
            FeatureViewModelWithFullFunctionality viewModel, NetworkNode readNode)
        {
            string scriptId = device.GetFeatureScriptId(featureId, featureIdExtension);

            // When no plugin is found, the null-conditional calls leave Script null instead of
            // throwing.
            var featurePlugin = FeaturePluginLoader.FindPlugin(featureId);
            featurePlugin?.InitializeViewModel(device.DeviceProperties, viewModel, readNode);

            IFeatureScript script = featurePlugin?.GetScript(scriptId, CommunicationManager.Instance, viewModel.FullFunctionality);
            
            dataHandler.Script = script;
        }

        /// <summary>
        /// Returns null when no plugin is registered for the feature; otherwise it passes null as
        /// the third argument to the plugin.
        /// </summary>
        private FeatureScript GetScript(string featureId, string scriptId, ICommunicationManager commManager)
        {
            var featurePlugin = FeaturePluginLoader.FindPlugin(featureId);
            if (featurePlugin == null)
            {
                return null;
            }

            return featurePlugin.GetScript(scriptId, commManager, null);
        }

        /// <summary>
        /// Maps only version 4 to a script version name; every other number yields an empty string,
        /// which is passed to the plugin unchanged.
        /// </summary>
        private string GetFeatureScriptVersion(int featureVersion)
        {
            switch (featureVersion)
            {
                case 4:
                    return "Version4";
                default:
                    return string.Empty;
            }
        }
    }
}
