/*
 * Builds a fixed list of catalog entries. Each entry pairs a numeric code and a level, both taken
 * from ConstantTable.vc, with a label looked up through StringTable.uz. CreateRecordList is the
 * only producer shown. It fills 62 CatalogEntry objects in a set order and returns them; Timestamp
 * is left unset. CatalogEntry itself is a plain holder with four get/set properties over private
 * fields and no checks or logic.
 */
using System;
using System.Collections.Generic;

internal static class RecordCatalog
{
    /// <summary>
    /// Each call allocates and fills a new list, so callers can change the result without affecting
    /// later calls. The order of the list is the order of the Add calls below. Codes are not added
    /// in ascending constant index, and nothing here checks codes or levels for duplicates.
    /// </summary>
    public static List<CatalogEntry> CreateRecordList()
    {
        List<CatalogEntry> allItems = new List<CatalogEntry>();

        // The first four codes use vc(2), vc(6), vc(3) and vc(4). These are the same constants
        // FeatureVersionConverter assigns as versions, in the order of its upgrade chain.
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(2), Label = StringTable.uz(24884), Level = ConstantTable.vc(10) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(6), Label = StringTable.uz(24839), Level = ConstantTable.vc(11) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(3), Label = StringTable.uz(24863), Level = ConstantTable.vc(12) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(4), Label = StringTable.uz(24809), Level = ConstantTable.vc(10) });
        // Several constants used as a Level elsewhere also appear as a Code. For example, the
        // entry with code vc(15) has level vc(16), and the entry with code vc(16) has level
        // vc(15).
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(13), Label = StringTable.uz(24801), Level = ConstantTable.vc(14) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(15), Label = StringTable.uz(24825), Level = ConstantTable.vc(16) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(14), Label = StringTable.uz(24817), Level = ConstantTable.vc(17) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(18), Label = StringTable.uz(24796), Level = ConstantTable.vc(19) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(9), Label = StringTable.uz(24743), Level = ConstantTable.vc(13) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(8), Label = StringTable.uz(25033), Level = ConstantTable.vc(20) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(21), Label = StringTable.uz(25026), Level = ConstantTable.vc(1) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(22), Label = StringTable.uz(24995), Level = ConstantTable.vc(23) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(24), Label = StringTable.uz(24754), Level = ConstantTable.vc(25) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(26), Label = StringTable.uz(24707), Level = ConstantTable.vc(27) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(28), Label = StringTable.uz(24684), Level = ConstantTable.vc(29) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(23), Label = StringTable.uz(25354), Level = ConstantTable.vc(27) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(30), Label = StringTable.uz(25346), Level = ConstantTable.vc(1) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(31), Label = StringTable.uz(25361), Level = ConstantTable.vc(14) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(32), Label = StringTable.uz(24927), Level = ConstantTable.vc(10) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(33), Label = StringTable.uz(24917), Level = ConstantTable.vc(31) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(34), Label = StringTable.uz(24877), Level = ConstantTable.vc(20) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(35), Label = StringTable.uz(25564), Level = ConstantTable.vc(31) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(36), Label = StringTable.uz(25509), Level = ConstantTable.vc(37) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(20), Label = StringTable.uz(25556), Level = ConstantTable.vc(4) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(38), Label = StringTable.uz(26346), Level = ConstantTable.vc(36) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(39), Label = StringTable.uz(26358), Level = ConstantTable.vc(35) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(40), Label = StringTable.uz(26317), Level = ConstantTable.vc(41) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(42), Label = StringTable.uz(25415), Level = ConstantTable.vc(43) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(44), Label = StringTable.uz(25427), Level = ConstantTable.vc(33) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(45), Label = StringTable.uz(25405), Level = ConstantTable.vc(46) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(47), Label = StringTable.uz(25532), Level = ConstantTable.vc(35) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(48), Label = StringTable.uz(25524), Level = ConstantTable.vc(41) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(49), Label = StringTable.uz(25478), Level = ConstantTable.vc(14) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(50), Label = StringTable.uz(24616), Level = ConstantTable.vc(49) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(51), Label = StringTable.uz(24611), Level = ConstantTable.vc(52) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(53), Label = StringTable.uz(24587), Level = ConstantTable.vc(46) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(54), Label = StringTable.uz(25572), Level = ConstantTable.vc(51) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(55), Label = StringTable.uz(25585), Level = ConstantTable.vc(54) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(56), Label = StringTable.uz(25541), Level = ConstantTable.vc(26) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(16), Label = StringTable.uz(24972), Level = ConstantTable.vc(15) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(25), Label = StringTable.uz(24985), Level = ConstantTable.vc(57) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(58), Label = StringTable.uz(24976), Level = ConstantTable.vc(50) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(59), Label = StringTable.uz(25103), Level = ConstantTable.vc(22) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(60), Label = StringTable.uz(25095), Level = ConstantTable.vc(42) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(61), Label = StringTable.uz(25111), Level = ConstantTable.vc(62) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(63), Label = StringTable.uz(24592), Level = ConstantTable.vc(64) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(65), Label = StringTable.uz(25071), Level = ConstantTable.vc(66) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(37), Label = StringTable.uz(25056), Level = ConstantTable.vc(59) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(67), Label = StringTable.uz(24702), Level = ConstantTable.vc(15) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(68), Label = StringTable.uz(24642), Level = ConstantTable.vc(52) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(69), Label = StringTable.uz(24657), Level = ConstantTable.vc(70) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(71), Label = StringTable.uz(24937), Level = ConstantTable.vc(40) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(72), Label = StringTable.uz(24957), Level = ConstantTable.vc(73) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(74), Label = StringTable.uz(24909), Level = ConstantTable.vc(2) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(75), Label = StringTable.uz(25175), Level = ConstantTable.vc(23) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(76), Label = StringTable.uz(25126), Level = ConstantTable.vc(26) });
        // This is the only entry whose Level is a literal (-1) rather than a ConstantTable lookup.
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(77), Label = StringTable.uz(25147), Level = -1 });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(78), Label = StringTable.uz(25500), Level = ConstantTable.vc(34) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(79), Label = StringTable.uz(25450), Level = ConstantTable.vc(45) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(80), Label = StringTable.uz(25467), Level = ConstantTable.vc(66) });
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(81), Label = StringTable.uz(26309), Level = ConstantTable.vc(32) });
        // This last Add gives the list its 62nd entry. Adding, removing or reordering lines here
        // changes the positions of the entries for any caller that indexes into the list.
        allItems.Add(new CatalogEntry { Code = ConstantTable.vc(82), Label = StringTable.uz(26329), Level = ConstantTable.vc(83) });

        return allItems;
    }
}

/// <summary>
/// Mutable record with four public get/set properties, each a direct pass-through to a private
/// field with no validation or change notification.
/// </summary>
internal class CatalogEntry
{
    /// <summary>
    /// The backing fields hold whatever the setters receive. _label can be null, and the integers
    /// accept any value, including the -1 level used above.
    /// </summary>
    private int _code;
    private string _label;
    private int _level;
    private DateTime _timestamp;

    public int Code
    {
        get
        {
            return this._code;
        }
        set
        {
            this._code = value;
        }
    }

    public string Label
    {
        get
        {
            return this._label;
        }
        set
        {
            this._label = value;
        }
    }

    public int Level
    {
        get
        {
            return this._level;
        }
        set
        {
            this._level = value;
        }
    }

    /// <summary>
    /// CreateRecordList never assigns this property, so every catalog entry it returns keeps the
    /// default DateTime value, DateTime.MinValue.
    /// </summary>
    public DateTime Timestamp
    {
        get
        {
            return this._timestamp;
        }
        set
        {
            this._timestamp = value;
        }
    }
}
