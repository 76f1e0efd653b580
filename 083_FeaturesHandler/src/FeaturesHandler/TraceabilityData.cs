/*
 * Holds traceability state: a list that starts with three default records, plus a session count
 * and an internal time code that both start at zero.
 */
using System.Collections.Generic;

namespace FeaturesHandler
{
    public class TraceabilityData
    {
        public List<TraceabilityRecord> TraceabilityRecords { get; } = new List<TraceabilityRecord>
        {
            new TraceabilityRecord(),
            new TraceabilityRecord(),
            new TraceabilityRecord()
        };

        public int SessionCount { get; set; } = 0;
        public int InternalTimeCode { get; set; } = 0;
    }
}
