// Stand-in for the native ConversionWrapper library's policy check (ConversionWrapper.ConversionWrapper),
// called by 110 MultiOne.ValidateAlgorithmPolicy at start-up. The check holds when this machine's conversion
// turns a value back into what it was.
using System.Linq;

namespace ConversionWrapper
{
    public static class ConversionWrapper
    {
        public static bool ValidateAlgorithmPolicy()
        {
            var sample = new byte[] { 0x00, 0x7F, 0x80, 0xFF };
            return ConversionDllWrapper.DeConvert(ConversionDllWrapper.Convert(sample)).SequenceEqual(sample);
        }
    }
}
