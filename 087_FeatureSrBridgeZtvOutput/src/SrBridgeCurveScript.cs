/*
 * Implements the curve hooks against one memory bank. A read is a single ReadMemoryBank call whose
 * response callback splits the returned bytes between the selection table and the pairs table.
 * Each write unlocks the bank, writes at a fixed offset and locks it again.
 */
#region Using Statements
using FeatureSrBridgeZtvOutput;
using System;
using System.Collections.Generic;
using CommLayer;
using NetworkLayout;
using FeatureGenerics;
using CommLayerInterface;
using Utility;
#endregion // Using Statements

/// <summary>
/// Class to produce (Get/Set) SrBridgeZtvOutput feature values.
/// </summary>
internal class SrBridgeCurveScript : CurveScriptBase
{
    #region Fields
    private const ushort FEATURE_MB = 0x9E00;
    private const byte ZTV_CURVE_SELECTION = 0x4;
    private const byte USER_SPECIFIED_CURVE_START = 0x5;
    #endregion // Fields

    #region Constructors
    public SrBridgeCurveScript( ICommunicationManager commManager )
        : base( commManager ) { 
	}
	#endregion // Constructors

	#region Inherited
	/// <summary>
	/// Lists the one bank this script touches.
	/// </summary>
	public override List<ushort> UsedMemoryBanks()
	{
		List<ushort> result = new List<ushort>();
		result.Add( FEATURE_MB );
		return result;
	}
	
    protected override void ReadCurves( NetworkNode node ) {
		ReadMemoryBank(FEATURE_MB, USER_SPECIFIED_CURVE_START, ZTV_CURVE_SELECTION, UserSpecifiedCurveResponse, node);
    }
    
    /// <summary>
    /// The selection byte is written at offset ZTV_CURVE_SELECTION, one below where the curve bytes
    /// start, between an unlock and a lock of the bank.
    /// </summary>
    protected override void WriteCurveByte( byte data, NetworkNode node ) {
        UnlockMemoryBank( FEATURE_MB, node );
        WriteMemoryBank(FEATURE_MB, ZTV_CURVE_SELECTION, new byte[]{data}, node);
        LockMemoryBank( FEATURE_MB, node );
    }
    
    protected override void WriteCurveBytes( byte[] data, NetworkNode node ) {
        UnlockMemoryBank( FEATURE_MB, node );
        WriteMemoryBank(FEATURE_MB, USER_SPECIFIED_CURVE_START, data, node);
        LockMemoryBank( FEATURE_MB, node );
    }
    #endregion // Inherited

    #region Callbacks
    /// <summary>
    /// Byte 0 is taken as the curve selection.
    /// </summary>
    private void UserSpecifiedCurveResponse(CommunicationMessage message)
    {
        FeatureData[FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection].Rows.Add(message.Data[0]);

        List<Tuple<byte, byte>> userSpecifiedCurvesCombined = new List<Tuple<byte, byte>>();

        // The remaining bytes are read two at a time into pairs; for example, Data = {s, a, b, c,
        // d} gives selection s and pairs (a, b) and (c, d).
        for (int i = 1; i < message.Data.Length; i += 2)
        {
            userSpecifiedCurvesCombined.Add(new Tuple<byte, byte>(message.Data[i], message.Data[i + 1]));
        }

        // The whole list goes into one row, matching the List<Tuple<byte, byte>> column declared
        // in the base constructor.
        FeatureData[FeatureSet.SrBridgeZtvOutput.UserSpecifiedCurves].Rows.Add(userSpecifiedCurvesCombined);
    }
    #endregion // Callbacks
}
