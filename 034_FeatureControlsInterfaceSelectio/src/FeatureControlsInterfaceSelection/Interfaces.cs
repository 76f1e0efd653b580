namespace FeatureControlsInterfaceSelection
{
    /// <summary>
    /// The controls interfaces a device can offer. Spellings that name the same interface share one
    /// value: None = Undefined, Stepdim = LumiStep, DALI = AmpDim, PlayPause = DynaDimmer = Dynadimmer
    /// (the scripts reach them through the LumiStep, AmpDim and Dynadim memory banks).
    /// </summary>
    public enum Interfaces
    {
        Undefined,
        ControlsInterfaceSelection,
        CodedLineSwitch,
        DTP,
        Reserved3,
        Reserved4,
        MinDimLevelOneToTenVolt,
        TouchAndDim,
        LineSwitch,
        CodedMains,
        AmpDim,
        DynadimmerBitronix,
        LumiStep,
        Dynadimmer,
        LumiStepNecklace,
        DynadimmerDualChannel,
        Enable,
        Disable,
        LCD,
        DefaultToAtollAndRail,
        DefaultToRailOnly,
        DefaultToAtollOnly,
        Eld,
        IxdalinOem,
        All,
        None = Undefined,
        Stepdim = LumiStep,
        DALI = AmpDim,
        PlayPause = Dynadimmer,
        DynaDimmer = Dynadimmer
    }
}
