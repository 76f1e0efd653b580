using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System.Data;
using Utility;

internal abstract class DipswitchScriptBase : FeatureScript
{
    /// <summary>
    /// CTOR.
    /// </summary>
    /// <param name="commManager"></param>
    protected DipswitchScriptBase(ICommunicationManager commManager) : base(commManager)
    {
        DataTable dataTable = new DataTable(FeatureSet.Dipswitch.Settings);

        dataTable.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_0, typeof(int));
        dataTable.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_1, typeof(int));
        dataTable.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_2, typeof(int));
        dataTable.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_3, typeof(int));
        dataTable.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_4, typeof(int));
        dataTable.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_5, typeof(int));
        dataTable.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_6, typeof(int));
        dataTable.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_7, typeof(int));
        dataTable.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_8, typeof(int));
        dataTable.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_9, typeof(int));
        dataTable.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_10, typeof(int));
        dataTable.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_11, typeof(int));
        dataTable.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_12, typeof(int));
        dataTable.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_13, typeof(int));
        dataTable.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_14, typeof(int));
        dataTable.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_15, typeof(int));

        this.FeatureData.Add(FeatureSet.Dipswitch.Settings, dataTable);
    }

    /// <summary>
    /// Clears the Dipswitch settings table and queues the transfer for target
    /// </summary>
    /// <param name="node"></param>
    public void QueueSettingsWrite(NetworkNode node)
    {
        this.FeatureData[FeatureSet.Dipswitch.Settings].Clear();
        QueueAction(() => { PushSettingsToDevice(node); }, FeatureSet.Dipswitch.Settings, ReadWriteStatus.Pass, node);
    }

    /// <summary>
    /// Writes Dipswitch data for target
    /// </summary>
    /// <param name="settings"></param>
    /// <param name="node"></param>
    public abstract void ApplySettings(byte[] settings, NetworkNode node);

    /// <summary>
    /// Writes Dipswitch data for target without thread safety
    /// </summary>
    /// <param name="settings"></param>
    /// <param name="node"></param>
    public abstract void WriteSettings(byte[] settings, NetworkNode node);

    /// <summary>
    /// Transfers the Dipswitch settings of target without thread safety
    /// </summary>
    /// <param name="node"></param>
    protected abstract void PushSettingsToDevice(NetworkNode node);
}
