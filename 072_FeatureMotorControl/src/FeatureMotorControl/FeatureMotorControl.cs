/*
 * Plugs a motor-control feature into the host. The plugin hands out a view model, a data handler
 * and, for the one script id it recognises, a script that talks to the device. The script base
 * builds a seven-column table for motor values and sends read and write requests through
 * QueueAction, clearing the table first. The V1 script reads one memory-bank region and decodes it
 * into one table row per motor, three rows in all. Its writes unlock the bank, write the raw bytes
 * and lock it again.
 */
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using CommLayer;
using DeviceLayerInterface;
using CommLayerInterface;
using NetworkLayout;
using Utility;
using System.Collections.Generic;
using System.Data;

namespace FeatureMotorControl
{
    public class FeatureMotorControl : IFeaturePlugin
    {
        #region Interface Members

        public string FeatureId
        {
            get { return FeatureSet.MotorControl.FeatureId; }
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The `as` cast passes null to the handler when the view model is of any other type.
            return new MotorControlDataHandler(viewModel as MotorControlViewModel);
        }

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                case FeatureMotorControlScripts.MOTORS_SCRIPT_V1:
                    return new MotorControlScriptV1(commManager);

                // Any unrecognised script id yields null, so callers have to check the result.
                default:
                    return null;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored: the id and short name always
            // come from FeatureSet.MotorControl.
            return new MotorControlViewModel(FeatureSet.MotorControl.FeatureId,
                FeatureSet.MotorControl.ShortName,
                featureVersion: featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        #endregion
    }

    public abstract class MotorControlScript : FeatureScript
    {
        protected MotorControlScript(ICommunicationManager commManager)
            : base(commManager)
        {
            // DataRow values are matched to columns by position, so this column order must match
            // the argument order of Rows.Add in HandleValuesData.
            DataTable dataTable = new DataTable(FeatureSet.MotorControl.FeatureId);
            dataTable.Columns.Add(Strings.dro_Enable_motor, typeof(bool));
            dataTable.Columns.Add(Strings.mobpro_Minimum_range, typeof(int));
            dataTable.Columns.Add(Strings.mobpro_Maximum_range, typeof(int));
            dataTable.Columns.Add(Strings.Steps, typeof(int));
            dataTable.Columns.Add(Strings.mobpro_Minimum_speed, typeof(int));
            dataTable.Columns.Add(Strings.mobpro_Maximum_speed, typeof(int));
            dataTable.Columns.Add(Strings.dro_Current_speed, typeof(int));

            FeatureData.Add(FeatureSet.MotorControl.Values, dataTable);
        }

        #region Interface Members

        public void ReadValues(NetworkNode node)
        {
            // HandleValuesData only appends rows, so clearing here keeps rows from an earlier read
            // out of the new result.
            FeatureData[FeatureSet.MotorControl.Values].Clear();

            QueueAction(() => ReadValuesData(node), FeatureSet.MotorControl.Values, ReadWriteStatus.Read, node);
        }

        public void WriteValues(byte[] values, NetworkNode node)
        {
            // A write also empties the table, which then stays empty until the next read fills it.
            FeatureData[FeatureSet.MotorControl.Values].Clear();

            QueueAction(() => WriteValuesData(values, node), FeatureSet.MotorControl.Values, ReadWriteStatus.Write, node);
        }

        #endregion

        #region Abstract Members

        protected abstract void ReadValuesData(NetworkNode node);
        protected abstract void WriteValuesData(byte[] values, NetworkNode node);
        protected abstract void HandleValuesData(CommunicationMessage message);

        #endregion
    }

    public class MotorControlScriptV1 : MotorControlScript
    {
        #region Members

        private const ushort FEATURE_MB = 0xC703;

        private const int BYTES_PER_MOTOR = 10;
        private const int TOTAL_MOTORS = 3;

        private const byte START_ADDR = 0x04;
        /// <summary>
        /// 0x1E is 30 bytes, which is TOTAL_MOTORS (3) times BYTES_PER_MOTOR (10).
        /// </summary>
        private const byte TOTAL_ADDR = 0x1E;

        private const int ENABLE_POS = 0;

        private const int MIN_RANGE_POS = 1;
        private const int MAX_RANGE_POS = 3;

        /// <summary>
        /// Range values are stored with this offset added: a raw 32000 reads as 0 and a raw 0 reads
        /// as -32000.
        /// </summary>
        private const int RANGE_OFFSET = 32000;

        private const int STEPS_POS = 5;

        private const int MIN_SPEED_POS = 7;
        private const int MAX_SPEED_POS = 8;

        private const int CUR_SPEED_POS = 9;

        private const int FIRST_BYTE_SHIFT = 8;

        #endregion

        public MotorControlScriptV1(ICommunicationManager commManager)
            : base(commManager)
        {

        }

        #region MotorControlScript Members

        public override List<ushort> UsedMemoryBanks()
        {
            return new List<ushort>() { FEATURE_MB };
        }

        protected override void ReadValuesData(NetworkNode node)
        {
            ReadMemoryBank(FEATURE_MB, START_ADDR, TOTAL_ADDR, HandleValuesData, node);
        }

        protected override void WriteValuesData(byte[] values, NetworkNode node)
        {
            // Nothing here encodes the values or checks their length, so they must already be in
            // the layout that HandleValuesData decodes, starting at START_ADDR.
            UnlockMemoryBank(FEATURE_MB, node);

            WriteMemoryBank(FEATURE_MB, START_ADDR, values, node);

            LockMemoryBank(FEATURE_MB, node);
        }

        protected override void HandleValuesData(CommunicationMessage message)
        {
            // Each motor uses 10 bytes: enable at 0, big-endian min range at 1–2, max range at
            // 3–4, steps at 5–6, then min speed, max speed and current speed as single bytes at 7,
            // 8 and 9.
            for (int i = 0; i < TOTAL_MOTORS; i++)
            {
                // Only exactly 0x01 counts as enabled; any other byte value reads as false.
                bool enable = (message.Data[i * BYTES_PER_MOTOR + ENABLE_POS] == 0x01);

                // The high byte comes first: bytes 0x7D,0x64 give 32100, which becomes 100 after
                // the offset is removed below.
                int minRange = (message.Data[i * BYTES_PER_MOTOR + MIN_RANGE_POS] << FIRST_BYTE_SHIFT) + message.Data[i * BYTES_PER_MOTOR + MIN_RANGE_POS + 1];
                int maxRange = (message.Data[i * BYTES_PER_MOTOR + MAX_RANGE_POS] << FIRST_BYTE_SHIFT) + message.Data[i * BYTES_PER_MOTOR + MAX_RANGE_POS + 1];

                minRange -= RANGE_OFFSET;
                maxRange -= RANGE_OFFSET;

                // Steps use the same big-endian decoding but no offset, so they range from 0 to
                // 65535.
                int steps = (message.Data[i * BYTES_PER_MOTOR + STEPS_POS] << FIRST_BYTE_SHIFT) + message.Data[i * BYTES_PER_MOTOR + STEPS_POS + 1];

                int minSpeed = message.Data[i * BYTES_PER_MOTOR + MIN_SPEED_POS];
                int maxSpeed = message.Data[i * BYTES_PER_MOTOR + MAX_SPEED_POS];

                int curSpeed = message.Data[i * BYTES_PER_MOTOR + CUR_SPEED_POS];

                // Rows are added in motor order, so row index i holds motor i.
                FeatureData[FeatureSet.MotorControl.Values].Rows.Add(enable, minRange, maxRange,
                    steps, minSpeed, maxSpeed, curSpeed);
            }
        }

        #endregion
    }
}
