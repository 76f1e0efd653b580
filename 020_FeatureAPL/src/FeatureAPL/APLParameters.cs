namespace FeatureAPL
{
    // Script result parameters
    public static class APLParameters
    {
        // Feature result 
        public static string APLValue { get { return ResourceStrings.LookupString(18591); } }
    }

}
