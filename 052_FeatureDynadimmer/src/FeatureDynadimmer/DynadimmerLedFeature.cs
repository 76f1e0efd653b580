/*
 * Reads and writes an LED dynadimmer's schedule settings on a network node through memory-bank
 * operations. Scenes are sorted by time and scaled from the 0–99 dim range. They go into the four
 * 6-byte slots of bank 0x5F, and any unused slot is padded with the latest scene. Reading fetches
 * all four slots back and drops neighbouring repeats. Bank 0x60 holds the midnight line and bank
 * 0x61 holds the override and time-based flags. Writes unlock their bank first and lock it
 * afterwards, and reply handlers turn the received bytes into rows of the FeatureData tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using NetworkLayout;
using Utility;

namespace FeatureDynadimmer
{
    internal class DynadimmerLedFeature : DynadimScriptBase
    {
        // The four 6-byte scene slots of bank 0x5F, one after another behind the bank's 3 header bytes.
        private readonly byte[] _sceneAddr = { 0x03, 0x09, 0x0F, 0x15 };

        internal DynadimmerLedFeature(ICommunicationManager commManager)
            : base(commManager)
        {
            // The midnight line table the base's Queue/Add helpers use, as DynadimFeatureHandler adds it.
            var midnightLine = new System.Data.DataTable(FeatureSet.Dynadim.MidnightLine);
            midnightLine.Columns.Add(FeatureParameters.MidnightLine, typeof(int));
            FeatureData.Add(FeatureSet.Dynadim.MidnightLine, midnightLine);
        }

        /// <summary>
        /// Bank 0x5F holds the scenes, 0x60 the midnight line, and 0x61 the override and time-based
        /// flags, as the methods below use them.
        /// </summary>
        public override List<UInt16> UsedMemoryBanks()
        {
            return new List<UInt16>(new UInt16[] { 0x5f, 0x60, 0x61 });
        }
        
        public override void ApplyScenes(List<DynadimScriptScene> scenes, NetworkNode node, int maxNumberOfScenes)
        {
            List<Action> writeActions = new List<Action>();

            int sceneIndex = 0;

            // Sorting by hour, then minute, puts the earliest scene in slot 0 and makes Last() the
            // latest scene for padding.
            List<DynadimScriptScene> orderedEnumerableScenes = scenes.OrderBy((x) => x.Hour).ThenBy((x) => x.Minute).ToList();

            foreach (DynadimScriptScene scene in orderedEnumerableScenes)
            {
                // Validation runs while the actions are being built, so one out-of-range scene
                // throws before anything is queued.
                if(scene.Hour < 0 || scene.Hour > 23)
                {
                    throw new ArgumentException(String.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "Schedule Script Scene Hour", 23));
                }
                
                if(scene.Minute < 0 || scene.Minute > 59)
                {
                    throw new ArgumentException(String.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "Schedule Script Scene Minute", "1-59"));
                }

                if (scene.DimLevel < 0 || scene.DimLevel > 99)
                {
                    throw new ArgumentException(String.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "Schedule Script Scene Dim Level", "1-99"));
                }

                DynadimScriptScene sceneToWrite = scene;

                // Scales the 0–99 input to the stored range: 50 becomes round(50.505) = 51, and 99
                // becomes 100.
                sceneToWrite.DimLevel = (int)(Math.Round(scene.DimLevel / 0.99f));

                // Copies the index so each lambda keeps its own slot number; capturing sceneIndex
                // directly would give every action the final count.
                int sceneIndexTemp = sceneIndex;
                
                writeActions.Add(() => ApplyScene(sceneToWrite, sceneIndexTemp, node, maxNumberOfScenes));

                ++sceneIndex;
            }
            
            // fill the remaining scene slots with the last scene
            while(sceneIndex < 4)
            {
                int indexTemp = sceneIndex;

                // Unused slots repeat the latest scene; HandleSceneStatusMessage drops these
                // repeats on read-back.
                DynadimScriptScene sceneToWrite = orderedEnumerableScenes.Last();
                writeActions.Add(() => ApplyScene(sceneToWrite, indexTemp, node, maxNumberOfScenes));

                ++sceneIndex;
            }

            // All slot writes are queued together under the Scenes feature, so unlock, the four
            // writes and lock run as one sequence.
            QueueActions(writeActions, FeatureSet.DynadimLed.Scenes, ReadWriteStatus.Write, node);
        }

        public override void ApplyScene(DynadimScriptScene scene, int sceneNumber, NetworkNode node, int maxNumberOfScenes)
        {
            // Only hour, minute and dim level are set; bytes 3 to 5 of the slot stay zero.
            byte[] bytesToWrite = new byte[sizeof(byte) * 6];

            bytesToWrite[1] = (Byte)scene.Minute;
            bytesToWrite[0] = (Byte)scene.Hour;
            bytesToWrite[2] = (Byte)scene.DimLevel;

            // unlock id 0x5F before the first scene
            if (sceneNumber == 0)
            {
                UnlockMemoryBank(0x5F, node);
            }

            // Scene numbers above 3 have no slot and write nothing.
            if (sceneNumber <= 3)
            {
                WriteMemoryBank(0x5F, _sceneAddr[sceneNumber], bytesToWrite, node);
            }

            // ApplyScenes pads up to slot 3, so the bank is locked after the fourth write.
            if (sceneNumber == 3)
            {
                LockMemoryBank(0x5f, node);
            }
        }

        internal void QueueOverrideRead(NetworkNode node)
        {
            // Clearing the table first leaves the reply's row as the only override value.
            FeatureData[FeatureSet.DynadimLed.Override].Clear();

            QueueAction(() => ReadTimeBasedOverrideAction(node), FeatureSet.DynadimLed.Override, ReadWriteStatus.Read, node);
        }

        internal void QueueOverrideEnable(bool enabled, NetworkNode node)
        {
            FeatureData[FeatureSet.DynadimLed.Override].Clear();

            QueueAction(() => WriteOverrideTimeEnableRequestAction(enabled, node), FeatureSet.DynadimLed.Override, ReadWriteStatus.Write, node);
        }
        
        private void WriteOverrideTimeEnableRequestAction(bool enabled, NetworkNode node)
        {
            UnlockMemoryBank(0x61, node);

            byte[] bytesToWrite = new byte[1 * sizeof(byte)];
            // The polarity is inverted: enabled is written as 0x00 and disabled as 0x01, which
            // OverrideTimeBasedMessage reads back as enabled when the byte is 0x00.
            bytesToWrite[0] = (Byte)(enabled ? 0x00 : 0x01);

            WriteMemoryBank(0x61, 0x17, bytesToWrite, node);

            LockMemoryBank(0x61, node);
        }

        private void ReadTimeBasedOverrideAction(NetworkNode node)
        {
            ReadMemoryBank(0x61, 0x17, 0x01, OverrideTimeBasedMessage, node);
        }

        private void OverrideTimeBasedMessage(CommunicationMessage message)
        {
            AddOverrideRow(message.Data[0x00] == 0x00);
        }

        private void AddOverrideRow(Boolean enabled)
        {
            FeatureData[FeatureSet.DynadimLed.Override].Rows.Add(new object[] { enabled });
        }

        protected override void SendMinDimLevelRead(NetworkNode node)
        {
            // The minimum dim level is fetched with command 0x62 rather than a bank read, and its
            // first reply byte becomes the row in HandleMessageForNode.
            ReadCommand(0x62, (message) => HandleMessageForNode(message, node), node);
        }

        protected override void SendMidnightLineRead(NetworkNode node)
        {
            // Reads the same two bytes at 0x1A that SendMidnightLine writes.
            ReadMemoryBank(0x60, 0x1A, 0x02, HandleMessage, node);
        }

        protected override void SendTimeBasedRead(NetworkNode node)
        {
            ReadMemoryBank(0x61, 0x30, 0x01, HandleResponseMessage, node);
        }

        protected override void SendScenesUpdate(NetworkNode node, int maxNumberOfScenes)
        {
            int index = 0;

            // Resets the collected list and the reply counter that HandleSceneStatusMessage uses
            // to tell when all four slots are in.
            _scenes = new List<DynadimScriptScene>();

            _numberOfScenesRead = 0;

            while(index < 4)
            {
                // One read per slot; each reply is handled independently, and the fourth one
                // triggers WriteScenes.
                ReadMemoryBank(0x5F, _sceneAddr[index], 0x06, (message) => HandleSceneStatusMessage(message, maxNumberOfScenes), node);

                ++index;
            }
        }

        protected override void SendMidnightLine(int midnightLine, NetworkNode node)
        {
            byte hourMask = 0x1F;

            // The high byte keeps only its low five bits, and the low byte keeps bits 0–7: 0x2A1E
            // is written as 0x0A, 0x1E.
            byte highByte = (byte)((midnightLine >> 8) & hourMask);
            byte lowByte = (byte)midnightLine;

            byte[] bytesToWrite = new byte[2 * sizeof(byte)];
            bytesToWrite[0] = highByte;
            bytesToWrite[1] = lowByte;

            UnlockMemoryBank(0x60, node);

            WriteMemoryBank(0x60, 0x1A, bytesToWrite, node);

            LockMemoryBank(0x60, node);
        }

        protected override void SendTimeBased(Boolean timeBased, NetworkNode node)
        {
            // unlock 0x61
            UnlockMemoryBank(0x61, node);

            byte[] bytesToWrite = new byte[1 * sizeof(byte)];

            // Here 0x01 means time-based, matching HandleResponseMessage's read.
            bytesToWrite[0] = (Byte)(timeBased ? 0x01 : 0x00);

            WriteMemoryBank(0x61, 0x30, bytesToWrite, node);

            LockMemoryBank(0x61, node);
        }

        protected override void HandleMessageForNode(CommunicationMessage message, NetworkNode node)
        {
            AddMinDimLevelRow(message.Data[0x00]);
        }

        protected override void HandleMessage(CommunicationMessage message)
        {
            byte[] bytes = new byte[2 * sizeof(byte)];

            // The bytes are swapped because BitConverter reads little-endian on a little-endian
            // host: Data 0x0A, 0x1E gives 0x0A1E = 2590.
            bytes[0] = message.Data[0x01];
            bytes[1] = message.Data[0x00];

            AddMidnightLineRow(BitConverter.ToInt16(bytes, 0));
        }

        protected override void HandleResponseMessage(CommunicationMessage message)
        {
            AddTimeBasedRow(message.Data[0x00] == 0x01);
        }

        protected override void HandleSceneStatusMessage(CommunicationMessage message, int maxNumberOfScenes)
        {
            int hour;
            // Reverses the write scaling: 100 becomes 99, and 51 becomes round(50.49) = 50.
            int dimLevel = (int)(Math.Round(message.Data[0x02] * 0.99f));
            int minute;

            minute = message.Data[0x01];
            hour = message.Data[0x00];

            if(_numberOfScenesRead == 0)
            {
                // The first reply always starts the list, since there is nothing yet to compare it
                // with.
                _scenes.Add(new DynadimScriptScene(0, dimLevel, hour, minute));
            }
            else
            {
                DynadimScriptScene tempScene = new DynadimScriptScene(0, dimLevel, hour, minute);

                // Skips a scene equal to the one before it, which drops the padding copies made by
                // ApplyScenes. Only neighbouring duplicates are removed.
                if(!_scenes[_scenes.Count - 1].Equals(tempScene))
                {
                    _scenes.Add(tempScene);
                }
            }
            
            ++_numberOfScenesRead;

            // Once four replies are counted, the collected scenes, in reply order, go to
            // WriteScenes.
            if (_numberOfScenesRead == 4)
            {
                WriteScenes(_scenes, true);
            }
        }
    }
}
