// Hidden-value lookup ConstantTable: neutral pass-through, no value is decoded;
// a number lookup returns its key unchanged.
namespace FeatureMotorControl
{
    internal static class ConstantTable
    {
        internal static int ni(int key) { return key; }
        internal static double vi(int key) { return key; }
    }
}

namespace FeatureMotorControl
{
    /// <summary>Row of each motor in the Values table, in the order the script and the data handler add them.</summary>
    internal enum ItemRows
    {
        TILT,
        PAN,
        ZOOM
    }

    /// <summary>Script ids the MotorControl plug-in serves (the ids GetScript's switch handles).</summary>
    public static class FeatureMotorControlScripts
    {
        public const string MOTORS_SCRIPT_V1 = "MOTORS_SCRIPT_V1";
    }
}
