/*
 * Supplies virtual OwpExtendedShortName, empty unless a derived class overrides it.
 */
namespace Utility
{
    public class BaseFeatures
    {
        public virtual string OwpExtendedShortName
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
