/*
 * Reads nothing from the device, so it is marked as already read at construction, and its table
 * carries only the twelve-numbered code.
 */
using System.Data;

namespace NetworkLayout
{
    public class DefaultNodeInfo : NodeInfo
    {
        public DefaultNodeInfo()
        {
            this.PropertiesRead = true;
        }

        public override DataTable GetProperties()
        {
            string code12 = this.GetDisplayableTwelveNumberedCode();

            // A placeholder code gives an empty, column-less table, which adds nothing when
            // DeviceNode merges it.
            if (code12 != Strings.LocalizedTextPb)
            {
                DataTable props = new DataTable();

                props.Columns.Add(Strings.SystemAttributeName, typeof(string));
                props.Columns.Add(Strings.ValueName, typeof(string));

                props.Rows.Add(Strings.TwelveNumberedCodeColumnLabel, code12);

                return props;
            }
            else
            {
                return new DataTable();
            }
        }
        
    }
}
