/*
 * Plugs the AOC feature into the generic feature framework. It maps script identifiers to handler
 * objects built on the given communication manager and creates the AOC view model. It fills that
 * model from device properties through AocViewModelInitializer and wraps it in a file data
 * handler.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureAoc
{
  public class FeatureAoc : IFeaturePlugin
  {
    public string FeatureId => Utility.FeatureSet.Aoc.FeatureId;

    public FeatureScript GetScript(
      string scriptId,
      ICommunicationManager commManager,
      object specialParametersObject = null)
    {
      // Identifiers must match exactly, including case; an unknown identifier returns null, so
      // callers must handle a missing script.
      if (scriptId == "AocSaveWithTemperatureMonitorScriptAsync")
        return new ToggleBankHandler(commManager);
      if (scriptId == "AocSaveWithPulseWidthModeMonitorSciptAsync")
        return new DualBankToggleHandler(commManager);
      if (scriptId == "AocWritePulseWidthModeConfig_V2Script")
        return new AltToggleBankHandler(commManager);
      if (scriptId == "AocWriteCurrentSettingScriptAsync")
        return new AocMemoryHandler(commManager);
      return scriptId == "AocWriteTemperatureCompensationScriptAsync" ? new AocFeatureController(commManager) : null;
    }

    public FeatureViewModel GetViewModel(
      int featureVersion,
      string featureId = null,
      string readableName = null,
      object specialParametersObject = null)
    {
      // The featureId and readableName arguments are ignored; the model always gets the fixed AOC
      // id and short name.
      return new AocViewModel(Utility.FeatureSet.Aoc.FeatureId, Utility.FeatureSet.Aoc.ShortName, featureVersion);
    }

    public void InitializeViewModel(
      IDeviceProperties properties,
      FeatureViewModel viewModel,
      NetworkNode readNode = null)
    {
      AocViewModelInitializer.InitializeAoc(properties, viewModel);
    }

    public FeatureDataHandlerBase GetDataHandler(
      FeatureViewModel viewModel,
      IFeatures featureSet = null,
      PrivilegesData privilegesData = null)
    {
      // The as cast passes null to the handler when the view model is not an AocViewModel.
      return new AocFileDataHandler(viewModel as AocViewModel);
    }
  }
}
