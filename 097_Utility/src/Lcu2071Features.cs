/*
 * Lcu2071 keys: a scene values key plus one settings key for each colour scene, fetched from cg.pw
 * on every read.
 */
namespace Utility
{
    public class Lcu2071Features : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(20324);
        /// <summary>
        /// nameof makes this key the literal property name, underscore and lower case included.
        /// </summary>
        public string unitFeatureData_s => nameof(unitFeatureData_s);
        public string LongName => cg.pw(20316);
        public string ShortName => cg.pw(20155);
        public string SceneValues => cg.pw(20147);
        public string RedSceneSettings => cg.pw(20142);
        public string PurpleSceneSettings => cg.pw(20115);
        public string GreenSceneSettings => cg.pw(20101);
        public string YellowSceneSettings => cg.pw(20200);
    }
}
