/*
 * Queues a single read of one diagnostics memory bank for a node and decodes the reply into
 * motor-controller counters. UsedMemoryBanks and ReadSpecificDiagnostics must name the same bank.
 * The queued read hands its reply message to HandleMotorControllerDiagnostics. That handler builds
 * seven unsigned counters from fixed byte positions in the message. It then appends them to the
 * base class's time and single-value lists. Indices and shift amounts all come from RegisterMap.rm
 * rather than literals.
 */
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using Utility;

namespace FeatureDiagnostics
{
    public class DiagnosticsMotorControllerScriptV1 : DiagnosticsScript
    {
        private const ushort DIAGNOSTICS_MB = 0xC705;
        private const byte START_BYTE_ADDR = 0x04;
       
        public DiagnosticsMotorControllerScriptV1(ICommunicationManager commManager) : base(commManager) { }
        /// <summary>
        /// Only one bank is reported, and it must stay identical to the bank passed to
        /// ReadMemoryBank below.
        /// </summary>
        public override List<ushort> UsedMemoryBanks()
        {
            var memoryBanks = new List<ushort> {(ushort)RegisterMap.rm(96)}; //Diagnostics page
            
            return memoryBanks;
        }

        protected override void ReadSpecificDiagnostics(NetworkNode node)
        {
            // The read is queued rather than run immediately. When it runs, the lambda reads the
            // bank and passes the reply to HandleMotorControllerDiagnostics. The feature values
            // and read-write status travel alongside for QueueAction to use.
            QueueAction(() => ReadMemoryBank((ushort)RegisterMap.rm(96), (byte)RegisterMap.rm(58), (byte)RegisterMap.rm(75), HandleMotorControllerDiagnostics, node),
                FeatureSet.DiagnosticsMotorController.Values, (ReadWriteStatus)RegisterMap.rm(52), node);
        }

        /// <summary>
        /// This runs as the ReadMemoryBank callback, so it only sees the reply message and writes
        /// straight into the inherited value lists.
        /// </summary>
        protected void HandleMotorControllerDiagnostics(CommunicationMessage message)
        {
            // Each counter joins four Data bytes: three are shifted left by RegisterMap-supplied
            // amounts and the fourth is OR-ed in unshifted. The byte indices jump around and are
            // not in ascending order, so each line's index set must be kept exactly as written.
            var lampMinutesOnTimeOld = ((uint) message.Data[RegisterMap.rm(0)] << RegisterMap.rm(55)) | ((uint)message.Data[RegisterMap.rm(3)] << RegisterMap.rm(56)) | ((uint)message.Data[RegisterMap.rm(52)] << RegisterMap.rm(57)) | message.Data[RegisterMap.rm(53)];
            var panMotorlMinutesOnTime = (((uint) message.Data[RegisterMap.rm(56)] << RegisterMap.rm(55)) | ((uint) message.Data[RegisterMap.rm(69)] << RegisterMap.rm(56)) | ((uint) message.Data[RegisterMap.rm(71)] << RegisterMap.rm(57)) | message.Data[RegisterMap.rm(97)]);
            var tiltMotorMinutesOnTime = (((uint) message.Data[RegisterMap.rm(57)] << RegisterMap.rm(55)) | ((uint) message.Data[RegisterMap.rm(62)] << RegisterMap.rm(56)) | ((uint) message.Data[RegisterMap.rm(63)] << RegisterMap.rm(57)) | message.Data[RegisterMap.rm(64)]);
            var panMotorNumberOfMoves = (((uint) message.Data[RegisterMap.rm(65)] << RegisterMap.rm(55)) | ((uint) message.Data[RegisterMap.rm(66)] << RegisterMap.rm(56)) | ((uint) message.Data[RegisterMap.rm(67)] << RegisterMap.rm(57)) | message.Data[RegisterMap.rm(68)]);
            var zoomMotorNumberOfMoves = (((uint) message.Data[RegisterMap.rm(76)] << RegisterMap.rm(55)) | ((uint) message.Data[RegisterMap.rm(98)] << RegisterMap.rm(56)) | ((uint) message.Data[RegisterMap.rm(77)] << RegisterMap.rm(57)) | message.Data[RegisterMap.rm(1)]);
            var tiltMotorNumberOfMoves = (((uint) message.Data[RegisterMap.rm(58)] << RegisterMap.rm(55)) | ((uint) message.Data[RegisterMap.rm(59)] << RegisterMap.rm(56)) | ((uint) message.Data[RegisterMap.rm(60)] << RegisterMap.rm(57)) | message.Data[RegisterMap.rm(61)]);
            var zoomMotorMinutesOnTime = (((uint) message.Data[RegisterMap.rm(55)] << RegisterMap.rm(55)) | ((uint) message.Data[RegisterMap.rm(99)] << RegisterMap.rm(56)) | ((uint) message.Data[RegisterMap.rm(74)] << RegisterMap.rm(57)) | message.Data[RegisterMap.rm(100)]);

            // Each call appends and nothing here clears the lists first. The order of these Add
            // calls fixes the order of entries within TimeDiagnosticsValues and within
            // SingleDiagnosticsValues. Time counters go to the time list with a unit, and move
            // counts go to the single-value list without one.
            TimeDiagnosticsValues.Add(new TimeDiagnosticsValue { DisplayName = DiagnosticsTextResource.LampOnTime, DisplayUnit = DiagnosticsTextResource.Unit.Seconds, DriverValue = lampMinutesOnTimeOld });
            SingleDiagnosticsValues.Add(new SingleDiagnosticsValue { DisplayName = DiagnosticsTextResource.TiltMotorMoveCount, DriverValue = tiltMotorNumberOfMoves });
            TimeDiagnosticsValues.Add(new TimeDiagnosticsValue { DisplayName = DiagnosticsTextResource.TiltMotorOnTime, DisplayUnit = DiagnosticsTextResource.Unit.Seconds, DriverValue = tiltMotorMinutesOnTime });
            SingleDiagnosticsValues.Add(new SingleDiagnosticsValue { DisplayName = DiagnosticsTextResource.PanMotorMoveCount, DriverValue = panMotorNumberOfMoves });
            TimeDiagnosticsValues.Add(new TimeDiagnosticsValue { DisplayName = DiagnosticsTextResource.PanMotorOnTime, DisplayUnit = DiagnosticsTextResource.Unit.Seconds, DriverValue = panMotorlMinutesOnTime });
            SingleDiagnosticsValues.Add(new SingleDiagnosticsValue { DisplayName = DiagnosticsTextResource.ZoomMotorMoveCount, DriverValue = zoomMotorNumberOfMoves });
            TimeDiagnosticsValues.Add(new TimeDiagnosticsValue { DisplayName = DiagnosticsTextResource.ZoomMotorOnTime, DisplayUnit = DiagnosticsTextResource.Unit.Seconds, DriverValue = zoomMotorMinutesOnTime });
        }
    }
}
