/*
 * Turns a list of versioned sub-capability records into feature results by comparing them with
 * fixed tables of layout entries. Each entry is keyed by a sub-capability, a memory bank version
 * and a memory bank id. BuildFeatures is the entry point and runs in two stages. First it looks up
 * each input record in the simple table, where one matching entry yields one feature. Then it
 * tests grouped tables, each of which yields a feature only when every entry in the group is
 * matched, for the occupancy/daylight and ActiLume features. GetVersionedSubCapabilities goes the
 * other way: it flattens every table into the record shape that BuildFeatures accepts, and nothing
 * is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CapabilitiesModule;
using CommLayerInterface;
using Utility;

/// <summary>
/// Holds no mutable state. Every table method builds new lists and new entry objects each time it
/// is called, so callers never share table instances. Results exist only in the list a caller gets
/// back. Changing what a device maps to means editing a table method, and for grouped features also
/// the matching Add method further down.
/// </summary>
internal static class SubCapabilityRegistry
{
    private const string PLACEHOLDER_TOKEN = "placeholder";

    /// <summary>
    /// Returns features in a fixed order. Simple-table features come first, in the order of the
    /// input records. Then comes at most one occupancy/daylight feature, then the ActiLume features
    /// (mode, the general pair, scene). An empty input yields an empty list, because no simple
    /// lookup can match and every grouped table has at least one entry left unmatched. Duplicate
    /// input records give duplicate simple features, because each record is looked up on its own.
    /// </summary>
    internal static List<FeatureResult> BuildFeatures(
        List<VersionedSubCapability> versionedSubCapabilities)
    {
        // Null is rejected here so the exception names this method's parameter, instead of
        // surfacing later from inside the LINQ calls that the helpers make on the list.
        if (versionedSubCapabilities == null)
        {
            throw new ArgumentNullException("versionedSubCapabilities");
        }

        // A single accumulator passed to every helper. The helpers only append and never remove or
        // reorder, so the call order below decides the order of the returned list.
        var features = new List<FeatureResult>();
        // The per-record lookup against the simple table. It is the only step that can throw:
        // InvalidOperationException is raised if two simple entries share the same sub-capability,
        // version and bank id.
        AddSimpleLayoutFeatures(versionedSubCapabilities, features);
        // Adds zero or one feature. The primary occupancy/daylight group is tried before the
        // alternative group and wins when both would match.
        AddOccupancyDaylightFeature(versionedSubCapabilities, features);
        // Runs three independent checks (mode, general, scene), so this step adds between zero and
        // four features: one for mode, two for general and one for scene.
        AddActiLumeFeatures(versionedSubCapabilities, features);
        return features;
    }

    /// <summary>
    /// Produces one record for every entry in every table, in table order. Simple entries come
    /// first, then the occupancy/daylight, alternative occupancy/daylight, ActiLume mode, ActiLume,
    /// updated ActiLume and scene groups. An entry that sits in more than one group comes out once
    /// per group, so the list can hold several records with the same sub-capability, bank id and
    /// version values.
    /// </summary>
    internal static List<VersionedSubCapability> GetVersionedSubCapabilities()
    {
        var versionedSubCapabilities = new List<VersionedSubCapability>();
        // Group entries with a null Feature are included. Only their key parts are read here, so
        // the missing feature makes no difference.
        foreach (var record in GetAllLayouts())
        {
            // The bank id object is flattened to its composed ushort Value, the same form that the
            // lookup methods compare against. The version is carried over from the entry and is
            // later compared with its own Equals.
            versionedSubCapabilities.Add(new VersionedSubCapability
            {
                SubCapability = record.SubCapability,
                MemoryBankId = record.MemoryBankWithVersion.MemoryBankIdValue.Value,
                Version = record.MemoryBankWithVersion.Version
            });
        }

        return versionedSubCapabilities;
    }

    /// <summary>
    /// For each input record, looks for the single simple-table entry with the same sub-capability,
    /// version and bank id, and appends that entry's feature. Records that match nothing are
    /// skipped silently, so records meant for the grouped tables, or unknown ones, pass through
    /// this step without effect or error.
    /// </summary>
    private static void AddSimpleLayoutFeatures(List<VersionedSubCapability> versionedSubCapabilities,
        List<FeatureResult> features)
    {
        // Fetched once before the loop and reused for every record. GetSimpleLayouts builds the
        // whole table from scratch on each call, so calling it inside the loop would rebuild the
        // table once per record.
        var simpleLayouts = GetSimpleLayouts();
        // Iterates over a ToList copy of the caller's list, so the loop walks a separate list
        // object holding the same record references.
        foreach (var cap in versionedSubCapabilities.ToList())
        {
            // All three parts must agree: the sub-capability by ==, the version through its own
            // Equals, and the bank id as composed ushort values. SingleOrDefault returns null when
            // nothing matches but throws when two entries match, so each key combination must stay
            // unique in the simple table. Many sub-capabilities have several rows that differ only
            // in their memory bank version arguments; those rows remain distinct keys only as long
            // as MemoryBankVersion.Equals tells the arguments apart.
            var matchingLayout = simpleLayouts.SingleOrDefault(x =>
                x.SubCapability == cap.SubCapability &&
                x.MemoryBankWithVersion.Version.Equals(cap.Version) &&
                x.MemoryBankWithVersion.MemoryBankIdValue.Value == cap.MemoryBankId);

            // Null means no simple entry fits this record, and nothing is added for it.
            if (matchingLayout != null)
            {
                // A new FeatureResult is built from the stored entry's settings and script, so the
                // returned list holds FeatureResult objects distinct from the table entries
                // themselves, even though their settings and script come from the entry.
                features.Add(new FeatureResult(matchingLayout.Feature.FeatureSettings, matchingLayout.Feature.FeatureScript));
            }
        }
    }

    /// <summary>
    /// Concatenates every table in a fixed order. Only GetVersionedSubCapabilities uses this
    /// combined list, and this order becomes the order of the records it returns.
    /// </summary>
    private static List<LayoutEntry> GetAllLayouts()
    {
        var layouts = new List<LayoutEntry>();

        // Simple entries carry their own feature. Every group added after this line carries a null
        // feature and only supplies keys.
        layouts.AddRange(GetSimpleLayouts());
        // The primary and alternative occupancy/daylight groups share their first entry, so that
        // entry's key appears twice in the combined list.
        layouts.AddRange(GetOccupancyDaylightLayouts());
        layouts.AddRange(GetOccupancyDaylightAlternativeLayouts());
        // ActiLume mode entries: four keys, all with the same version argument and the same bank.
        layouts.AddRange(GetActiLumeModeLayouts());
        // The ActiLume and updated ActiLume groups share two of their three entries, so those two
        // keys also appear twice in the combined list.
        layouts.AddRange(GetActiLumeLayouts());
        layouts.AddRange(GetActiLumeUpdatedLayouts());
        // The scene group adds a single key at the end.
        layouts.AddRange(GetActiLumeSceneLayouts());
        return layouts;
    }

    /// <summary>
    /// Creates the list of capability layouts corresponding to devices layouts where the capability alone can be used to
    /// identify
    /// the device capabilities precisely. All other layouts (significantly
    /// more complex ones) are queried using <see cref="MatchesLayout" />
    /// </summary>
    private static List<LayoutEntry> GetSimpleLayouts()
    {
        // Each entry has three parts. The first is the sub-capability key. The second is a
        // MemoryBankWithVersion built from a last-location value, a version value and a bank id,
        // the id being either a single byte bank or a bank and sub-bank pair. The third is the
        // FeatureResult to emit: settings made of a FeatureSet feature id, a second value and
        // null, plus a script string from ResourceStrings. A sub-capability can occur many times
        // with different version arguments, each row mapping to its own settings value and script.
        // Several rows point at the same script while differing in settings.
        var records = new List<LayoutEntry>
        {
            new LayoutEntry((SubCapability) StringResources.aas(37),
                new MemoryBankWithVersion(StringResources.aas(15), StringResources.aas(57),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(15))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.ActiLumeGeneral.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12632))),
            new LayoutEntry((SubCapability) StringResources.aas(38),
                new MemoryBankWithVersion(StringResources.aas(7), StringResources.aas(57),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(44))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.ActiLumeScene.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12592))),
            new LayoutEntry((SubCapability) StringResources.aas(54),
                new MemoryBankWithVersion(StringResources.aas(7), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(52))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.StartUpFadeTime.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12554))),
            new LayoutEntry((SubCapability) StringResources.aas(54),
                new MemoryBankWithVersion(StringResources.aas(7), StringResources.aas(0),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(52))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.StartUpFadeTime.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(12566))),
            new LayoutEntry((SubCapability) StringResources.aas(70),
                new MemoryBankWithVersion(StringResources.aas(83), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(134), StringResources.aas(11))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.ActiveCooling.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12770))),
            new LayoutEntry((SubCapability) StringResources.aas(59),
                new MemoryBankWithVersion(StringResources.aas(7), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(132), StringResources.aas(6))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Alo.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12788))),
            new LayoutEntry((SubCapability) StringResources.aas(59),
                new MemoryBankWithVersion(StringResources.aas(7), StringResources.aas(0),
                    new MemoryBankId(StringResources.aas(132), StringResources.aas(6))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Alo.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(12736))),
            new LayoutEntry((SubCapability) StringResources.aas(5),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(53), StringResources.aas(2))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.AloMin.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14651))),
            new LayoutEntry((SubCapability) StringResources.aas(68),
                new MemoryBankWithVersion(StringResources.aas(4), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(134), StringResources.aas(4))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Aoc.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14752))),
            new LayoutEntry((SubCapability) StringResources.aas(90),
                new MemoryBankWithVersion(StringResources.aas(50), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(138), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.AocMultiChannel.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14827))),
            new LayoutEntry((SubCapability) StringResources.aas(102),
                new MemoryBankWithVersion(StringResources.aas(4), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(138), StringResources.aas(43))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Dali207DC.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14602))),
            new LayoutEntry((SubCapability) StringResources.aas(9),
                new MemoryBankWithVersion(StringResources.aas(22), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(138), StringResources.aas(6))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Dali102DC.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14802))),
            new LayoutEntry((SubCapability) StringResources.aas(112),
                new MemoryBankWithVersion(StringResources.aas(4), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(175), StringResources.aas(2))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Aoc.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(14787))),
            new LayoutEntry((SubCapability) StringResources.aas(51),
                new MemoryBankWithVersion(StringResources.aas(15), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(6))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.AmpDim.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14616))),
            new LayoutEntry((SubCapability) StringResources.aas(51),
                new MemoryBankWithVersion(StringResources.aas(11), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(6))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.AmpDim.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(16334))),
            new LayoutEntry((SubCapability) StringResources.aas(82),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(141), StringResources.aas(30))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.AuxPowerSupply.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(16317))),
            new LayoutEntry((SubCapability) StringResources.aas(108),
                new MemoryBankWithVersion(StringResources.aas(64), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(138), StringResources.aas(7))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CctMultiChannel.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(16293))),
            new LayoutEntry((SubCapability) StringResources.aas(108),
                new MemoryBankWithVersion(StringResources.aas(190), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(138), StringResources.aas(7))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CctMultiChannel.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(16276))),
            new LayoutEntry((SubCapability) StringResources.aas(27),
                new MemoryBankWithVersion(StringResources.aas(48), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(10))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Clo.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(16345))),
            new LayoutEntry((SubCapability) StringResources.aas(27),
                new MemoryBankWithVersion(StringResources.aas(48), StringResources.aas(0),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(10))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Clo.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(16345))),
            new LayoutEntry((SubCapability) StringResources.aas(27),
                new MemoryBankWithVersion(StringResources.aas(48), StringResources.aas(186),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(10))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Clo.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(16345))),
            new LayoutEntry((SubCapability) StringResources.aas(27),
                new MemoryBankWithVersion(StringResources.aas(2), StringResources.aas(2),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(10))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Clo.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12920))),
            new LayoutEntry((SubCapability) StringResources.aas(28),
                new MemoryBankWithVersion(StringResources.aas(48), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(10))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CloLite.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(16345))),
            new LayoutEntry((SubCapability) StringResources.aas(28),
                new MemoryBankWithVersion(StringResources.aas(48), StringResources.aas(0),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(10))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CloLite.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(16345))),
            new LayoutEntry((SubCapability) StringResources.aas(91),
                new MemoryBankWithVersion(StringResources.aas(191), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(138), StringResources.aas(10))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CloMultiChannel.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12875))),
            new LayoutEntry((SubCapability) StringResources.aas(125),
                new MemoryBankWithVersion(StringResources.aas(74), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(138), StringResources.aas(10))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CloDualChannel.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12835))),
            new LayoutEntry((SubCapability) StringResources.aas(34),
                new MemoryBankWithVersion(StringResources.aas(34), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(178))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CodedLightInjector.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(12858))),
            new LayoutEntry((SubCapability) StringResources.aas(36),
                new MemoryBankWithVersion(StringResources.aas(51), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(176))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CodedLightPwm.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12817))),
            new LayoutEntry((SubCapability) StringResources.aas(32),
                new MemoryBankWithVersion(StringResources.aas(4), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(72))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CodedLight.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14764))),
            new LayoutEntry((SubCapability) StringResources.aas(32),
                new MemoryBankWithVersion(StringResources.aas(6), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(72))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CodedLight.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(14764))),
            new LayoutEntry((SubCapability) StringResources.aas(32),
                new MemoryBankWithVersion(StringResources.aas(43), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(72))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CodedLight.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(14723))),
            new LayoutEntry((SubCapability) StringResources.aas(25),
                new MemoryBankWithVersion(StringResources.aas(29), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(48))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CodedMains.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14742))),
            new LayoutEntry((SubCapability) StringResources.aas(89),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(183))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CodedMainsReceiver.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14437))),
            new LayoutEntry((SubCapability) StringResources.aas(12),
                new MemoryBankWithVersion(StringResources.aas(192), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(1))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.ComBox.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14400))),
            new LayoutEntry((SubCapability) StringResources.aas(45),
                new MemoryBankWithVersion(StringResources.aas(192), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(1))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.ComBoxReadOnly.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14419))),
            new LayoutEntry((SubCapability) StringResources.aas(31),
                new MemoryBankWithVersion(StringResources.aas(43), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(30))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CorridorMode.FeatureId, StringResources.aas(14), null),
                    ResourceStrings.aap(12463))),
            new LayoutEntry((SubCapability) StringResources.aas(31),
                new MemoryBankWithVersion(StringResources.aas(43), StringResources.aas(2),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(30))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CorridorMode.FeatureId, StringResources.aas(14), null),
                    ResourceStrings.aap(12463))),
            new LayoutEntry((SubCapability) StringResources.aas(31),
                new MemoryBankWithVersion(StringResources.aas(43), StringResources.aas(0),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(30))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CorridorMode.FeatureId, StringResources.aas(14), null),
                    ResourceStrings.aap(12463))),
            new LayoutEntry((SubCapability) StringResources.aas(31),
                new MemoryBankWithVersion(StringResources.aas(43), StringResources.aas(10),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(30))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CorridorMode.FeatureId, StringResources.aas(14), null),
                    ResourceStrings.aap(12463))),
            new LayoutEntry((SubCapability) StringResources.aas(31),
                new MemoryBankWithVersion(StringResources.aas(83), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(30))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.CorridorMode.FeatureId, StringResources.aas(10), null),
                    ResourceStrings.aap(12476))),
            new LayoutEntry((SubCapability) StringResources.aas(86),
                new MemoryBankWithVersion(StringResources.aas(35), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(124))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Dali102.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12429))),
            new LayoutEntry((SubCapability) StringResources.aas(87),
                new MemoryBankWithVersion(StringResources.aas(7), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(84))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Dali207.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12445))),
            new LayoutEntry((SubCapability) StringResources.aas(21),
                new MemoryBankWithVersion(StringResources.aas(23), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(35))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Dali209.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(16234))),
            new LayoutEntry((SubCapability) StringResources.aas(80),
                new MemoryBankWithVersion(StringResources.aas(45), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(141), StringResources.aas(7))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Dali202.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(16250))),
            new LayoutEntry((SubCapability) StringResources.aas(1),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(139), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DaliPowerSupply.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(16202))),
            new LayoutEntry((SubCapability) StringResources.aas(117),
                new MemoryBankWithVersion(StringResources.aas(36), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(141), StringResources.aas(10))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DiagnosticsEmergency.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(16162))),
            new LayoutEntry((SubCapability) StringResources.aas(126),
                new MemoryBankWithVersion(StringResources.aas(47), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(184))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DiiAActiveEnergy.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(16191))),
            new LayoutEntry((SubCapability) StringResources.aas(127),
                new MemoryBankWithVersion(StringResources.aas(47), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(185))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DiiAApparentEnergy.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(16148))),
            new LayoutEntry((SubCapability) StringResources.aas(93),
                new MemoryBankWithVersion(StringResources.aas(47), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(186))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DiiALoadSideEnergy.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(16371))),
            new LayoutEntry((SubCapability) StringResources.aas(19),
                new MemoryBankWithVersion(StringResources.aas(51), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(187))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DiiADiagnosticsControlGear.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12680))),
            new LayoutEntry((SubCapability) StringResources.aas(128),
                new MemoryBankWithVersion(StringResources.aas(33), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(188))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DiiADiagnosticsLightSource.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12399))),
            new LayoutEntry((SubCapability) StringResources.aas(92),
                new MemoryBankWithVersion(StringResources.aas(4), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(134))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DiiADiagnosticsLuminaireMaintenance.FeatureId, StringResources.aas(5),
                        null),
                    ResourceStrings.aap(12370))),
            new LayoutEntry((SubCapability) StringResources.aas(63),
                new MemoryBankWithVersion(StringResources.aas(180), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(134), StringResources.aas(12))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DiagnosticsLed.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12350))),
            new LayoutEntry((SubCapability) StringResources.aas(0),
                new MemoryBankWithVersion(StringResources.aas(72), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(54))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DiagnosticsLedSubset1.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12305))),
            new LayoutEntry((SubCapability) StringResources.aas(0),
                new MemoryBankWithVersion(StringResources.aas(72), StringResources.aas(0),
                    new MemoryBankId((byte) StringResources.aas(54))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DiagnosticsLedSubset1.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(12531))),
            new LayoutEntry((SubCapability) StringResources.aas(0),
                new MemoryBankWithVersion(StringResources.aas(28), StringResources.aas(14),
                    new MemoryBankId((byte) StringResources.aas(54))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DiagnosticsLedSubset1.FeatureId, StringResources.aas(14), null),
                    ResourceStrings.aap(12493))),
            new LayoutEntry((SubCapability) StringResources.aas(14),
                new MemoryBankWithVersion(StringResources.aas(45), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(71))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DiagnosticsLedSubset2.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15487))),
            new LayoutEntry((SubCapability) StringResources.aas(14),
                new MemoryBankWithVersion(StringResources.aas(12), StringResources.aas(0),
                    new MemoryBankId((byte) StringResources.aas(71))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DiagnosticsLedSubset2.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(15449))),
            new LayoutEntry((SubCapability) StringResources.aas(10),
                new MemoryBankWithVersion(StringResources.aas(109), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(32))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DiagnosticsLedSubset3.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15419))),
            new LayoutEntry((SubCapability) StringResources.aas(7),
                new MemoryBankWithVersion(StringResources.aas(12), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(42))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DiagnosticsLedSubset4.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15381))),
            new LayoutEntry((SubCapability) StringResources.aas(26),
                new MemoryBankWithVersion(StringResources.aas(35), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(140), StringResources.aas(7))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DiagnosticsMotorController.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15607))),
            new LayoutEntry((SubCapability) StringResources.aas(76),
                new MemoryBankWithVersion(StringResources.aas(7), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(93))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DloDls.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15578))),
            new LayoutEntry((SubCapability) StringResources.aas(85),
                new MemoryBankWithVersion(StringResources.aas(45), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(16))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DriverAddressing.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(15525))),
            new LayoutEntry((SubCapability) StringResources.aas(69),
                new MemoryBankWithVersion(StringResources.aas(85), StringResources.aas(0),
                    new MemoryBankId(StringResources.aas(134), StringResources.aas(30))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DriverTemperatureProtection.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(13308))),
            new LayoutEntry((SubCapability) StringResources.aas(69),
                new MemoryBankWithVersion(StringResources.aas(6), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(18))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DriverTemperatureProtection.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(13216))),
            new LayoutEntry((SubCapability) StringResources.aas(69),
                new MemoryBankWithVersion(StringResources.aas(39), StringResources.aas(7),
                    new MemoryBankId(StringResources.aas(134), StringResources.aas(59))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DriverTemperatureProtection.FeatureId, StringResources.aas(14), null),
                    ResourceStrings.aap(13216))),
            new LayoutEntry((SubCapability) StringResources.aas(74),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(103))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DtlLock.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(13188))),
            new LayoutEntry((SubCapability) StringResources.aas(75),
                new MemoryBankWithVersion(StringResources.aas(7), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(179))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DtlUnlock.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(13204))),
            new LayoutEntry((SubCapability) StringResources.aas(11),
                new MemoryBankWithVersion(StringResources.aas(7), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(171))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DwellTime.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12906))),
            new LayoutEntry((SubCapability) StringResources.aas(29),
                new MemoryBankWithVersion(StringResources.aas(44), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Dynadim.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15490))),
            new LayoutEntry((SubCapability) StringResources.aas(29),
                new MemoryBankWithVersion(StringResources.aas(85), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Dynadim.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15490))),
            new LayoutEntry((SubCapability) StringResources.aas(29),
                new MemoryBankWithVersion(StringResources.aas(52), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Dynadim.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(15506))),
            new LayoutEntry((SubCapability) StringResources.aas(29),
                new MemoryBankWithVersion(StringResources.aas(39), StringResources.aas(0),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Dynadim.FeatureId, StringResources.aas(10), null),
                    ResourceStrings.aap(13154))),
            new LayoutEntry((SubCapability) StringResources.aas(29),
                new MemoryBankWithVersion(StringResources.aas(90), StringResources.aas(14),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Dynadim.FeatureId, StringResources.aas(7), null),
                    ResourceStrings.aap(13170))),
            new LayoutEntry((SubCapability) StringResources.aas(110),
                new MemoryBankWithVersion(StringResources.aas(22), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(138), StringResources.aas(4))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.DynadimmerDualChannel.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(13122))),
            new LayoutEntry((SubCapability) StringResources.aas(72),
                new MemoryBankWithVersion(StringResources.aas(52), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.LumiStep.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(13148))),
            new LayoutEntry((SubCapability) StringResources.aas(72),
                new MemoryBankWithVersion(StringResources.aas(52), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(40))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.LumiStep.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(13101))),
            new LayoutEntry((SubCapability) StringResources.aas(72),
                new MemoryBankWithVersion(StringResources.aas(85), StringResources.aas(0),
                    new MemoryBankId((byte) StringResources.aas(40))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.LumiStep.FeatureId, StringResources.aas(14), null),
                    ResourceStrings.aap(14189))),
            new LayoutEntry((SubCapability) StringResources.aas(15),
                new MemoryBankWithVersion(StringResources.aas(43), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(170))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Fcc.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14146))),
            new LayoutEntry((SubCapability) StringResources.aas(122),
                new MemoryBankWithVersion(StringResources.aas(43), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(142), StringResources.aas(47))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.FccRed.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14158))),
            new LayoutEntry((SubCapability) StringResources.aas(83),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(9))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.FieldTaskTuning.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14169))),
            new LayoutEntry((SubCapability) StringResources.aas(83),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(0),
                    new MemoryBankId((byte) StringResources.aas(9))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.FieldTaskTuning.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14169))),
            new LayoutEntry((SubCapability) StringResources.aas(62),
                new MemoryBankWithVersion(StringResources.aas(30), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(132), StringResources.aas(83))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Emergency.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14129))),
            new LayoutEntry((SubCapability) StringResources.aas(62),
                new MemoryBankWithVersion(StringResources.aas(30), StringResources.aas(0),
                    new MemoryBankId(StringResources.aas(132), StringResources.aas(83))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Emergency.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(14087))),
            new LayoutEntry((SubCapability) StringResources.aas(53),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(85))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Eol.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14378))),
            new LayoutEntry((SubCapability) StringResources.aas(53),
                new MemoryBankWithVersion(StringResources.aas(7), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(85))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Eol.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(14337))),
            new LayoutEntry((SubCapability) StringResources.aas(24),
                new MemoryBankWithVersion(StringResources.aas(47), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(132), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.EnergyMeter.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14390))),
            new LayoutEntry((SubCapability) StringResources.aas(24),
                new MemoryBankWithVersion(StringResources.aas(85), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(132), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.EnergyMeter.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14390))),
            new LayoutEntry((SubCapability) StringResources.aas(24),
                new MemoryBankWithVersion(StringResources.aas(34), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(132), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.EnergyMeter.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(14364))),
            new LayoutEntry((SubCapability) StringResources.aas(24),
                new MemoryBankWithVersion(StringResources.aas(34), StringResources.aas(0),
                    new MemoryBankId(StringResources.aas(132), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.EnergyMeter.FeatureId, StringResources.aas(14), null),
                    ResourceStrings.aap(14575))),
            new LayoutEntry((SubCapability) StringResources.aas(24),
                new MemoryBankWithVersion(StringResources.aas(29), StringResources.aas(10),
                    new MemoryBankId(StringResources.aas(132), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.EnergyMeter.FeatureId, StringResources.aas(10), null),
                    ResourceStrings.aap(14349))),
            new LayoutEntry((SubCapability) StringResources.aas(24),
                new MemoryBankWithVersion(StringResources.aas(60), StringResources.aas(10),
                    new MemoryBankId(StringResources.aas(132), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.EnergyMeter.FeatureId, StringResources.aas(7), null),
                    ResourceStrings.aap(14101))),
            new LayoutEntry((SubCapability) StringResources.aas(44),
                new MemoryBankWithVersion(StringResources.aas(4), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(5))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.ControlsInterfaceSelection.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14308))),
            new LayoutEntry((SubCapability) StringResources.aas(44),
                new MemoryBankWithVersion(StringResources.aas(43), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(5))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.ControlsInterfaceSelection.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14283))),
            new LayoutEntry((SubCapability) StringResources.aas(44),
                new MemoryBankWithVersion(StringResources.aas(15), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(5))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.ControlsInterfaceSelection.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14283))),
            new LayoutEntry((SubCapability) StringResources.aas(44),
                new MemoryBankWithVersion(StringResources.aas(12), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(5))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.ControlsInterfaceSelection.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14283))),
            new LayoutEntry((SubCapability) StringResources.aas(44),
                new MemoryBankWithVersion(StringResources.aas(4), StringResources.aas(0),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(5))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.ControlsInterfaceSelection.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(16066))),
            new LayoutEntry((SubCapability) StringResources.aas(44),
                new MemoryBankWithVersion(StringResources.aas(4), StringResources.aas(4),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(5))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.ControlsInterfaceSelection.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(16066))),
            new LayoutEntry((SubCapability) StringResources.aas(44),
                new MemoryBankWithVersion(StringResources.aas(4), StringResources.aas(6),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(5))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.ControlsInterfaceSelection.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(16066))),
            new LayoutEntry((SubCapability) StringResources.aas(58),
                new MemoryBankWithVersion(StringResources.aas(83), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(133), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.BurnIn.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(16033))),
            new LayoutEntry((SubCapability) StringResources.aas(64),
                new MemoryBankWithVersion(StringResources.aas(83), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(132), StringResources.aas(12))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.GenericLampSelection.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(16048))),
            new LayoutEntry((SubCapability) StringResources.aas(56),
                new MemoryBankWithVersion(StringResources.aas(45), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(132), StringResources.aas(10))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.WorkingHours.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(16010))),
            new LayoutEntry((SubCapability) StringResources.aas(56),
                new MemoryBankWithVersion(StringResources.aas(45), StringResources.aas(0),
                    new MemoryBankId(StringResources.aas(132), StringResources.aas(10))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.WorkingHours.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(15709))),
            new LayoutEntry((SubCapability) StringResources.aas(55),
                new MemoryBankWithVersion(StringResources.aas(43), StringResources.aas(10),
                    new MemoryBankId(StringResources.aas(132), StringResources.aas(10))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.ResetModulesValuesCommand.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15720))),
            new LayoutEntry((SubCapability) StringResources.aas(49),
                new MemoryBankWithVersion(StringResources.aas(6), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(7))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.LineSwitch.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15694))),
            new LayoutEntry((SubCapability) StringResources.aas(49),
                new MemoryBankWithVersion(StringResources.aas(11), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(7))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.LineSwitch.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(14254))),
            new LayoutEntry((SubCapability) StringResources.aas(49),
                new MemoryBankWithVersion(StringResources.aas(12), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(7))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.LineSwitch.FeatureId, StringResources.aas(14), null),
                    ResourceStrings.aap(14269))),
            new LayoutEntry((SubCapability) StringResources.aas(49),
                new MemoryBankWithVersion(StringResources.aas(85), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(7))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.LineSwitch.FeatureId, StringResources.aas(10), null),
                    ResourceStrings.aap(14224))),
            new LayoutEntry((SubCapability) StringResources.aas(52),
                new MemoryBankWithVersion(StringResources.aas(50), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(24))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Zenmetix.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(13927))),
            new LayoutEntry((SubCapability) StringResources.aas(81),
                new MemoryBankWithVersion(StringResources.aas(30), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(142), StringResources.aas(45))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Lpt.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(13939))),
            new LayoutEntry((SubCapability) StringResources.aas(71),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(34))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.MinDimLevel.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(13951))),
            new LayoutEntry((SubCapability) StringResources.aas(71),
                new MemoryBankWithVersion(StringResources.aas(7), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(34))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.MinDimLevel.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(13907))),
            new LayoutEntry((SubCapability) StringResources.aas(106),
                new MemoryBankWithVersion(StringResources.aas(39), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(140), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.MotorControl.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15619))),
            new LayoutEntry((SubCapability) StringResources.aas(61),
                new MemoryBankWithVersion(StringResources.aas(15), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(134), StringResources.aas(30))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.MtpIndoor.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15636))),
            new LayoutEntry((SubCapability) StringResources.aas(61),
                new MemoryBankWithVersion(StringResources.aas(44), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(134), StringResources.aas(30))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.MtpIndoor.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(15840))),
            new LayoutEntry((SubCapability) StringResources.aas(61),
                new MemoryBankWithVersion(StringResources.aas(50), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(134), StringResources.aas(30))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.MtpIndoor.FeatureId, StringResources.aas(14), null),
                    ResourceStrings.aap(15852))),
            new LayoutEntry((SubCapability) StringResources.aas(61),
                new MemoryBankWithVersion(StringResources.aas(85), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(134), StringResources.aas(30))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.MtpIndoor.FeatureId, StringResources.aas(10), null),
                    ResourceStrings.aap(14590))),
            new LayoutEntry((SubCapability) StringResources.aas(61),
                new MemoryBankWithVersion(StringResources.aas(85), StringResources.aas(14),
                    new MemoryBankId(StringResources.aas(134), StringResources.aas(30))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.MtpIndoor.FeatureId, StringResources.aas(10), null),
                    ResourceStrings.aap(14590))),
            new LayoutEntry((SubCapability) StringResources.aas(22),
                new MemoryBankWithVersion(StringResources.aas(85), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(134), StringResources.aas(30))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.MtpLite.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15864))),
            new LayoutEntry((SubCapability) StringResources.aas(65),
                new MemoryBankWithVersion(StringResources.aas(85), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(134), StringResources.aas(30))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.NtcOnLedSet.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14590))),
            new LayoutEntry((SubCapability) StringResources.aas(20),
                new MemoryBankWithVersion(StringResources.aas(22), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(5))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.OemTraceability.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14538))),
            new LayoutEntry((SubCapability) StringResources.aas(20),
                new MemoryBankWithVersion(StringResources.aas(20), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(5))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.OemTraceability.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(14538))),
            new LayoutEntry((SubCapability) StringResources.aas(20),
                new MemoryBankWithVersion(StringResources.aas(93), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(5))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.OemTraceability.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(14498))),
            new LayoutEntry((SubCapability) StringResources.aas(20),
                new MemoryBankWithVersion(StringResources.aas(111), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(5))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.OemTraceability.FeatureId, StringResources.aas(14), null),
                    ResourceStrings.aap(14522))),
            new LayoutEntry((SubCapability) StringResources.aas(20),
                new MemoryBankWithVersion(StringResources.aas(193), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(5))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.OemTraceability.FeatureId, StringResources.aas(10), null),
                    ResourceStrings.aap(14482))),
            new LayoutEntry((SubCapability) StringResources.aas(20),
                new MemoryBankWithVersion(StringResources.aas(111), StringResources.aas(0),
                    new MemoryBankId((byte) StringResources.aas(5))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.OemTraceability.FeatureId, StringResources.aas(7), null),
                    ResourceStrings.aap(14522))),
            new LayoutEntry((SubCapability) StringResources.aas(20),
                new MemoryBankWithVersion(StringResources.aas(193), StringResources.aas(0),
                    new MemoryBankId((byte) StringResources.aas(5))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.OemTraceability.FeatureId, StringResources.aas(30), null),
                    ResourceStrings.aap(14482))),
            new LayoutEntry((SubCapability) StringResources.aas(77),
                new MemoryBankWithVersion(StringResources.aas(7), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(126))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.OsGlb.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(13058))),
            new LayoutEntry((SubCapability) StringResources.aas(30),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(17))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Owp.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(13068))),
            new LayoutEntry((SubCapability) StringResources.aas(30),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(0),
                    new MemoryBankId((byte) StringResources.aas(17))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Owp.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(13068))),
            new LayoutEntry((SubCapability) StringResources.aas(30),
                new MemoryBankWithVersion(StringResources.aas(83), StringResources.aas(14),
                    new MemoryBankId((byte) StringResources.aas(17))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Owp.FeatureId, StringResources.aas(14), null),
                    ResourceStrings.aap(13080))),
            new LayoutEntry((SubCapability) StringResources.aas(30),
                new MemoryBankWithVersion(StringResources.aas(15), StringResources.aas(14),
                    new MemoryBankId((byte) StringResources.aas(17))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Owp.FeatureId, StringResources.aas(10), null),
                    ResourceStrings.aap(13284))),
            new LayoutEntry((SubCapability) StringResources.aas(30),
                new MemoryBankWithVersion(StringResources.aas(15), StringResources.aas(10),
                    new MemoryBankId((byte) StringResources.aas(17))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Owp.FeatureId, StringResources.aas(7), null),
                    ResourceStrings.aap(13296))),
            new LayoutEntry((SubCapability) StringResources.aas(30),
                new MemoryBankWithVersion(StringResources.aas(15), StringResources.aas(7),
                    new MemoryBankId((byte) StringResources.aas(17))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Owp.FeatureId, StringResources.aas(30), null),
                    ResourceStrings.aap(12748))),
            new LayoutEntry((SubCapability) StringResources.aas(30),
                new MemoryBankWithVersion(StringResources.aas(15), StringResources.aas(30),
                    new MemoryBankId((byte) StringResources.aas(17))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Owp.FeatureId, StringResources.aas(4), null),
                    ResourceStrings.aap(12760))),
            new LayoutEntry((SubCapability) StringResources.aas(30),
                new MemoryBankWithVersion(StringResources.aas(11), StringResources.aas(30),
                    new MemoryBankId((byte) StringResources.aas(17))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Owp.FeatureId, StringResources.aas(6), null),
                    ResourceStrings.aap(12708))),
            new LayoutEntry((SubCapability) StringResources.aas(46),
                new MemoryBankWithVersion(StringResources.aas(7), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(43))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(12720))),
            new LayoutEntry((SubCapability) StringResources.aas(46),
                new MemoryBankWithVersion(StringResources.aas(30), StringResources.aas(0),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(43))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, StringResources.aas(14), null),
                    ResourceStrings.aap(12732))),
            new LayoutEntry((SubCapability) StringResources.aas(46),
                new MemoryBankWithVersion(StringResources.aas(30), StringResources.aas(14),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(43))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, StringResources.aas(14), null),
                    ResourceStrings.aap(12732))),
            new LayoutEntry((SubCapability) StringResources.aas(46),
                new MemoryBankWithVersion(StringResources.aas(30), StringResources.aas(10),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(43))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, StringResources.aas(14), null),
                    ResourceStrings.aap(12732))),
            new LayoutEntry((SubCapability) StringResources.aas(46),
                new MemoryBankWithVersion(StringResources.aas(43), StringResources.aas(10),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(43))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, StringResources.aas(10), null),
                    ResourceStrings.aap(15816))),
            new LayoutEntry((SubCapability) StringResources.aas(46),
                new MemoryBankWithVersion(StringResources.aas(43), StringResources.aas(7),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(43))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, StringResources.aas(7), null),
                    ResourceStrings.aap(15816))),
            new LayoutEntry((SubCapability) StringResources.aas(66),
                new MemoryBankWithVersion(StringResources.aas(4), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(74))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Lcu2070.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15828))),
            new LayoutEntry((SubCapability) StringResources.aas(67),
                new MemoryBankWithVersion(StringResources.aas(7), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(75))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.Lcu2071.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15780))),
            new LayoutEntry((SubCapability) StringResources.aas(47),
                new MemoryBankWithVersion(StringResources.aas(69), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(102))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.PowerBox.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15796))),
            new LayoutEntry((SubCapability) StringResources.aas(60),
                new MemoryBankWithVersion(StringResources.aas(83), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(133), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.QuickLampStart.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15749))),
            new LayoutEntry((SubCapability) StringResources.aas(41),
                new MemoryBankWithVersion(StringResources.aas(15), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(141), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.SelfContainedEmergency.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15772))),
            new LayoutEntry((SubCapability) StringResources.aas(57),
                new MemoryBankWithVersion(StringResources.aas(5), StringResources.aas(2),
                    new MemoryBankId(StringResources.aas(132), StringResources.aas(7))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.SoftwareUpdate.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(13035))),
            new LayoutEntry((SubCapability) StringResources.aas(96),
                new MemoryBankWithVersion(StringResources.aas(30), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(181))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.SrBridgeLoadSpecification.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(13048))),
            new LayoutEntry((SubCapability) StringResources.aas(18),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(180))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.SrBridgeRelaySwitchedOutput.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(13022))),
            new LayoutEntry((SubCapability) StringResources.aas(88),
                new MemoryBankWithVersion(StringResources.aas(16), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(182))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.SrBridgeZtvOutput.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12930))),
            new LayoutEntry((SubCapability) StringResources.aas(50),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(38))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.SrPowerSupply.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12952))),
            new LayoutEntry((SubCapability) StringResources.aas(50),
                new MemoryBankWithVersion(StringResources.aas(6), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(38))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.SrPowerSupply.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(12658))),
            new LayoutEntry((SubCapability) StringResources.aas(78),
                new MemoryBankWithVersion(StringResources.aas(6), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(57), StringResources.aas(2))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.StepDimming.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(12612))),
            new LayoutEntry((SubCapability) StringResources.aas(48),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(50))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.TouchAndDim.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15980))),
            new LayoutEntry((SubCapability) StringResources.aas(48),
                new MemoryBankWithVersion(StringResources.aas(7), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(50))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.TouchAndDim.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(15936))),
            new LayoutEntry((SubCapability) StringResources.aas(48),
                new MemoryBankWithVersion(StringResources.aas(30), StringResources.aas(0),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(50))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.TouchAndDim.FeatureId, StringResources.aas(14), null),
                    ResourceStrings.aap(15956))),
            new LayoutEntry((SubCapability) StringResources.aas(48),
                new MemoryBankWithVersion(StringResources.aas(43), StringResources.aas(14),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(50))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.TouchAndDim.FeatureId, StringResources.aas(10), null),
                    ResourceStrings.aap(15912))),
            new LayoutEntry((SubCapability) StringResources.aas(120),
                new MemoryBankWithVersion(StringResources.aas(19), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(143), StringResources.aas(10))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.TunableWhite.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(15932))),
            new LayoutEntry((SubCapability) StringResources.aas(120),
                new MemoryBankWithVersion(StringResources.aas(82), StringResources.aas(0),
                    new MemoryBankId(StringResources.aas(143), StringResources.aas(10))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.TunableWhite.FeatureId, StringResources.aas(0), null),
                    ResourceStrings.aap(15889))),
            new LayoutEntry((SubCapability) StringResources.aas(99),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(189))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.MultiConfigMode.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(16106))),
            new LayoutEntry((SubCapability) StringResources.aas(124),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(142), StringResources.aas(44))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.TxPower.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(13863))),
            new LayoutEntry((SubCapability) StringResources.aas(79),
                new MemoryBankWithVersion(StringResources.aas(43), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(138), StringResources.aas(14))),
                new FeatureResult(
                    new FeatureSettings(FeatureSet.AocDualChannel.FeatureId, StringResources.aas(5), null),
                    ResourceStrings.aap(13879)))
        };
        // Row order has no effect on lookups, because AddSimpleLayoutFeatures requires exactly one
        // match per record. It does set the order of the records that GetVersionedSubCapabilities
        // returns.
        return records;
    }

    /// <summary>
    /// Primary occupancy/daylight group: two entries, both with single-byte bank ids and a null
    /// feature, because AddOccupancyDaylightFeature supplies the feature itself. Both keys must be
    /// present in the input for MatchesLayout to report a match.
    /// </summary>
    private static List<LayoutEntry> GetOccupancyDaylightLayouts()
    {
        // The list is built fresh on every call, like every other table.
        return new List<LayoutEntry>
        {
            new LayoutEntry((SubCapability) StringResources.aas(6),
                new MemoryBankWithVersion(StringResources.aas(30), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(108))), null),
            new LayoutEntry((SubCapability) StringResources.aas(43),
                new MemoryBankWithVersion(StringResources.aas(4), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(110))), null),
        };
    }

    /// <summary>
    /// Alternative occupancy/daylight group. It has the same first entry as the primary group, and
    /// its second entry differs only in the last-location argument. It is consulted only after the
    /// primary group has failed, and it leads to the OccupancyDaylight feature with a different
    /// settings value and script.
    /// </summary>
    private static List<LayoutEntry> GetOccupancyDaylightAlternativeLayouts()
    {
        // Rebuilt on each call, like the primary group.
        return new List<LayoutEntry>
        {
            new LayoutEntry((SubCapability) StringResources.aas(6),
                new MemoryBankWithVersion(StringResources.aas(30), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(108))), null),
            new LayoutEntry((SubCapability) StringResources.aas(43),
                new MemoryBankWithVersion(StringResources.aas(43), StringResources.aas(5),
                    new MemoryBankId((byte) StringResources.aas(110))), null),
        };
    }

    /// <summary>
    /// Four entries that must all be present for AddActiLumeModeFeature to add its feature. All
    /// four share the same version argument and bank, and differ in sub-bank and last location.
    /// </summary>
    private static List<LayoutEntry> GetActiLumeModeLayouts()
    {
        return new List<LayoutEntry>
        {
            new LayoutEntry((SubCapability) StringResources.aas(35),
                new MemoryBankWithVersion(StringResources.aas(6), StringResources.aas(57),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(11))), null),
            new LayoutEntry((SubCapability) StringResources.aas(33),
                new MemoryBankWithVersion(StringResources.aas(7), StringResources.aas(57),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(12))), null),
            new LayoutEntry((SubCapability) StringResources.aas(39),
                new MemoryBankWithVersion(StringResources.aas(4), StringResources.aas(57),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(45))), null),
            new LayoutEntry((SubCapability) StringResources.aas(40),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(57),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(47))), null),
        };
    }

    /// <summary>
    /// A three-entry group which, together with its updated variant below, gates the ActiLume
    /// general features in AddActiLumeGeneralFeatures.
    /// </summary>
    private static List<LayoutEntry> GetActiLumeLayouts()
    {
        return new List<LayoutEntry>
        {
            new LayoutEntry((SubCapability) StringResources.aas(42),
                new MemoryBankWithVersion(StringResources.aas(37), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(21))), null),
            new LayoutEntry((SubCapability) StringResources.aas(16),
                new MemoryBankWithVersion(StringResources.aas(51), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(65))), null),
            new LayoutEntry((SubCapability) StringResources.aas(17),
                new MemoryBankWithVersion(StringResources.aas(30), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(66))), null),
        };
    }

    /// <summary>
    /// The same three entries as GetActiLumeLayouts, except that the first entry has a different
    /// version argument. Matching either group is enough for AddActiLumeGeneralFeatures to
    /// continue.
    /// </summary>
    private static List<LayoutEntry> GetActiLumeUpdatedLayouts()
    {
        return new List<LayoutEntry>
        {
            new LayoutEntry((SubCapability) StringResources.aas(42),
                new MemoryBankWithVersion(StringResources.aas(37), StringResources.aas(77),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(21))), null),
            new LayoutEntry((SubCapability) StringResources.aas(16),
                new MemoryBankWithVersion(StringResources.aas(51), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(65))), null),
            new LayoutEntry((SubCapability) StringResources.aas(17),
                new MemoryBankWithVersion(StringResources.aas(30), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(66))), null),
        };
    }

    /// <summary>
    /// A single-entry group, so MatchesLayout needs a match count of exactly one against a group
    /// size of one.
    /// </summary>
    private static List<LayoutEntry> GetActiLumeSceneLayouts()
    {
        return new List<LayoutEntry>
        {
            new LayoutEntry((SubCapability) StringResources.aas(23),
                new MemoryBankWithVersion(StringResources.aas(10), StringResources.aas(5),
                    new MemoryBankId(StringResources.aas(19), StringResources.aas(69))), null),
        };
    }

    /// <summary>
    /// Tries the primary group first and the alternative group only if that fails, so at most one
    /// OccupancyDaylight feature is added. When both groups would match, the primary settings value
    /// and script are used.
    /// </summary>
    private static void AddOccupancyDaylightFeature(List<VersionedSubCapability> versionedSubCapabilities,
        List<FeatureResult> features)
    {
        // The full input list is passed, including records already consumed by the simple lookup.
        // Extra records never make MatchesLayout fail, because unmatched records are skipped
        // there.
        if (MatchesLayout(versionedSubCapabilities, GetOccupancyDaylightLayouts()))
        {
            // Both branches use the OccupancyDaylight feature id. Only the second settings
            // argument and the script distinguish the primary result from the alternative one.
            features.Add(new FeatureResult(
                new FeatureSettings(FeatureSet.OccupancyDaylight.FeatureId, StringResources.aas(5), null),
                ResourceStrings.aap(13838)));
        }
        else if (MatchesLayout(versionedSubCapabilities, GetOccupancyDaylightAlternativeLayouts()))
        {
            // Reached only when the primary group did not match but the alternative group did.
            features.Add(new FeatureResult(
                new FeatureSettings(FeatureSet.OccupancyDaylight.FeatureId, StringResources.aas(0), null),
                ResourceStrings.aap(14052)));
        }
    }

    /// <summary>
    /// Three independent checks in a fixed order. None depends on another's outcome, but the order
    /// decides where each result lands in the feature list.
    /// </summary>
    private static void AddActiLumeFeatures(List<VersionedSubCapability> versionedSubCapabilities,
        List<FeatureResult> features)
    {
        // Adds zero or one mode feature.
        AddActiLumeModeFeature(versionedSubCapabilities, features);
        // Adds a general and a mode feature together, or nothing.
        AddActiLumeGeneralFeatures(versionedSubCapabilities, features);
        // Adds zero or one scene feature.
        AddActiLumeSceneFeature(versionedSubCapabilities, features);
    }

    /// <summary>
    /// Adds the ActiLumeMode feature when MatchesLayout counts all four mode entries in the input.
    /// </summary>
    private static void AddActiLumeModeFeature(List<VersionedSubCapability> versionedSubCapabilities,
        List<FeatureResult> features)
    {
        // For example, an input holding all four mode keys plus any number of unrelated records
        // gives a count of four against a group size of four, and the feature is added. With only
        // three of the four keys the count is three and nothing is added.
        if (MatchesLayout(versionedSubCapabilities, GetActiLumeModeLayouts()))
        {
            features.Add(new FeatureResult(
                new FeatureSettings(FeatureSet.ActiLumeMode.FeatureId, StringResources.aas(5), null),
                ResourceStrings.aap(14018)));
        }
    }

    /// <summary>
    /// Requires either ActiLume group to match, then picks the wireless or the wired pair with a
    /// single sub-capability test. Each branch adds a general feature followed by a mode feature.
    /// The mode feature's id is the mode feature id with a suffix from ResourceStrings appended.
    /// </summary>
    private static void AddActiLumeGeneralFeatures(List<VersionedSubCapability> versionedSubCapabilities,
        List<FeatureResult> features)
    {
        // If the first group matches, the && short-circuits and the updated group is not
        // evaluated. The updated group is tried only when the first one fails, and the pair is
        // still added just once.
        if (!MatchesLayout(versionedSubCapabilities, GetActiLumeLayouts()) &&
            !MatchesLayout(versionedSubCapabilities, GetActiLumeUpdatedLayouts()))
        {
            // Neither group matched, so nothing is added, not even the wired pair.
            return;
        }

        // The test scans the whole input list, not only the records that matched a group. Any
        // record whose sub-capability, cast to int, equals StringResources.aas(73) selects the
        // wireless pair; otherwise the wired pair is used.
        if (versionedSubCapabilities.Any(cap => (int) cap.SubCapability == StringResources.aas(73)))
        {
            // Wireless general feature first, then the wireless mode feature, in the same order as
            // the wired branch.
            features.Add(new FeatureResult(
                new FeatureSettings(FeatureSet.ActiLumeWirelessGeneral.FeatureId, StringResources.aas(5), null),
                ResourceStrings.aap(14012)));
            // The settings id is built by string concatenation, so the mode feature carries the
            // FeatureSet id followed by the suffix instead of the plain id. The wired branch
            // appends the same suffix.
            features.Add(new FeatureResult(
                new FeatureSettings(FeatureSet.ActiLumeWirelessMode.FeatureId + ResourceStrings.aap(14039),
                    StringResources.aas(5), null),
                ResourceStrings.aap(13987)));
        }
        else
        {
            // Wired is the fallback whenever an ActiLume group matched and no record had the
            // sub-capability tested above.
            features.Add(new FeatureResult(
                new FeatureSettings(FeatureSet.ActiLumeWiredGeneral.FeatureId, StringResources.aas(5), null),
                ResourceStrings.aap(13980)));
            // Same suffix as the wireless mode feature, so the two mode ids differ only through
            // their FeatureSet ids.
            features.Add(new FeatureResult(
                new FeatureSettings(FeatureSet.ActiLumeWiredMode.FeatureId + ResourceStrings.aap(14039),
                    StringResources.aas(5), null),
                ResourceStrings.aap(13689)));
        }
    }

    /// <summary>
    /// Adds the wired scene feature when the one-entry scene group matches. Its id carries its own
    /// ResourceStrings suffix. No branch here adds a wireless scene feature.
    /// </summary>
    private static void AddActiLumeSceneFeature(List<VersionedSubCapability> versionedSubCapabilities,
        List<FeatureResult> features)
    {
        // With a one-entry group, this is true when exactly one input record fits that entry.
        if (MatchesLayout(versionedSubCapabilities, GetActiLumeSceneLayouts()))
        {
            // The feature id is concatenated with a suffix, as in the ActiLume mode features, and
            // the settings value matches the one used by the other ActiLume features.
            features.Add(new FeatureResult(
                new FeatureSettings(FeatureSet.ActiLumeWiredScene.FeatureId + ResourceStrings.aap(13655),
                    StringResources.aas(5), null),
                ResourceStrings.aap(13603)));
        }
    }

    /// <summary>
    /// Decides whether the input covers a group. For each input record it checks whether some group
    /// entry has the same sub-capability, version and bank id, and counts the hits. Records that
    /// match nothing are ignored, so extra records never cause a failure. The result is true when
    /// the count equals the group size. Example: for the two-entry primary occupancy/daylight
    /// group, an input with both keys among twenty others counts 2 and returns true; with one key
    /// it counts 1 and returns false.
    /// </summary>
    private static bool MatchesLayout(List<VersionedSubCapability> versionedSubCapabilities, List<LayoutEntry> layout)
    {
        // Collects one entry per matching input record. The final comparison reads only its Count.
        var matchedRecords = new List<LayoutEntry>();
        // Walks a ToList copy of the input list, as AddSimpleLayoutFeatures does, so the caller's
        // list object is not enumerated directly.
        foreach (var versionedSubCapability in versionedSubCapabilities.ToList())
        {
            //
            // This is an O(n^2), could use a per-Subcapability dictionary instead, but that adds memory
            //
            var current =
                layout.FirstOrDefault(x =>
                    x.SubCapability == versionedSubCapability.SubCapability &&
                    x.MemoryBankWithVersion.Version.Equals(versionedSubCapability.Version) &&
                    x.MemoryBankWithVersion.MemoryBankIdValue.Value == versionedSubCapability.MemoryBankId);

            // No group entry fits this record. It is skipped rather than failing the test, because
            // the input may hold records belonging to other tables, as the combined list from
            // GetVersionedSubCapabilities does.
            if (current == null)
            {
                continue;
            }

            // The found entry is added even if an earlier record already hit the same entry, so
            // the count tracks matching records, not distinct group entries. FirstOrDefault also
            // means a group with repeated keys does not throw here, unlike the simple-table
            // lookup.
            matchedRecords.Add(current);
        }

        // An empty group compares 0 with 0 and returns true, since no record can match an empty
        // group. Every group defined in this class has at least one entry, so that case does not
        // arise from them.
        return matchedRecords.Count == layout.Count;
    }

    /// <summary>
    /// An immutable table row. Its properties have private setters and are assigned only in the
    /// constructor. Feature is null for rows in the grouped tables, which are read only for their
    /// keys.
    /// </summary>
    internal class LayoutEntry
    {
        /// <summary>
        /// Stores the arguments without checking them, so a null feature is accepted. Only
        /// AddSimpleLayoutFeatures reads Feature, and it reads it only from simple-table rows, each
        /// of which is given a new FeatureResult.
        /// </summary>
        internal LayoutEntry(
            SubCapability subCapability, 
            MemoryBankWithVersion memoryBankWithVersion, 
            FeatureResult featureResult)
        {
            SubCapability = subCapability;
            MemoryBankWithVersion = memoryBankWithVersion;
            Feature = featureResult;
        }

        /// <summary>
        /// Compared with == against the input record's sub-capability in both lookup methods.
        /// </summary>
        internal SubCapability SubCapability { get; private set; }
        /// <summary>
        /// Supplies both parts of the remaining key: the version, compared with Equals, and the
        /// bank id, whose composed Value is compared as a ushort.
        /// </summary>
        internal MemoryBankWithVersion MemoryBankWithVersion { get; private set; }
        /// <summary>
        /// Emitted only for simple-table rows. Grouped rows leave it null, and the feature is built
        /// in the Add methods instead.
        /// </summary>
        internal FeatureResult Feature { get; private set; }
    }

    /// <summary>
    /// Pairs a memory bank version with a bank id. The constructor's first two arguments go, in
    /// that order, into a MemoryBankVersion, so swapping the last-location and version values in a
    /// table row would produce a different key.
    /// </summary>
    internal class MemoryBankWithVersion : IEquatable<MemoryBankWithVersion>
    {
        /// <summary>
        /// No validation is done: the bank id is stored as given and the two integers are handed
        /// straight to MemoryBankVersion.
        /// </summary>
        internal MemoryBankWithVersion(int lastLocation, int version, MemoryBankId memoryBankId)
        {
            // Argument order is passed through unchanged to MemoryBankVersion: last location
            // first, then version.
            Version = new MemoryBankVersion(lastLocation, version);
            MemoryBankIdValue = memoryBankId;
        }

        /// <summary>
        /// Compared with MemoryBankVersion.Equals by both lookup methods and by Equals below.
        /// </summary>
        internal MemoryBankVersion Version { get; private set; }
        /// <summary>
        /// Read through its Value property whenever keys are compared or flattened into input
        /// records.
        /// </summary>
        internal MemoryBankId MemoryBankIdValue { get; private set; }

        /// <summary>
        /// Two instances are equal when their versions are equal by MemoryBankVersion.Equals and
        /// their bank ids have the same composed value. A null argument returns false.
        /// </summary>
        public bool Equals(MemoryBankWithVersion other)
        {
            if (other == null)
            {
                return false;
            }

            // The version is checked first. The && means the bank id comparison runs only when the
            // versions are already equal.
            return Version.Equals(other.Version) && MemoryBankIdValue.Equals(other.MemoryBankIdValue);
        }
    }

    /// <summary>
    /// Wraps a 16-bit composed memory bank address and has two constructors. One takes a single
    /// bank number shifted left by StringResources.aas(6) bits; the other composes a bank and
    /// sub-bank pair through AddressHelper. Both end up as one ushort, so a byte-form id and a
    /// pair-form id are equal exactly when their composed values coincide.
    /// </summary>
    internal class MemoryBankId : IEquatable<MemoryBankId>
    {
        /// <summary>
        /// Set once by either constructor and never changed afterwards.
        /// </summary>
        private readonly ushort _value;

        /// <summary>
        /// Table rows cast their values to byte before calling this constructor. In C#'s default
        /// unchecked context that cast keeps only the low eight bits of the int.
        /// </summary>
        internal MemoryBankId(byte mb)
        {
            // The shift is done on int and the result is then cast to ushort, which keeps only the
            // low 16 bits. A bank value shifted past bit 15 loses those bits from the stored
            // address.
            _value = (ushort) (mb << StringResources.aas(6));
        }

        /// <summary>
        /// The composition rule belongs to AddressHelper.ComposeAddress, whose ushort result is
        /// stored unchanged.
        /// </summary>
        internal MemoryBankId(int mb, int subMb)
        {
            _value = AddressHelper.ComposeAddress(mb, subMb);
        }

        /// <summary>
        /// Read-only access to the composed address. This is the number that input records carry in
        /// their MemoryBankId field and that the lookups compare with ==.
        /// </summary>
        internal ushort Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Equal when both composed values are the same, whichever constructor produced them. A
        /// null argument is never equal.
        /// </summary>
        public bool Equals(MemoryBankId other)
        {
            if (other == null)
            {
                return false;
            }

            // Compares the ushort values directly, so the result depends only on the composed
            // address and not on the constructor arguments that produced it.
            return Value == other.Value;
        }
    }
}
