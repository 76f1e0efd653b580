/*
 * Abstract base that meets I1to8ctrl by leaving ExecuteFunctionFrom_I1to8ctrl abstract, so each
 * concrete subclass must supply its own dispatch.
 */
namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults
{
    using FeatureActiLume.Definitions;
    using FeatureActiLume.Models;
    using FeatureActiLume.ViewModelInterfaces;
    using GenericsDefinition;

    public abstract class ActiLumeProductDeviceSpecificDefaultImp : I1to8ctrl
    {
        public abstract TRet ExecuteFunctionFrom_I1to8ctrl<TRet>(GenericsDefinitionEnumGenericOneArgFunctionNames genericEnumFunc, object arg);
    }
}
