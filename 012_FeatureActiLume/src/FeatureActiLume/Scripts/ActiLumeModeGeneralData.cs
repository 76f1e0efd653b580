using Utility;

namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// Plain holder of one mode's general settings. Each property reads and writes the backing
    /// field on the same line, whatever the property's name suggests.
    /// </summary>
    public class ActiLumeModeGeneralData
    {
        int dimLevelTarget;
        int dimRateMultiplier;
        int stepSize;
        int actionOnPowerOn;
        bool daylightEnabled;
        int naturalLightLevel;
        int dirDaySensitivity;
        int dirDirection;

        internal int Intensity { get => dimLevelTarget; set => dimLevelTarget = value; }
        internal int Delay { get => dimRateMultiplier; set => dimRateMultiplier = value; }
        internal int Duration { get => stepSize; set => stepSize = value; }
        internal int Level { get => actionOnPowerOn; set => actionOnPowerOn = value; }
        internal bool Enabled { get => daylightEnabled; set => daylightEnabled = value; }
        internal int Mode { get => naturalLightLevel; set => naturalLightLevel = value; }
        internal int Speed { get => dirDaySensitivity; set => dirDaySensitivity = value; }
        internal int Priority { get => dirDirection; set => dirDirection = value; }
    }
}
