using System.Collections.Generic;
using System.Linq;

// Option table 110's OsGlbView reads. No group light behaviours are named:
// the options are the codes the model's GroupLightBehavior parameter takes (its whole byte range,
// OsGlbViewModelData), each shown as its number.
namespace FeatureOsGlb
{
    public static class OsGlbViewModelDefaults
    {
        public static Dictionary<byte, string> GroupLightBehavior
        {
            get
            {
                return Enumerable.Range(byte.MinValue, byte.MaxValue + 1).ToDictionary(code => (byte)code, code => code.ToString());
            }
        }
    }
}
