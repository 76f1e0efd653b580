namespace FeatureActiLume.ViewModelDefaults
{
    public static class ActiLumeSceneViewModelDefaults
    {
        /// <summary>
        /// The lower and upper bounds of the scene dim level.
        /// </summary>
        public static int MinDimLevel => ConstantTable.arr(0);
        public static int MaxDimLevel => ConstantTable.arr(21);

        /// <summary>
        /// The dim level a scene group starts with: the scene has no default of its own, so it
        /// starts at the upper bound.
        /// </summary>
        public static int DefaultDimLevel => MaxDimLevel;
    }
}
