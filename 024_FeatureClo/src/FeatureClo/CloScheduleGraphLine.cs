namespace FeatureClo
{
    /// <summary>
    /// The line the schedule graph draws (CLOViewModelData.ScheduleGraphLine; 110 CLOView shows Moving as bars).
    /// </summary>
    public enum CloScheduleGraphLine
    {
        CloLine,
        CloPlusLine,
        Moving
    }
}
