namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// Plain holder for one group with no validation. Each property maps to a single field whose
    /// name differs from it.
    /// </summary>
    public class ActiLumeWiredModeGroupData
    {
        private int id;
        private bool IsWorn;
        private bool IsInactive;
        private bool lidProtect;
        private int luxValue;
        private int colorTemperatureValue;

        internal int GroupId
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// IsActive, IsLocked and IsVisible map to IsWorn, IsInactive and lidProtect.
        /// </summary>
        internal bool IsActive
        {
            get { return this.IsWorn; }
            set { this.IsWorn = value; }
        }

        internal bool IsLocked
        {
            get { return this.IsInactive; }
            set { this.IsInactive = value; }
        }

        internal bool IsVisible
        {
            get { return this.lidProtect; }
            set { this.lidProtect = value; }
        }

        /// <summary>
        /// Priority holds luxValue, and Level holds colorTemperatureValue.
        /// </summary>
        internal int Priority
        {
            get { return this.luxValue; }
            set { this.luxValue = value; }
        }

        internal int Level
        {
            get { return this.colorTemperatureValue; }
            set { this.colorTemperatureValue = value; }
        }
    }
}
