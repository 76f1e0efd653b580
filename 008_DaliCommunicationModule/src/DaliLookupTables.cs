using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Hidden status codes and numbers of the DALI module: a neutral pass-through, the key is returned
/// unchanged.
/// </summary>
internal static class ConstantTable
{
    internal static int MapStatusCode(int code)
    {
        return code;
    }
}

/// <summary>
/// Hidden strings of the DALI module: a neutral pass-through, returns an opaque token of the
/// method name and the key.
/// </summary>
internal static class ResourceStringTable
{
    internal static string GetString(int id)
    {
        return "GetString" + id;
    }
}

/// <summary>
/// The DALI commands that must be sent twice (configuration commands), keyed by command name.
/// </summary>
internal static class CommandCodeTable
{
    internal static readonly Dictionary<string, int> CommandCodes =
        Enum.GetValues(typeof(IOLab.Dali.DaliCommands)).Cast<IOLab.Dali.DaliCommands>()
            .Where(c => ((int)c >= 0x20 && (int)c <= 0x81) || c == IOLab.Dali.DaliCommands.INITIALISE || c == IOLab.Dali.DaliCommands.RANDOMISE)
            .ToDictionary(c => c.ToString(), c => (int)c);
}

/// <summary>
/// Control commands the comm layer executes on the interface itself (see 110 DaliToolsMenuController:
/// PSU_CONTROL = 0, GLITCH_FILTER_CONTROL = 1).
/// </summary>
internal enum CommandIdentifier : byte
{
    PowerSupplySwitch = 0,
    GlitchFilter = 1,
}

/// <summary>
/// Fixed node names (opaque tokens of their member names).
/// </summary>
internal static class Text
{
    internal const string PLUGIN_NAME = "PLUGIN_NAME";

    internal const string MULTISENSOR_NAME = "MULTISENSOR_NAME";
}

/// <summary>
/// Maps interface results and DALI versions to the module's own types.
/// </summary>
internal static class MemoryBankMapper
{
    internal static DaliCommunicationModule.CommunicationResult ToCommunicationResult(IOLab.Dali.DaliResults result)
    {
        switch (result)
        {
            case IOLab.Dali.DaliResults.OK:
                return DaliCommunicationModule.CommunicationResult.Success;
            case IOLab.Dali.DaliResults.NoDataAvail:
                return DaliCommunicationModule.CommunicationResult.NoDataAvail;
            case IOLab.Dali.DaliResults.Collision:
            case IOLab.Dali.DaliResults.Error:
                return DaliCommunicationModule.CommunicationResult.Collision;
            default:
                return DaliCommunicationModule.CommunicationResult.Fail;
        }
    }

    /// <summary>
    /// Sub memory banks are used from DALI major version 2 on; older devices have plain memory
    /// banks, and an unknown version gives no type.
    /// </summary>
    internal static NetworkLayout.MemorybankType ToMemorybankType(int? daliVersionMajor)
    {
        if (!daliVersionMajor.HasValue)
        {
            return NetworkLayout.MemorybankType.None;
        }
        return daliVersionMajor.Value > 1 ? NetworkLayout.MemorybankType.SubMemorybank : NetworkLayout.MemorybankType.Memorybank;
    }
}
