/*
 * Three fixed general-defaults sets behind one interface, each property reading an index of the
 * shared constant table on every access, with BurnIn always false. The OEM set differs from the
 * 1-10V set only in Region. The two Zentevik sets are identical to each other and differ from the
 * OEM set in CalibratedSetpoint and OccupancyModeOverride.
 */
namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWirelessDefaults;

public class ActiLumeWirelessGeneralDaliOemDefaults_4_1_2 : IActiLumeWirelessGeneralDeviceSpecificDefaults
{
    public int Region => ConstantTable.arr(0);
    public int Mode => ConstantTable.arr(2);
    public int IrChannel => ConstantTable.arr(0);
    public int CalibratedSetpoint => ConstantTable.arr(23);
    public bool BurnIn => 0 == 1;
    public int SetpointCorrectionFactor => ConstantTable.arr(29);
    public int OccupancyModeOverride => ConstantTable.arr(2);
}

/// <summary>
/// Reads the same indexes as the 4_1_2 class below, so the factory's version check yields equal
/// values on either path.
/// </summary>
public class ActiLumeWirelessGeneralDaliZentevikDefaults_4_1_13 : IActiLumeWirelessGeneralDeviceSpecificDefaults
{
    public int Region => ConstantTable.arr(0);
    public int Mode => ConstantTable.arr(2);
    public int IrChannel => ConstantTable.arr(0);
    /// <summary>
    /// Index 30 here, where the OEM set reads 23.
    /// </summary>
    public int CalibratedSetpoint => ConstantTable.arr(30);
    public bool BurnIn => 0 == 1;
    public int SetpointCorrectionFactor => ConstantTable.arr(29);
    public int OccupancyModeOverride => ConstantTable.arr(0);
}

public class ActiLumeWirelessGeneralDaliZentevikDefaults_4_1_2 : IActiLumeWirelessGeneralDeviceSpecificDefaults
{
    public int Region => ConstantTable.arr(0);
    public int Mode => ConstantTable.arr(2);
    public int IrChannel => ConstantTable.arr(0);
    public int CalibratedSetpoint => ConstantTable.arr(30);
    public bool BurnIn => 0 == 1;
    public int SetpointCorrectionFactor => ConstantTable.arr(29);
    public int OccupancyModeOverride => ConstantTable.arr(0);
}
