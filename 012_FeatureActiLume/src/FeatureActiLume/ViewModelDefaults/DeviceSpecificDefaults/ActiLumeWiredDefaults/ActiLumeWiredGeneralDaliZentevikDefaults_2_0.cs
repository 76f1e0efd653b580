/*
 * Fixed general defaults for a wired DaliZentevik device, version 2_0: numeric settings come from
 * ConstantTable.arr lookups by index, both local sensing flags are true and both messaging flags
 * are false.
 */
namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWiredDefaults
{
    public class ActiLumeWiredGeneralDaliZentevikDefaults_2_0 : IActiLumeWiredGeneralDeviceSpecificDefaults
    {
        /// <summary>
        /// Each property is expression-bodied, so every read calls ConstantTable.arr again instead
        /// of caching the value.
        /// </summary>
        public int Configuration => ConstantTable.arr(2);

        public int Mode => ConstantTable.arr(2);

        public int IrChannel => ConstantTable.arr(0);

        public int Region => ConstantTable.arr(0);

        public int OccupancySharing => ConstantTable.arr(2);

        public bool LocalDaylightSensing => true;

        public bool LocalPresenceSensing => true;

        public int PresenceSensorSensitivity => ConstantTable.arr(0);

        public int CalibratedSetpoint => ConstantTable.arr(38);

        public int NightModeHoldTime => ConstantTable.arr(4);

        public int NightModeBackgroundLevel => ConstantTable.arr(4);

        public int NightModeProlongTime => ConstantTable.arr(2);

        public bool SendHvacMessages => false;

        public bool DaliOccupancyReporting => false;
    }
}
