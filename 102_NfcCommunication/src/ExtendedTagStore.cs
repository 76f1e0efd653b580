/// <summary>
/// Adds no members and inherits tag data, identifier and memory-bank registry from TagDataStore.
/// </summary>
internal class ExtendedTagStore : TagDataStore
{
}
