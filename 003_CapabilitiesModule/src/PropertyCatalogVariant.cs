/// <summary>
/// Adds no behaviour, so it returns the same three records as its base.
/// </summary>
internal class PropertyCatalogVariant : PropertyCatalog
{
}
