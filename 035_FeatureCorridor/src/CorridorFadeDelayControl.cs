using System;
using System.Data;
using CommLayer;
using CommLayerInterface;
using Utility;
using NetworkLayout;

/// <summary>
/// The corridor mode feature implementation.
/// </summary>
internal class CorridorFadeDelayControl : CorridorLightControl
{
    #region constants

    /// <summary>
    /// The feature MB address
    /// </summary>
    private const ushort FEATURE_MB = 0x6406; //[CorridorIni] MB_ADDR = 0x6406 "Corridor Mode"

    /// <summary>
    /// Fade End Delay address - applicable for Corridor version 2.
    /// </summary>
    private const byte FADE_DELAY_TIME_ADDR = 9;

    /// <summary>
    /// Fade End Delay Time command
    /// </summary>
    private const byte FADE_DELAY_TIME_CMD = 5;

    /// <summary>
    /// The memory bank number for control MB
    /// </summary>
    private const ushort CONTROLS_CMD_MB = 0x6402; //[CorridorIni] CMD_MB_ADDR = 0x6402 "Corridor Controls Command"

    /// <summary>
    /// The command number for value
    /// </summary>
    private const byte VALUES_CMD = 0x6B; //[CorridorIni] VALUES_CMD_ADDR = 0x6B "Corridor Control Values" 
    #endregion

    #region constructor

    /// <summary>
    /// Constructor with communication manager as parameter
    /// </summary>
    /// <param name="commManager">Communication manager component to be used</param>
    public CorridorFadeDelayControl(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    #endregion

    #region corridor mode succeeding versions specific implementation
    /// <summary>
    /// Set Fade End Delay Time.
    /// </summary>
    /// <param name="fadeDelayTime">New value for fade delay time - it should take decimal value 
    /// between MIN_FADE_DELAY_TIME in the decimal range and 
    /// MAX_FADE_DELAY_TIME in the decimal range</param>
    /// <param name="node">Network node for the device whose data is to be set</param>
    internal void WriteFadeDelay(int fadeDelayTime, NetworkNode node)
    {
        //valdiate the fade delay time value
        if ((fadeDelayTime < Constant.MIN_FADE_DELAY_TIME) || (fadeDelayTime > Constant.MAX_FADE_DELAY_TIME))
        {
            // The range is checked here, before the cache is cleared and the write is queued, so a
            // rejected value leaves the cached fade delay as it was.
            throw new ArgumentException(
                String.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, Constant.MIN_FADE_DELAY_TIME, Constant.MAX_FADE_DELAY_TIME)
                );
        }

        //clear cache memory
        FeatureData[Utility.FeatureSet.CorridorMode.FadeDelayTime].Clear();

        //queue up actions
        QueueAction(() => SendFadeDelay(fadeDelayTime, node), Utility.FeatureSet.CorridorMode.FadeDelayTime, ReadWriteStatus.WriteBack, node);
    }

    /// <summary>
    /// Clear the cached value for fade end delay and read it again from the device.
    /// </summary>
    /// <param name="node">Network node for the device whose data is to be read</param>
    internal void RequestFadeDelay(NetworkNode node)
    {
        //clear cache memory
        FeatureData[Utility.FeatureSet.CorridorMode.FadeDelayTime].Clear();

        //queue up actions
        QueueAction(() => ReadFadeDelay(node), Utility.FeatureSet.CorridorMode.FadeDelayTime, ReadWriteStatus.ReadFirst, node);
    }

    #endregion

    #region privates

    /// <summary>
    /// Update fade end delay feature values to cache or cacheOnly
    /// </summary>
    /// <param name="fadeDelayTime">New value for fade delay time</param>
    protected void CacheFadeDelay(int fadeDelayTime)
    {
        //get feature fade end delay time row
        DataRowCollection rows = FeatureData[Utility.FeatureSet.CorridorMode.FadeDelayTime].Rows;

        //add fade end delay time row
        rows.Add(
                new Object[]{
                //array of object
                fadeDelayTime
                }
                );
    }

    /// <summary>
    /// Read feature content of the corridor version 2
    /// </summary>
    /// <param name="node">Network node for the device whose data is to be fetched</param>
    protected virtual void ReadFadeDelay(NetworkNode node)
    {
        //read fade end delay fe
        ReadMemoryBank(FEATURE_MB, FADE_DELAY_TIME_ADDR, 1,
            GetFadeDelayTimeResponseHandler, node);
    }

    /// <summary>
    /// Runs when the asynchronous read completes and caches only the first data byte of the reply.
    /// </summary>
    private void GetFadeDelayTimeResponseHandler(CommunicationMessage message)
    {
        int nTime = message.Data[0];
        // Adds a row to the cache; because the row collection is cleared before each queued read
        // or write, the cache holds at most the latest value.
        CacheFadeDelay(nTime);
    }

    /// <summary>
    /// Set Fade End Delay Time.
    /// </summary>
    /// <param name="fadeDelayTime">New value for fade delay time</param>
    /// <param name="node">Network node for the device whose data is to be set</param>
    /// <returns> None</returns>
    protected virtual void SendFadeDelay(int fadeDelayTime, NetworkNode node)
    {
        // Uses the same two-byte layout as the base setters, with selector 5, the next free one
        // after the five base fields.
        byte[] cmdData = new byte[Constant.SIZE_OF_DATA_FOR_2BYTES];
        cmdData[1] = FADE_DELAY_TIME_CMD;
        // WriteFadeDelay applies the range check first, but a direct call to this method relies
        // only on Convert.ToByte, which throws outside 0 to 255.
        cmdData[0] = Convert.ToByte(fadeDelayTime);

        // Goes through the same controls command bank and values command as the base class, so the
        // device handles it like the other corridor values.
        WriteCommandEntry(CONTROLS_CMD_MB, VALUES_CMD, cmdData, node, true);
    }

    #endregion
}
