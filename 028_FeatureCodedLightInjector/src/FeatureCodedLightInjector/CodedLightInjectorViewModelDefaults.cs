/*
 * Maps DataLength codes to labels from one to sixteen bytes; the expression body builds a new
 * dictionary on every access, and two equal codes would make the initializer throw.
 */
using System.Collections.Generic;

namespace FeatureCodedLightInjector
{
    public static class CodedLightInjectorViewModelDefaults
    {
        public static Dictionary<byte, string> DataLength => new()
        {
            { (byte)ConfigValues.pk(0), "1 byte"},
            { (byte)ConfigValues.pk(1), "2 bytes"},
            { (byte)ConfigValues.pk(5), "4 bytes"},
            { (byte)ConfigValues.pk(6), "8 bytes"},
            { (byte)ConfigValues.pk(3), "16 bytes"}
        };
    }
}
