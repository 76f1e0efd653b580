#pragma warning disable CA1062
namespace FeatureActiLume.Features.FeatureActiLume
{
    using System.ComponentModel.DataAnnotations;
#if !NET45
#endif
    using global::FeatureActiLume.Definitions;
    using global::FeatureActiLume.Definitions.ExtensionForFeature;
    using global::FeatureActiLume.Definitions.ExtensionForGenericsDefinition;
    using global::FeatureActiLume.Definitions.ExtensionForPart;
    using global::FeatureActiLume.Definitions.ExtensionForProject;
    using global::FeatureActiLume.DeviceLayerTasks.ExtensionForService;
    using global::FeatureActiLume.Models;
    using global::FeatureActiLume.ViewModelDefaults;
    using global::FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults;
    using global::FeatureActiLume.ViewModelInterfaces;
    using GenericsDefinition;
    using Utility;
    using static global::FeatureActiLume.Definitions.Constants;
    using static Utility.ExtensionFunc;
    using static Utility.ExtensionFunc.FilterLinqs;
    
    public partial class FeatureActiLumeImp
    {
    }
}
