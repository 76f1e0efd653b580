using System;

namespace FeatureDynadimmerDualChannel
{
    /// <summary>
    /// A Scene for the Script Editor.
    /// Stores data about the dimming level to set the device to and when to set the device.
    /// </summary>
    public class DynadimmerDualChannelScriptScene : IEquatable<DynadimmerDualChannelScriptScene>, IComparable
    {
        /// <summary>
        /// Initialise the instance
        /// with a pre-determined index
        /// </summary>
        /// <param name="fade">Scenes fade value</param>
        /// <param name="dimLevel">The dim level to use</param>
        /// <param name="hour">Scene hour</param>
        /// <param name="minute">Scene minute</param>
        /// <param name="index">The index to use</param>
        public DynadimmerDualChannelScriptScene(int fade, int dimLevel, int hour, int minute, int index)
        {
            // SceneIndex has a private setter, so the constructors are the only place it can be
            // given; it cannot be changed after creation.
            SceneIndex = index;
            Fade = fade;
            DimLevel = dimLevel;
            Hour = hour;
            Minute = minute;
        }
        /// <summary>
        /// Initialise the instance
        /// with index zero
        /// </summary>
        /// <param name="fade">Scenes fade value</param>
        /// <param name="dimLevel">>The dim level to use</param>
        /// <param name="hour">Scene hour</param>
        /// <param name="minute">Scene minute</param>
        public DynadimmerDualChannelScriptScene(int fade, int dimLevel, int hour, int minute)
        {
            // Scenes built here all share index zero, so Equals can tell them apart only by time,
            // level and fade.
            SceneIndex = 0;
            Fade = fade;
            DimLevel = dimLevel;
            Hour = hour;
            Minute = minute;
        }
        /// <summary>
        /// The id the scene uses to identify itself.
        /// </summary>
        public int SceneIndex { get; private set; }
        /// <summary>
        /// The fade value of the scene.
        /// </summary>
        public int Fade { get; set; }
        /// <summary>
        /// The level to dim the device to.
        /// </summary>
        public int DimLevel { get; set; }
        /// <summary>
        /// Hour this scenes turns on.
        /// </summary>
        public int Hour { get; set; }
        /// <summary>
        /// Minute this scene turns on.
        /// </summary>
        public int Minute { get; set; }
        /// <summary>
        /// Return if other is equal to us
        /// </summary>
        /// <param name="other">The object to compare to</param>
        /// <returns>true if equal</returns>
        public bool Equals(DynadimmerDualChannelScriptScene other)
        {
            // A null other is never equal; the fields compared are SceneIndex, Hour, Minute,
            // DimLevel and Fade.
            if (other == null) return false;
            return SceneIndex == other.SceneIndex
                    && Hour == other.Hour
                    && Minute == other.Minute
                    && DimLevel == other.DimLevel
                    && Fade == other.Fade;
        }
        /// <summary>
        /// Compare two scenes
        /// </summary>
        public int CompareTo(object obj)
        {
            // Throws InvalidCastException if obj is not a scene, and a null obj throws when its
            // Hour is read.
            DynadimmerDualChannelScriptScene other = (DynadimmerDualChannelScriptScene)obj;
            //Earlier in the day must be at lower end
            if (other.Hour > Hour) return -1;
            // Sorting is by time of day only: 06:30 sorts before 07:05 because hour is compared
            // before minute.
            if (other.Hour < Hour) return 1;
            //Earlier in the hour must be at lower end
            if (other.Minute > Minute) return -1;
            // Two scenes at the same hour and minute compare as 0 even when index, level or fade
            // differ, so CompareTo can report 0 where Equals returns false.
            if (other.Minute < Minute) return 1;
            //All else equal.
            return 0;
        }
    }
}
