using FeatureGenerics.Scripts;
using Utility;
using System.Data;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;

/// <summary>
/// Partial class of AOC Feature. It consists of declaration of member variables and default constructor of the class
/// </summary>
internal abstract partial class NodeFeatureScript : FeatureScript
{
    /// <summary>
    /// Every table is registered before any action can run, so the Reset methods can index
    /// FeatureData without a missing-key failure.
    /// </summary>
    /// <summary>
    /// Enable flag of the first of two replies, kept for the reply that follows it.
    /// </summary>
    protected bool _enabledValue;

    protected NodeFeatureScript(ICommunicationManager commManager)
        : base(commManager)
    {
        // Initializing datatable
        DataTable aocEnable = new DataTable(FeatureSet.Aoc.Enabled);
        // Each table is named with the same key it is stored under in FeatureData, keeping lookups
        // by name and by key consistent.
        DataTable aocVal = new DataTable(FeatureSet.Aoc.Value);
        DataTable aloEnableTable = new DataTable(FeatureSet.Aoc.AloEnabled);
        DataTable pwmEnableTable = new DataTable(FeatureSet.Aoc.PwmEnabled);
        DataTable pwmPulseWidthTable = new DataTable(FeatureSet.Aoc.PwmPulseWidth);
        DataTable pwmPeriodTable = new DataTable(FeatureSet.Aoc.PwmPeriod);
        DataTable aloValTable = new DataTable(FeatureSet.Aoc.AloValue);
        DataTable pwmAloEnableTable = new DataTable(FeatureSet.Aoc.AloPwmEnabled);

        // Initializing the columns
        aocEnable.Columns.Add(FeatureSet.Aoc.Enabled, typeof(bool));
        // Flag tables get a bool column and value tables an int column, each named after its
        // table.
        aloEnableTable.Columns.Add(FeatureSet.Aoc.AloEnabled, typeof(bool));
        pwmEnableTable.Columns.Add(FeatureSet.Aoc.PwmEnabled, typeof(bool));
        pwmAloEnableTable.Columns.Add(FeatureSet.Aoc.AloPwmEnabled, typeof(bool));
        pwmPeriodTable.Columns.Add(FeatureSet.Aoc.PwmPeriod, typeof(int));
        pwmPulseWidthTable.Columns.Add(FeatureSet.Aoc.PwmPulseWidth, typeof(int));
        aocVal.Columns.Add(FeatureSet.Aoc.Value, typeof(int));
        aloValTable.Columns.Add(FeatureSet.Aoc.AloValue, typeof(int));

        // Add it to featuredata
        FeatureData.Add(FeatureSet.Aoc.Value, aocVal);
        // Adding a key that FeatureData already holds would fail if it behaves like a dictionary,
        // so each key here must stay unique.
        FeatureData.Add(FeatureSet.Aoc.Enabled, aocEnable);
        FeatureData.Add(FeatureSet.Aoc.PwmPulseWidth, pwmPulseWidthTable);
        FeatureData.Add(FeatureSet.Aoc.PwmPeriod, pwmPeriodTable);
        FeatureData.Add(FeatureSet.Aoc.PwmEnabled, pwmEnableTable);
        FeatureData.Add(FeatureSet.Aoc.AloValue, aloValTable);
        FeatureData.Add(FeatureSet.Aoc.AloEnabled, aloEnableTable);
        FeatureData.Add(FeatureSet.Aoc.AloPwmEnabled, pwmAloEnableTable);
    }
}
