/*
 * Decodes emergency diagnostics: 18 bytes read from byte 4 of memory bank 0xBE04 become five
 * entries in SingleDiagnosticsValues. ReadSpecificDiagnostics queues the read with
 * HandleEmergencyDiagnostics as the reply handler, which splits the reply into four big-endian
 * 32-bit second counters and a 16-bit discharge cycle count. Counters with all bits set become
 * null, and the others become whole hours or minutes. The time since the last duration test is the
 * exception: it is shown in a unit that ChooseTimeUnit picks first.
 */
namespace FeatureDiagnostics
{
    using System;
    using System.Collections.Generic;
    using CommLayerInterface;
    using CommLayer;
    using NetworkLayout;
    using Utility;

    /// <summary>
    /// A device script for reading diagnostics emergency data.
    /// </summary>
    public class DiagnosticsEmergencyScriptV1 : DiagnosticsScript
    {
        /// <summary>
        /// Read only memory bank containing diagnostics data.
        /// </summary>
        private const ushort DIAGNOSTICS_MB = 0xBE04;

        /// <summary>
        /// The data start byte address in the data memory bank.
        /// </summary>
        private const byte START_BYTE_ADDR = 0x04;

        /// <summary>
        /// The the length of data in bytes.
        /// </summary>
        private const byte READ_LENGTH = 0x12;

        /// <summary>
        /// Amount of hours per one day.
        /// </summary>
        private const int HOURS_PER_DAY = 24;

        /// <summary>
        /// Amount of minutes per one day.
        /// </summary>
        private const int MINUTES_PER_HOUR = 60;

        public DiagnosticsEmergencyScriptV1(ICommunicationManager commManager)
            : base(commManager)
        {
        }

        /// <summary>
        /// Only the diagnostics bank is listed, since it is the one bank this script reads.
        /// </summary>
        public override List<ushort> UsedMemoryBanks()
        {
            return new List<ushort>()
            {
                DIAGNOSTICS_MB
            };
        }

        protected override void ReadSpecificDiagnostics(NetworkNode node)
        {
            // The read covers READ_LENGTH bytes from START_BYTE_ADDR and is handed to QueueAction
            // as a lambda, tagged with the DiagnosticsEmergency feature values, read status and
            // the node.
            base.QueueAction(
               () => this.ReadMemoryBank(DIAGNOSTICS_MB, START_BYTE_ADDR, READ_LENGTH, this.HandleEmergencyDiagnostics, node),
               FeatureSet.DiagnosticsEmergency.Values,
               ReadWriteStatus.Read,
               node);
        }

        /// <summary>
        /// Handles the reply message of the read operation.
        /// </summary>
        /// <param name="message">Communication message.</param>
        protected void HandleEmergencyDiagnostics(CommunicationMessage message)
        {
            // Bytes 0 to 3 form the value most significant byte first; for example 00 00 0E 10
            // gives 3600 seconds, shown as 1 hour.
            var lampEmergencySecs = (uint)(message.Data[0] << 24 | message.Data[0x01] << 0x10 | message.Data[0x02] << 0x08 | message.Data[0x03]);
            this.SingleDiagnosticsValues.Add(new SingleDiagnosticsValue
            {
                DisplayName = DiagnosticsTextResource.LampEmergencyTime,
                DisplayUnit = DiagnosticsTextResource.Unit.Hours,
                DriverValue = ModifiedTimeValue(lampEmergencySecs)
            });

            var lampTotalOperationSecs = (uint)(message.Data[0x04] << 24 | message.Data[0x05] << 0x10 | message.Data[0x06] << 0x08 | message.Data[0x07]);
            this.SingleDiagnosticsValues.Add(new SingleDiagnosticsValue
            {
                DisplayName = DiagnosticsTextResource.LampTotalOperationTime,
                DisplayUnit = DiagnosticsTextResource.Unit.Hours,
                DriverValue = ModifiedTimeValue(lampTotalOperationSecs)
            });

            var lastDurationTestSecs = (uint)(message.Data[0x08] << 24 | message.Data[0x09] << 0x10 | message.Data[0x0A] << 0x08 | message.Data[0x0B]);
            this.SingleDiagnosticsValues.Add(new SingleDiagnosticsValue
            {
                DisplayName = DiagnosticsTextResource.LastDurationTestTime,
                DisplayUnit = DiagnosticsTextResource.Unit.Minutes,
                DriverValue = ModifiedMinuteValue(lastDurationTestSecs)
            });

            // Bytes 12 to 15 use the same big-endian layout, each byte widened to uint before
            // shifting.
            var timeSinceLastDurationTest = (uint)message.Data[0x0C] << 24 | (uint)message.Data[0x0D] << 0x10 | (uint)message.Data[0x0E] << 0x08 | message.Data[0x0F];

            var timeSinceLastDurationTestUnit = ChooseTimeUnit(timeSinceLastDurationTest);
            this.SingleDiagnosticsValues.Add(new SingleDiagnosticsValue
            {
                DisplayName = DiagnosticsTextResource.TimeSinceLastDurationTest,
                DisplayUnit = timeSinceLastDurationTestUnit,
                DriverValue = ModifiedTimeValue(timeSinceLastDurationTest, timeSinceLastDurationTestUnit)
            });

            // Bytes 16 and 17 give the cycle count, high byte first; a count equal to
            // RegisterMap.rm(70) is stored as null instead of a number.
            var totalDischargeCycles = (ushort)((message.Data[0x10] << 8) | message.Data[0x11]);
            this.SingleDiagnosticsValues.Add(new SingleDiagnosticsValue
            {
                DisplayName = DiagnosticsTextResource.TotalNumberOfDischargeCycles,
                DriverValue = totalDischargeCycles == RegisterMap.rm(70) ? null : totalDischargeCycles
            });
        }

        private static uint? ModifiedTimeValue(uint seconds)
        {
            // The invalid value (all bits set) is changed to null.
            // Other numbers are changed to hours.
            if (seconds != uint.MaxValue)
            {
                var timeSpan = TimeSpan.FromSeconds(seconds);
                // Days are folded into hours and leftover minutes and seconds are dropped: 90000
                // seconds is 1 day 1 hour, giving 25.
                return Convert.ToUInt32(timeSpan.Hours + (timeSpan.Days * HOURS_PER_DAY));
            }

            return null;
        }

        private static uint? ModifiedMinuteValue(uint seconds)
        {
            if (seconds != uint.MaxValue)
            {
                var timeSpan = TimeSpan.FromSeconds(seconds);
                // All whole minutes are counted across days and hours, seconds dropped: 3725
                // seconds is 1 hour 2 minutes, giving 62.
                return Convert.ToUInt32(timeSpan.Minutes + (timeSpan.Hours * MINUTES_PER_HOUR) + (timeSpan.Days * HOURS_PER_DAY * MINUTES_PER_HOUR));
            }

            return null;
        }

        private static string ChooseTimeUnit(uint seconds)
        {
            // The all-bits-set value is not filtered here and selects days, but ModifiedTimeValue
            // then turns it into null. Under one hour, for example 1800 seconds, the unit is
            // minutes.
            var timeSpan = TimeSpan.FromSeconds(seconds);

            if (timeSpan.Days > 0)
            {
                return DiagnosticsTextResource.Unit.Days;
            }
            else if (timeSpan.Hours > 0)
            {
                return DiagnosticsTextResource.Unit.Hours;
            }

            return DiagnosticsTextResource.Unit.Minutes;
        }

        private static uint? ModifiedTimeValue(uint seconds, string unit)
        {
            if (seconds != uint.MaxValue)
            {
                var timeSpan = TimeSpan.FromSeconds(seconds);
                // Only the component matching the unit is returned, not the total: 7500 seconds is
                // 2 hours 5 minutes and with the hours unit gives 2.
                if (unit.Equals(DiagnosticsTextResource.Unit.Days))
                {
                    return Convert.ToUInt32(timeSpan.Days);
                }
                else if (unit.Equals(DiagnosticsTextResource.Unit.Hours))
                {
                    return Convert.ToUInt32(timeSpan.Hours);
                }

                // When the unit came from ChooseTimeUnit, this branch is only reached for spans
                // under an hour, so the minute component is the whole time in minutes.
                return Convert.ToUInt32(timeSpan.Minutes);
            }

            return null;
        }
    }
}
