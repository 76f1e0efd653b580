/*
 * Reads legacy diagnostics from the selected device and turns them into display values for the
 * diagnostics view model. ReadConfiguration starts a chain of device events: communication
 * initialization, the check for a diagnostics structure, setting the default access level, loading
 * the values, and finalizing communication. Each handler unsubscribes itself and then starts the
 * next step. _communicationStatus collects success across the steps, and _diagnosticsLegacyValues
 * holds the structure that the device fills in. At the end the raw values are converted by kind,
 * using CalculateDisplayValue for arithmetic and temperature conversion, and the outcome is
 * reported through ReadDone and the script.
 */
namespace FeatureDiagnostics
{
    /*--- Using List ---------------------------------------------*/

    using CommLayer;
    using CommLayerInterface;
    using DeviceLayerInterface;
    using FeatureGenerics;
    using FeatureGenerics.DataHandler;
    using FeatureGenerics.ViewModel;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Utility;

    /*--- Using Static -------------------------------------------*/

    /*--- Using Alias --------------------------------------------*/

    /*------------------------------------------------------------*/

    #region Base

    #region Class

    [Obsolete("Legacy diagnostics")]
    public class DiagnosticsLegacyDataHandler : FeatureDataHandlerBase, IDiagnosticsDataHandler
    {
        #region Field

        private readonly IDeviceLayer _deviceLayer;
        private readonly ICommunicationLayer _communicationLayer;

        /// <summary>
        /// Set to true at the start of each read and ANDed with each step's result, so any single
        /// failed step makes the final result NotOk.
        /// </summary>
        private bool _communicationStatus;
        /// <summary>
        /// Structure taken from the device before communication starts; LoadDiagnosticsValues is
        /// passed this same list, and GetDiagnosticsValues later converts it.
        /// </summary>
        private IList<DiagnosticsLegacyValue> _diagnosticsLegacyValues;

        #endregion

        #region Constructor

        public DiagnosticsLegacyDataHandler(DiagnosticsViewModel viewModel, IDeviceLayer deviceLayer, ICommunicationLayer communicationLayer)
            : base(viewModel, FeatureSet.Diagnostics)
        {
            _deviceLayer = deviceLayer;
            _communicationLayer = communicationLayer;

            ScriptVersion = 0;
        }

        #endregion

        #region Else

        #region Event

        /// <summary>
        /// Raised once at the end of every read, whether it succeeds or fails.
        /// </summary>
        public event EventHandler<ResultEventArgs> ReadDone;

        #endregion

        #region Property

        public DiagnosticsViewModel DiagnosticsViewModel => (DiagnosticsViewModel)TempModel;
 
        public int ScriptVersion { get; }

        #endregion

        #region Method

        #region Static

        /// <summary>
        /// Returns null only when value is null. An empty operator or a missing alteration returns
        /// value unchanged, and an unrecognised operator returns it as well. Example: the add
        /// operator with value 10 and alteration 5 returns 15. Division is integer division, so 7
        /// with alteration 2 returns 3.
        /// </summary>
        public static int? CalculateDisplayValue(string mathOperator, int? value, int? alteration)
        {
            if (!value.HasValue)
                return null;
            if (string.IsNullOrEmpty(mathOperator))
                return value;
            // A "$" prefix marks a function rather than arithmetic. The prefix is stripped and the
            // private overload handles the rest, so alteration is ignored.
            if (mathOperator.StartsWith("$"))
            {
                return CalculateDisplayValue(mathOperator.Remove(0, "$".Length), value.Value);
            }
            if (!alteration.HasValue)
                return value;

            var x = alteration.Value;
            var y = value.Value;
            if (mathOperator == MathOperatorLegacyStrings.Add)
            {
                return y + x;
            }

            if (mathOperator == MathOperatorLegacyStrings.Subtr)
            {
                return y - x;
            }

            if (mathOperator == MathOperatorLegacyStrings.Mult)
            {
                return y * x;
            }

            if (mathOperator == MathOperatorLegacyStrings.Div || mathOperator == MathOperatorLegacyStrings.DivAlternative)
            {
                return y / x;
            }

            return y;
        }

        #endregion

        public override void HandleFeatureDataReceived(string featureName)
        {

        }

        public override void ReadConfiguration()
        {
            // The base helper is called with an empty action; the actual read runs through the
            // device event chain below.
            ExecuteReadWriteFunction(delegate
            {
            }, FeatureSet.Diagnostics.FeatureId);

            // Reset before each read so a failure from an earlier read does not carry over.
            _communicationStatus = true;
            if (_deviceLayer.MemBankLoader.CurrentMemoryLayout != MemoryLayoutSwitch.Protected)
            {
                _deviceLayer.MemBankLoader.CurrentMemoryLayout = MemoryLayoutSwitch.Protected;
            }
            GetDiagnosticsStructure();

            // The handler is attached before InitializeCommunication is called so that the
            // completion event cannot be missed.
            _deviceLayer.SelectedDevice.CommInitializationDone += CommInitializationDone;
            _deviceLayer.SelectedDevice.InitializeCommunication(ReadWriteStatus.Read, null, null);
        }

        /// <summary>
        /// Warning and Ok both produce the success message, but the script is told the read
        /// succeeded only for Ok.
        /// </summary>
        private void DataHandlerOnCommunicationFinished(Success success)
        {
            var resultEventArgs = new ResultEventArgs
            {
                Success = success,
                Message = success == Success.Ok || success == Success.Warning
                    ? FeatureGenericStrings.DataHandler_Ok
                    : FeatureGenericStrings.DataHandler_Error_CommunicationFailure
            };

            ReadDone?.Invoke(this, resultEventArgs);

            if (Script is DiagnosticsLegacyScript diagnosticsLegacyScript)
            {
                diagnosticsLegacyScript.InvokeFeatureReceived(
                    FeatureSet.Diagnostics.FeatureId,
                    ReadNode,
                    success == Success.Ok);
            }
        }

        private void CommInitializationDone(object sender, StatusEventArgs eventArgs)
        {
            _deviceLayer.SelectedDevice.CommInitializationDone -= CommInitializationDone;
            // A failed initialization does not stop the chain; it only makes the final result
            // NotOk.
            _communicationStatus &= eventArgs.Result;
            CheckDiagnosticsStructure();
        }

        private void GetDiagnosticsStructure()
        {
            _diagnosticsLegacyValues = _deviceLayer.SelectedDevice != null
                ? _deviceLayer.SelectedDevice.GetDiagnosticsStructure()
                : new List<DiagnosticsLegacyValue>();
        }

        private void CheckDiagnosticsStructure()
        {
            // When there is no structure or no device, the remaining steps are skipped and NotOk
            // is reported straight away.
            if (_diagnosticsLegacyValues != null && 
                _deviceLayer.SelectedDevice != null)
                SetDefaultAccessLevel();
            else
                DataHandlerOnCommunicationFinished(Success.NotOk);
        }

        private void SetDefaultAccessLevel()
        {
            _deviceLayer.SelectedDevice.AccessLevelSet += SetAccessLevelDone;
            _deviceLayer.SelectedDevice.SetDefaultAccessLevel();
        }

        private void DataRead(object sender, DataChangedEventArgs e)
        {
            _deviceLayer.SelectedDevice.DiagnosticsReadDone -= DataRead;

            _communicationStatus &= e.CommunicationMessage.Result == Result.Success;
            _deviceLayer.SelectedDevice.CommFinalizationDone += CommFinalizationDone;
            _deviceLayer.SelectedDevice.FinalizeCommunication();
        }

        private void SetAccessLevelDone(object sender, EventArgs e)
        {
            _deviceLayer.SelectedDevice.AccessLevelSet -= SetAccessLevelDone;

            // Tracking is started before the values are loaded and its counting is stopped after
            // the load call returns.
            _communicationLayer.TrackStart();
            // DataRead continues the chain once the device has filled in the values.
            _deviceLayer.SelectedDevice.DiagnosticsReadDone += DataRead;
            _deviceLayer.SelectedDevice.LoadDiagnosticsValues(_diagnosticsLegacyValues);
            _communicationLayer.TrackStopCounting();
        }

        private void CommFinalizationDone(object sender, StatusEventArgs eventArgs)
        {
            _deviceLayer.SelectedDevice.CommFinalizationDone -= CommFinalizationDone;

            // The view model is updated even when a step failed, so any values that were read are
            // still shown.
            DiagnosticsViewModel.Values = GetDiagnosticsValues(_diagnosticsLegacyValues);

            var success = eventArgs.Result && _communicationStatus
                ? Success.Ok
                : Success.NotOk;
            DataHandlerOnCommunicationFinished(success);
        }

        /// <summary>
        /// Results are grouped by kind rather than kept in source order: plain singles first, then
        /// the two on-time singles as time values, then bits, then lists. Entries of any other
        /// subtype are not included.
        /// </summary>
        private IList<DiagnosticsValue> GetDiagnosticsValues(IList<DiagnosticsLegacyValue> diagnosticsLegacyValues)
        {
            var diagnosticsValues = new List<DiagnosticsValue>();

            GetSingleValues(diagnosticsLegacyValues.OfType<SingleDiagnosticsLegacyValue>().Where(x => x.DisplayName != DiagnosticsTextResource.SystemOnTime && x.DisplayName != DiagnosticsTextResource.ModuleOnTime), ref diagnosticsValues);
            GetSingleTimeValues(diagnosticsLegacyValues.OfType<SingleDiagnosticsLegacyValue>().Where(x => x.DisplayName == DiagnosticsTextResource.SystemOnTime || x.DisplayName == DiagnosticsTextResource.ModuleOnTime), ref diagnosticsValues);
            GetBitCollectionValues(diagnosticsLegacyValues.OfType<BitCollectionDiagnosticsLegacyValue>(), ref diagnosticsValues);
            GetListValues( diagnosticsLegacyValues.OfType<ListDiagnosticsLegacyValue>(), ref diagnosticsValues);

            return diagnosticsValues;
        }

        private void GetSingleValues(IEnumerable<SingleDiagnosticsLegacyValue> singleDiagnosticsLegacyValues, ref List<DiagnosticsValue> diagnosticsValues)
        {
            foreach (var diagnosticsLegacyValue in singleDiagnosticsLegacyValues)
            {
                var singleDiagnosticsValue = new SingleDiagnosticsValue
                {
                    DisplayUnit = diagnosticsLegacyValue.DisplayUnit,
                    DisplayName = diagnosticsLegacyValue.DisplayName
                };

                // For the X20c system type on a device whose display name contains the X2X name, a
                // missing driver value leaves DriverValue unset, and a negative result is shown as
                // null.
                if (diagnosticsLegacyValue.SwName == StaticLegacyDiagnosticsNames.X20cSystemTypeSwName &&
                    _deviceLayer.SelectedDevice.DisplayName.Contains(DisplayNameStaticLegacyDiagnosticsNames.X2X))
                {
                    if (diagnosticsLegacyValue.DriverValue != null)
                    {
                        var operation = diagnosticsLegacyValue.MathOperator == string.Empty ? string.Empty : diagnosticsLegacyValue.MathOperator;
                        int? driverValue = (int)diagnosticsLegacyValue.DriverValue;
                        var result = CalculateDisplayValue(operation, driverValue, diagnosticsLegacyValue.AlterationFactor);
                        singleDiagnosticsValue.DriverValue = result < 0 ? null : result;
                    }
                }
                else
                {
                    // For all other entries a null driver value simply gives a null display value.
                    var value = CalculateDisplayValue(diagnosticsLegacyValue.MathOperator, (int?)diagnosticsLegacyValue.DriverValue, diagnosticsLegacyValue.AlterationFactor);
                    singleDiagnosticsValue.DriverValue = value;
                }

                diagnosticsValues.Add(singleDiagnosticsValue);
            }
        }

        private void GetSingleTimeValues(IEnumerable<SingleDiagnosticsLegacyValue> singleDiagnosticsLegacyValues, ref List<DiagnosticsValue> diagnosticsValues)
        {
            foreach (var diagnosticsLegacyValue in singleDiagnosticsLegacyValues)
            {
                var singleDiagnosticsValue = new TimeDiagnosticsValue
                {
                    DisplayName = diagnosticsLegacyValue.DisplayName,
                    DisplayUnit = diagnosticsLegacyValue.DisplayUnit,
                    DriverValue = (uint?)CalculateDisplayValue(diagnosticsLegacyValue.MathOperator, (int?)diagnosticsLegacyValue.DriverValue, diagnosticsLegacyValue.AlterationFactor)
                };

                diagnosticsValues.Add(singleDiagnosticsValue);
            }
        }

        private void GetBitCollectionValues(IEnumerable<BitCollectionDiagnosticsLegacyValue> bitCollectionDiagnosticsLegacyValues, ref List<DiagnosticsValue> diagnosticsValues)
        {
            foreach (var diagnosticsLegacyValue in bitCollectionDiagnosticsLegacyValues)
            {
                // Each bit entry becomes its own display value; the unit comes from the parent
                // collection.
                foreach (var bitCollectionDiagnosticsLegacyValue in diagnosticsLegacyValue.BitValues)
                {
                    var bitDiagnosticsValue = new BitDiagnosticsValue
                    {
                        DisplayName = bitCollectionDiagnosticsLegacyValue.DisplayName,
                        DisplayUnit = diagnosticsLegacyValue.DisplayUnit
                    };

                    var displayBit = bitCollectionDiagnosticsLegacyValue.DisplayBit;

                    if (displayBit != null)
                    {
                        var driverValue = bitCollectionDiagnosticsLegacyValue.DriverValue;

                        if (driverValue != null)
                        {
                            // Only one byte is wrapped, so DisplayBit must be between 1 and 8; any
                            // other value makes BitArray.Get throw.
                            var bytes = new[] { (byte)driverValue.Value };
                            var bits = new BitArray(bytes);

                            // DisplayBit is 1-based and BitArray index 0 is the least significant
                            // bit. Example: driver value 5 (binary 00000101) with DisplayBit 3
                            // reads index 2 and gives true.
                            bitDiagnosticsValue.DriverValue = bits.Get(displayBit.Value - 1);
                        }
                    }

                    diagnosticsValues.Add(bitDiagnosticsValue);
                }
            }
        }

        private void GetListValues(IEnumerable<ListDiagnosticsLegacyValue> listDiagnosticsLegacyValues, ref List<DiagnosticsValue> diagnosticsValues)
        {
            foreach (var diagnosticsLegacyValue in listDiagnosticsLegacyValues)
            {
                var listDiagnosticsValue = new ListDiagnosticsValue
                {
                    DisplayName = diagnosticsLegacyValue.DisplayName,
                    DisplayUnit = diagnosticsLegacyValue.DisplayUnit,
                    ListItems = new List<DiagnosticsValueListItem>()
                };

                foreach (var diagnosticsLegacyValueListItem in diagnosticsLegacyValue.ListItems)
                {
                    var diagnosticsValueListItem = new DiagnosticsValueListItem
                    {
                        DisplayName = diagnosticsLegacyValueListItem.DisplayName
                    };

                    // The operator and alteration factor come from the parent list entry, and a
                    // null result is shown as 0.
                    var value = CalculateDisplayValue(diagnosticsLegacyValue.MathOperator, (int?)diagnosticsLegacyValueListItem.DriverValue, diagnosticsLegacyValue.AlterationFactor) ?? 0;

                    diagnosticsValueListItem.DriverValue = value;
                    listDiagnosticsValue.ListItems.Add(diagnosticsValueListItem);
                }

                diagnosticsValues.Add(listDiagnosticsValue);
            }
        }

        /// <summary>
        /// Handles the part after "$", written as a function name, then '^', then parameters joined
        /// by '_'. Only the temperature function is converted; any other name returns val
        /// unchanged.
        /// </summary>
        private static int? CalculateDisplayValue(string func, int val)
        {
            string[] buffer = func.Split('^');
            if (buffer.Length < 1)
                return val;

            string funcType = buffer[0];
            string parameterPart = buffer.Length > 1 ? buffer[1] : String.Empty;
            string[] parameter = parameterPart.Split('_');

            if (funcType != StaticLegacyDiagnosticsNames.Tmp)
                return val;

            // A raw value of 0 or -50 gives no temperature and is shown as null.
            if (val == 0 || val == -50)
                return null;

            // Exactly two parameters are required; any other count returns the raw value.
            if (parameter.Length != 2)
                return val;

            // Example: the parameter part "12_34" gives A_CONST 12 and B_CONST 34. Non-numeric
            // text makes Int32.Parse throw.
            int A_CONST = Int32.Parse(parameter[0]);
            int B_CONST = Int32.Parse(parameter[1]);
            int A = val * Resource.NTC_UserVoltage;
            // The raw value is multiplied by the resource voltage, and B_CONST is passed before
            // A_CONST to ResistanceToTemperature, with no adjustment method.
            return Calculation.ResistanceToTemperature(A, B_CONST, A_CONST, (int)AdjMethod.NONE);
        }

        #endregion

        #endregion

    }

    #endregion


    #endregion

}
