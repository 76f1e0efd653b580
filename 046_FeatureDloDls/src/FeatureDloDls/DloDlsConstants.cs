// Names FeatureDloDls and DloDlsViewModelData use.
namespace FeatureDloDls
{
    /// <summary>Script ids of the DLO/DLS feature (opaque token: its own member name).</summary>
    internal static class ScriptDloDls
    {
        internal const string ID = "ID";
    }

    /// <summary>Mask value given to the manually written parameters (the parameters' default mask).</summary>
    internal enum ParameterRights : ulong
    {
        WRITE_MANUAL = 0xFFFF
    }
}
