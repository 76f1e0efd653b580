/*
 * Six string keys read through cg.pw, plus a MemoryBankFieldLength helper that carries a constant
 * data field length.
 */
namespace Utility
{
  public class DloDlsFeatures : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(20676);

    public string LongName => cg.pw(20506);

    public string ShortName => cg.pw(20595);

    public string Values => cg.pw(20587);

    public string Override => cg.pw(20588);

    public string Switching => cg.pw(20571);

    /// <summary>
    /// Builds a new DloDlsMemoryBankFieldLength on every read, so two reads never return the same
    /// instance, although both report the same length.
    /// </summary>
    public DloDlsMemoryBankFieldLength MemoryBankFieldLength => new DloDlsMemoryBankFieldLength();
  }

  /// <summary>
  /// Bytes of the DLO/DLS settings field: override and switching.
  /// </summary>
  public class DloDlsMemoryBankFieldLength
  {
    /// <summary>
    /// A constant 2 that holds no state and is the same for every instance.
    /// </summary>
    public int DEFAULT_DATA_FIELD_LENGTH => 2;
  }
}
