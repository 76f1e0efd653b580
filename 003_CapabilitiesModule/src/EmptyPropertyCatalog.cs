using System.Collections.Generic;

/// <summary>
/// Returns null rather than an empty list, so callers see null from GetEntries.
/// </summary>
internal class EmptyPropertyCatalog : PropertyCatalogVariant
{
    protected override List<PropertyData> BuildPropertyList()
    {
        return null;
    }
}
