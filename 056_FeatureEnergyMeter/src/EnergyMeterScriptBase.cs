/*
 * Shared base for the DiiA energy meter scripts: it holds the memory-bank layout they parse and
 * the list of parsed values. ReloadValues clears the list and then has the subclass request its
 * bank. The subclass's ParseResponse refills the list when the reply comes, and CopyEnergyValues
 * hands out a snapshot of it.
 */
using CommLayer;
using CommLayerInterface;
using FeatureEnergyMeter;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System;
using System.Collections.Generic;

abstract class EnergyMeterScriptBase : FeatureScript
{
    #region Constants and Fields
    /// <summary>
    /// Reading 12 bytes from address 4 covers addresses 4 to 15: the energy scale is at 4, energy
    /// at 5–10, the power scale at 11 and power at 12–15.
    /// </summary>
    protected const byte START_ADDRESS = 4;
    protected const int LENGTH = 12;
    
    protected const int SCALE_FACTOR_LENGTH = 1;

    //-------ENERGY-------//
    protected const int ENERGY_LENGTH = 6;

    protected const int SCALE_FACTOR_FOR_ENERGY_START_ADDRESS = 4;
    protected const int ENERGY_START_ADDRESS = 5;

    //--------POWER-------//
    protected const int POWER_LENGTH = 4;
    protected const int SCALE_FACTOR_FOR_POWER_START_ADDRESS = 11;
    protected const int POWER_START_ADDRESS = 12;

   
    protected const string ENERGY_UNIT = "Wh";
    protected const string POWER_UNIT = "W";

    private IList<EnergyMeterValue> energyValues;
    #endregion Constants and Fields

    #region Constructor
    protected EnergyMeterScriptBase(CommLayer.ICommunicationManager commManager): base(commManager)
    {
       // Created once; every later reload clears and reuses this same list.
       EnergyValues = new List<EnergyMeterValue>();
    }
    #endregion

    #region Properties
    protected IList<EnergyMeterValue> EnergyValues
    {
        get { return energyValues; }
        set { energyValues = value; }
    }
    #endregion Properties
    #region Methods
    /// <summary>
    /// Returns a new empty list on every call.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>();
    }

    #region GetDiiAEnergyMeterValues
    /// <summary>
    /// A separate list, so a later Clear in ReloadValues leaves the copy intact; the
    /// EnergyMeterValue objects themselves are shared with it.
    /// </summary>
    internal IList<EnergyMeterValue> CopyEnergyValues()
    {
        List<EnergyMeterValue> listOfValues = new List<EnergyMeterValue>(EnergyValues.Count);
        listOfValues.AddRange(this.EnergyValues);
        return listOfValues;
    }
    #endregion GetDiiAEnergyMeterValues

    #region AbstractMethods
    public abstract void ReadEnergy(NetworkNode node);
    protected abstract void RequestMemoryBank(NetworkNode node);
    protected abstract void ParseResponse(CommunicationMessage message);
    /// <summary>
    /// Clearing first matters because ParseResponse only appends; without it, each reload would add
    /// two more entries.
    /// </summary>
    protected void ReloadValues(NetworkNode node)
    {
        EnergyValues.Clear();
        RequestMemoryBank(node);
    }

    #endregion AbstractMethods
    
    #endregion Methods
}
