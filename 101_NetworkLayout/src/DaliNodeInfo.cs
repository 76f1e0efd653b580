/*
 * Holds DALI-specific node details and turns them into a two-column name/value table for display.
 * Each version part is nullable. The display helpers substitute a placeholder text when values are
 * missing, and a separate text when the device reports 0xFF as its DALI major version.
 */
using System.Data;

namespace NetworkLayout
{
    public class DaliNodeInfo : NodeInfo
    {
        private const int NOT_IMPLEMENTED = 0xFF;

        public int? SubFamilyType { get; set; }

        public int? SupportedDaliVersionMajor { get; set; }

        public int? SupportedDaliVersionMinor { get; set; }

        public int? HardwareVersionMajor { get; set; }

        public int? HardwareVersionMinor { get; set; }

        public override DataTable GetProperties()
        {
            DataTable props = new DataTable();

            props.Columns.Add(Strings.SystemAttributeName, typeof(string));
            props.Columns.Add(Strings.ValueName, typeof(string));

            props.Rows.Add(Strings.LocalizedTextOs, GetDisplayableSupportedDaliVersion());
            props.Rows.Add(Strings.LocalizedTextPa, GetDisplayableHardwareVersion());
            props.Rows.Add(Strings.FirmwareVersionColumnLabel, GetDisplayableFirmwareVersion());

            // The last row shows the twelve-numbered code when one is present and the device
            // identifier otherwise, so the table always has four rows.
            if (TwelveNumberedCode != null)
            {
                props.Rows.Add(Strings.TwelveNumberedCodeColumnLabel, GetDisplayableTwelveNumberedCode());
            }
            else
            {
                props.Rows.Add(Strings.DeviceIdentifierColumnLabel, GetDisplayableDeviceIdentifier());
            }

            return props;
        }

        public override string GetDisplayableHardwareVersion()
        {
            string hardwareVersion = Strings.LocalizedTextPb;

            // Both parts must be known: major 2 and minor 1 yield "2.1", while a missing minor
            // yields the placeholder.
            if ((HardwareVersionMajor != null)
                && (HardwareVersionMinor != null))
            {
                hardwareVersion = HardwareVersionMajor + "." + HardwareVersionMinor;
            }

            return hardwareVersion;
        }

        private string GetDisplayableSupportedDaliVersion()
        {
            string version = Strings.LocalizedTextPb;

            if (SupportedDaliVersionMajor != null)
            {
                if (SupportedDaliVersionMajor == NOT_IMPLEMENTED)
                {
                    version = Strings.LocalizedTextPc;
                }
                else if (SupportedDaliVersionMajor > 1)
                {
                    version = SupportedDaliVersionMajor + "." + SupportedDaliVersionMinor;
                }
                else
                {
                    version = SupportedDaliVersionMajor.ToString();
                }
            }

            return version;
        }
    }
}
