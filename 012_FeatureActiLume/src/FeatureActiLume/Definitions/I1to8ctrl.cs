/*
 * Declares one generic dispatch entry point: the caller picks a function from
 * GenericsDefinitionEnumGenericOneArgFunctionNames, passes one untyped argument and gets back a
 * result of the type it asks for.
 */
#pragma warning disable CA1034
namespace FeatureActiLume.Definitions
{
    using CommLayerInterface;
    using DeviceCommLayerInterface;
    using FeatureActiLume.Models;
    using FeatureActiLume.ViewModelInterfaces;
    using FeatureActiLume.ViewModelInterfaces.DeviceSpecificDefaults;
    using GenericsDefinition;
    using ServiceDeviceCommFacade;
    using static FeatureActiLume.Definitions.Constants;

    public interface I1to8ctrl
    {
        TRet ExecuteFunctionFrom_I1to8ctrl<TRet>(GenericsDefinitionEnumGenericOneArgFunctionNames genericEnumFunc, object arg);
    }
}
