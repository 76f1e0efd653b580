/*
 * Moves the feature's values between the view models and the script. A read queues a script
 * request and later copies the returned row into the temporary model. A write encodes the model
 * into a six-byte buffer and queues a script write. Hours in the models become seconds for the
 * device and back. After each write the model's reset flag is turned off by a handler attached for
 * that one write.
 */
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Scripts;
using FeatureResetModulesValuesCommand;
using NetworkLayout;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Utility;
using CommLayerInterface;

class ResetModulesValuesDataHandler : FeatureDataHandlerBase
{
    /// <summary>
    /// 3600, the factor between hours in the model and seconds on the device.
    /// </summary>
    private const int SECONDS_PER_HOUR = 60 * 60;

    public ResetModulesValuesDataHandler(ResetModulesValuesCommandViewModel model)
                : base(model, Utility.FeatureSet.ResetModulesValuesCommand)
    {
    }

    /// <summary>
    /// Typed views of the base models, which assume the models passed to the constructor are of
    /// this data type.
    /// </summary>
    private ResetModulesValuesCommandViewModelData Model => (ResetModulesValuesCommandViewModelData)base.Model;

    private ResetModulesValuesCommandViewModelData TempModel => (ResetModulesValuesCommandViewModelData)base.TempModel;

    public override void ReadConfiguration()
    {
        ExecuteReadWriteFunction(() =>
        {
            ((ResetModulesValuesScript)Script).RequestRead(ReadNode);
        }, Utility.FeatureSet.ResetModulesValuesCommand.Values);
    }

    public override void WriteConfiguration()
    {
        // Attached for each write and removed again in AfterWrite, so it runs once per write.
        this.FeatureDataWritten += AfterWrite;

        ExecuteReadWriteFunction(() =>
        {
            ((ResetModulesValuesScript)Script).RequestWrite(GetValues(Model),
                                                            WriteNode);
        }, Utility.FeatureSet.ResetModulesValuesCommand.Values);
    }

    private void AfterWrite(object sender, FeatureEventArgs e)
    {
        if (Model.ResetEnabled.Value)
        {
            // 0x00 != 0 is false, so a reset request is sent once and then cleared in the model.
            Model.ResetEnabled.Value = 0x00 != 0;
        }

        this.FeatureDataWritten -= AfterWrite;
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        if (featureName == Utility.FeatureSet.ResetModulesValuesCommand.Values)
        {
            DataTable values = this.Script.GetData(Utility.FeatureSet.ResetModulesValuesCommand.Values);

            // Only the first row is read. Integer division drops partial hours, so 7199 seconds
            // reads back as 1 hour.
            this.TempModel.SetLampUpTime.Value = (int)(values.Rows[0].Field<uint>(Utility.FeatureSet.ResetModulesValuesCommand.SetLampUpTime) / SECONDS_PER_HOUR);
            this.TempModel.ResetEnabled.Value = values.Rows[0].Field<bool>(Utility.FeatureSet.ResetModulesValuesCommand.ResetEnabled);
        }

    }

    private static byte[] GetValues(ResetModulesValuesCommandViewModelData model)
    {
        // Example: 5 hours gives 18000 seconds, which is 0x00004650.
        uint setLampUpTimeSeconds = (uint)(model.SetLampUpTime.Value * SECONDS_PER_HOUR);

        var buffer = new byte[6];
        // Byte 0 is fixed at 1. Bytes 1 to 4 hold the seconds, most significant first (00 00 46 50
        // for 18000). Byte 5 holds the reset flag as 0 or 1.
        buffer[0] = 1;
        buffer[1] = (byte)((setLampUpTimeSeconds >> 24) & 0xFF);
        buffer[2] = (byte)((setLampUpTimeSeconds >> 16) & 0xFF);
        buffer[3] = (byte)((setLampUpTimeSeconds >> 8) & 0xFF);
        buffer[4] = (byte)((setLampUpTimeSeconds >> 0) & 0xFF);
        buffer[5] = Convert.ToByte(model.ResetEnabled.Value);

        return buffer;
    }
}
