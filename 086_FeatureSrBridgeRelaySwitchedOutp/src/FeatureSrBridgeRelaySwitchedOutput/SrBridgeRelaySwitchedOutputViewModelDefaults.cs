using System.Collections.Generic;
using System.Linq;

// Option table 110's SrBridgeRelaySwitchedOutputView reads. The code
// names no relay behaviours: the options are the codes the model's RelayBehavior parameter takes (its whole
// byte range, SrBridgeRelaySwitchedOutputViewModelData), each shown as its number.
namespace FeatureSrBridgeRelaySwitchedOutput
{
    public static class SrBridgeRelaySwitchedOutputViewModelDefaults
    {
        public static Dictionary<byte, string> RelayBehavior
        {
            get
            {
                return Enumerable.Range(byte.MinValue, byte.MaxValue + 1).ToDictionary(code => (byte)code, code => code.ToString());
            }
        }
    }
}
