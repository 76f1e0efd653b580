namespace FeatureActiLume.ViewModelDefaults
{
    public static class ActiLumeSceneViewModelDefaults
    {
        /// <summary>
        /// The lower and upper bounds of the scene dim level.
        /// </summary>
        public static int MinDimLevel => ConstantTable.arr(0);
        public static int MaxDimLevel => ConstantTable.arr(21);
    }
}
