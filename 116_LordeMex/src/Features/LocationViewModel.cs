/*
 * Holds one location setting as plain state: longitude and latitude, each split into degree,
 * minute and second parts with a cardinal direction, plus time zone, midnight values, a selected
 * index, a string-to-integer Locations dictionary and three flags. One constructor starts the
 * numbers at zero with an empty dictionary; the other copies an existing instance member by
 * member.
 */
using LordeMex.Features;
using System;
using System.Collections.Generic;

namespace LordeMex.Features
{
	internal class LocationViewModel
	{
		#region Constructor

		/// <summary>
		/// The direction properties are not assigned here, so both start as North, the enum's first
		/// value.
		/// </summary>
		internal LocationViewModel()
		{
			LongitudeDeg = 0;
			LongitudeMin = 0;
			LongitudeSec = 0;

			LatitudeDeg = 0;
			LatitudeMin = 0;
			LatitudeSec = 0;

			TimeZone = 0;
			SelectedLocationIndex = 0;
			MidnightLine = 0;

			Locations = new Dictionary<string, int>();
		}

		internal LocationViewModel(LocationViewModel modelToCopy)
		{
			LongitudeDeg = modelToCopy.LongitudeDeg;
			LongitudeMin = modelToCopy.LongitudeMin;
			LongitudeSec = modelToCopy.LongitudeSec;
			LongitudeCar = modelToCopy.LongitudeCar;

			LatitudeDeg = modelToCopy.LatitudeDeg;
			LatitudeMin = modelToCopy.LatitudeMin;
			LatitudeSec = modelToCopy.LatitudeSec;
			LatitudeCar = modelToCopy.LatitudeCar;

			TimeZone = modelToCopy.TimeZone;
			SelectedLocationIndex = modelToCopy.SelectedLocationIndex;
			MidnightLine = modelToCopy.MidnightLine;

			// Only the reference is copied, so the copy and its source share one dictionary and
			// see each other's edits to it.
			Locations = modelToCopy.Locations;
			DaylightSavingChecked = modelToCopy.DaylightSavingChecked;
			MidnightShiftChanged = modelToCopy.MidnightShiftChanged;
			MidnightShiftLocationChanged = modelToCopy.MidnightShiftLocationChanged;
		}
		#endregion

		#region Properties

		internal decimal TimeZone { get; set; }
		internal int MidnightLine { get; set; }
		internal int SelectedLocationIndex { get; set; }
		internal Dictionary<string, int> Locations { get; set; }
		internal decimal LongitudeDeg { get; set; }
		internal decimal LongitudeMin { get; set; }
		internal decimal LongitudeSec { get; set; }
		internal decimal LatitudeDeg { get; set; }
		internal decimal LatitudeMin { get; set; }
		internal decimal LatitudeSec { get; set; }
		internal bool DaylightSavingChecked { get; set; }
		internal bool MidnightShiftChanged { get; set; }
		internal bool MidnightShiftLocationChanged { get; set; }

		#endregion

		#region Objects

		internal CardinalDirections LongitudeCar { get; set; }
		internal CardinalDirections LatitudeCar { get; set; }

		#endregion

		#region Enums

		internal enum CardinalDirections
		{
			North,
			East,
			South,
			West
		}

		#endregion
	}
}
