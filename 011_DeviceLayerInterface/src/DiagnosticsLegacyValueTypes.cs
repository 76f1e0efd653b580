namespace DeviceLayerInterface
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Legacy style.SingleDiagnosticsLegacyValue driver value only allows uint, Display name is human readable
  /// </summary>
  [Obsolete("Only used for legacy diagnostics")]
  public class SingleDiagnosticsLegacyValue : DiagnosticsLegacyValue
  {
    /// <summary>
    /// Gets or sets the display name.
    /// </summary>
    /// <value>
    /// The display name.
    /// </value>
    public string DisplayName { get; set; }

    /// <summary>
    /// Gets or sets the driver value.
    /// </summary>
    /// <value>
    /// The driver value.
    /// </value>
    public uint? DriverValue { get; set; }
  }

  /// <summary>
  /// Legacy style.BitSingleDiagnosticsLegacyValue driver value only between 0 and 15, Display name is human readable in multiple languages. Driver value should be interpreted as bitvalue. 
  /// </summary>
  [Obsolete("Only used for legacy diagnostics")]
  public class BitSingleDiagnosticsLegacyValue
  {
    /// <summary>
    /// Gets or sets the display name.
    /// </summary>
    /// <value>
    /// The display name.
    /// </value>
    public string DisplayName { get; set; }

    /// <summary>
    /// Gets or sets the driver value.
    /// </summary>
    /// <value>
    /// The driver value.
    /// </value>
    public uint? DriverValue { get; set; }

    /// <summary>
    /// Gets or sets the display bit.
    /// </summary>
    /// <value>
    /// The display bit.
    /// </value>
    public int? DisplayBit { get; set; }
  }

  /// <summary>
  /// Legacy style.Combines integer driver value with mapping values to strings.
  /// </summary>
  [Obsolete("Only used for legacy diagnostics")]
  public class ListDiagnosticsLegacyValue : DiagnosticsLegacyValue
  {
    /// <summary>
    /// Gets or sets the display name.
    /// </summary>
    /// <value>
    /// The display name.
    /// </value>
    public string DisplayName { get; set; }

    /// <summary>
    /// Gets or sets the list items.
    /// </summary>
    /// <value>
    /// The list items.
    /// </value>
    public IList<DiagnosticsLegacyValueListItem> ListItems { get; set; }
  }

  /// <summary>
  /// Legacy style.DiagnosticsLegacyValueListItem driver value only allows uint, Display name is human readable. This is a part of list legacy diagnostics.
  /// </summary>
  [Obsolete("Only used for legacy diagnostics")]
  public class DiagnosticsLegacyValueListItem
  {
    /// <summary>
    /// Gets or sets the display name.
    /// </summary>
    /// <value>
    /// The display name.
    /// </value>
    public string DisplayName { get; set; }

    /// <summary>
    /// Gets or sets the driver value.
    /// </summary>
    /// <value>
    /// The driver value.
    /// </value>
    public uint? DriverValue { get; set; }
  }

  /// <summary>
  /// Legacy style.BitCollectionDiagnosticsLegacyValue Collection driver status values, bits 0-15 whereas byte reserved for for future use.
  /// </summary>
  [Obsolete("Only used for legacy diagnostics")]
  public class BitCollectionDiagnosticsLegacyValue : DiagnosticsLegacyValue
  {
    /// <summary>
    /// Gets or sets the bit values.
    /// </summary>
    /// <value>
    /// The bit values.
    /// </value>
    public List<BitSingleDiagnosticsLegacyValue> BitValues { get; set; }
  }
}
