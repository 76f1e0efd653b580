using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using FeatureSet = Utility.FeatureSet;

/// <summary>
/// Class-definition for LuminaireDataScript.
/// 
/// @represents FeatureData
/// @commands GetValues
/// @responses Values
/// @events 
/// @required 
/// </summary>
internal abstract class LuminaireDataScript : FeatureScript
{
    #region Constructors

    /// <summary>
    /// Constructs a new LuminaireDataScript. 
    /// </summary>
    /// <param name="commManager">Communication manager used for script communication.</param>
    protected LuminaireDataScript(ICommunicationManager commManager)
        : base(commManager)
    {
        DataTable RatedMedianUsefulLifeOfLuminaireTable = new DataTable(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire);
        RatedMedianUsefulLifeOfLuminaireTable.Columns.Add(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire, typeof(byte));
        FeatureData.Add(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire, RatedMedianUsefulLifeOfLuminaireTable);
        DataTable InternalControlGearReferenceTemperatureTable = new DataTable(FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature);
        InternalControlGearReferenceTemperatureTable.Columns.Add(FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature, typeof(byte));
        FeatureData.Add(FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature, InternalControlGearReferenceTemperatureTable);
        DataTable RatedMedianUsefulLightSourceStartsTable = new DataTable(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts);
        RatedMedianUsefulLightSourceStartsTable.Columns.Add(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts, typeof(ushort));
        FeatureData.Add(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts, RatedMedianUsefulLightSourceStartsTable);
    }
    #endregion

    #region Internal operations

    /// <summary>
    /// Clears the collected data and requests the value of Values from the node.
    /// </summary>
    /// <param name="node">Node to address message to.</param>
    internal void ReadFromNetwork(NetworkLayout.NetworkNode node)
    {
        FeatureData[FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire].Clear();
        FeatureData[FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature].Clear();
        FeatureData[FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts].Clear();
        QueueAction(() => OnReadLuminaire(node), FeatureSet.DiiADiagnosticsLuminaireMaintenance.Values, ReadWriteStatus.Get, node);
    }

    /// <summary>
    /// This function handles an incoming event of type Values from the specified node.
    /// </summary>
    /// <param name="values">The values as a byte-array.</param>
    /// <param name="node">Node that sent the message.</param>
    internal void WriteToNetwork(byte[] values, NetworkLayout.NetworkNode node)
    {
        QueueAction(() => OnValues(values, node), FeatureSet.DiiADiagnosticsLuminaireMaintenance.Values, ReadWriteStatus.Response, node);
    }
    #endregion

    #region Protected operations

    /// <summary>
    /// Sends a message of type GetValues to the node specified in the argument. This method
    /// is implemented in a direct subclass to this class.
    /// </summary>
    /// <param name="node">Node to address message to.</param>
    protected abstract void OnReadLuminaire(NetworkLayout.NetworkNode node);

    /// <summary>
    /// This method is pure virtual because the Values message is declared to propagate an event.
    /// This will cause the method to look different in different environments and therefore it needs to be overriden.
    /// This method is called each time a Values message is received in this script class.
    /// </summary>
    /// <param name="values">The values as a byte-array.</param>
    /// <param name="node">Node that sent the message.</param>
    protected abstract void OnValues(byte[] values, NetworkLayout.NetworkNode node);

    /// <summary>
    /// This method is called with the response to the GetValues read.<br/>
    /// Shall be overridden in superclass.
    /// </summary>
    /// <param name="message">The received message.</param>
    protected abstract void ReadRatedMedianUsefulLifeOfLuminaireResponseSpecialized(CommunicationMessage message);
    #endregion
}
