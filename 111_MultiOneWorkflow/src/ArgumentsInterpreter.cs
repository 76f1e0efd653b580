namespace MultiOneWorkflow
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using CommandLineArguments;
    using CommLayerInterface;
    using Logging;
    using WorkflowActivities.Storage;
    using static MultiOneWorkflow.Program;

    #endregion

    /// <summary>
    ///     Parses and keeps track of flags set by command-line arguments.
    /// </summary>
    internal class ArgumentsInterpreter
    {
        #region Constants

        /// <summary>
        ///     Keyword/Value for all.
        /// </summary>
        internal const string PARAMETER_ALL = "all";

        #endregion

        #region Private Constants

        #region Parameter Values

        /// <summary>
        ///     Keyword/Value for info verbosity level.
        /// </summary>
        private const string VERBOSITY_INFO = "info";

        /// <summary>
        ///     Keyword/Value for warning verbosity level.
        /// </summary>
        private const string VERBOSITY_WARNING = "warning";

        /// <summary>
        ///     Keyword/Value for error verbosity level.
        /// </summary>
        private const string VERBOSITY_ERROR = "error";

        /// <summary>
        ///     Keyword/Value for fatal verbosity level.
        /// </summary>
        private const string VERBOSITY_FATAL = "fatal";

        #endregion

        #region Flags

        /// <summary>
        ///     The feature file flag.
        /// </summary>
        private const string FLAG_FEATURE_FILE = "/f";

        /// <summary>
        ///     Dali or Nfc flag.
        /// </summary>
        private const string FLAG_PROTOCOL = "/p";

        /// <summary>
        ///     Interface flag.
        /// </summary>
        private const string FLAG_INTERFACE = "/i";

        /// <summary>
        ///     The verbosity flag.
        /// </summary>
        private const string FLAG_VERBOSITY = "/v";

        /// <summary>
        ///     The workflow file flag.
        /// </summary>
        private const string FLAG_WORKFLOW_FILE = "/w";

        /// <summary>
        ///     The continue on warnings flag.
        /// </summary>
        private const string FLAG_CONTINUE_ON_WARNINGS = "/c";

        /// <summary>
        ///     The scheduler flag.
        /// </summary>
        private const string FLAG_SCHEDULER = "/s";

        /// <summary>
        ///     The supported devices file flag.
        /// </summary>
        private const string FLAG_SUPPORTED_DEVICES_FILE = "/d";

        /// <summary>
        ///     The generate and save label flag.
        /// </summary>
        private const string FLAG_GENERATE_AND_EXPORT_LABEL_DATA = "/l";

        /// <summary>
        ///     The generate and save label flag including unique device id.
        /// </summary>
        private const string FLAG_INCLUDE_UNIQUE_ID_OF_DEVICE_IN_LABEL_DATA = "/lu";

        /// <summary>
        ///     The get available communication interface ports flag.
        /// </summary>
        private const string FLAG_GET_AVAILABLE_COMMUNICATION_INTERFACES = "/il";

        /// <summary>
        ///     The communication interface port flag.
        /// </summary>
        private const string FLAG_COMMUNICATION_INTERFACE = "/id";

        /// <summary>
        ///     The communication address flag.
        /// </summary>
        private const string FLAG_COMMUNICATION_ADDRESS = "/addr";

        /// <summary>
        ///     The datalogging file location flag.
        /// </summary>
        private const string FLAG_DATALOGGING_FILE_LOCATION = "/dll";

        /// <summary>
        ///     The datalogging file generation frequency flag.
        /// </summary>
        private const string FLAG_DATALOGGING_GENERATION_FREQUENCY = "/dlf";

        /// <summary>
        ///     The datalogging read device properties flag.
        /// </summary>
        private const string FLAG_DATALOGGING_READ_DEVICE_PROPERTIES = "/dldp";

        /// <summary>
        ///     Dali protocol string value.
        /// </summary>
        private const string PROTOCOL_DALI = "d";

        /// <summary>
        ///     Nfc protocol string value.
        /// </summary>
        private const string PROTOCOL_NFC = "s";

        /// <summary>
        ///     Datalogging generation frequency device value for file generation.
        /// </summary>
        private const string DATALOGGING_GENERATION_FREQUENCY_DEVICE = "device";

        /// <summary>
        ///     Datalogging generation frequency day value for file generation.
        /// </summary>
        private const string DATALOGGING_GENERATION_FREQUENCY_DAY = "day";

        /// <summary>
        ///     Datalogging generation frequency week value for file generation.
        /// </summary>
        private const string DATALOGGING_GENERATION_FREQUENCY_WEEK = "week";

        /// <summary>
        ///     Datalogging generation frequency month value for file generation.
        /// </summary>
        private const string DATALOGGING_GENERATION_FREQUENCY_MONTH = "month";

        /// <summary>
        ///     Availability device order.
        /// </summary>
        private const string FLAG_SELECTED_DEVICE_INFO = "/identifyonly";

        /// <summary>
        ///     The create CTC serialized viewmodels file flag.
        /// </summary>
        private const string FLAG_CTC_SERIALIZE_VIEWMODELS = "/ctc";

        /// <summary>
        ///     The flag for printing the scheduler output to console.
        /// </summary>
        private const string PRINT_SCHEDULER_OUTPUT_TO_CONSOLE = "/so";

        #endregion

        #endregion

        #region Internal Properties

        /// <summary>
        ///     Gets a value indicating whether the command '-v' has been used to provide a verbosity level.
        /// </summary>
        /// <value>
        ///     <c>true</c> if verbosity was provided; otherwise, <c>false</c>.
        /// </value>
        internal bool VerbosityProvided { get; private set; }

        /// <summary>
        ///     Gets the verbosity.
        /// </summary>
        /// <value>
        ///     The verbosity.
        /// </value>
        internal Verbosity Verbosity { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether a feature file path has been provided.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [feature file provided]; otherwise, <c>false</c>.
        /// </value>
        internal bool FeatureFileProvided { get; private set; }

        /// <summary>
        ///     Gets the feature file.
        /// </summary>
        /// <value>
        ///     The feature file.
        /// </value>
        internal string FeatureFile { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether supported device file has been provided.
        /// </summary>
        /// <value>
        ///     <c>true</c> if supported device file provided; otherwise, <c>false</c>.
        /// </value>
        internal bool SupportedDevicesFileProvided { get; private set; }

        /// <summary>
        ///     Gets the supported devices file path.
        /// </summary>
        /// <value>
        ///     The supported devices file path.
        /// </value>
        internal string SupportedDevicesFile { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether workflow file path has been provided.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [workflow file provided]; otherwise, <c>false</c>.
        /// </value>
        internal bool WorkflowFileProvided { get; private set; }

        /// <summary>
        ///     Gets the workflow file.
        /// </summary>
        /// <value>
        ///     The workflow file.
        /// </value>
        internal string WorkflowFile { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether protocol has been provided as a command line argument.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [protocol provided]; otherwise, <c>false</c>.
        /// </value>
        internal bool ProtocolProvided { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether both the protocol has been provided and if the protocol has be validated as a
        ///     support function in multi-one.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [correct protocol provided]; otherwise, <c>false</c>.
        /// </value>
        internal bool CorrectProtocolProvided { get; private set; }

        /// <summary>
        ///     Gets the protocol. Requires specification of protocol as either dali(d) and nfc(s).
        /// </summary>
        /// <value>
        ///     The protocol selected.
        /// </value>
        internal CommType ProtocolSelected { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether schedule file has been provided.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [schedule file provided]; otherwise, <c>false</c>.
        /// </value>
        internal bool ScheduleFileProvided { get; private set; }

        /// <summary>
        ///     Gets the schedule file.
        /// </summary>
        /// <value>
        ///     The schedule file.
        /// </value>
        internal string ScheduleFile { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether the generate and save label flag is provided with a valid label save location.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [generate or save label provided]; otherwise, <c>false</c>.
        /// </value>
        internal bool LabelDataLocationProvided { get; private set; }

        /// <summary>
        ///     Gets the label data location.
        /// </summary>
        /// <value>
        ///     The label data location.
        /// </value>
        internal string LabelDataLocation { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether get available communication interfaces has been provided as a command line
        ///     argument.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [get available communication interface ports]; otherwise, <c>false</c>.
        /// </value>
        internal bool GetAvailableCommunicationInterfacePortsProtocolProvided { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether both the get available communication interface ports has been provided and if the
        ///     protocol has be validated as a support function in multi-one.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [correct get communication interface ports protocol provided]; otherwise, <c>false</c>.
        /// </value>
        internal bool CorrectGetAvailableCommunicationInterfacesPortsProtocolProvided { get; private set; }

        /// <summary>
        ///     Gets the get available communication interfaces protocol and requires specification of protocol as either dali(d)
        ///     and nfc(s).
        /// </summary>
        /// <value>
        ///     The get available communication protocol selected.
        /// </value>
        internal CommType GetAvailableCommunicationInterfacePortsProtocolSelected { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether communication interface port has been provided as a command line argument.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [communication interface port provided]; otherwise, <c>false</c>.
        /// </value>
        internal bool CommunicationInterfacePortProvided { get; private set; }

        /// <summary>
        ///     Gets the communication interface port.
        /// </summary>
        /// <value>
        ///     The communication interface port.
        /// </value>
        internal string CommunicationInterfacePort { get; private set; }

        /// <summary>
        ///     Gets the output file location for the serialized Viewmodels to be used by the CTC framework.
        /// </summary>
        /// <value>
        ///     The city touch client serialized viewmodels location.
        /// </value>
        internal string CityTouchClientSerializedViewmodelsLocation { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether the output file location for the serialized Viewmodels has been provided.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [city touch client serialized viewmodels file location provided]; otherwise, <c>false</c>.
        /// </value>
        internal bool CityTouchClientSerializedViewmodelsFileLocationProvided { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether the communication address has been provided.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [communication address provided]; otherwise, <c>false</c>.
        /// </value>
        internal bool CommunicationAddressProvided { get; private set; }

        /// <summary>
        ///     Gets the communication address.
        /// </summary>
        /// <value>
        ///     The communication address.
        /// </value>
        internal byte? CommunicationAddress { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether to include unique id of device in label data.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [include unique identifier of device in label data]; otherwise, <c>false</c>.
        /// </value>
        internal bool IncludeUniqueIdOfDeviceInLabelData { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether to continue on recoverable errors.
        /// </summary>
        /// <value>
        ///     <c>true</c> if continue on recoverable errors; otherwise, <c>false</c>.
        /// </value>
        internal bool ContinueOnRecoverableErrors { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether the datalogging file location is provided.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [datalogging file location provided]; otherwise, <c>false</c>.
        /// </value>
        internal bool DataLoggingFileLocationProvided { get; private set; }

        /// <summary>
        ///     Gets the datalogging file location.
        /// </summary>
        /// <value>
        ///     The datalogging file location.
        /// </value>
        internal string DataLoggingFileLocation { get; private set; }

        /// <summary>
        ///     Gets the datalogging file generation frequency.
        /// </summary>
        /// <value>
        ///     The datalogging file generation frequency.
        /// </value>
        internal DataLoggingFileGenerationFrequency DataLoggingFileGenerationFrequency { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether device properties of the connected interface port should be stored in the datalogging file.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [datalogging read device properties]; otherwise, <c>false</c>.
        /// </value>
        internal bool DataLoggingReadDeviceProperties { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether schedule output to console has been provided as a command line argument.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [schedule out]; otherwise, <c>false</c>.
        /// </value>
        internal bool ScheduleOut { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether the flag to get available device identify has been activated.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [get available device identify]; otherwise, <c>false</c>.
        /// </value>
        internal bool GetAvailableDeviceIdentify { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether the flag to get identify only device has been activated.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [get identify only device]; otherwise, <c>false</c>.
        /// </value>
        internal bool GetIdentifyOnlyDevice { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether no combinations of command-line arguments is listed as not recommended.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [valid argument combinations]; otherwise, <c>false</c>.
        /// </value>
        internal bool ValidArgumentCombinations { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether a flag has been mentioned multiple times.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [duplicate arguments]; otherwise, <c>false</c>.
        /// </value>
        internal bool DuplicateArguments { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether an unknow flag has been provided.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [invalid argument]; otherwise, <c>false</c>.
        /// </value>
        internal bool InvalidArgument { get; private set; }

        #endregion

        #region Internal Methods

        /// <summary>
        ///     Interprets the arguments and fills object properties accordingly.
        /// </summary>
        /// <param name="args">The arguments.</param>
        /// <param name="logger">The logger.</param>
        /// <returns>
        ///     <c>false</c> if uneven number of arguments are given; otherwise, <c>true</c> if the arguments are even.
        /// </returns>
        /// <exception cref="ArgumentNullException">The arguments are null.</exception>
        internal bool InterpretArguments(string[] args, ILogging logger)
        {
            // Every flag is reset first, so a second call on the same instance starts clean.
            // GetIdentifyOnlyDevice and CorrectProtocolProvided are not in this list and keep
            // their values from an earlier call.
            VerbosityProvided = false;
            FeatureFileProvided = false;
            WorkflowFileProvided = false;
            ScheduleFileProvided = false;
            ProtocolProvided = false;
            ProtocolSelected = CommType.Dali;
            SupportedDevicesFileProvided = false;
            LabelDataLocationProvided = false;
            CityTouchClientSerializedViewmodelsFileLocationProvided = false;
            GetAvailableCommunicationInterfacePortsProtocolProvided = false;
            GetAvailableCommunicationInterfacePortsProtocolSelected = CommType.Dali;
            CommunicationInterfacePortProvided = false;
            ContinueOnRecoverableErrors = false;
            CommunicationAddressProvided = false;
            DataLoggingFileLocationProvided = false;
            DataLoggingFileGenerationFrequency = DataLoggingFileGenerationFrequency.Device;
            DataLoggingReadDeviceProperties = false;
            ScheduleOut = false;
            GetAvailableDeviceIdentify = false;
            ValidArgumentCombinations = false;
            DuplicateArguments = false;
            InvalidArgument = false;

            // The null check comes after the resets, so the properties are already cleared when
            // the exception is thrown.
            if (args == null)
            {
                throw new ArgumentNullException(Strings.ArgumentsInterpreterCommandLineArgumentsNull);
            }

            // Arguments come in flag/value pairs. An odd count such as 3 cannot be split into
            // pairs, so false is returned before anything is parsed and every flag stays at its
            // reset value.
            if (!IsEven(args.Length))
            {
                return false;
            }

            // Flags and values are lower-cased before matching, so "/W" matches "/w". File paths
            // are lower-cased as well.
            var argumentsLowerCased = ArgumentToLowerCase(args);

            // Parsing stops at the first duplicate or unknown flag. The returned dictionary then
            // holds only the pairs read before it, and the steps below act on that partial set.
            var parsedArgs = CreateActionPairs(logger, argumentsLowerCased);

            // The combination check runs on the raw lower-cased array rather than the parsed
            // pairs, so it also sees flags after an unknown or duplicate one.
            ShowWarningForUnRecommendedArgumentCombinations(logger, argumentsLowerCased);

            // DataLogging must run after its location is set within the same method, and Scheduler
            // and LabelData read flags that they set themselves, so the order of these calls is
            // not load-bearing across methods.
            WorkflowConfiguration(parsedArgs, logger);
            DeviceIdentify(parsedArgs);

            Features(parsedArgs);

            ConnectionSettings(parsedArgs);

            Scheduler(parsedArgs, logger);

            LabelData(parsedArgs, logger);

            CityTouchClient(parsedArgs);

            DataLogging(parsedArgs, logger);

            return true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Arguments to lower case.
        /// </summary>
        /// <param name="args">The arguments.</param>
        /// <returns>
        ///     Arguments with all characters belonging to lower case.
        /// </returns>
        private static string[] ArgumentToLowerCase(string[] args)
        {
            // ToLowerInvariant is used so the result does not depend on the machine's culture. A
            // null element in args would throw NullReferenceException here.
            return Array.ConvertAll(args, input => input.ToLowerInvariant());
        }

        /// <summary>
        ///     Adds the key and value to the dictionary.
        /// </summary>
        /// <param name="action">
        ///     The key.
        /// </param>
        /// <param name="value">
        ///     The value.
        /// </param>
        /// <param name="parsedArgs">
        ///     The parsed arguments.
        /// </param>
        private static void AddToDictionary(string action, string value, IDictionary<Actions, string> parsedArgs)
        {
            // An unknown flag throws ArgumentException here, before the duplicate check runs.
            var actions = ConvertArgumentToAction(action);

            // The check is on the mapped action, not on the flag text. "/p d /i s" is therefore a
            // duplicate, because both flags map to Actions.Protocol.
            if (parsedArgs.ContainsKey(actions))
            {
                throw new DuplicateNameException(string.Format(
                    Strings.ArgumentsInterpreterCommandUsedMultipleTimes,
                    actions));
            }

            parsedArgs.Add(actions, value);
        }

        /// <summary>
        ///     Creates the key-value pairs given the command-line arguments.
        /// </summary>
        /// <param name="logger">
        ///     The logger.
        /// </param>
        /// <param name="args">
        ///     The args.
        /// </param>
        /// <returns>
        ///     The <see cref="Dictionary{TKey,TValue}" />.
        /// </returns>
        private Dictionary<Actions, string> CreateActionPairs(ILogging logger, string[] args)
        {
            var parsedArgs = new Dictionary<Actions, string>();
            try
            {
                // The step of 2 reads args[i] as the flag and args[i + 1] as its value. The even
                // length checked by the caller keeps i + 1 in range.
                for (var i = 0;
                    i < args.Length;
                    i = i + 2)
                {
                    AddToDictionary(
                        args[i],
                        args[i + 1],
                        parsedArgs);
                }
            }
            catch (DuplicateNameException ex)
            {
                logger.Error(ex.Message);
                DuplicateArguments = true;
            }
            catch (ArgumentException ex)
            {
                logger.Error(ex.Message);
                InvalidArgument = true;
            }

            return parsedArgs;
        }

        /// <summary>
        ///     Converts the argument flag to its corresponding action.
        /// </summary>
        /// <param name="flag">
        ///     The flag.
        /// </param>
        /// <returns>
        ///     The corresponding action type.
        /// </returns>
        /// <exception cref="System.ArgumentException">
        ///     An unknown flag was provided.
        /// </exception>
        private static Actions ConvertArgumentToAction(string flag)
        {
            switch (flag)
            {
                case FLAG_FEATURE_FILE:
                    return Actions.FeatureFile;
                case FLAG_WORKFLOW_FILE:
                    return Actions.WorkflowFile;
                case FLAG_SUPPORTED_DEVICES_FILE:
                    return Actions.SupportedDevicesFile;
                // "/p" and "/i" are aliases for the same action, so using both counts as a
                // duplicate.
                case FLAG_PROTOCOL:
                case FLAG_INTERFACE:
                    return Actions.Protocol;
                case FLAG_VERBOSITY:
                    return Actions.Verbosity;
                case FLAG_CONTINUE_ON_WARNINGS:
                    return Actions.ContinueOnRecoverableErrors;
                case FLAG_SCHEDULER:
                    return Actions.Scheduler;
                case FLAG_GENERATE_AND_EXPORT_LABEL_DATA:
                    return Actions.GenerateAndExportLabelData;
                case FLAG_INCLUDE_UNIQUE_ID_OF_DEVICE_IN_LABEL_DATA:
                    return Actions.IncludeUniqueIdOfDeviceInLabelData;
                case FLAG_CTC_SERIALIZE_VIEWMODELS:
                    return Actions.CityTouchClientSerializeViewmodelsOutputFileLocation;
                case FLAG_GET_AVAILABLE_COMMUNICATION_INTERFACES:
                    return Actions.GetAvailableCommunicationInterfacePorts;
                case FLAG_COMMUNICATION_INTERFACE:
                    return Actions.CommunicationInterfacePort;
                case FLAG_COMMUNICATION_ADDRESS:
                    return Actions.CommunicationAddress;
                case FLAG_DATALOGGING_FILE_LOCATION:
                    return Actions.DataLoggingFileLocation;
                case FLAG_DATALOGGING_GENERATION_FREQUENCY:
                    return Actions.DataLoggingFileGenerationFrequency;
                case FLAG_DATALOGGING_READ_DEVICE_PROPERTIES:
                    return Actions.DataLoggingReadDeviceProperties;
                case PRINT_SCHEDULER_OUTPUT_TO_CONSOLE:
                    return Actions.ScheduleOutToConsole;
                case FLAG_SELECTED_DEVICE_INFO:
                    return Actions.GetAvailableDevice;
                // Matching is exact and expects lower case, which the caller guarantees. A value
                // given in a flag position, such as an extra path, lands here as an unknown flag.
                default:
                    throw new ArgumentException(string.Format(Strings.ArgumentsInterpreterUnknownFlag, flag));
            }
        }

        /// <summary>
        ///     Parses the verbosity level.
        /// </summary>
        /// <param name="verbosity">
        ///     The keyword provided for verbosity level. Verbosity can be info, warning, error, or fatal.
        /// </param>
        /// <returns>
        ///     Returns the verbosity level.
        /// </returns>
        /// <exception cref="ArgumentException">
        ///     Thrown if the verbosity level is not found.
        /// </exception>
        private static Verbosity ParseVerbosityLevel(string verbosity)
        {
            switch (verbosity)
            {
                case VERBOSITY_INFO:
                    return Verbosity.Info;
                case VERBOSITY_WARNING:
                    return Verbosity.Warning;
                case VERBOSITY_ERROR:
                    return Verbosity.Error;
                case VERBOSITY_FATAL:
                    return Verbosity.Fatal;
                default:
                    throw new ArgumentException(string.Format(Strings.UnknownVerbosityLevel, verbosity));
            }
        }

        /// <summary>
        ///     Parses whether to continue on warnings.
        /// </summary>
        /// <param name="continueOnWarnings">
        ///     The continue on warnings.
        /// </param>
        /// <returns>
        ///     The True if the workflow should continue on warnings; otherwise, False.
        /// </returns>
        private static bool ParseContinueOnWarnings(string continueOnWarnings)
        {
            // The input was lower-cased earlier, so this matches only if Strings.Continue and
            // Strings.Halt are lower case as well.
            if (continueOnWarnings == Strings.Continue)
            {
                return true;
            }

            if (continueOnWarnings == Strings.Halt)
            {
                return false;
            }

            // Any value other than Continue or Halt is rejected rather than treated as false.
            throw new ArgumentException(string.Format(Strings.InvalidCommandLineArguments, continueOnWarnings));
        }

        /// <summary>
        ///     Parses the selected protocol.
        /// </summary>
        /// <param name="selectedProtocol">
        ///     The selected protocol.
        /// </param>
        /// <returns>
        ///     The selected protocol.
        /// </returns>
        private static CommType ParseSelectedProtocol(string selectedProtocol)
        {
            switch (selectedProtocol)
            {
                case PROTOCOL_DALI:
                    return CommType.Dali;
                case PROTOCOL_NFC:
                    return CommType.Nfc;
                // An unknown protocol does not throw. It maps to CommType.Invalid, and callers use
                // the Correct...Provided flags to tell the difference.
                default:
                    return CommType.Invalid;
            }
        }

        /// <summary>
        ///     Gets whether a number is even.
        /// </summary>
        /// <param name="i">The number to evaluate.</param>
        /// <returns>True if the number is even; otherwise, False.</returns>
        private static bool IsEven(int i)
        {
            var isEven = i % 2 == 0;

            return isEven;
        }

        /// <summary>
        ///     Parses the datalogging file generation frequency value.
        /// </summary>
        /// <param name="frequency">The frequency value in string format.</param>
        /// <returns>The corresponding file generation frequency.</returns>
        /// <exception cref="ArgumentException">Thrown if an unknown frequency value is given.</exception>
        private static DataLoggingFileGenerationFrequency ParseDataLoggingFileGenerationFrequency(string frequency)
        {
            switch (frequency)
            {
                case DATALOGGING_GENERATION_FREQUENCY_DEVICE:
                    return DataLoggingFileGenerationFrequency.Device;
                case DATALOGGING_GENERATION_FREQUENCY_DAY:
                    return DataLoggingFileGenerationFrequency.EachDay;
                case DATALOGGING_GENERATION_FREQUENCY_WEEK:
                    return DataLoggingFileGenerationFrequency.EachWeek;
                case DATALOGGING_GENERATION_FREQUENCY_MONTH:
                    return DataLoggingFileGenerationFrequency.EachMonth;
                default:
                    throw new ArgumentException(
                        string.Format(Strings.UnknownDataLoggingFileGenerationFrequency, frequency));
            }
        }

        /// <summary>
        ///     Parses the command line arguments and indicates if arguments could not be combined.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="lowerCasedArguments">The command line arguments.</param>
        private void ShowWarningForUnRecommendedArgumentCombinations(
            ILogging logger,
            string[] lowerCasedArguments)
        {
            // A new analyzer and factory are built on every call, so no state carries over between
            // runs.
            var evaluator = new ArgumentCombinationAnalyzer(new CommandLineArgumentsFactory());

            // Starting with an empty dictionary means that if the analyzer throws,
            // ValidArgumentCombinations ends up true even though the check did not finish.
            var parseArgumentCombinationForWarnings = new Dictionary<IArgument, IArgument>();
            try
            {
                parseArgumentCombinationForWarnings = evaluator.CombinationsNotRecommended(lowerCasedArguments);

                foreach (var argument in parseArgumentCombinationForWarnings)
                {
                    logger.Warning(
                        string.Format(
                            Strings.ParameterCombinationNotRecommended,
                            argument.Key.Flag,
                            argument.Value.Flag));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }

            // This is true only when no not-recommended pair was found. Warnings are logged but do
            // not block.
            ValidArgumentCombinations = !parseArgumentCombinationForWarnings.Any();
        }

        /// <summary>
        ///     Completes setup of the workflow.
        /// </summary>
        /// <param name="parsedArgs">The parsed arguments.</param>
        /// <param name="logger">The logger.</param>
        private void WorkflowConfiguration(
            Dictionary<Actions, string> parsedArgs,
            ILogging logger)
        {
            if (parsedArgs.ContainsKey(Actions.Verbosity))
            {
                try
                {
                    Verbosity = ParseVerbosityLevel(parsedArgs[Actions.Verbosity]);
                    // The provided flag is set after the parse succeeds. An invalid level leaves
                    // VerbosityProvided false and Verbosity at its previous value.
                    VerbosityProvided = true;
                }
                catch (ArgumentException ex)
                {
                    logger.Error(ex.Message);
                    InvalidArgument = true;
                }
            }

            if (parsedArgs.ContainsKey(Actions.ContinueOnRecoverableErrors))
            {
                try
                {
                    // On a parse error, ContinueOnRecoverableErrors stays false from the reset, so
                    // the default is to halt.
                    ContinueOnRecoverableErrors = ParseContinueOnWarnings(parsedArgs[Actions.ContinueOnRecoverableErrors]);
                }
                catch (ArgumentException ex)
                {
                    logger.Error(ex.Message);
                    InvalidArgument = true;
                }
            }

            if (parsedArgs.ContainsKey(Actions.WorkflowFile))
            {
                // The path is stored as given, already lower-cased, and is not checked for
                // existence here.
                WorkflowFile = parsedArgs[Actions.WorkflowFile];
                WorkflowFileProvided = true;
            }

            if (parsedArgs.ContainsKey(Actions.SupportedDevicesFile))
            {
                SupportedDevicesFile = parsedArgs[Actions.SupportedDevicesFile];
                SupportedDevicesFileProvided = true;
            }
        }

        /// <summary>
        ///     Completes the setup of the features.
        /// </summary>
        /// <param name="parsedArgs">The parsed arguments.</param>
        private void Features(Dictionary<Actions, string> parsedArgs)
        {
            if (parsedArgs.ContainsKey(Actions.FeatureFile))
            {
                FeatureFile = parsedArgs[Actions.FeatureFile];
                FeatureFileProvided = true;
            }
        }

        /// <summary>
        ///     Completes the setup of the scheduler.
        /// </summary>
        /// <param name="parsedArgs">The parsed arguments.</param>
        /// <param name="logger">The logger.</param>
        private void Scheduler(Dictionary<Actions, string> parsedArgs, ILogging logger)
        {
            if (parsedArgs.ContainsKey(Actions.Scheduler))
            {
                ScheduleFile = parsedArgs[Actions.Scheduler];
                // The schedule path is not checked for empty, unlike the label and datalogging
                // locations.
                ScheduleFileProvided = true;

                if (parsedArgs.ContainsKey(Actions.ScheduleOutToConsole))
                {
                    // Only the text "true" enables console output. Any other value, including
                    // "yes" or "1", gives false.
                    ScheduleOut = parsedArgs[Actions.ScheduleOutToConsole].ToLower(CultureInfo.CurrentCulture)
                        .Equals("true");
                }
            }
            else
            {
                if (parsedArgs.ContainsKey(Actions.ScheduleOutToConsole))
                {
                    ScheduleOut = parsedArgs[Actions.ScheduleOutToConsole].ToLower(CultureInfo.CurrentCulture)
                        .Equals("true");

                    // This branch runs only when no scheduler flag was given, so the condition is
                    // always true here and the warning always fires.
                    if (!ScheduleFileProvided)
                    {
                        logger.Warning(
                            string.Format(
                                Strings.ParameterMissing,
                                nameof(Actions.ScheduleOutToConsole),
                                "SchedulerFile"));
                    }
                }
            }
        }

        /// <summary>
        ///     Generates and save label data.
        /// </summary>
        /// <param name="parsedArgs">The parsed arguments.</param>
        /// <param name="logger">The logger.</param>
        private void LabelData(Dictionary<Actions, string> parsedArgs, ILogging logger)
        {
            if (parsedArgs.ContainsKey(Actions.GenerateAndExportLabelData))
            {
                LabelDataLocation = parsedArgs[Actions.GenerateAndExportLabelData];
                // An empty value leaves LabelDataLocationProvided false while LabelDataLocation is
                // still set to the empty string.
                if (!string.IsNullOrEmpty(LabelDataLocation))
                {
                    LabelDataLocationProvided = true;
                }
            }

            if (parsedArgs.ContainsKey(Actions.IncludeUniqueIdOfDeviceInLabelData))
            {
                IncludeUniqueIdOfDeviceInLabelData = parsedArgs[Actions.IncludeUniqueIdOfDeviceInLabelData]
                    .ToLower(CultureInfo.CurrentCulture).Equals("true");

                // This reads LabelDataLocationProvided, which is set just above, so the label
                // location must be parsed before this check. The warning does not clear
                // IncludeUniqueIdOfDeviceInLabelData.
                if (!LabelDataLocationProvided)
                {
                    logger.Warning(
                        string.Format(
                            Strings.ParameterMissing,
                            nameof(Actions.IncludeUniqueIdOfDeviceInLabelData),
                            nameof(Actions.GenerateAndExportLabelData)));
                }
            }
        }

        /// <summary>
        ///     Sets up the connection settings for the executable.
        /// </summary>
        /// <param name="parsedArgs">The parsed arguments.</param>
        private void ConnectionSettings(Dictionary<Actions, string> parsedArgs)
        {
            if (parsedArgs.ContainsKey(Actions.Protocol))
            {
                ProtocolSelected = ParseSelectedProtocol(parsedArgs[Actions.Protocol]);
                // Storing whether the value was valid separately lets "/p x" count as
                // ProtocolProvided while CorrectProtocolProvided is false.
                CorrectProtocolProvided = ProtocolSelected == CommType.Dali || ProtocolSelected == CommType.Nfc;

                ProtocolProvided = true;
            }

            if (parsedArgs.ContainsKey(Actions.GetAvailableCommunicationInterfacePorts))
            {
                // This takes the same d/s protocol values as "/p", but the result is kept in its
                // own properties.
                GetAvailableCommunicationInterfacePortsProtocolSelected =
                    ParseSelectedProtocol(parsedArgs[Actions.GetAvailableCommunicationInterfacePorts]);
                CorrectGetAvailableCommunicationInterfacesPortsProtocolProvided =
                    GetAvailableCommunicationInterfacePortsProtocolSelected == CommType.Dali
                    || GetAvailableCommunicationInterfacePortsProtocolSelected == CommType.Nfc;

                GetAvailableCommunicationInterfacePortsProtocolProvided = true;
            }

            if (parsedArgs.ContainsKey(Actions.CommunicationInterfacePort))
            {
                CommunicationInterfacePort = parsedArgs[Actions.CommunicationInterfacePort];
                CommunicationInterfacePortProvided = true;
            }
        }

        /// <summary>
        ///     Sets up device identify for the executable.
        /// </summary>
        /// <param name="parsedArgs">The parsed arguments.</param>
        private void DeviceIdentify(Dictionary<Actions, string> parsedArgs)
        {
            if (parsedArgs.ContainsKey(Actions.GetAvailableDevice))
            {
                // The identify request is recorded whenever the flag is present. The value only
                // decides GetIdentifyOnlyDevice, where any text other than "true" gives false.
                GetAvailableDeviceIdentify = true;
                GetIdentifyOnlyDevice = parsedArgs[Actions.GetAvailableDevice].ToLower(CultureInfo.CurrentCulture)
                    .Equals("true");
            }
        }

        /// <summary>
        ///     Completes the setup for city touch client.
        /// </summary>
        /// <param name="parsedArgs">The parsed arguments.</param>
        private void CityTouchClient(Dictionary<Actions, string> parsedArgs)
        {
            if (parsedArgs.ContainsKey(Actions.CityTouchClientSerializeViewmodelsOutputFileLocation))
            {
                CityTouchClientSerializedViewmodelsLocation =
                    parsedArgs[Actions.CityTouchClientSerializeViewmodelsOutputFileLocation];
                CityTouchClientSerializedViewmodelsFileLocationProvided = true;
            }

            if (parsedArgs.ContainsKey(Actions.CommunicationAddress))
            {
                var address = parsedArgs[Actions.CommunicationAddress];

                // byte.TryParse accepts 0 to 255. Values such as "256" or "-1" fail without error,
                // so CommunicationAddressProvided stays false and InvalidArgument is not set.
                if (byte.TryParse(
                    address,
                    out var result))
                {
                    CommunicationAddress = result;
                    CommunicationAddressProvided = true;
                }
            }
        }

        /// <summary>
        ///     Completes the setup for datalogging.
        /// </summary>
        /// <param name="parsedArgs">The parsed arguments.</param>
        /// <param name="logger">The logger.</param>
        private void DataLogging(Dictionary<Actions, string> parsedArgs, ILogging logger)
        {
            if (parsedArgs.ContainsKey(Actions.DataLoggingFileLocation))
            {
                DataLoggingFileLocation = parsedArgs[Actions.DataLoggingFileLocation];
                // An empty location counts as not provided, so the warnings below fire even though
                // the flag was given.
                if (!string.IsNullOrEmpty(DataLoggingFileLocation))
                {
                    DataLoggingFileLocationProvided = true;
                }
            }

            if (parsedArgs.ContainsKey(Actions.DataLoggingFileGenerationFrequency))
            {
                try
                {
                    // On an unknown frequency, the value stays at its reset default of Device.
                    DataLoggingFileGenerationFrequency =
                        ParseDataLoggingFileGenerationFrequency(
                            parsedArgs[Actions.DataLoggingFileGenerationFrequency]);
                }
                catch (ArgumentException ex)
                {
                    logger.Error(ex.Message);
                    InvalidArgument = true;
                }

                // This depends on DataLoggingFileLocationProvided being set above in the same
                // call. The frequency is kept even when the location is missing; only a warning is
                // logged.
                if (!DataLoggingFileLocationProvided)
                {
                    logger.Warning(
                        string.Format(
                            Strings.ParameterMissing,
                            nameof(Actions.DataLoggingFileGenerationFrequency),
                            nameof(Actions.DataLoggingFileLocation)));
                }
            }

            if (parsedArgs.ContainsKey(Actions.DataLoggingReadDeviceProperties))
            {
                // Any value other than "true" turns reading device properties off.
                DataLoggingReadDeviceProperties = parsedArgs[Actions.DataLoggingReadDeviceProperties]
                    .ToLower(CultureInfo.CurrentCulture).Equals("true");

                if (!DataLoggingFileLocationProvided)
                {
                    logger.Warning(
                        string.Format(
                            Strings.ParameterMissing,
                            nameof(Actions.DataLoggingReadDeviceProperties),
                            nameof(Actions.DataLoggingFileLocation)));
                }
            }
        }

        #endregion
    }
}
