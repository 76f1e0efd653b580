namespace DeviceLayerInterface
{
  using System;

  /// <summary>
  /// Legacy style.Fields memory bank, displayname and displayunit are always null because not needed in LF17.
  /// </summary>
  [Obsolete("Only used for legacy diagnostics")]
  public class DiagnosticsLegacyValue
  {
    /// <summary>
    /// Gets or sets the name of the memory bank.
    /// </summary>
    /// <value>
    /// The name of the memory bank.
    /// </value>
    public string MemoryBank { get; set; }

    /// <summary>
    /// Gets or sets the name of the software.
    /// </summary>
    /// <value>
    /// The name of the software.
    /// </value>
    public string SwName { get; set; }

    /// <summary>
    /// Gets or sets the display unit.
    /// </summary>
    /// <value>
    /// The display unit.
    /// </value>
    public string DisplayUnit { get; set; }

    /// <summary>
    /// Gets or sets the math operator.
    /// </summary>
    /// <value>
    /// The math operator.
    /// </value>
    public string MathOperator { get; set; }

    /// <summary>
    /// Gets or sets the alteration factor.
    /// </summary>
    /// <value>
    /// The alteration factor.
    /// </value>
    public int? AlterationFactor { get; set; }

    /// <summary>
    /// Gets or sets the value identifier.
    /// </summary>
    /// <value>
    /// The value identifier.
    /// </value>
    public string ValueId { get; set; }
  }
}
