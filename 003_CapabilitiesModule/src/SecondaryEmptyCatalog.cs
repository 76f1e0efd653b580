/// <summary>
/// Inherits the null result from EmptyPropertyCatalog.
/// </summary>
internal class SecondaryEmptyCatalog : EmptyPropertyCatalog
{
}
