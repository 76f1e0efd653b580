using System;
using System.Data;
using System.Collections.Generic;
using CommLayerInterface;
using CommLayer;
using Utility;
using NetworkLayout;

namespace FeatureOwp
{
    public class OwpScriptV1 : OwpScript
    {
        #region Defines

        //We are tracking the Enabled state of each node outside of the actual tag
        //because the Ennabled state is in Password / Security settings and will kill
        //the tag if it gets too many writes.  This way we only write it when we know
        //it has changed.
        bool _bufferedEnabledData;

        //Memory banks and addresses are specific to this version
        const UInt16 ENABLED_MB = 0x2b00;
        const UInt16 PWD_MB = 0x2c00;
        const byte PWD_ADDRESS = 0x04;
        const byte ENABLED_ADDR = 0x04;

        #endregion

        #region Construction

        public OwpScriptV1(ICommunicationManager commManager)
            : base(commManager)
        {
            DataTable enabledDataTable = new DataTable(FeatureSet.Owp.Enabled);
            enabledDataTable.Columns.Add(FeatureSet.Owp.Enabled, typeof(Boolean));

            FeatureData.Add(FeatureSet.Owp.Enabled, enabledDataTable);
        }

        public override List<UInt16> UsedMemoryBanks()
        {
            return new List<ushort>() { ENABLED_MB, PWD_MB };
        }
        #endregion

        #region Reading

        public void ReadEnabled(NetworkNode node)
        {
            FeatureData[FeatureSet.Owp.Enabled].Clear();
            QueueAction(() => ReadEnabledData(node), FeatureSet.Owp.Enabled, CommLayerInterface.ReadWriteStatus.FeatureValueNotSame, node);
        }

        #endregion

        #region Writing

        public void WriteEnabled(Boolean enabled, NetworkNode node, bool allowConfigurationWrite)
        {
            FeatureData[FeatureSet.Owp.Enabled].Clear();
            QueueAction(() => WriteEnabledData(enabled, node, allowConfigurationWrite), FeatureSet.Owp.Enabled, CommLayerInterface.ReadWriteStatus.FeatureValueSame, node);
        }

        protected override void ReadPasswordData(NetworkNode node)
        {
            UnlockMemoryBank(PWD_MB, node);

            // The bank is unlocked before the read and is not locked again here.
            ReadMemoryBank(PWD_MB, PWD_ADDRESS, 0x04, HandlePasswordData, node);
        }

        protected override void WritePasswordData(byte[] password, NetworkNode node, bool allowEnabledWrite)
        {
            // The password is written only while the buffered enabled flag is false; once
            // protection is recorded as enabled, this call writes nothing.
            if (!_bufferedEnabledData)
            {
                if (allowEnabledWrite)
                {
                    // The enabled flag is written before the new password, because that write
                    // clears the password bank first.
                    WriteEnabledData(true, node);
                }                

                WritePasswordValues(password, node, PWD_MB, PWD_ADDRESS);
            }
        }

        protected override void HandlePasswordData(CommunicationMessage message)
        {
            // The four data bytes are copied in reverse order. On little-endian hosts they are
            // reversed again, so the value is read big-endian, e.g. 01 02 03 04 becomes
            // 0x01020304.
            byte[] buff = new byte[4];
            buff[0] = message.Data[3];
            buff[1] = message.Data[2];
            buff[2] = message.Data[1];
            buff[3] = message.Data[0];

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(buff);
            }

            StorePasswordData(BitConverter.ToUInt32(buff, 0));
        }

        #endregion

        #region Callback Function

        private void ReadEnabledData(NetworkNode node)
        {
            ReadMemoryBank(ENABLED_MB, ENABLED_ADDR, 0x01, HandleReadEnabledData, node);
        }

        private void WriteEnabledData(Boolean enabled, NetworkNode node, bool allowConfigurationWrite)
        {
            // The requested state is buffered even when the device is written with false, so later
            // password writes see the requested value.
            _bufferedEnabledData = enabled;
            // When allowConfigurationWrite is true, false is written to the device, so the locking
            // branch below is taken.
            WriteEnabledData(enabled && allowConfigurationWrite == false, node);
        }

        private void HandleReadEnabledData(CommunicationMessage message)
        {
            byte enabledValue = message.Data[0];

            HandleReadEnabledData(enabledValue == 0x01);
        }

        private void HandleReadEnabledData(bool enabled)
        {
            FeatureData[FeatureSet.Owp.Enabled].Rows.Add(enabled);
        }

        private void WriteEnabledData(Boolean enabled, NetworkNode node)
        {
            byte[] enabledBuff = new byte[] { enabled ? (byte)0x01 : (byte)0x00 };

            //Clear Security settings to allow enabled to be written
            UnlockMemoryBank(PWD_MB, node);
            // The password is zeroed before the enabled byte is written; the enabled write depends
            // on this order.
            WriteMemoryBank(PWD_MB, PWD_ADDRESS, new byte[] { 0x00, 0x00, 0x00, 0x00 }, node);

            //Write Enable bit
            WriteMemoryBank(ENABLED_MB, ENABLED_ADDR, enabledBuff, node);

            //Lock enabled
            //Note:  This will kill the tag, and how it shows setting ownership
            if (!enabled)
            {
                // Only the disabled path locks the enabled bank. The enabled path re-locks the
                // password bank instead, leaving the zeroed password.
                LockMemoryBank(ENABLED_MB, node);
            }
            else
            {
                //Restore security settings
                LockMemoryBank(PWD_MB, node);
            }
        }

        #endregion
    }
}
