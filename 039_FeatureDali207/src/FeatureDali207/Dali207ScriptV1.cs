/*
 * Maps the two values onto memory bank 0x6000 from address 4. A read fetches four bytes and keeps
 * the first two as table rows. A write is wrapped in an unlock and lock of the same bank.
 */
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System;
using System.Collections.Generic;
using Utility;

namespace FeatureDali207
{
    public class Dali207ScriptV1 : Dali207Script
    {
        private const byte NUMBER_OF_BYTES = 4;

        private const byte FIRST_ADDRESS = 4;

        private const UInt16 FEATURE_MB = 0x6000;

        public Dali207ScriptV1(ICommunicationManager commManager) : base(commManager)
        {
        }

        public override List<UInt16> UsedMemoryBanks()
        {
            return new List<UInt16>() { FEATURE_MB };
        }

        protected override void ReadValuesData(NetworkNode node)
        {
            // Four bytes are requested, but UpdateValuesData uses only the first two.
            ReadMemoryBank(FEATURE_MB, FIRST_ADDRESS, NUMBER_OF_BYTES, UpdateValuesData, node);
        }

        protected override void WriteValuesData(byte[] values, NetworkNode node)
        {
            // Unlock, write, lock must stay in this order. The caller's array is written from
            // address 4 at whatever length it has.
            UnlockMemoryBank(FEATURE_MB, node);
            WriteMemoryBank(FEATURE_MB, FIRST_ADDRESS, values, node);
            LockMemoryBank(FEATURE_MB, node);
        }

        private void UpdateValuesData(CommunicationMessage message)
        {
            // For example, reply data {5, 1, …} adds 5 to the fast fade table and 1 to the dimming
            // curve table.
            FeatureData[FeatureSet.Dali207.FastFadeTime].Rows.Add(message.Data[0]);
            FeatureData[FeatureSet.Dali207.DimmingCurve].Rows.Add(message.Data[1]);
        }
    }
}
