namespace FeatureCodedMains
{
    /// <summary>
    /// Named values the coded-mains validator compares the scene parameters with.
    /// </summary>
    public static class BooleanEnums
    {
        /// <summary>
        /// Scene numbers as the byte values the scene parameters hold.
        /// </summary>
        public static class SceneId
        {
            public const byte Scene_2 = 2;
            public const byte Scene_3 = 3;
        }
    }
}
