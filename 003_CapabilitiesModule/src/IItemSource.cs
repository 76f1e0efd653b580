/*
 * Contract for types that supply a list of capability entries.
 */
using System.Collections.Generic;

internal interface IItemSource
{
    List<CapabilityEntry> GetItems();
}
