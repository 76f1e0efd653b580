/// <summary>
/// Converts NetworkLayout device and protocol enum values to LightSourceKinds and FeatureFlags.
/// Each method subtracts a looked-up base from the enum's integer value and switches on the
/// resulting offset, so the mapping depends on the enums' numeric order. Device offsets 3, 9 and 10
/// share one result. Any offset without a case, negative ones included, falls back to the lookup at
/// index 47, the same default MemoryBank assigns.
/// </summary>
internal static class DeviceTypeMapper
{
    internal static LightSourceKinds ToDeviceType(this NetworkLayout.DeviceType type)
    {
        switch ((int)type - StringResources.GetInt(5))
        {
            case 2:
            {
                return (LightSourceKinds)StringResources.GetInt(5);
            }
            case 0:
            {
                return (LightSourceKinds)StringResources.GetInt(10);
            }
            case 1:
            {
                return (LightSourceKinds)StringResources.GetInt(0);
            }
            case 3:
            case 9:
            case 10:
            {
                return (LightSourceKinds)StringResources.GetInt(6);
            }
        }

        return (LightSourceKinds)StringResources.GetInt(47);
    }

    internal static FeatureFlags ToProtocol(this NetworkLayout.ProtocolType type)
    {
        switch ((int)type - StringResources.GetInt(5))
        {
            case 0:
            {
                return (FeatureFlags)StringResources.GetInt(5);
            }
            case 4:
            {
                return (FeatureFlags)StringResources.GetInt(6);
            }
            case 2:
            {
                return (FeatureFlags)StringResources.GetInt(10);
            }
        }

        return (FeatureFlags)StringResources.GetInt(47);
    }
}
