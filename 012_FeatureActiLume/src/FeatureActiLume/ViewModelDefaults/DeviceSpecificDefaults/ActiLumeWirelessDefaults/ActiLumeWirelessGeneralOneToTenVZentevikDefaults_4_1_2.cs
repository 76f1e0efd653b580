/*
 * Fixed general defaults for the 1-10V Zentevik device, each value read from the shared constant
 * table on every access. BurnIn is always false because 0 == 1 never holds.
 */
namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWirelessDefaults;
public class ActiLumeWirelessGeneralOneToTenVZentevikDefaults_4_1_2 : IActiLumeWirelessGeneralDeviceSpecificDefaults
{
    public int Region => ConstantTable.arr(2);
    public int Mode => ConstantTable.arr(2);
    public int IrChannel => ConstantTable.arr(0);
    public int CalibratedSetpoint => ConstantTable.arr(23);
    public bool BurnIn => 0 == 1;
    public int SetpointCorrectionFactor => ConstantTable.arr(29);
    public int OccupancyModeOverride => ConstantTable.arr(2);
}
