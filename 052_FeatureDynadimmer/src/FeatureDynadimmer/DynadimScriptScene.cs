/*
 * Holds one timed step of a dimming script: fade, dim level, hour, minute, an optional CCT value
 * and a scene index. Equals matches all six values, while CompareTo orders by hour and then minute
 * only. Sorting therefore puts scenes in time-of-day order, and two scenes at the same time
 * compare as 0 even when their levels differ.
 */
using System;
using DeviceLayerInterface;

namespace FeatureDynadimmer
{
    public class DynadimScriptScene : IEquatable<DynadimScriptScene>, IComparable
    {
        /// <summary>
        /// Cct is not set here, so it stays 0.
        /// </summary>
        public DynadimScriptScene(int fade, int dimLevel, int hour, int minute, int index)
        {
            SceneIndex = index;
            Fade = fade;
            DimLevel = dimLevel;
            Hour = hour;
            Minute = minute;
        }

        /// <summary>
        /// SceneIndex is 0 and Cct stays 0.
        /// </summary>
        public DynadimScriptScene(int fade, int dimLevel, int hour, int minute)
        {
            SceneIndex = 0;
            Fade = fade;
            DimLevel = dimLevel;
            Hour = hour;
            Minute = minute;
        }

        public DynadimScriptScene(int fade, int dimLevel, int hour, int minute, int cct, int index)
        {
            SceneIndex = index;
            Fade = fade;
            DimLevel = dimLevel;
            Hour = hour;
            Minute = minute;
            Cct = cct;
        }

        public int Cct { get; set; }
        public int SceneIndex { get; private set; }
        public int Fade { get; set; }
        public int DimLevel { get; set; }
        public int Hour { get; set; }
        public int Minute { get; set; }

        /// <summary>
        /// A null argument gives false rather than throwing.
        /// </summary>
        public bool Equals(DynadimScriptScene other)
        {
            if (other == null)
                return false;

            return
                Fade == other.Fade &&
                (DimLevel == other.DimLevel) &&
                (Hour == other.Hour) &&
                (Minute == other.Minute) &&
                (Cct == other.Cct) &&
                (SceneIndex == other.SceneIndex);
        }

        public int CompareTo(object obj)
        {
            // The cast throws for an object of another type, and a null obj fails on the first
            // Hour access.
            var other = (DynadimScriptScene)obj;
            if (other.Hour > Hour)
                return -1;
            if (other.Hour < Hour)
                return 1;

            // Minutes are only reached when the hours match. For example, 07:15 against 07:40
            // returns -1, while 06:50 against 07:00 is already settled by the hour.
            if (other.Minute > Minute)
                return -1;
            if (other.Minute < Minute)
                return 1;

            return 0;
        }
    }
}
