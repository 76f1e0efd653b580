/*
 * Builds a fixed, ordered catalog of Record objects whose integer fields come from
 * ValueProvider.GetValue and whose names come from StringResources.GetString.
 * RecordCatalog.CreateRecords is the only producer: each call allocates a fresh list and runs
 * every lookup again, so nothing is cached or shared between callers. Record is a plain mutable
 * holder with four properties and no checks, and the catalog fills three of them.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Static holder with no fields, so the catalog keeps no state between calls to CreateRecords.
/// </summary>
static class RecordCatalog
{
    /// <summary>
    /// Returns 62 records in a fixed order, one Add per record. Callers that depend on position,
    /// such as taking the first match by Code, rely on this order. Every call makes new Record
    /// instances, so changes a caller makes to one list do not reach lists returned by other calls.
    /// </summary>
    public static List<Record> CreateRecords()
    {
        // The list starts with default capacity and grows as the Add calls append to it.
        List<Record> values = new List<Record>();

         // Each initializer reads Code and Category from ValueProvider.GetValue by a small integer
         // index and Name from StringResources.GetString by a numeric id. The trailing comment
         // counts the record's 1-based position. Provider index 1, used for Category here, is
         // reused as Category by records 4 and 19.
         values.Add(new Record{Code= ValueProvider.GetValue(0), Name= StringResources.GetString(27385), Category= ValueProvider.GetValue(1), });//1
         values.Add(new Record{Code= ValueProvider.GetValue(2), Name= StringResources.GetString(27278), Category= ValueProvider.GetValue(3), });//2
         values.Add(new Record{Code= ValueProvider.GetValue(4), Name= StringResources.GetString(27286), Category= ValueProvider.GetValue(5), });//3
         values.Add(new Record{Code= ValueProvider.GetValue(6), Name= StringResources.GetString(27307), Category= ValueProvider.GetValue(1), });//4
         values.Add(new Record{Code= ValueProvider.GetValue(7), Name= StringResources.GetString(27315), Category= ValueProvider.GetValue(8), });//5
         values.Add(new Record{Code= ValueProvider.GetValue(9), Name= StringResources.GetString(27323), Category= ValueProvider.GetValue(10), });//6
         // Provider index 8 supplies Code here. The same index also supplies Category for records
         // 5, 18 and 33, so those three categories equal this record's code.
         values.Add(new Record{Code= ValueProvider.GetValue(8), Name= StringResources.GetString(27203), Category= ValueProvider.GetValue(11), });//7
         values.Add(new Record{Code= ValueProvider.GetValue(12), Name= StringResources.GetString(27216), Category= ValueProvider.GetValue(13), });//8
         values.Add(new Record{Code= ValueProvider.GetValue(14), Name= StringResources.GetString(27245), Category= ValueProvider.GetValue(7), });//9
         values.Add(new Record{Code= ValueProvider.GetValue(15), Name= StringResources.GetString(27138), Category= ValueProvider.GetValue(16), });//10
         values.Add(new Record{Code= ValueProvider.GetValue(17), Name= StringResources.GetString(27145), Category= ValueProvider.GetValue(18), });//11
         values.Add(new Record{Code= ValueProvider.GetValue(19), Name= StringResources.GetString(27176), Category= ValueProvider.GetValue(20), });//12
         values.Add(new Record{Code= ValueProvider.GetValue(21), Name= StringResources.GetString(27199), Category= ValueProvider.GetValue(22), });//13
         values.Add(new Record{Code= ValueProvider.GetValue(23), Name= StringResources.GetString(27598), Category= ValueProvider.GetValue(24), });//14
         values.Add(new Record{Code= ValueProvider.GetValue(25), Name= StringResources.GetString(27613), Category= ValueProvider.GetValue(26), });//15
         // Index 20 gives this record's Code and is also Category for records 12 and 55. Index 24
         // is shared as Category with record 14.
         values.Add(new Record{Code= ValueProvider.GetValue(20), Name= StringResources.GetString(27635), Category= ValueProvider.GetValue(24), });//16
         values.Add(new Record{Code= ValueProvider.GetValue(27), Name= StringResources.GetString(27643), Category= ValueProvider.GetValue(18), });//17
         values.Add(new Record{Code= ValueProvider.GetValue(28), Name= StringResources.GetString(27524), Category= ValueProvider.GetValue(8), });//18
         values.Add(new Record{Code= ValueProvider.GetValue(29), Name= StringResources.GetString(27532), Category= ValueProvider.GetValue(1), });//19
         values.Add(new Record{Code= ValueProvider.GetValue(30), Name= StringResources.GetString(27542), Category= ValueProvider.GetValue(28), });//20
         values.Add(new Record{Code= ValueProvider.GetValue(31), Name= StringResources.GetString(27550), Category= ValueProvider.GetValue(16), });//21
         values.Add(new Record{Code= ValueProvider.GetValue(32), Name= StringResources.GetString(27575), Category= ValueProvider.GetValue(28), });//22
         values.Add(new Record{Code= ValueProvider.GetValue(33), Name= StringResources.GetString(27583), Category= ValueProvider.GetValue(34), });//23
         // Code index 16 is also Category for records 10 and 21. Category index 6 is the Code
         // index of record 4.
         values.Add(new Record{Code= ValueProvider.GetValue(16), Name= StringResources.GetString(27456), Category= ValueProvider.GetValue(6), });//24
         values.Add(new Record{Code= ValueProvider.GetValue(35), Name= StringResources.GetString(27479), Category= ValueProvider.GetValue(33), });//25
         values.Add(new Record{Code= ValueProvider.GetValue(36), Name= StringResources.GetString(27499), Category= ValueProvider.GetValue(32), });//26
         values.Add(new Record{Code= ValueProvider.GetValue(37), Name= StringResources.GetString(27500), Category= ValueProvider.GetValue(38), });//27
         values.Add(new Record{Code= ValueProvider.GetValue(39), Name= StringResources.GetString(27508), Category= ValueProvider.GetValue(40), });//28
         values.Add(new Record{Code= ValueProvider.GetValue(41), Name= StringResources.GetString(27400), Category= ValueProvider.GetValue(30), });//29
         values.Add(new Record{Code= ValueProvider.GetValue(42), Name= StringResources.GetString(27422), Category= ValueProvider.GetValue(43), });//30
         values.Add(new Record{Code= ValueProvider.GetValue(44), Name= StringResources.GetString(27441), Category= ValueProvider.GetValue(32), });//31
         values.Add(new Record{Code= ValueProvider.GetValue(45), Name= StringResources.GetString(27449), Category= ValueProvider.GetValue(38), });//32
         values.Add(new Record{Code= ValueProvider.GetValue(46), Name= StringResources.GetString(26831), Category= ValueProvider.GetValue(8), });//33
         values.Add(new Record{Code= ValueProvider.GetValue(47), Name= StringResources.GetString(26833), Category= ValueProvider.GetValue(46), });//34
         values.Add(new Record{Code= ValueProvider.GetValue(48), Name= StringResources.GetString(26846), Category= ValueProvider.GetValue(49), });//35
         values.Add(new Record{Code= ValueProvider.GetValue(50), Name= StringResources.GetString(26870), Category= ValueProvider.GetValue(43), });//36
         values.Add(new Record{Code= ValueProvider.GetValue(51), Name= StringResources.GetString(26761), Category= ValueProvider.GetValue(48), });//37
         values.Add(new Record{Code= ValueProvider.GetValue(52), Name= StringResources.GetString(26780), Category= ValueProvider.GetValue(51), });//38
         values.Add(new Record{Code= ValueProvider.GetValue(53), Name= StringResources.GetString(26792), Category= ValueProvider.GetValue(23), });//39
         // Records 6 and 40 use the same two indices with their roles swapped. Record 6 takes Code
         // from 9 and Category from 10, and this record takes Code from 10 and Category from 9.
         values.Add(new Record{Code= ValueProvider.GetValue(10), Name= StringResources.GetString(26801), Category= ValueProvider.GetValue(9), });//40
         values.Add(new Record{Code= ValueProvider.GetValue(22), Name= StringResources.GetString(26692), Category= ValueProvider.GetValue(54), });//41
         values.Add(new Record{Code= ValueProvider.GetValue(55), Name= StringResources.GetString(26701), Category= ValueProvider.GetValue(47), });//42
         values.Add(new Record{Code= ValueProvider.GetValue(56), Name= StringResources.GetString(26708), Category= ValueProvider.GetValue(19), });//43
         values.Add(new Record{Code= ValueProvider.GetValue(57), Name= StringResources.GetString(26716), Category= ValueProvider.GetValue(39), });//44
         values.Add(new Record{Code= ValueProvider.GetValue(58), Name= StringResources.GetString(26732), Category= ValueProvider.GetValue(59), });//45
         values.Add(new Record{Code= ValueProvider.GetValue(60), Name= StringResources.GetString(26751), Category= ValueProvider.GetValue(61), });//46
         values.Add(new Record{Code= ValueProvider.GetValue(62), Name= StringResources.GetString(26624), Category= ValueProvider.GetValue(63), });//47
         values.Add(new Record{Code= ValueProvider.GetValue(34), Name= StringResources.GetString(26639), Category= ValueProvider.GetValue(56), });//48
         values.Add(new Record{Code= ValueProvider.GetValue(64), Name= StringResources.GetString(26662), Category= ValueProvider.GetValue(9), });//49
         values.Add(new Record{Code= ValueProvider.GetValue(65), Name= StringResources.GetString(27074), Category= ValueProvider.GetValue(49), });//50
         values.Add(new Record{Code= ValueProvider.GetValue(66), Name= StringResources.GetString(27091), Category= ValueProvider.GetValue(67), });//51
         values.Add(new Record{Code= ValueProvider.GetValue(68), Name= StringResources.GetString(27092), Category= ValueProvider.GetValue(37), });//52
         values.Add(new Record{Code= ValueProvider.GetValue(69), Name= StringResources.GetString(27104), Category= ValueProvider.GetValue(70), });//53
         // Category index 0 is the Code index of the first record, so this record's category
         // equals record 1's code.
         values.Add(new Record{Code= ValueProvider.GetValue(71), Name= StringResources.GetString(27120), Category= ValueProvider.GetValue(0), });//54
         values.Add(new Record{Code= ValueProvider.GetValue(72), Name= StringResources.GetString(27014), Category= ValueProvider.GetValue(20), });//55
         values.Add(new Record{Code= ValueProvider.GetValue(73), Name= StringResources.GetString(27031), Category= ValueProvider.GetValue(23), });//56
         // The only Category not read from ValueProvider is the literal -1. Code that looks up
         // categories sees this value and no record's Code comes from it.
         values.Add(new Record{Code= ValueProvider.GetValue(74), Name= StringResources.GetString(27042), Category= -1, });//57
         values.Add(new Record{Code= ValueProvider.GetValue(75), Name= StringResources.GetString(27054), Category= ValueProvider.GetValue(31), });//58
         values.Add(new Record{Code= ValueProvider.GetValue(76), Name= StringResources.GetString(26944), Category= ValueProvider.GetValue(42), });//59
         values.Add(new Record{Code= ValueProvider.GetValue(77), Name= StringResources.GetString(26967), Category= ValueProvider.GetValue(63), });//60
         values.Add(new Record{Code= ValueProvider.GetValue(78), Name= StringResources.GetString(26987), Category= ValueProvider.GetValue(29), });//61
         // Last record, number 62. Category index 80 is the highest index used and never supplies
         // a Code in this list.
         values.Add(new Record{Code= ValueProvider.GetValue(79), Name= StringResources.GetString(26999), Category= ValueProvider.GetValue(80), });//62

        // Stamp is never assigned above, so every returned record carries default(DateTime), which
        // is DateTime.MinValue.
        return values;
    }
}
/// <summary>
/// Mutable data holder whose properties read and write their backing fields directly, with no
/// validation or change notification. A new instance has Code 0, Name null, Category 0 and Stamp
/// DateTime.MinValue until set.
/// </summary>
internal class Record
{
    /// <summary>
    /// Backing field for Code. Any int is accepted, including duplicates across records, since
    /// nothing here checks uniqueness.
    /// </summary>
    private int _code;
    public int Code
    {
        get { return _code; }
        set { _code = value; }
    }
    /// <summary>
    /// Backing field for Name. It stays null unless set, and the catalog fills it from
    /// StringResources.
    /// </summary>
    private string _name;
    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }
    /// <summary>
    /// Backing field for Category. The catalog stores provider values here and, in one record, -1.
    /// </summary>
    private int _category;
    public int Category
    {
        get { return _category; }
        set { _category = value; }
    }
    /// <summary>
    /// Backing field for Stamp. The catalog leaves it at DateTime.MinValue, so any meaningful time
    /// must be assigned by other code.
    /// </summary>
    private DateTime _stamp;
    public DateTime Stamp
    {
        get { return _stamp; }
        set { _stamp = value; }
    }
}
