/*
 * Base for wired-defaults resolvers, offering a protected static test of a device type name
 * against one string-table entry.
 */
namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWiredDefaults
{
    public class ActiLumeWiredDefaultsFactory
{
    protected ActiLumeWiredDefaultsFactory()
    {
    }

    protected static bool IsDaliZentevikDevice(string typeName)
    {
        return typeName == StringTable.Get(12041);
    }
}
}
