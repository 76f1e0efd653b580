namespace Cpp
{
    internal static class Constants
    {
        /// <summary>
        /// Query of one page of luminaire types: {0} = index of the first item, {1} = number of items.
        /// </summary>
        internal const string LuminairedownloadNewQueryText = "LuminaireTypes?startIndex={0}&numberOfItems={1}";
    }
}
