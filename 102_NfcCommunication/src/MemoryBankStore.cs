/*
 * Keeps memory banks keyed by ushort id, plus four header bytes and a payload that every subclass
 * inherits. A bank can be looked up by its id, or by the LinkedIndex that points to it.
 */
using System.Collections.Generic;
using System.Linq;

internal abstract class MemoryBankStore
{
    /// <summary>
    /// Adding an id that already exists is silently ignored, so the first bank registered under
    /// that id wins.
    /// </summary>
    internal void AddMemoryBank(ushort id, MemoryBank memoryBank)
    {
        // Handle duplicate keys
        if (!_memoryBanks.ContainsKey(id))
        {
            _memoryBanks.Add(id, memoryBank);
        }
    }

    internal bool TryGetMemoryBank(ushort id, out MemoryBank memoryBank)
    {
        return _memoryBanks.TryGetValue(id, out memoryBank);
    }

    /// <summary>
    /// Scans every bank in turn, and a bank whose LinkedIndex is null never matches. Dictionary
    /// order is not defined, so if several banks match, which id is returned is also not defined.
    /// </summary>
    internal bool TryFindMemoryBankId(int index, out ushort memorybankId)
    {
        var memoryBank = _memoryBanks.FirstOrDefault(
            x => x.Value.LinkedIndex == index);

        // When nothing matches, FirstOrDefault returns a default pair whose Value is null.
        if (memoryBank.Value != null)
        {
            memorybankId = memoryBank.Key;
            return true;
        }

        // Zero can also be a real id, so callers must rely on the return value.
        memorybankId = 0;
        return false;
    }

    internal List<ushort> GetMemoryBankIds()
    {
        return _memoryBanks.Select(x => x.Key).ToList();
    }
    #region Private Fields
    private readonly Dictionary<ushort, MemoryBank> _memoryBanks =
        new Dictionary<ushort, MemoryBank>();
    #endregion

    #region Properties

    internal byte FirstByte { get; set; }
    internal byte SecondByte { get; set; }
    internal byte ThirdByte { get; set; }
    internal byte FourthByte { get; set; }
    internal byte[] Payload { get; set; }

    #endregion

}
