/*
 * Packs an active level, an inactive level and a polarity into a byte message and writes it to one
 * memory bank of a node, the same bank that UsedMemoryBanks reports.
 */
using CommLayer;
using NetworkLayout;
using System;
using System.Collections.Generic;
using Utility;

class LevelSwitchWriter :
  LineSwitchScript
{
	public LevelSwitchWriter(ICommunicationManager commManager) : base(commManager)
  {
  }

  public override List<UInt16> UsedMemoryBanks()
  {
    return new List<UInt16>() { (UInt16)IntConstants.oi(9) };
  }

	protected override void WriteLevels(int activeLevel, int inactiveLevel, int polarity, NetworkNode node)
	{
		byte[] message = new byte[IntConstants.oi(12)];
		// Each level is split into a masked low part and a shifted, masked high part, ordered here
		// as active-low, polarity, active-high, inactive-high, inactive-low.
		message[IntConstants.oi(0)] = (byte)(activeLevel & IntConstants.oi(13));
		message[IntConstants.oi(1)] = (byte)polarity;
		message[IntConstants.oi(2)] = (byte)((activeLevel >> IntConstants.oi(7)) & IntConstants.oi(13));
		message[IntConstants.oi(3)] = (byte)((inactiveLevel >> IntConstants.oi(7)) & IntConstants.oi(13));
		message[IntConstants.oi(4)] = (byte)(inactiveLevel & IntConstants.oi(13));
		// The write is bracketed by unlock and lock on the same bank, so the bank ends locked
		// again.
		UnlockMemoryBank((UInt16)IntConstants.oi(9), node);
		WriteMemoryBank((UInt16)IntConstants.oi(9), (byte)IntConstants.oi(1), message, node);
		LockMemoryBank((UInt16)IntConstants.oi(9), node);
	} //WriteLevels2()
}
