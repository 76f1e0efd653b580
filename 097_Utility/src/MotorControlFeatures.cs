/*
 * Key strings for motor control: only id, names and a values group, each fetched from cg.pw on
 * every read.
 */
namespace Utility
{

    public class MotorControlFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(16915);
        public string LongName => cg.pw(16910);
        public string ShortName => cg.pw(17016);
        public string Values => cg.pw(17002);
    }
}
