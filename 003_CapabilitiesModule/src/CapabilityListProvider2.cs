using System.Collections.Generic;

internal class CapabilityListProvider2 : IItemSource
{
    public List<CapabilityEntry> GetCapabilityBytes()
    {
        return BuildCapabilities();
    }

    protected List<CapabilityEntry> BuildCapabilities()
    {
        var capabilityBytes = new List<CapabilityEntry>();
        FillCapabilities(capabilityBytes);
        return capabilityBytes;
    }

    protected void FillCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(0x0A){bytes = new List<DeviceFeature>{(DeviceFeature)0x4F, (DeviceFeature)0x49 }});
    }
}
