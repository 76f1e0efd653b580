using FeatureGenerics.ViewModel;
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Resources;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Globalization;
using CommLayer;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureDynadimmerDualChannel;
using NetworkLayout;
using Utility;

static class ViewModelInitializer {
    internal static void ApplyProperties(IDeviceProperties properties, FeatureViewModel model) {
        if (model is null) {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        if (!(model is DynadimmerDualChannelViewModelData dimmerModel)) {
            throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }

        PopulateViewModel(dimmerModel);

        PopulateData(properties as IPropertiesDynadimmerDualChannel, dimmerModel);
    }

    private static void PopulateViewModel(DynadimmerDualChannelViewModelData model) {
        if (!model.HasEnabled)
        {
            model.HasOverride = true;
        }

        model.HasFadeTime = true;
        model.FillStartOfGraph = true;
    }

    private static void PopulateData(IPropertiesDynadimmerDualChannel properties, DynadimmerDualChannelViewModelData model)
    {
        if (properties is not null) //can be null
        {
            //configuration
            if(properties.ShowFadeTime is not null)
            {
                model.HasFadeTime = properties.ShowFadeTime.Value;
            }

            if (properties.ShowExtendedFadetime is not null)
            {
                model.HasExtendedFadeTime = properties.ShowExtendedFadetime.Value;
            }

            if (properties.ShowTimeBased is not null)
            {
                model.TimeBasedType = properties.ShowTimeBased.Value;
            }

            if (properties.ShowOverride is not null)
            {
                model.HasOverride = properties.ShowOverride.Value;
            }

            if (properties.MCDynadimNrOfScenes is not null)
            {
                model.MaxNumberOfScenes = properties.MCDynadimNrOfScenes.Value;
            }

            //prefill
            if (properties.MinimumDimLevel is not null)
            {
                model.MinDimLevel.Value = properties.MinimumDimLevel.Value;
            }
            if (properties.ClipToMinDimLevel is not null)
            {
                model.ClipToMinDimLevel = properties.ClipToMinDimLevel.Value;
            }
        }

        model.Schedule.Parameters.Clear();

        var previous = new DynadimmerDualChannelScene(model.HasExtendedFadeTime);
        previous.Time.Value = new System.DateTime(2000, 1, 1, 00, 00, 0, 0);
        previous.DimLevel.Value = model.ClipToMinDimLevel ? model.MinDimLevel.Value : 1;
        previous.FadeTime.Value = (int)DeviceLayerInterface.DynadimExtendedFadeTime.FadeTime2s;

        model.Schedule.Parameters.Add(previous);

        var newEntry = new DynadimmerDualChannelScene(model.HasExtendedFadeTime)
        {
            Time = { Value = new System.DateTime(2000, 1, 1, 1, 0, 0, 0) },
            DimLevel = { Value = 20 },
            FadeTime = { Value = (int)DeviceLayerInterface.DynadimExtendedFadeTime.FadeTime2s }
        };

        model.Schedule.Parameters.Add(newEntry);

        model.ScheduleTwo.Parameters.Clear();

        previous = new DynadimmerDualChannelScene(model.HasExtendedFadeTime);
        previous.Time.Value = new System.DateTime(2000, 1, 1, 00, 00, 0, 0);
        previous.DimLevel.Value = model.ClipToMinDimLevel ? model.MinDimLevel.Value : 1;
        previous.FadeTime.Value = (int)DeviceLayerInterface.DynadimExtendedFadeTime.FadeTime2s;

        model.ScheduleTwo.Parameters.Add(previous);

        newEntry = new DynadimmerDualChannelScene(model.HasExtendedFadeTime)
        {
            Time = { Value = new System.DateTime(2000, 1, 1, 1, 0, 0, 0) },
            DimLevel = { Value = 20 },
            FadeTime = { Value = (int)DeviceLayerInterface.DynadimExtendedFadeTime.FadeTime2s }
        };

        model.ScheduleTwo.Parameters.Add(newEntry);
    }
}

namespace FeatureDynadimmerDualChannel {
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0"), DebuggerNonUserCode]
    internal class Strings {
        static ResourceManager resourceMan;

        static CultureInfo resourceCulture;

        internal Strings() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager("FeatureDynadimmerDualChannel.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ResourceString1 {
            get {
                return ResourceManager.GetString("DescriptionDynadim", resourceCulture);
            }
        }

        internal static string ResourceString2 {
            get {
                return ResourceManager.GetString("NameDynadim", resourceCulture);
            }
        }

        internal static string ResourceString3 {
            get {
                return ResourceManager.GetString("DescriptionDynadimmer", resourceCulture);
            }
        }

        internal static string ResourceString4 {
            get {
                return ResourceManager.GetString("NameDynadimmer", resourceCulture);
            }
        }

        internal static string ResourceString5 {
            get {
                return ResourceManager.GetString("DescriptionGlobalDynadimmer", resourceCulture);
            }
        }

        internal static string ResourceString6 {
            get {
                return ResourceManager.GetString("NameGlobalDynadimmer", resourceCulture);
            }
        }

        internal static string ResourceString7 {
            get {
                return ResourceManager.GetString("PropertiesDescriptionExtendedFadetime", resourceCulture);
            }
        }

        internal static string ResourceString8 {
            get {
                return ResourceManager.GetString("PropertiesDescriptionFadetime", resourceCulture);
            }
        }

        internal static string ResourceString9 {
            get {
                return ResourceManager.GetString("PropertiesDescriptionMode", resourceCulture);
            }
        }

        internal static string ResourceString10 {
            get {
                return ResourceManager.GetString("PropertiesDescriptionOverride", resourceCulture);
            }
        }

        internal static string ResourceString11 {
            get {
                return ResourceManager.GetString("PropertiesNameExtendedFadetime", resourceCulture);
            }
        }

        internal static string ResourceString12 {
            get {
                return ResourceManager.GetString("PropertiesNameFadetime", resourceCulture);
            }
        }

        internal static string ResourceString13 {
            get {
                return ResourceManager.GetString("PropertiesNameMode", resourceCulture);
            }
        }

        internal static string ResourceString14 {
            get {
                return ResourceManager.GetString("PropertiesNameOverride", resourceCulture);
            }
        }

        internal static string ResourceString15 {
            get {
                return ResourceManager.GetString("ResourceString15", resourceCulture);
            }
        }

        internal static string ResourceString16 {
            get {
                return ResourceManager.GetString("ResourceString16", resourceCulture);
            }
        }
    }

    public class FeatureDynadimmerDualChannel : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.DynadimmerDualChannel.FeatureId;

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet, PrivilegesData privilegesData = null)
        {
            return new DynadimmerDualChannelDataHandler(viewModel as DynadimmerDualChannelViewModel);
        }

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            if (scriptId == "360935")
            {
                return new DynadimmerDualChannelSceneFeature(commManager);
            }

            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId, string readableName, object specialParametersObject = null)
        {
            return new DynadimmerDualChannelViewModel(FeatureSet.DynadimmerDualChannel.FeatureId, FeatureSet.DynadimmerDualChannel.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            ViewModelInitializer.ApplyProperties(properties, viewModel);
        }
    }
}
