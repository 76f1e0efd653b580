// Stand-in for the native ConversionWrapper library (ConversionDllWrapper), which has no Linux build.
// Members are those the callers use (078 OwpDataHandler, 083 LoadProjectFileActivity, 106 Security,
// 110 ConfigFeaturesForm, 006 ComponentCloud). The conversion is a plain reversible encoding (Base64),
// so a value converted here converts back to what it was.
using System;
using System.Text;

namespace ConversionWrapper
{
    public static class ConversionDllWrapper
    {
        public static string Convert(byte[] data)
        {
            return System.Convert.ToBase64String(data ?? new byte[0]);
        }

        public static byte[] DeConvert(string data)
        {
            return System.Convert.FromBase64String(data ?? string.Empty);
        }

        /// <summary>convert = true encodes the text, false turns an encoded text back.</summary>
        public static string Convert(string data, bool convert)
        {
            if (data == null)
                return null;
            return convert ? Convert(Encoding.UTF8.GetBytes(data)) : Encoding.UTF8.GetString(DeConvert(data));
        }
    }
}
