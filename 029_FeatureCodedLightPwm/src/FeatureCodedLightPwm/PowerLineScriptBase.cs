namespace FeatureCodedLightPwm
{
    /// <summary>
    /// Script ids of the power-line (PWM) scripts; FeatureCodedLightPwm.GetScript accepts the
    /// standby-get id. The id is its own name.
    /// </summary>
    internal static class PowerLineScriptBase
    {
        internal const string StandbyGetScriptId = "StandbyGetScriptId";
    }
}
