using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace FeatureCodedMains
{
    /// <summary>
    /// The choices of the fade time (0-15) and fast fade time (0-27) settings, each with its time in
    /// seconds as the DALI standard defines them.
    /// </summary>
    public static class CodedMainsViewModelDefaults
    {
        private static readonly double[] FadeTimes = { 0, 0.7, 1.0, 1.4, 2.0, 2.8, 4.0, 5.7, 8.0, 11.3, 16.0, 22.6, 32.0, 45.3, 64.0, 90.5 };

        public static Dictionary<int, string> FadeTimeIndex { get; } = Enumerable.Range(0, FadeTimes.Length).ToDictionary(index => index, index => index.ToString(CultureInfo.InvariantCulture));

        public static Dictionary<int, string> FadeTimeSeconds { get; } = Enumerable.Range(0, FadeTimes.Length).ToDictionary(index => index, index => FadeTimes[index].ToString("0.0", CultureInfo.InvariantCulture) + " s");

        public static Dictionary<int, string> FastFadeTimesIndex { get; } = Enumerable.Range(0, 28).ToDictionary(index => index, index => index.ToString(CultureInfo.InvariantCulture));

        public static Dictionary<int, string> FastFadeTimesSeconds { get; } = Enumerable.Range(0, 28).ToDictionary(index => index, index => (index * 0.025).ToString("0.000", CultureInfo.InvariantCulture) + " s");
    }
}
