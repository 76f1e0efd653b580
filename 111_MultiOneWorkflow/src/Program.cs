/*
 * Runs the command-line workflow: it checks licensing, parses and validates the arguments, copies
 * the chosen settings into a shared WorkflowStorage, then starts a state-machine executor and
 * blocks until it reports completion. Each setup step returns an ExitCode, and CheckExitCode ends
 * the process at the first non-OK one. The steps in Main therefore run strictly in order, and
 * later steps read storage fields set by earlier ones, such as the communication type before
 * workflow-file validation and IdentifyOnly before the feature and schedule checks. The executor's
 * Done event wakes the main thread through a monitor on _waitObject, and its LoggableEvent is
 * routed to one of three loggers that all write to the same rolling log file.
 */
using ActivitiesExecutor;
using ActivitiesInterface;
using Logging;
using MultiOneWorkflow.Factories;
using MultiOneWorkflowCore;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Utility;
using WorkflowDataHandler;

namespace MultiOneWorkflow
{
    public class Program
    {
        /// <summary>
        /// Monitor object shared by Main, Wait and Pulse, so the executor's completion can release
        /// the blocked main thread.
        /// </summary>
        private static readonly object _waitObject = new object();

        /// <summary>
        /// Interface name that GetIdsOfAvailableProtocols maps to itself, instead of expanding it
        /// into the ports listed beneath it.
        /// </summary>
        private const string ZENTEVIK_SIMPLESET_INTERFACE = "LCN9600";

        private const string VERBOSE_LOGGER_NAME = "EVDARIA Workflow CLI log Verbose";
        private const string LOG_ALWAYS_LOGGER_NAME = "EVDARIA Workflow CLI log Always";
        private const string LOG_FILE = "EVDARIA Workflow CLI log to file";
        /// <summary>
        /// Verbose logger that writes to both the rolling file and the console; its verbosity may
        /// be changed by a command-line argument after parsing.
        /// </summary>
        private static ILogging _log;

        /// <summary>
        /// Created with forced set and verbose off; LoggableEventHandler uses it for events of type
        /// Always.
        /// </summary>
        private static ILogging _logAlways;

        /// <summary>
        /// Writes only to the rolling file, with no console target; it records the raw argument
        /// line and events of type File.
        /// </summary>
        private static ILogging _logFile;
        /// <summary>
        /// Null until every setup step has passed, which is why UnhandledException reads its trace
        /// with a null-conditional.
        /// </summary>
        private static StateMachineHandler.WorkflowExecutor _executor;

        /// <summary>
        /// Single settings object that every setup method fills; the executor factory later
        /// receives it, and its LastExitCode becomes the process result.
        /// </summary>
        private static WorkflowActivities.Storage.WorkflowStorage _storage;

        public static int Main(string[] args)
        {
            Thread.CurrentThread.Name = "MainThread";

            AppDomain currentDomain = AppDomain.CurrentDomain;
            // From here on, any exception that no setup method catches is logged with its stack
            // and the executor's activity trace, and the process exits with -1.
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledException);

            ArgumentsInterpreter interpreter = new ArgumentsInterpreter();

            // Create loggers
            var rollingLogLocation = Path.Combine(AssemblyInfo.GetApplicationDataPathWithApplicationSpecificHash(), Strings.RollingLogFile);

            // The loggers are created before licensing and argument checks because every later
            // failure path reports through _log.
            _log = LoggerFactory.CreateLogger(VERBOSE_LOGGER_NAME, new List<Tuple<LogType, string>> { new Tuple<LogType, string>(LogType.File, rollingLogLocation), new Tuple<LogType, string>(LogType.Console, null) }, true);

            _logAlways = LoggerFactory.CreateLogger(LOG_ALWAYS_LOGGER_NAME, new List<Tuple<LogType, string>> { new Tuple<LogType, string>(LogType.File, rollingLogLocation), new Tuple<LogType, string>(LogType.Console, null) }, verbose: false, forced: true);

            _logFile = LoggerFactory.CreateLogger(LOG_FILE, new List<Tuple<LogType, string>> { new Tuple<LogType, string>(LogType.File, rollingLogLocation) }, verbose: false);

            // Licensing runs before storage is created or any argument is read, so an expired
            // trial stops the run regardless of the arguments given.
            CheckExitCode(TimeBombAndActivation());

            _storage = new MultiOneWorkflowGUI.Factories.WorkflowStorageFactory().GetWorkflowStorage();

            // Parsing, duplicate, invalid-argument and combination checks each print help and exit
            // on failure, so the later steps can rely on interpreter state being consistent.
            CheckExitCode(InterpretArguments(args, interpreter));
            CheckExitCode(VerifyDuplicateArguments(interpreter));
            CheckExitCode(VerifyInvalidArgument(interpreter));

            CheckExitCode(VerifyArgumentCombinations(interpreter));

            // Verbosity is applied only after argument validation, so messages from the earlier
            // checks use the logger's initial verbosity.
            if (interpreter.VerbosityProvided)
            {
                _log.SetVerbosity(interpreter.Verbosity);
            }

            // Records the exact command line in the file-only log, which is useful when
            // reproducing a run.
            _logFile.Info(string.Join(" ", args));

            _log.Info(WorkflowUtility.GetVersion());
            _log.Info(SystemInfo.FullSystemInfo);

            if (interpreter.GetAvailableCommunicationInterfacePortsProtocolProvided)
            {
                // Listing ports is a terminal command: ExitWithCode exits even when the result is
                // OK, so no workflow runs after the list is printed.
                ExitWithCode(ShowAvailableInterfaces(interpreter));
            }

            // Must precede the workflow-file step, which validates the file against
            // _storage.CommunicationType set here.
            CheckExitCode(ConnectionSettings(interpreter));

            // Sets IdentifyOnly, which FeatureFile and ScheduleFile read next; moving this call
            // after them would stop them from skipping their checks in identify-only runs.
            if (interpreter.GetAvailableDeviceIdentify)
            {
                CheckExitCode(DeviceInfo(interpreter));
            }
            CheckExitCode(FeatureFile(interpreter));
            CheckExitCode(LabelDataFile(interpreter));
            CheckExitCode(WorkflowConfigurationFile(interpreter));
            CheckExitCode(CityTouchSettings(interpreter));
            CheckExitCode(SupportedDevices(interpreter));
            CheckExitCode(ScheduleFile(interpreter));
            CheckExitCode(DataLoggingSettings(interpreter));

            // Runs after the workflow file is applied, so the command-line continue flag sets
            // IgnoreWarnings last; this step only logs the other flags.
            WorkflowSettings(interpreter);

            // The event handlers are attached before Start, so a Done raised during execution
            // reaches DoneHandler.
            _executor = new CliExecutorFactory().GetExecutor(_storage);
            _executor.Done += DoneHandler;
            _executor.LoggableEvent += LoggableEventHandler;

            // The lock is held from before Start until Monitor.Wait releases it, so DoneHandler
            // cannot pulse before this thread waits and the pulse is not lost.
            Monitor.Enter(_waitObject);
            _executor.Start();
            Wait(_waitObject);
            Monitor.Exit(_waitObject);

            // The process result is whatever exit code the executor left in storage, not the OK
            // returned by the setup steps.
            return (int)_storage.LastExitCode;
        }

        /// <summary>
        /// Exits unconditionally, including with OK, unlike CheckExitCode.
        /// </summary>
        private static void ExitWithCode(ExitCode code)
        {
            Environment.Exit((int)code);
        }

        /// <summary>
        /// Returns only when the code is OK; any other code ends the process with that code as its
        /// exit status.
        /// </summary>
        private static void CheckExitCode(ExitCode code)
        {
            if (code != ExitCode.OK)
            {
                Environment.Exit((int)code);
            }
        }

        private static void WorkflowSettings(ArgumentsInterpreter interpreter)
        {
            // Overwrites any IgnoreWarnings value loaded from a workflow file with the
            // command-line flag.
            _storage.WorkflowConfiguration.IgnoreWarnings = interpreter.ContinueOnRecoverableErrors;
            var recoverableErrorsBehavior = _storage.WorkflowConfiguration.IgnoreWarnings ? Strings.Continue : Strings.Halt;
            _log.Info(string.Format(Strings.OnWarnings, recoverableErrorsBehavior));

            // The remaining settings are only reported; their values come from defaults, the
            // workflow file or the label-data step.
            _log.Info(_storage.WorkflowConfiguration.WriteAndVerify ? Strings.UsingWriteAndVerify : Strings.UsingWriteWithoutVerify);

            var multipleDeviceConfiguringText = _storage.WorkflowConfiguration.MultipleDeviceConfiguring ? Strings.EnabledText : Strings.DisabledText;
            _log.Info(string.Format(Strings.MultipleDeviceConfiguringEnabled, multipleDeviceConfiguringText));

            var commissionAllEnabled = _storage.WorkflowConfiguration.CommissionAll ? Strings.EnabledText : Strings.DisabledText;
            _log.Info(string.Format(Strings.CommissionAllEnabled, commissionAllEnabled));

            var checkDeviceModel = _storage.WorkflowConfiguration.CheckDeviceModel ? Strings.EnabledText : Strings.DisabledText;
            _log.Info(string.Format(Strings.CheckDeviceModelEnabled, checkDeviceModel));

            var daliFactoryNewText = _storage.WorkflowConfiguration.DaliFactoryNew ? Strings.EnabledText : Strings.DisabledText;
            _log.Info(string.Format(Strings.DaliFactoryNew, daliFactoryNewText));
        }

        /// <summary>
        /// Requires a feature file or a schedule file unless the run only identifies devices. When
        /// both are missing it prints help and returns NoArguments.
        /// </summary>
        private static ExitCode FeatureFile(ArgumentsInterpreter interpreter)
        {
            var errorsFound = false;
            // DeviceInfo must already have run for this flag to reflect the arguments.
            if (_storage.IdentifyOnly)
            {
                _log.Info(string.Format(Strings.SkipFeatureConfigurations));
                return ExitCode.OK;
            }

            if (!interpreter.FeatureFileProvided && !interpreter.ScheduleFileProvided)
            {
                _log.Error(Strings.NoFeatureOrScheduleFile);
                errorsFound = true;
            }

            if (errorsFound)
            {
                PrintHelp();
                return ExitCode.NoArguments;
            }

            // Copies interpreter.FeatureFile as given, also when only a schedule file was
            // supplied.
            _storage.FileLocation = interpreter.FeatureFile;
            return ExitCode.OK;
        }

        /// <summary>
        /// Copies optional paths and addresses into storage; it cannot fail and always returns OK.
        /// </summary>
        private static ExitCode CityTouchSettings(ArgumentsInterpreter interpreter)
        {
            if (interpreter.CityTouchClientSerializedViewmodelsFileLocationProvided)
            {
                _storage.CityTouchClientSerializedViewmodelsLocation = interpreter.CityTouchClientSerializedViewmodelsLocation;
            }

            if (interpreter.CommunicationAddressProvided)
            {
                _storage.CommunicationAddress = interpreter.CommunicationAddress;
            }

            return ExitCode.OK;
        }

        private static ExitCode LabelDataFile(ArgumentsInterpreter interpreter)
        {
            if (interpreter.LabelDataLocationProvided)
            {
                try
                {
                    // Only WorkflowConfiguratorException is turned into LabelDataFileInvalid; any
                    // other exception reaches UnhandledException and ends the run with -1.
                    WorkflowConfigurator.ConfigureStorageByLabelDataSettings(_storage, true, interpreter.LabelDataLocation, false, interpreter.IncludeUniqueIdOfDeviceInLabelData);
                }
                catch (WorkflowConfiguratorException e)
                {
                    _log.Error(e.Message);
                    return ExitCode.LabelDataFileInvalid;
                }
            }

            return ExitCode.OK;
        }

        /// <summary>
        /// Applies a workflow configuration file in three checks: the file must exist, must load
        /// and pass the protocol-specific validator, and the resulting configuration must report
        /// IsValid.
        /// </summary>
        private static ExitCode WorkflowConfigurationFile(ArgumentsInterpreter interpreter)
        {
            if (interpreter.WorkflowFileProvided)
            {
                // The location is stored before the existence check, so storage holds the path
                // even when the method then fails.
                _storage.WorkflowConfigurationFileLocation = interpreter.WorkflowFile;

                if (!File.Exists(interpreter.WorkflowFile))
                {
                    _log.Error(string.Format(Strings.WrongWorkflowFile, interpreter.WorkflowFile));
                    return ExitCode.WrongWorkflowFile;
                }

                try
                {
                    WorkflowConfigurator.ConfigureStorageByWorkflowConfigurationFile(_storage, interpreter.WorkflowFile);
                    // The validator is chosen by the communication type that ConnectionSettings
                    // stored, so the same file can pass for one protocol and fail for another.
                    WorkflowFileValidatorStrategy.GetWorkflowFileValidator(_storage.CommunicationType).ValidateWorkflowFileForProtocol(_storage.WorkflowConfiguration);
                    // CheckDeviceModel flag is set from GUI, hence there may not exist an overriding in the workflow configuration file. This way the GUI setting will be used during identification.
                    _storage.CheckdevicemodelConfig = _storage.CheckDeviceModel;
                }
                catch (WorkflowConfiguratorException e)
                {
                    _log.Error(e.Message);
                    return ExitCode.InvalidWorkflowFile;
                }
                // A file can load without throwing yet still be rejected here using the
                // configuration's own error message.
                if (!_storage.WorkflowConfiguration.IsValid)
                {
                    _log.Error(_storage.WorkflowConfiguration.ErrorMessage);
                    return ExitCode.InvalidWorkflowFile;
                }
            }

            return ExitCode.OK;
        }

        /// <summary>
        /// An optional supported-devices file: a missing file gives WrongSupportedDevicesFile, and
        /// a load failure gives IllegalSupportedDevicesFile.
        /// </summary>
        private static ExitCode SupportedDevices(ArgumentsInterpreter interpreter)
        {
            if (interpreter.SupportedDevicesFileProvided)
            {
                if (!File.Exists(interpreter.SupportedDevicesFile))
                {
                    _log.Error(string.Format(Strings.WrongSupportedDevicesFile, interpreter.SupportedDevicesFile));
                    return ExitCode.WrongSupportedDevicesFile;
                }

                try
                {
                    WorkflowConfigurator.ConfigureStorageBySupportedDevicesFile(_storage, interpreter.SupportedDevicesFile);
                }
                catch (WorkflowConfiguratorException e)
                {
                    _log.Error(e.Message);
                    return ExitCode.IllegalSupportedDevicesFile;
                }
            }

            return ExitCode.OK;
        }

        /// <summary>
        /// Schedule files are skipped for identify-only runs and accepted only with the DALI
        /// protocol; any other protocol prints help and returns NoArguments.
        /// </summary>
        private static ExitCode ScheduleFile(ArgumentsInterpreter interpreter)
        {
            if (_storage.IdentifyOnly)
            {
                _log.Info(string.Format(Strings.SkipScheduleConfigurations));
                return ExitCode.OK;
            }
            if (interpreter.ScheduleFileProvided)
            {
                if (interpreter.ProtocolSelected != CommLayerInterface.CommType.DALI)
                {
                    _log.Error(Strings.ScheduleExecutionNotSupportedForProtocol);
                    PrintHelp();
                    return ExitCode.NoArguments;
                }

                try
                {
                    // ScheduleOut is passed with the file, so the configurator decides where
                    // schedule output goes.
                    WorkflowConfigurator.ConfigureStorageBySchedulerFile(_storage, interpreter.ScheduleFile, interpreter.ScheduleOut);
                }
                catch (WorkflowConfiguratorException e)
                {
                    _log.Error(e.Message);
                    return ExitCode.InvalidScheduleFile;
                }
            }

            return ExitCode.OK;
        }

        /// <summary>
        /// Every WorkflowConfiguratorException from the data-logging setup is reported as
        /// DataLoggingFileGenerationFrequencyInvalid, whatever setting caused it.
        /// </summary>
        private static ExitCode DataLoggingSettings(ArgumentsInterpreter interpreter)
        {
            if (interpreter.DataLoggingFileLocationProvided)
            {
                try
                {
                    WorkflowConfigurator.ConfigureStorageByDataLoggingSettings(_storage, true, interpreter.DataLoggingFileLocation, interpreter.DataLoggingFileGenerationFrequency, interpreter.DataLoggingReadDeviceProperties, false);
                }
                catch (WorkflowConfiguratorException e)
                {
                    _log.Error(e.Message);
                    return ExitCode.DataLoggingFileGenerationFrequencyInvalid;
                }
            }

            return ExitCode.OK;
        }

        /// <summary>
        /// An empty argument array fails before the interpreter is called; otherwise the
        /// interpreter's boolean result alone decides OK or NoArguments.
        /// </summary>
        private static ExitCode InterpretArguments(string[] args, ArgumentsInterpreter interpreter)
        {
            if (!args.Any())
            {
                _log.Error(Strings.NoCommandLineArguments);
                PrintHelp();
                return ExitCode.NoArguments;
            }

            var argumentsCorrect = interpreter.InterpretArguments(args, _log);
            if (argumentsCorrect)
            {
                return ExitCode.OK;
            }
            else
            {
                _log.Error(Strings.NoCommandLineArguments);
                PrintHelp();
                return ExitCode.NoArguments;
            }
        }

        /// <summary>
        /// Unknown = 0 is the value an uninitialised Actions variable holds.
        /// </summary>
        internal enum Actions
        {
            Unknown = 0,
            FeatureFile,
            WorkflowFile,
            Protocol,
            Verbosity,
            ContinueOnRecoverableErrors,
            Scheduler,
            SupportedDevicesFile,
            GenerateAndExportLabelData,
            CityTouchClientSerializeViewmodelsOutputFileLocation,
            GetAvailableCommunicationInterfacePorts,
            CommunicationInterfacePort,
            CommunicationAddress,
            IncludeUniqueIdOfDeviceInLabelData,
            DataLoggingFileLocation,
            DataLoggingFileGenerationFrequency,
            DataLoggingReadDeviceProperties,
            ScheduleOutToConsole,
            GetAvailableDevice
        }

        /// <summary>
        /// With a time bomb present, the run continues only inside the trial period and logs its
        /// end date; an expired trial is logged as fatal and returns NoArguments. Both the trial
        /// and non-trial paths must pass RunAfterActivation.
        /// </summary>
        private static ExitCode TimeBombAndActivation()
        {
            // The license is created before the time-bomb checks below are made.
            WorkflowLicenseFactory.CreateLicense();
            if (AssemblyInfo.GetTimeBomb())
            {
                if (AssemblyInfo.WithinTrialPeriod())
                {
                    if (!RunAfterActivation())
                    {
                        return ExitCode.ActivationHasNotBeenFinishedCorrectly;
                    }
                    _log.Info(string.Format(Strings.TrialPeriodWarning, AssemblyInfo.EndOfTrialPeriod().ToString(CultureInfo.InvariantCulture)));
                }
                else
                {
                    // The end date is formatted with the invariant culture, so the message looks
                    // the same on any machine locale.
                    _log.Fatal(string.Format(Strings.TrialPeriodExpired, AssemblyInfo.EndOfTrialPeriod().ToString(CultureInfo.InvariantCulture)));
                    return ExitCode.NoArguments;
                }
            }
            else
            {
                if (!RunAfterActivation())
                {
                    return ExitCode.ActivationHasNotBeenFinishedCorrectly;
                }
            }
            return ExitCode.OK;
        }

        /// <summary>
        /// IdentifyOnly is set only when the caller saw GetAvailableDeviceIdentify; otherwise
        /// storage keeps its own default.
        /// </summary>
        private static ExitCode DeviceInfo(ArgumentsInterpreter interpreter)
        {
            _storage.IdentifyOnly = interpreter.GetIdentifyOnlyDevice;
            return ExitCode.OK;
        }

        /// <summary>
        /// Chooses the protocol and the interface port, where the found ports map port id to
        /// interface name. An explicit port must match a found key, ignoring case. Without a port,
        /// the single found port is picked automatically, and zero ports leave SelectedInterface
        /// and SelectedPort unset.
        /// </summary>
        private static ExitCode ConnectionSettings(ArgumentsInterpreter interpreter)
        {
            // The scan runs before the protocol is validated, so it uses whatever ProtocolSelected
            // holds; a type with no case in the switch yields an empty map.
            var availableIdsProtocols = GetIdsOfAvailableProtocols(interpreter.ProtocolSelected);

            if (interpreter.ProtocolProvided)
            {
                if (!interpreter.CorrectProtocolProvided)
                {
                    _log.Error(Strings.InvalidProtocolSpecified);
                    PrintHelp();
                    return ExitCode.InvalidProtocol;
                }
                // Example: two DALI interfaces found and no port argument gives
                // MultipleInterfacesConnectedProtocol, because no single port can be chosen.
                if ((availableIdsProtocols.Count > 1) && !interpreter.CommunicationInterfacePortProvided)
                {
                    _log.Error(Strings.MultipleInterfacesConnectedForProtocol);
                    PrintHelp();

                    return ExitCode.MultipleInterfacesConnectedProtocol;
                }
            }

            _storage.CommunicationType = interpreter.ProtocolSelected;

            if (interpreter.CommunicationInterfacePortProvided)
            {
                // Example: a port argument "com3" matches a found key "COM3", because the
                // comparison ignores case.
                if (!availableIdsProtocols.Any(x => string.Equals(x.Key, interpreter.CommunicationInterfacePort, StringComparison.OrdinalIgnoreCase)))
                {
                    _log.Error(Strings.SpecifiedInterfaceNotConnected);
                    PrintHelp();
                    return ExitCode.CommunicationInterfaceUnavailable;
                }
                //to get interface information
                _storage.SelectedInterface = availableIdsProtocols.First(x => string.Equals(x.Key, interpreter.CommunicationInterfacePort, StringComparison.OrdinalIgnoreCase)).Value;
                // SelectedPort keeps the spelling typed on the command line, while
                // SelectedInterface comes from the matched entry.
                _storage.SelectedPort = interpreter.CommunicationInterfacePort;
            }
            else if (availableIdsProtocols != null && availableIdsProtocols.Count == 1)
            {
                // Select that interface that is connected, but only when there is one interface connected
                _storage.SelectedInterface = availableIdsProtocols.First().Value;
                _storage.SelectedPort = availableIdsProtocols.First().Key;
            }

            return ExitCode.OK;
        }

        /// <summary>
        /// Prints each found port id to the console, one per line, or logs a protocol-specific
        /// message when none are found. The caller then exits, whatever the result.
        /// </summary>
        private static ExitCode ShowAvailableInterfaces(ArgumentsInterpreter interpreter)
        {
            if (!interpreter.CorrectGetAvailableCommunicationInterfacesPortsProtocolProvided)
            {
                _log.Error(Strings.InvalidProtocolSpecified);
                PrintHelp();
                return ExitCode.InvalidProtocol;
            }
            var availableIdsProtocols = GetIdsOfAvailableProtocols(interpreter.GetAvailableCommunicationInterfacePortsProtocolSelected);
            if (availableIdsProtocols.Any())
            {
                foreach (var availablePortId in availableIdsProtocols)
                {
                    Console.WriteLine(availablePortId.Key);
                }
            }
            else
            {
                // Any protocol other than DALI is reported with the SimpleSet message.
                if(interpreter.GetAvailableCommunicationInterfacePortsProtocolSelected == CommLayerInterface.CommType.DALI)
                    _log.Info(Strings.NoDaliInterfaceConnected);
                else
                    _log.Info(Strings.NoSimpleSetInterfaceConnected);
            }

            return ExitCode.OK;
        }

        /// <summary>
        /// The three Verify methods share one pattern: they read a flag the interpreter computed
        /// during parsing, print help and return a distinct exit code.
        /// </summary>
        private static ExitCode VerifyArgumentCombinations(ArgumentsInterpreter interpreter)
        {
            if (!interpreter.ValidArgumentCombinations)
            {
                _log.Error(Strings.NoCommandLineArguments);
                PrintHelp();
                return ExitCode.IncorrectArgumentCombination;
            }
            return ExitCode.OK;
        }

        private static ExitCode VerifyDuplicateArguments(ArgumentsInterpreter interpreter)
        {
            if (interpreter.DuplicateArguments)
            {
                _log.Error(Strings.NoCommandLineArguments);
                PrintHelp();
                return ExitCode.DuplicateArgument;
            }
            return ExitCode.OK;
        }

        private static ExitCode VerifyInvalidArgument(ArgumentsInterpreter interpreter)
        {
            if (interpreter.InvalidArgument)
            {
                _log.Error(Strings.NoCommandLineArguments);
                PrintHelp();
                return ExitCode.NoArguments;
            }
            return ExitCode.OK;
        }

        /// <summary>
        /// Builds a map from port id to interface name by reading the communication module's
        /// settings tree. It always returns a dictionary, which is empty for unsupported types or
        /// when nothing is connected.
        /// </summary>
        private static Dictionary<string, string> GetIdsOfAvailableProtocols(CommLayerInterface.CommType communicationType)
        {
            var availableInterfacePorts = new Dictionary<string, string>();

            switch (communicationType)
            {
                case CommLayerInterface.CommType.DALI:
                    // The handler exists only while the settings are read, and the using block
                    // disposes it afterwards.
                    using (var commHandler = DaliCommunicationModule.DaliCommunicationFactory.CreateDaliCommHandler())
                    {
                        var settingsTmp = commHandler.Settings;
                        // Assumes the first group, value and items exist; only the innermost list
                        // may be empty, and then the map stays empty.
                        if (settingsTmp.Groups[0].Values[0].Items[0].Items[0].Items.Length != 0)
                        {
                            foreach (var dev in settingsTmp.Groups[0].Values[0].Items[0].Items[0].Items)
                            {
                                // Example: an interface named X listing devices A and B yields {A:
                                // X, B: X}. A repeated device name would make Add throw.
                                availableInterfacePorts.Add(dev.Name, settingsTmp.Groups[0].Values[0].Items[0].Name);
                            }
                        }
                    }
                    break;
                case CommLayerInterface.CommType.Zentevik_SimpleSet:
                    using (var commHandler = NfcCommunication.NfcCommunicationFactory.CreateNfcCommunicationModule(true))
                    {
                        var settingsTmp = commHandler.Settings;
                        foreach (var value in settingsTmp.Groups[0].Values[0].Items)
                        {
                            // An interface with this name is its own port id, so it maps to
                            // itself.
                            if (value.Name == ZENTEVIK_SIMPLESET_INTERFACE) //LCN9600 as ID
                            {
                                availableInterfacePorts.Add(value.Name, value.Name);
                            }
                            else //legacy - derive port from COM port name
                            {
                                // Any other interface contributes each port under its first item,
                                // each mapped to the interface name.
                                foreach (var port in value.Items[0].Items)
                                {
                                    availableInterfacePorts.Add(port.Name, value.Name);
                                }
                            }
                        }
                    }
                    break;
            }
            return availableInterfacePorts;
        }

        private static bool RunAfterActivation()
        {
            return true;
        }

        #region Exception handling
        /// <summary>
        /// Runs for exceptions no setup step caught; it logs message, data, stack and the
        /// executor's activity trace, then exits with -1 instead of returning a workflow exit code.
        /// </summary>
        private static void UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;

            _log.Fatal("Message: " + ex.Message);
            _log.Fatal("Data: " + ex.Data);
            _log.Fatal("Stack trace: " + ex.StackTrace);
            // Before the executor exists this logs an empty trace rather than throwing.
            _log.Fatal("Activity trace: " + _executor?.ActivityTrace);

            Environment.Exit(-1);
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Routes an executor message to a logger by event type, with unknown types using the
        /// verbose logger. Only Info and Error levels are written, and messages with any other
        /// level are dropped.
        /// </summary>
        private static void LoggableEventHandler(object sender, LoggableEventArgs e)
        {
            ILogging log;

            switch (e.LogType)
            {
                case LoggableEventArgs.Type.Always:
                    {
                        log = _logAlways;
                        break;
                    }

                case LoggableEventArgs.Type.File:
                    {
                        log = _logFile;
                        break;
                    }

                case LoggableEventArgs.Type.Default:
                default:
                    {
                        log = _log;
                        break;
                    }
            }

            switch (e.Level)
            {
                case LoggableEventArgs.Levels.Info:
                    {
                        log.Info(e.Message);
                        break;
                    }

                case LoggableEventArgs.Levels.Error:
                    {
                        log.Error(e.Message);
                        break;
                    }
            }
        }

        /// <summary>
        /// Raised by the executor when the state machine ends; pulsing the monitor lets Main leave
        /// Wait and return LastExitCode.
        /// </summary>
        private static void DoneHandler(object sender, ExecutorDoneEventArgs eventArgs)
        {
            _log.Info(Strings.StateMachineExecutionEnd);
            Pulse(_waitObject);
        }
        #endregion

        private static void PrintHelp()
        {
            _log.Info(Strings.Help);
        }

        #region Misc

        /// <summary>
        /// Monitor.Pulse throws unless the caller holds the lock, so the lock is taken around it.
        /// </summary>
        private static void Pulse(object o)
        {
            Monitor.Enter(o);
            Monitor.Pulse(o);
            Monitor.Exit(o);
        }

        /// <summary>
        /// Main already holds this lock, so Enter here is recursive.
        /// </summary>
        private static void Wait(object o)
        {
            Monitor.Enter(o);
            // Wait releases the lock fully, including Main's outer Enter, which lets DoneHandler
            // acquire it and pulse; the lock is taken back before Wait returns.
            Monitor.Wait(o);
            Monitor.Exit(o);
        }

        #endregion
    }
}
