/// <summary>
/// Adds no members and behaves exactly like SecondaryStore, including its memory-bank registry.
/// </summary>
internal class ExtendedSecondaryStore : SecondaryStore
{
}
