/*
 * Turns the view model's enabled flag into a device write. WriteEnabled runs
 * WriteCodedLightRandomization through the base read/write wrapper, tagged with the Enabled
 * feature item. That method hands the flag and WriteNode to the script, which queues the actual
 * write.
 */
using CommLayer;
using CommLayerInterface;
using FeatureCodedLightRandomize;
using FeatureGenerics.DataHandler;
using NetworkLayout;
using Utility;

internal class CodedLightRandomizeDataHandler : FeatureDataHandlerBase
{
    public CodedLightRandomizeDataHandler(FeatureGenerics.ViewModel.FeatureViewModel viewModel) : base(viewModel, FeatureSet.CodedLightRandomize)
    {
    }

    private CodedLightRandomizeViewModelData TypedModel => (CodedLightRandomizeViewModelData)this.Model;
    public override void WriteEnabled()
    {
        this.ExecuteReadWriteFunction(this.WriteCodedLightRandomization, FeatureSet.CodedLightRandomize.Enabled);
    }

    /// <summary>
    /// Left empty, so feature data received from the device changes nothing here.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
    }

    private void WriteCodedLightRandomization()
    {
        ((CodedLightRandomizeScriptBase)this.Script).RunEnabledState(this.TypedModel.FeatureEnabled, this.WriteNode);
    }
}
