/*
 * Six string keys: the identity trio, Values, UnlockCommand and LockStatus, each computed by cg.pw
 * whenever it is read.
 */
namespace Utility
{
  public class DtlUnlock : BaseFeatures, IFeatures
  {

    public string FeatureId => cg.pw(22180);

    public string LongName => cg.pw(22162);

    public string ShortName => cg.pw(22258);

    public string Values => cg.pw(22248);

    public string UnlockCommand => cg.pw(22241);

    public string LockStatus => cg.pw(22227);
  }
}
