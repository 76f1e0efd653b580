/// <summary>
/// Inherits the null result through SecondaryEmptyCatalog.
/// </summary>
internal class TertiaryEmptyCatalog : SecondaryEmptyCatalog
{
}
