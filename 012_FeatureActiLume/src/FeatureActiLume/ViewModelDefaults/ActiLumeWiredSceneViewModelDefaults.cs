using System.Collections.Generic;
using FeatureActiLume.Labels;

namespace FeatureActiLume.ViewModelDefaults
{
    public static class ActiLumeWiredSceneViewModelDefaults
    {
        #region Properties
        /// <summary>
        /// The manual dim behaviour is keyed by this value, so changing it also changes the key
        /// that DimBehaviors stores for Manual.
        /// </summary>
        /// <summary>Key of the group data container in the view model's parameters.</summary>
        public static string GroupDataKey { get { return "GroupData"; } }
        public static int ManualDimLevelValue { get { return ConstantTable.arr(4); } }
        public static int MinDimLevel { get { return ConstantTable.arr(0); } }
        public static int MaxDimLevel { get { return ConstantTable.arr(21); } }
        public static Dictionary<int, string> DimBehaviors
        {
            get
            {

                // ManualDimLevelValue must differ from the other two keys, or this initializer
                // throws on every read.
                Dictionary<int, string> DimBehaviors = new Dictionary<int, string>()
                {
                    {ConstantTable.arr(0), DimBehaviorsStrings.Auto },
                    {ConstantTable.arr(2), DimBehaviorsStrings.DimToWarm },
                    {ManualDimLevelValue, DimBehaviorsStrings.Manual }
                };
                
                return DimBehaviors;
            }
        } 
        #endregion
    }
}
