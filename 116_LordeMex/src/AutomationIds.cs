namespace LordeMex
{
    /// <summary>
    /// Object ids a window is asked for in WM_GETOBJECT; IdObjectId is UI Automation's root object id.
    /// </summary>
    public enum AutomationIds
    {
        IdObjectId = -25
    }
}
