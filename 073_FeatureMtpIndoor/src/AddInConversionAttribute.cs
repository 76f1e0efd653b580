using System;

/// <summary>
/// Marks a feature version converter of this plug-in assembly.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
internal sealed class AddInConversionAttribute : Attribute
{
    public AddInConversionAttribute(Type converterType)
    {
        ConverterType = converterType;
    }

    public Type ConverterType { get; }
}
