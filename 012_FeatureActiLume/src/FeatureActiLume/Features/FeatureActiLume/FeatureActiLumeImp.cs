namespace FeatureActiLume.Features.FeatureActiLume
{
    using System.ComponentModel.DataAnnotations;
#if !NET45
#endif

    using System.Runtime.Versioning;
    using System.Timers;
    using System.Windows;
    using CommLayerInterface;
    using DeviceCommLayerInterface;
    using global::FeatureActiLume.Definitions;
    using global::FeatureActiLume.Definitions.ExtensionForFeature;
    using global::FeatureActiLume.Definitions.ExtensionForGenericsDefinition;
    using global::FeatureActiLume.Definitions.ExtensionForPart;
    using global::FeatureActiLume.Definitions.ExtensionForProject;
    using global::FeatureActiLume.DeviceLayerTasks.ExtensionForService;
    using global::FeatureActiLume.Models;
    using global::FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults;
    using global::FeatureActiLume.ViewModelInterfaces;
    using GenericsDefinition;
    using NetworkLayoutInterface;
    using ServiceDeviceCommFacade;
    using Utility;
    using static global::FeatureActiLume.Definitions.Constants;
    using static FeatureGenerics.framework.ExtensionConfigParameter;
    using static FeatureGenerics.framework.ExtensionViewModel;
    using static Utility.ExtensionFunc;
    using static Utility.ExtensionFunc.FilterLinqs;

    [ImplementationVersion(1, 0, 4687, 4079)]
    public partial class FeatureActiLumeImp
    {
    }
}
