/*
 * Supplies fixed strings for the dynadimmer feature as read-only static properties.
 */
namespace FeatureDynadimmer {
	public static class DynadimParameters {
		
		/// <summary>
		/// Each getter calls StringTable.Get with its own integer key on every access, and nothing
		/// is cached here, so each result follows whatever StringTable returns at that moment.
		/// </summary>
		public static string ScheduleTime {
			get { return StringTable.Get(26264); }
		}

		public static string ScheduleLevel {
			get { return StringTable.Get(26261); }
		}

		public static string ScheduleFade {
			get { return StringTable.Get(26222); }
		}

		public static string ScheduleCct {
			get { return StringTable.Get(26215); }
		}

		public static string TimeBased {
		    get { return StringTable.Get(26232); }
		}
		
		public static string MinDimLevel {
			get { return StringTable.Get(26226); }
		}

		public static string MidnightOffset {
			get { return StringTable.Get(26183); }
		}

		public static string Schedule {
			get { return StringTable.Get(26199); }
		}

		public static string Override {
			get { return StringTable.Get(26152); }
		}

		public static string Scene {
			get { return StringTable.Get(26145); }
		}
	}
}
