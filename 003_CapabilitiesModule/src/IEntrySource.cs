/*
 * Contract for types that supply a list of property data entries.
 */
using System.Collections.Generic;

internal interface IEntrySource
{
    List<PropertyData> GetEntries();
}
