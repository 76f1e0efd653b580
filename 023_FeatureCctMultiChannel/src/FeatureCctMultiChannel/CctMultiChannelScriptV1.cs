/*
 * Implements the feature over a single memory bank. Reads fetch one contiguous block starting at
 * address 4, and HandleValuesData splits it into the base class's tables. Writes send a
 * caller-built byte array to the same address. The block size and the number of parsed curve slots
 * both follow NumberMaxCurves, which subclasses may override.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

namespace FeatureCctMultiChannel
{
    public class CctMultiChannelScriptV1 : CctMultiChannelScript
    {
        private const int NUMBER_MAX_CURVES = 10;
        private const UInt16 FEATURE_MB = 0xC105;
        private const Byte START_ADDR = 4;
        private const int FIRST_BYTE_SHIFT = 8;
        private const int STEP_CCT_VALUE = 1;
        private const int STEP_WARM_PERCENTAGE = 2;
        private const int SET_COLD_PERCENTAGE = 3;
        private const int NUMBER_OF_BYTES_DEFAULT_VALUES = 8;
        private const int NUMBER_OF_BYTES_PER_CURVES_VALUES = 4;
        private const int NUMBER_OF_BYTES_NUMBER_OF_CURVES_VALUE = 1;

        public CctMultiChannelScriptV1(ICommunicationManager commManager)
            : base(commManager)
        {
        }

        /// <summary>
        /// Virtual so that both the read size and the parse loop scale with a subclass's slot
        /// count.
        /// </summary>
        public virtual int NumberMaxCurves
        {
            get { return NUMBER_MAX_CURVES; }
        }

        public override List<UInt16> UsedMemoryBanks()
        {
            return new List<UInt16> { FEATURE_MB };
        }

        protected override void ReadValuesData(NetworkNode node)
        {
            // With 10 curves the block is 8 + 1 + 10 * 4 = 49 bytes; the sum must stay within 255
            // for the Byte cast, which holds up to 61 curves.
            Byte size = (Byte)(NUMBER_OF_BYTES_DEFAULT_VALUES + NUMBER_OF_BYTES_NUMBER_OF_CURVES_VALUE + NumberMaxCurves * NUMBER_OF_BYTES_PER_CURVES_VALUES);
            ReadMemoryBank(FEATURE_MB, START_ADDR, size, HandleValuesData, node);
        }

        protected override void WriteValuesData(Byte[] values, NetworkNode node)
        {
            // The write is placed between unlocking and locking the same bank for the same node,
            // in that order.
            UnlockMemoryBank(FEATURE_MB, node);
            WriteMemoryBank(FEATURE_MB, START_ADDR, values, node);
            LockMemoryBank(FEATURE_MB, node);
        }

        protected override void HandleValuesData(CommunicationMessage message)
        {
            // Index of the last byte of the block (48 for 10 curves), used as the loop limit
            // below.
            int commandAddress = NumberMaxCurves * NUMBER_OF_BYTES_PER_CURVES_VALUES + NUMBER_OF_BYTES_DEFAULT_VALUES;

            // Default Values
            int minCctValue = (message.Data[0] << FIRST_BYTE_SHIFT) + message.Data[1];
            // Each 16-bit value is big-endian, high byte first: bytes 0x0A and 0xF0 give (10 << 8)
            // + 240 = 2800.
            int maxCctValue = (message.Data[2] << FIRST_BYTE_SHIFT) + message.Data[3];
            int cctValue = (message.Data[4] << FIRST_BYTE_SHIFT) + message.Data[5];
            int warmEfficacy = message.Data[6];
            int coldEfficacy = message.Data[7];
            FeatureData[FeatureSet.CctMultiChannel.DefaultValues].Rows.Add(minCctValue, maxCctValue, cctValue, warmEfficacy, coldEfficacy);

            // Number of Curves
            int numberOfCurves = message.Data[NUMBER_OF_BYTES_DEFAULT_VALUES];
            FeatureData[FeatureSet.CctMultiChannel.NumberOfCctCurves].Rows.Add(numberOfCurves);

            // Curves Values
            int valueAddress = NUMBER_OF_BYTES_DEFAULT_VALUES + NUMBER_OF_BYTES_NUMBER_OF_CURVES_VALUE;

            // Parses every slot up to NumberMaxCurves, not only numberOfCurves. With 10 curves,
            // valueAddress runs 9, 13, ..., 45, giving 10 rows whose last reads bytes 45 to 48; 49
            // exceeds 48 and ends the loop.
            while (valueAddress <= commandAddress)
            {
                int curveValues = (message.Data[valueAddress] << FIRST_BYTE_SHIFT) + message.Data[valueAddress + STEP_CCT_VALUE];
                int wpPercentagesSteps = message.Data[valueAddress + STEP_WARM_PERCENTAGE];
                int setColdPercentagesSteps = message.Data[valueAddress + SET_COLD_PERCENTAGE];
                // Each slot becomes a row appended to CurveRecords in block order.
                FeatureData[FeatureSet.CctMultiChannel.CurveRecords].Rows.Add(curveValues, wpPercentagesSteps, setColdPercentagesSteps);
                valueAddress += NUMBER_OF_BYTES_PER_CURVES_VALUES;
            }

        }
    }
}
