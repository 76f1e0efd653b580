/*
 * Builds a two-column key/value table with four rows, each pairing a localized label from Strings
 * with a display string from the matching GetDisplayable method, so the node's properties can be
 * shown as a list.
 */
using System.Data;

namespace NetworkLayout
{
    public class NfcNodeInfo : NodeInfo
    {
        
        public override DataTable GetProperties()
        {
            DataTable dataTable = new DataTable();

            // Rows are added by position, so each object array must give the key before the value
            // to match this column order.
            dataTable.Columns.Add("keyString", typeof(string));
            dataTable.Columns.Add("valueString", typeof(string));

            dataTable.Rows.Add(new object[]
            {
                Strings.TwelveNumberedCodeColumnLabel,
                GetDisplayableTwelveNumberedCode()
            });
            dataTable.Rows.Add(new object[]
            {
                Strings.DeviceTypeColumnLabel,
                GetDisplayableDeviceType()
            });
            dataTable.Rows.Add(new object[]
            {
                Strings.FirmwareVersionColumnLabel,
                GetDisplayableFirmwareVersion()
            });
            dataTable.Rows.Add(new object[]
            {
                Strings.DeviceIdentifierColumnLabel,
                GetDisplayableDeviceIdentifier()
            });

            return dataTable;
        }
    }
}
