using System.Collections.Generic;

/// <summary>
/// One block of a memory bank layout that PropertiesReader reads: its address and length.
/// </summary>
internal abstract class PropertyData
{
    protected PropertyData(int address, int length)
    {
        Address = address;
        Length = length;
    }

    internal int Address { get; private set; }

    internal int Length { get; private set; }
}

/// <summary>
/// A block holding one setting as a whole (Length bytes).
/// </summary>
internal class FixedPropertyRecord : PropertyData
{
    internal FixedPropertyRecord(ConfigurationSetting property, int address, int length) : base(address, length)
    {
        Property = property;
    }

    internal ConfigurationSetting Property { get; private set; }
}

/// <summary>
/// A one-byte block whose bits each hold a setting (bit index -> setting).
/// </summary>
internal class MutablePropertyRecord : PropertyData
{
    internal MutablePropertyRecord(int address) : base(address, 1)
    {
        BitsMap = new Dictionary<int, ConfigurationSetting>();
    }

    internal Dictionary<int, ConfigurationSetting> BitsMap { get; private set; }
}
