using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Data;
using Utility;
using static Utility.FeatureSet;

namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// This script owns a single table, ActiLumeGeneral.Values, which holds at most one row of
    /// general settings, and it accesses only the memory bank FEATURE_MB. Reads fill the table
    /// through ParseGeneralDataMessage, and writes pack the values into the same block layout.
    /// </summary>
    class ActiLumeGeneralScript : FeatureGenerics.Scripts.FeatureScript
    {
        #region Constants
        private const UInt16 FEATURE_MB = 0x640B;    // 25611 decimal
        private const UInt16 CONTROLS_COMMAND_ENTRY_MB = 0x6402;    // 25602 decimal
        private const byte AREA_LIGHTING_CONTROL_SYSTEM_SETTINGS_CMD = 0x6F;    // 111 decimal
        #region Feature Memory Bank memory block addresses
        private const byte REGION = 0x04;   // 4 decimal
        private const byte APPLICATION_MODE = 0x05; // 5 decimal
        private const byte CALIBRATED_SETPOINT = 0x06;  // 6 decimal
        private const byte OUTPUT_CONFIGURATION = 0x08; // 8 decimal
        private const byte IR_GROUP_ADDR = 0x09;    // 9 decimal
        private const byte OCCUPANCY_SHARING = 0x0A;    // 10 decimal
        private const byte DALI_PORT_CONFIGURATION = 0x0B;  // 11 decimal
        #endregion Feature Memory Bank memory block addresses
        #endregion Constants

        #region Members
        private readonly bool _fullFunctionality;
        private byte _fadeTimeBuffer;
        private ActiLumeGeneralData _generalDataReadBuffer;
        #endregion Members

        #region Constructors
        /// <summary>
        /// The constructor of the ActiLume general settings feature script.
        /// </summary>
        internal ActiLumeGeneralScript(ICommunicationManager commManager, bool fullFunctionality) : base(commManager)
        {
            _fullFunctionality = fullFunctionality;

            /// This data table will store all the data related to the properties of the ActiLume General Setting
            DataTable data = new DataTable(ActiLumeGeneral.Values);
            #region ActiLume General Setting Properties
            data.Columns.Add(ActiLumeGeneral.Region, typeof(int));
            data.Columns.Add(ActiLumeGeneral.Mode, typeof(int));
            data.Columns.Add(ActiLumeGeneral.CalibratedSetpoint, typeof(int));
            data.Columns.Add(ActiLumeGeneral.DaliConfig, typeof(int));
            data.Columns.Add(ActiLumeGeneral.OccupancySharing, typeof(int));
            data.Columns.Add(ActiLumeGeneral.IrChannel, typeof(int));
            data.Columns.Add(ActiLumeGeneral.BurnIn, typeof(bool));
            data.Columns.Add(ActiLumeGeneral.WalkTest, typeof(bool));
            data.Columns.Add(ActiLumeGeneral.FadeTime, typeof(int));
            data.Columns.Add(ActiLumeGeneral.SendHvacMessages, typeof(bool));
            #endregion ActiLume General Setting Properties

            FeatureData.Add(ActiLumeGeneral.Values, data);
        }
        #endregion Constructors
        /// <summary>
        /// Generates a memory bank access control list of the feature and its access type.
        /// The created list of memory banks will be queried when establishing privileged access to a node.
        /// </summary>
        public override List<UInt16> UsedMemoryBanks()
        {
            // Only FEATURE_MB is listed here. CONTROLS_COMMAND_ENTRY_MB is written through
            // WriteCommandEntry and is not part of this list.
            return new List<UInt16>
            {
                FEATURE_MB  // 0x640B | 25611 decimal
            };
        }
        #region Getting ActiLume Individual Properties
        /// <summary>
        /// The main function that is called when trying to read data from an ActiLume General Settings node to the GUI
        /// </summary>
        /// <param name="node">The node object the reading would get performed on</param>
        internal void QueueGeneralDataRead(NetworkNode node)
        {
            // Any previous rows are removed so that the table holds at most the one row produced
            // by this read.
            FeatureData[ActiLumeGeneral.Values].Clear();
            // Initialize a temporary buffer to save the to-be-read data into this buffer
            _generalDataReadBuffer = new ActiLumeGeneralData();
            QueueAction(() => ReadGeneralDataBanks(node), ActiLumeGeneral.Values, ReadWriteStatus.READ, node);
        }
        /// <summary>
        /// Reads all the general settings memory blocks of the node.
        /// </summary>
        /// <param name="node">The node object the reading would get performed on</param>
        protected void ReadGeneralDataBanks(NetworkNode node)
        {
            ReadMemoryBank(FEATURE_MB, REGION, 0x01, ParseGeneralDataMessage, node);
            ReadMemoryBank(FEATURE_MB, APPLICATION_MODE, 0x01, ParseGeneralDataMessage, node);
            // The calibrated setpoint is the only two-byte block. The other blocks are each read
            // as a single byte.
            ReadMemoryBank(FEATURE_MB, CALIBRATED_SETPOINT, 0x02, ParseGeneralDataMessage, node);
            ReadMemoryBank(FEATURE_MB, OUTPUT_CONFIGURATION, 0x01, ParseGeneralDataMessage, node);
            ReadMemoryBank(FEATURE_MB, IR_GROUP_ADDR, 0x01, ParseGeneralDataMessage, node);
            ReadMemoryBank(FEATURE_MB, OCCUPANCY_SHARING, 0x01, ParseGeneralDataMessage, node);
            ReadMemoryBank(FEATURE_MB, DALI_PORT_CONFIGURATION, 0x01, ParseGeneralDataMessage, node);
        }
        /// <summary>
        /// Reads the output configuration to keep the stored fade time.
        /// </summary>
        /// <param name="node">The node object the reading would get performed on</param>
        private void ReadFadeTime(NetworkNode node)
        {
            // The output configuration byte also holds the HVAC flag. Only the fade time part is
            // kept from this read.
            ReadMemoryBank(FEATURE_MB, OUTPUT_CONFIGURATION, 0x01, HandleFadeTimeMessage, node);
        }
        #endregion Getting ActiLume Individual Properties
        #region Posting ActiLume Individual Properties
        /// <summary>
        /// Wrapping the packing of ActiLume General Settings in a function
        /// </summary>
        /// <param name="node"></param>
        /// <param name="actiLumeGeneralData"></param>
        internal void QueueGeneralDataWrite(ActiLumeGeneralData actiLumeGeneralData, NetworkNode node)
        {
            if (actiLumeGeneralData == null)
            {
                // A null argument is rejected before the table is cleared or any action is queued.
                throw new ArgumentNullException("ActiLume General Data");
            }
            // Validation of all possible values that could be passed on through the UI

            FeatureActiLumeUtility.ValidateValueIsWithinRange("Region", actiLumeGeneralData.Region, 0, 1);
            FeatureActiLumeUtility.ValidateValueIsWithinRange("Application Mode", actiLumeGeneralData.ApplicationMode, 1, 2);
            FeatureActiLumeUtility.ValidateValueIsWithinRange("Calibrated Setpoint", actiLumeGeneralData.CalibratedSetpoint, 0, 100);
            FeatureActiLumeUtility.ValidateValueIsWithinRange("Dali Configuration", actiLumeGeneralData.DaliConfiguration, 0, 2);
            FeatureActiLumeUtility.ValidateValueIsWithinRange("IR Channel", actiLumeGeneralData.IrChannel, 0, 7);
            FeatureActiLumeUtility.ValidateValueIsWithinRange("Occupancy Sharing", actiLumeGeneralData.OccupancySharing, 0, 2);
            // The fade time range is only checked when it will actually be written from the
            // caller's data.
            if (_fullFunctionality)
            {
                FeatureActiLumeUtility.ValidateValueIsWithinRange("Dali Fade Time Status", actiLumeGeneralData.FadeTime, 0, 10);
            }

            // The table is cleared on write too, so stale read results are not shown after new
            // settings are sent.
            FeatureData[ActiLumeGeneral.Values].Clear();
            // Without full functionality the stored fade time is read first so that it is written back unchanged
            List<Action> order = new List<Action>();
            // The read must be queued before the write so that _fadeTimeBuffer holds the node's
            // stored fade time when WriteGeneralDataBanks builds the output configuration byte.
            if (!_fullFunctionality)
            {
                order.Add(() => ReadFadeTime(node));
            }
            order.Add(() => WriteGeneralDataBanks(actiLumeGeneralData, node));
            QueueActions(order, ActiLumeGeneral.Values, ReadWriteStatus.WRITE, node);
        }
        /// <summary>
        /// Wrapping the packing of ActiLume General Settings in a function
        /// </summary>
        /// <param name="actiLumeGeneralData"></param>
        protected void AddGeneralDataRow(ActiLumeGeneralData actiLumeGeneralData)
        {
            // Rows allow for organization of the data to be displayed.
            DataRowCollection rows = FeatureData[ActiLumeGeneral.Values].Rows;
            // Packing of the various ActiLume General Setting values into their suitable storage shape (Row)
            rows.Add(
                actiLumeGeneralData.Region,
                actiLumeGeneralData.ApplicationMode,
                actiLumeGeneralData.CalibratedSetpoint,
                actiLumeGeneralData.DaliConfiguration,
                actiLumeGeneralData.OccupancySharing,
                actiLumeGeneralData.IrChannel,
                actiLumeGeneralData.BurnIn,
                actiLumeGeneralData.WalkTest,
                actiLumeGeneralData.FadeTime,
                actiLumeGeneralData.SendHvacMessages);
        }
        /// <summary>
        /// Wrapping the posting of ActiLume General Settings in a function
        /// </summary>
        /// <param name="actiLumeGeneralData"></param>
        /// <param name="node"></param>
        protected void WriteGeneralDataBanks(ActiLumeGeneralData actiLumeGeneralData, NetworkNode node)
        {
            byte daliConfig = (byte)actiLumeGeneralData.DaliConfiguration;
            byte burnIn = (byte)((actiLumeGeneralData.BurnIn ? 1 : 0) << 2);
            byte walkTest = (byte)((actiLumeGeneralData.WalkTest ? 1 : 0) << 3);
            // The DALI configuration must stay within 0-2 (two bits) so that it does not overlap
            // the burn-in bit (bit 2) or the walk-test bit (bit 3). For example, config 2 with
            // burn-in and walk test set gives 0x0E.
            byte daliPortConfiguration = (byte)(daliConfig | burnIn | walkTest);
            byte sendHvacMessages = (byte)(actiLumeGeneralData.SendHvacMessages ? 1 : 0);
            // Fade time occupies bits 1-5 of the output configuration byte, so it is shifted left
            // by one. For example, a fade time of 10 gives 0x14. Without full functionality, the
            // value captured by HandleFadeTimeMessage is written back instead, so the caller's
            // FadeTime is ignored.
            byte fadeTime = _fullFunctionality ? (byte)(actiLumeGeneralData.FadeTime << 1) : (byte)(_fadeTimeBuffer << 1);
            byte outputConfiguration = (byte)(sendHvacMessages | fadeTime);
            #region Blocks to be Written to ActiLume general
            // The bank is unlocked before any block is written and locked again only after the
            // command entry, so every write in between happens inside one unlocked span.
            UnlockMemoryBank(FEATURE_MB, node);
            WriteMemoryBank(FEATURE_MB, REGION, new byte[] { (byte)actiLumeGeneralData.Region }, node);
            WriteMemoryBank(FEATURE_MB, APPLICATION_MODE, new byte[] { (byte)actiLumeGeneralData.ApplicationMode }, node);
            WriteMemoryBank(FEATURE_MB, CALIBRATED_SETPOINT, Conversion.ToBigEndianByteArray((UInt16)actiLumeGeneralData.CalibratedSetpoint), node);
            WriteMemoryBank(FEATURE_MB, OUTPUT_CONFIGURATION, new byte[] { outputConfiguration }, node);
            WriteMemoryBank(FEATURE_MB, IR_GROUP_ADDR, new byte[] { (byte)actiLumeGeneralData.IrChannel }, node);
            WriteMemoryBank(FEATURE_MB, OCCUPANCY_SHARING, new byte[] { (byte)actiLumeGeneralData.OccupancySharing }, node);
            WriteMemoryBank(FEATURE_MB, DALI_PORT_CONFIGURATION, new byte[] { daliPortConfiguration }, node);
            // The settings command is sent after all blocks are written, so the node receives it
            // with the complete new configuration in place.
            WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, AREA_LIGHTING_CONTROL_SYSTEM_SETTINGS_CMD, new byte[] { 0x01 }, node, true);
            LockMemoryBank(FEATURE_MB, node);
            #endregion
        }
        #endregion Posting ActiLume Individual Properties

        #region Receiving Data and Storing to Buffer
        /// <summary>
        /// Stores the fade time of the output configuration
        /// </summary>
        protected void HandleFadeTimeMessage(CommunicationMessage message)
        {
            // Messages for other addresses are ignored, and the buffer keeps its previous value.
            if (message.Addr == OUTPUT_CONFIGURATION)
            {
                // Only bits 1-5 hold the fade time. Bit 0 (HVAC messages) is masked off so that
                // only the fade time is kept for the later write-back.
                _fadeTimeBuffer = (byte)((message.Data[0] & 0x3E) >> 1); //0x3E = 0b0011 1110
            }
        }

        /// <summary>
        /// Places the received general settings data in the read buffer
        /// to be then displayed in the GUI
        /// </summary>
        protected void ParseGeneralDataMessage(CommunicationMessage message)
        {
            switch (message.Addr)
            {
                case REGION:
                    _generalDataReadBuffer.Region = message.Data[0];
                    break;
                case APPLICATION_MODE:
                    _generalDataReadBuffer.ApplicationMode = message.Data[0];
                    break;
                case CALIBRATED_SETPOINT:
                    // The setpoint is two bytes, high byte first, to match ToBigEndianByteArray on
                    // write. For example, bytes 0x00 0x64 give 100.
                    _generalDataReadBuffer.CalibratedSetpoint = (message.Data[0] << 8) + message.Data[1];
                    break;
                case OUTPUT_CONFIGURATION:
                    byte outputConfiguration = message.Data[0];
                    _generalDataReadBuffer.SendHvacMessages = (outputConfiguration & 0x01) == 0x01;
                    _generalDataReadBuffer.FadeTime = (outputConfiguration & 0x3E) >> 1;
                    break;
                case IR_GROUP_ADDR:
                    _generalDataReadBuffer.IrChannel = message.Data[0];
                    break;
                case OCCUPANCY_SHARING:
                    _generalDataReadBuffer.OccupancySharing = message.Data[0];
                    break;
                case DALI_PORT_CONFIGURATION:
                    byte daliPortConfiguration = message.Data[0];
                    // Bits 0-1 hold the DALI configuration (0-2), bit 2 holds burn-in and bit 3
                    // holds walk test. This mirrors the packing in WriteGeneralDataBanks.
                    _generalDataReadBuffer.DaliConfiguration = daliPortConfiguration & 0x03;
                    _generalDataReadBuffer.BurnIn = (daliPortConfiguration & 0x04) >> 2 == 1;
                    _generalDataReadBuffer.WalkTest = (daliPortConfiguration & 0x08) >> 3 == 1;
                    // The last memory block has been received
                    AddGeneralDataRow(_generalDataReadBuffer);
                    break;
            }
        }
        #endregion Receiving Data and Storing to Buffer
    }
}
