/*
 * Supplies the option tables for the DALI 102 settings as integer keys mapped to display strings,
 * built from ConstantTable and StringTable lookups. Each property getter builds and returns a new
 * dictionary on every read. A caller can therefore edit the result without changing what other
 * callers get, but repeated reads cost a fresh allocation each time.
 */
using System.Collections.Generic;

namespace FeatureDali102
{
	public static class Dali102ViewModelDefaults
	{
		/// <summary>
		/// Holds 16 entries, keyed by mt(1), mt(0) and mt(3) through mt(16). Dictionary.Add throws
		/// ArgumentException if any two lookups return the same integer, so every key here must
		/// stay distinct.
		/// </summary>
		public static Dictionary<int, string> DefaultConfigurations
		{
			get
			{
				Dictionary<int, string> dictionary = new Dictionary<int, string>();
				dictionary.Add(ConstantTable.mt(1), StringTable.mq(34953));
				dictionary.Add(ConstantTable.mt(0), StringTable.mq(35001));
				dictionary.Add(ConstantTable.mt(3), StringTable.mq(34984));
				dictionary.Add(ConstantTable.mt(4), StringTable.mq(34998));
				dictionary.Add(ConstantTable.mt(5), StringTable.mq(34978));
				dictionary.Add(ConstantTable.mt(6), StringTable.mq(34981));
				dictionary.Add(ConstantTable.mt(7), StringTable.mq(35003));
				dictionary.Add(ConstantTable.mt(8), StringTable.mq(34990));
				dictionary.Add(ConstantTable.mt(9), StringTable.mq(34988));
				dictionary.Add(ConstantTable.mt(10), StringTable.mq(34956));
				dictionary.Add(ConstantTable.mt(11), StringTable.mq(35007));
				dictionary.Add(ConstantTable.mt(12), StringTable.mq(35004));
				dictionary.Add(ConstantTable.mt(13), StringTable.mq(34959));
				dictionary.Add(ConstantTable.mt(14), StringTable.mq(34976));
				dictionary.Add(ConstantTable.mt(15), StringTable.mq(34996));
				dictionary.Add(ConstantTable.mt(16), StringTable.mq(34993));
				return dictionary;
			}
		}

		/// <summary>
		/// Holds 15 entries keyed by mt(0) and mt(3) through mt(16), leaving out mt(1) unlike
		/// DefaultConfigurations. A duplicate key makes the getter throw.
		/// </summary>
		public static Dictionary<int, string> FadeRateConfigurations
		{
			get
			{
				Dictionary<int, string> dictionary = new Dictionary<int, string>();
				dictionary.Add(ConstantTable.mt(0), StringTable.mq(34948));
				dictionary.Add(ConstantTable.mt(3), StringTable.mq(34946));
				dictionary.Add(ConstantTable.mt(4), StringTable.mq(34944));
				dictionary.Add(ConstantTable.mt(5), StringTable.mq(34967));
				dictionary.Add(ConstantTable.mt(6), StringTable.mq(34950));
				dictionary.Add(ConstantTable.mt(7), StringTable.mq(34965));
				dictionary.Add(ConstantTable.mt(8), StringTable.mq(35043));
				dictionary.Add(ConstantTable.mt(9), StringTable.mq(34961));
				dictionary.Add(ConstantTable.mt(10), StringTable.mq(35048));
				dictionary.Add(ConstantTable.mt(11), StringTable.mq(34970));
				dictionary.Add(ConstantTable.mt(12), StringTable.mq(34975));
				dictionary.Add(ConstantTable.mt(13), StringTable.mq(35051));
				dictionary.Add(ConstantTable.mt(14), StringTable.mq(35041));
				dictionary.Add(ConstantTable.mt(15), StringTable.mq(35054));
				dictionary.Add(ConstantTable.mt(16), StringTable.mq(34972));
				return dictionary;
			}
		}

		/// <summary>
		/// Holds only five entries, keyed by mt(1), mt(0), mt(3), mt(4) and mt(5).
		/// </summary>
		public static Dictionary<int, string> ExtendedFadeTimeMultiplierConfigurations
		{
			get
			{
				Dictionary<int, string> dictionary = new Dictionary<int, string>();
				dictionary.Add(ConstantTable.mt(1), StringTable.mq(35046));
				dictionary.Add(ConstantTable.mt(0), StringTable.mq(35044));
				dictionary.Add(ConstantTable.mt(3), StringTable.mq(35064));
				dictionary.Add(ConstantTable.mt(4), StringTable.mq(35066));
				dictionary.Add(ConstantTable.mt(5), StringTable.mq(35070));
				return dictionary;
			}
		}
	}
}
