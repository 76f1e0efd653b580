/*
 * Defines a fixed set of memory-bank descriptors, and PresetsForMode picks which of them to use.
 * Each descriptor's address comes from AddressHelper.ComposeAddress applied to a looked-up bank
 * and sub-bank, and it may be tagged with a protocol and a device type. Every getter builds a new
 * MemoryBank on each access. MemoryBank does not override equality, so two reads of the same
 * preset are different dictionary keys. A caller that needs a stable key must read a preset once
 * and keep that instance.
 */
using System.Collections.Generic;

internal static class CapabilityPresets
{
    internal static MemoryBank Preset01
    {
        // Protocol is set here from the same lookup the MemoryBank constructor already uses as its
        // default, so this initializer leaves the value as it was; any property not set in an
        // initializer keeps that constructor default.
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(19), StringResources.GetInt(5)))
        {
            Protocol = (FeatureFlags)StringResources.GetInt(47)
        };
    }

    internal static MemoryBank Preset02
    {
        // Presets 01 to 05 share the bank from lookup index 19 and differ only in the sub-bank
        // that ComposeAddress adds.
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(19), StringResources.GetInt(59)))
        {
            Protocol = (FeatureFlags)StringResources.GetInt(4)
        };
    }

    internal static MemoryBank Preset03
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(19), StringResources.GetInt(68)))
        {
            Protocol = (FeatureFlags)StringResources.GetInt(47)
        };
    }

    internal static MemoryBank Preset04
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(19), StringResources.GetInt(20)))
        {
            // Preset04 and Preset07 are the only presets that set both Protocol and DeviceType.
            Protocol = (FeatureFlags)StringResources.GetInt(4),
            DeviceType = (LightSourceKinds)StringResources.GetInt(6)
        };
    }

    internal static MemoryBank Preset05
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(19), StringResources.GetInt(65)))
        {
            Protocol = (FeatureFlags)StringResources.GetInt(4)
        };
    }

    internal static MemoryBank Preset06
    {
        // Preset06 is the sole entry PresetsForMode returns for its single-preset mode.
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(132), StringResources.GetInt(5)))
        {
            Protocol = (FeatureFlags)StringResources.GetInt(47)
        };
    }

    internal static MemoryBank Preset07
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(133), StringResources.GetInt(5)))
        {
            Protocol = (FeatureFlags)StringResources.GetInt(4),
            DeviceType = (LightSourceKinds)StringResources.GetInt(10)
        };
    }

    internal static MemoryBank Preset08
    {
        // From Preset08 on, the presets set only DeviceType. Protocol stays at the constructor
        // default, and MemoryBankCatalog.FindBanks still tests that default against a node's
        // protocol once the device type matches.
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(134), StringResources.GetInt(5)))
        {
            DeviceType = (LightSourceKinds)StringResources.GetInt(43)
        };
    }

    internal static MemoryBank Preset09
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(134), StringResources.GetInt(59)))
        {
            DeviceType = (LightSourceKinds)StringResources.GetInt(5)
        };
    }

    internal static MemoryBank Preset10
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(125), StringResources.GetInt(2)))
        {
            DeviceType = (LightSourceKinds)StringResources.GetInt(6)
        };
    }

    internal static MemoryBank Preset11
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(80), StringResources.GetInt(2)))
        {
            DeviceType = (LightSourceKinds)StringResources.GetInt(6)
        };
    }

    internal static MemoryBank Preset12
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(135), StringResources.GetInt(2)))
        {
            DeviceType = (LightSourceKinds)StringResources.GetInt(47)
        };
    }

    internal static MemoryBank Preset13
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(136), StringResources.GetInt(2)))
        {
            DeviceType = (LightSourceKinds)StringResources.GetInt(6)
        };
    }

    internal static MemoryBank Preset14
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(137), StringResources.GetInt(2)))
        {
            DeviceType = (LightSourceKinds)StringResources.GetInt(6)
        };
    }

    internal static MemoryBank Preset15
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(138), StringResources.GetInt(5)))
        {
            DeviceType = (LightSourceKinds)StringResources.GetInt(47)
        };
    }

    internal static MemoryBank Preset16
    {
        // Preset15 and Preset16 share a bank and differ only in sub-bank, and the same pairing
        // repeats for 19/20, 21/22 and 23/24.
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(138), StringResources.GetInt(0)))
        {
            DeviceType = (LightSourceKinds)StringResources.GetInt(47)
        };
    }

    internal static MemoryBank Preset17
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(139), StringResources.GetInt(5)))
        {
            DeviceType = (LightSourceKinds)StringResources.GetInt(47)
        };
    }

    internal static MemoryBank Preset18
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(140), StringResources.GetInt(5)))
        {
            DeviceType = (LightSourceKinds)StringResources.GetInt(6)
        };
    }

    internal static MemoryBank Preset19
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(141), StringResources.GetInt(5)))
        {
            DeviceType = (LightSourceKinds)StringResources.GetInt(47)
        };
    }

    internal static MemoryBank Preset20
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(141), StringResources.GetInt(0)))
        {
            DeviceType = (LightSourceKinds)StringResources.GetInt(47)
        };
    }

    internal static MemoryBank Preset21
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(142), StringResources.GetInt(5)))
        {
            DeviceType = (LightSourceKinds)StringResources.GetInt(47)
        };
    }

    internal static MemoryBank Preset22
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(142), StringResources.GetInt(0)))
        {
            DeviceType = (LightSourceKinds)StringResources.GetInt(47)
        };
    }

    internal static MemoryBank Preset23
    {
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(143), StringResources.GetInt(5)))
        {
            DeviceType = (LightSourceKinds)StringResources.GetInt(47)
        };
    }

    internal static MemoryBank Preset24
    {
        // This sub-bank uses the same lookup index as AddressHelper.MaxSubBank.
        get => new MemoryBank(AddressHelper.ComposeAddress(StringResources.GetInt(143), StringResources.GetInt(14)))
        {
            DeviceType = (LightSourceKinds)StringResources.GetInt(47)
        };
    }

    /// <summary>
    /// Builds a new list with fresh MemoryBank instances on every call, so changes a caller makes
    /// to it never reach later calls.
    /// </summary>
    internal static List<MemoryBank> PresetsForMode(CapabilitiesModule.CapabilitiesMode mode)
    {
        // The mode is compared as a plain integer, so only an exact match takes the single-preset
        // branch. Every other value, including one outside the enum, gets the full list.
        if ((int)mode == StringResources.GetInt(5))
        {
            return new List<MemoryBank>() { Preset06 };
        }

        // Lists 22 of the 24 presets, leaving out Preset05 and Preset14.
        // MemoryBankCatalog.FindBanks attaches Preset05 separately to its key store.
        return new List<MemoryBank>()
        {
            Preset01, Preset02, Preset03, Preset04, Preset06, Preset07, Preset08, Preset09, Preset10, Preset11, Preset12,
            Preset13, Preset15, Preset16, Preset17, Preset18, Preset19, Preset20, Preset21, Preset22, Preset23, Preset24
        };
    }
}
