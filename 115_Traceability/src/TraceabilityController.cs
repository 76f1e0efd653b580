/*
 * Runs traceability sessions on a device node through a TraceabilityFacade and turns the facade's
 * stored data into form records. StartProgramming stores the session parameters in fields,
 * subscribes to SessionStarted and starts the session. When the session completes, the handler
 * either reports it in Default mode or, if verification was asked for, calls VerifySession with
 * the same stored parameters and reports in Reverse mode. ReadTraceabilityLog uses the same
 * subscribe, call, unsubscribe pattern for log reads. FormData reads from whichever facade the
 * last entry call created.
 */
using System;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeaturesHandler;
using NetworkLayout;
using Traceability;
using Utility;

internal class TraceabilityController : TraceabilityHandlerBase {
    /// <summary>
    /// Compared with == against the prefix Converter extracts, so only this exact string gives an
    /// ExpertOrderInformation.
    /// </summary>
    private const string EXPERT_PREFIX = "e";

    /// <summary>
    /// Recreated by both entry calls, so each handler detaches from the instance it was attached
    /// to.
    /// </summary>
    private TraceabilityFacade _facade;
    private long _userId;
    private int _programmerType;
    private int _interfaceType;
    private SimpleVersion _programmerVersion;
    /// <summary>
    /// Captured once so StartSession and a later VerifySession send an identical timestamp.
    /// </summary>
    private int _timeStamp;
    private NetworkNode _node;
    /// <summary>
    /// Used only by VerifySession; true for every programmer type except TornadoArm.
    /// </summary>
    private bool _reversedSearch;
    private bool _verifySessionData;

    internal override TraceabilityFormData FormData
    {
        get
        {
            return GetFormData(_facade.TraceabilityData);
        }
    }

    internal override void StartProgramming(ICommunicationManager commManager, NetworkNode node, TraceabilityProgrammerType programmerType,
        TraceabilityInterfaceType interfaceType, SimpleVersion programmerVersion, string orderString, bool verifySessionData)
    {
        _verifySessionData = verifySessionData;

        _facade = new TraceabilityFacade(commManager);
        _programmerType = (int) programmerType;
        _interfaceType = (int) interfaceType;
        _userId = GetOrderId(orderString);
        _programmerVersion = programmerVersion;
        _timeStamp = (int) Converter.ConvertToUnixTimestamp(DateTime.Now);
        _node = node;
        _reversedSearch = IsNonArmProgrammer(programmerType);

        // The handler is attached before StartSession so a completion raised during that call
        // still reaches it.
        _facade.SessionStarted += OnSessionStarted;
        _facade.StartSession(_programmerType, _interfaceType, _userId, _programmerVersion, _timeStamp, node);
    }

    internal override void ReadTraceabilityLog(ICommunicationManager commManager, NetworkNode node)
    {
        _facade = new TraceabilityFacade(commManager);

        _facade.TraceabilityLogRead += OnTraceabilityLogRead;
        _facade.ReadTraceabilityLog(node);
    }

    private void OnSessionStarted(object sender, TraceabilityEventArgs traceabilityEventArgs)
    {
        // Detaching first makes the handler fire once per StartProgramming call.
        _facade.SessionStarted -= OnSessionStarted;

        // With verification on, the start event's Success is never reported; only the verification
        // result reaches NotifySessionStarted.
        if (_verifySessionData)
        {
            VerifySessionData();
            return;
        }

        NotifySessionStarted(TraceabilitySessionMode.Default, traceabilityEventArgs.Success);
    }

    private void OnTraceabilityLogRead(object sender, TraceabilityEventArgs traceabilityEventArgs)
    {
        _facade.TraceabilityLogRead -= OnTraceabilityLogRead;

        NotifyDataRead(traceabilityEventArgs);
    }

    private void VerifySessionData()
    {
        _facade.SessionDataVerified += OnSessionDataVerified;
        _facade.VerifySession(_programmerType, _interfaceType, _userId, _programmerVersion, _timeStamp, _node, _reversedSearch);
    }

    private void OnSessionDataVerified(object sender, TraceabilityEventArgs traceabilityEventArgs)
    {
        _facade.SessionDataVerified -= OnSessionDataVerified;

        NotifySessionStarted(TraceabilitySessionMode.Reverse, traceabilityEventArgs.Success);
    }

    /// <summary>
    /// The tests run in order: a zero session timestamp makes a record empty whatever its
    /// programmer id, then a zero programmer id makes it unknown, and anything else is known.
    /// </summary>
    private TraceabilityFormData GetFormData(TraceabilityData data)
    {
        var formData = new TraceabilityFormData();

        formData.SessionCount = data.SessionCount;
        
        formData.LastUnknownConfigurationTimeStamp = data.InternalTimeCode;

        foreach (var record in data.TraceabilityRecords)
        {
            TraceabilityFormRecord formRecord;

            if (record.SessionTimeStamp == 0)
            {
                formRecord = new TraceabilityEmptyRecord();
            }
            else if (record.ProgrammerId == 0)
            {
                var unknownFormRecord = new TraceabilityUnknownRecord();
                // Unknown records keep the raw stored timestamp, unlike known ones, which convert
                // it with GetSessionDateTime.
                unknownFormRecord.UnknownConfigurationTimeStamp = record.SessionTimeStamp;
                unknownFormRecord.ProgrammerType = GetProgrammerType(record.ProgrammerId);
                unknownFormRecord.InterfaceType = GetInterfaceType(record.InterfaceId);

                formRecord = unknownFormRecord;
            }
            else
            {
                var knownFormRecord = new TraceabilityKnownRecord();
                knownFormRecord.ProgrammerType = GetProgrammerType(record.ProgrammerId);

                // UserId holds either an alphabetic order, split into number and prefix, or a
                // numeric order, split into order id, package number and a check-digit validity
                // flag.
                if (Converter.IsAlphabeticOrderNumber(record.UserId))
                {
                    string alphabeticPrefix; 
                    var orderId = Converter.GetOrderId(record.UserId, out alphabeticPrefix);

                    knownFormRecord.OrderInformation = GetOrderInformation(orderId, alphabeticPrefix);
                }
                else
                {
                    long orderId;
                    int packageNumber;
                    bool validDigit;

                    Converter.GetOrderAndPackageInformation(record.UserId, out orderId, out packageNumber, out validDigit);

                    knownFormRecord.OrderInformation = new RegularOrderInformation(orderId, packageNumber, validDigit);
                }

                knownFormRecord.InterfaceType = GetInterfaceType(record.InterfaceId);
                knownFormRecord.SessionTimeStamp = Converter.GetSessionDateTime(record.SessionTimeStamp);
                knownFormRecord.ProgrammerVersionNumber = new SimpleVersion(record.ProgrammerVersionMajor, record.ProgrammerVersionMinor,
                                                                            record.ProgrammerVersionMicro, record.ProgrammerVersionUpdate);

                formRecord = knownFormRecord;
            }

            formData.TraceabilityRecords.Add(formRecord);
        }

        // Only trailing empty records are dropped: [known, empty, unknown, empty, empty] becomes
        // [known, empty, unknown], and the interior empty slot stays.
        while (formData.TraceabilityRecords.Any() && formData.TraceabilityRecords.Last() is TraceabilityEmptyRecord)
        {
            formData.TraceabilityRecords.Remove(formData.TraceabilityRecords.Last());
        }

        return formData;
    }

    private AlphabeticOrderInformation GetOrderInformation(long orderId, string alphabeticPrefix)
    {
        if (alphabeticPrefix == EXPERT_PREFIX)
        {
            return new ExpertOrderInformation(orderId, alphabeticPrefix);
        }

        return new AlphabeticOrderInformation(orderId, alphabeticPrefix);
    }

    private TraceabilityProgrammerType GetProgrammerType(int programmerId)
    {
        // Ids outside the numeric span from Unknown to Tornado fall back to Unknown instead of
        // being cast to an undefined enum value.
        if (programmerId >= (int) TraceabilityProgrammerType.Unknown && programmerId <= (int) TraceabilityProgrammerType.Tornado)
        {
            return (TraceabilityProgrammerType) programmerId;
        }

        return TraceabilityProgrammerType.Unknown;
    }

    private TraceabilityInterfaceType GetInterfaceType(int interfaceId)
    {
        // Ids outside the span from Local to RemoteController fall back to Local.
        if (interfaceId >= (int) TraceabilityInterfaceType.Local && interfaceId <= (int) TraceabilityInterfaceType.RemoteController)
        {
            return (TraceabilityInterfaceType) interfaceId;
        }

        return TraceabilityInterfaceType.Local;
    }

    /// <summary>
    /// Builds the long sent to the device as the user id. When Converter accepts the string and
    /// yields a prefix, the order id is combined with that prefix; otherwise the string is split
    /// into order and package numbers and those are combined.
    /// </summary>
    private long GetOrderId(string orderString)
    {
        var validOrder = Converter.IsValidDigitsOrderNumber(orderString, out var alphabeticPrefix);
        if (validOrder)
        {
            var orderId = Converter.GetOrderId(orderString);

            return Converter.GetTraceabilityOrderNumber(orderId, alphabeticPrefix);
        }

        Converter.GetOrderAndPackageInformation(orderString, out var orderId2, out var packageNumber);

        return Converter.GetTraceabilityOrderNumber(orderId2, packageNumber);
    }

    private bool IsNonArmProgrammer(TraceabilityProgrammerType programmerType)
    {
        // Its result feeds _reversedSearch, so only TornadoArm disables reversed search during
        // verification.
        return programmerType != TraceabilityProgrammerType.TornadoArm;
    }
}
