/*
 * Constant strings naming product properties: identifier and identical long and short names. The
 * rest name the manufacturer code, device and family types, firmware levels and version parts,
 * TwelveNc, device name, minimum dim level, and Ast minimum and maximum.
 */
namespace Utility
{
    public class ControlsProductProperties : BaseFeatures, IFeatures
    {
        #region Properties
        public string FeatureId => "11235525674855725620";
        public string LongName => "ControlsProductProperties";
        public string ShortName => "ControlsProductProperties";
        public string ManufacturerCode => "ManufacturerCode";
        public string DeviceType => "DeviceType";
        public string FamilyType => "FamilyType";
        public string FamilySubType => "FamilySubType";
        public string FwReleaseLvl => "FwReleaseLvl";
        public string FwMaturityLvl => "FwMaturityLvl";
        /// <summary>
        /// The firmware version and the Ast minimum and maximum are each split into an Msb and an
        /// Lsb name, so one value needs two names.
        /// </summary>
        public string FwVersionMsb => "FwVersionMsb";
        public string FwVersionLsb => "FwVersionLsb";
        public string FwPatchVersion => "FwPatchVersion";
        public string TwelveNc => "TwelveNc";
        public string DeviceName => "DeviceName";
        public string MinDimLvl => "MinDimLvl";
        public string AstMinMsb => "AstMinMsb";
        public string AstMinLsb => "AstMinLsb";
        public string AstMaxMsb => "AstMaxMsb";
        public string AstMaxLsb => "AstMaxLsb";
        #endregion
    }
}
