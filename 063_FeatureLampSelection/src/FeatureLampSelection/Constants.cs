namespace FeatureLampSelection
{
    /// <summary>
    /// Names of the lamp selection view model's parameters.
    /// </summary>
    internal static class Constants
    {
        internal static class ParameterNames
        {
            internal const string SelectableLamps = "SelectableLamps";
            internal const string SelectedLampIndex = "SelectedLampIndex";
        }
    }

    /// <summary>
    /// Value masks of the parameter data types.
    /// </summary>
    internal enum DataType : ulong
    {
        DATATYPE_INT32 = 0xFFFFFFFF
    }
}
