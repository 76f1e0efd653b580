using System;
using System.Windows.Forms;

using FeatureGenerics.ViewModel;
using FeatureDiagnostics.DiiA;
using LordeMex.Features;
using Utility;
using PrivilegesWrapper;
using System.Drawing;

using ViewModel = FeatureDiagnostics.DiiA.DiiADiagnosticsLuminaireMaintenanceViewModel;
using ViewModelData = FeatureDiagnostics.DiiA.DiiADiagnosticsLuminaireMaintenanceViewModelData;
using Control = LordeMex.Features.ZentevikDiiADiagnosticsLuminaireMaintenanceControl;
using System.Linq;

namespace MultiOne.Features.View
{
    /// <summary>
    /// It is a view for managing the luminaire maintenance operations.
    /// </summary>
    
    class DiiADiagnosticsLuminaireMaintenanceView : ViewBase
    {
        #region | Class Constants |
        /// <summary>
        /// Raw luminaire life value that UpdateRatedMedianUsefulLifeOfLuminaire shows as an empty
        /// box. RatedLuminaireChanged stores it when the box is cleared or when the clipped raw
        /// result is this value or T_MASK_RATEDMEDIAN_VALUE. It is compared as a string against
        /// _controlValue and converted with Convert.ToByte before it goes into the model.
        /// </summary>
        private const string MASK_RATEDMEDIAN_VALUE = "255";
        /// <summary>
        /// A clipped raw luminaire result equal to this value is handled like the mask: the model
        /// receives MASK_RATEDMEDIAN_VALUE and the box is emptied.
        /// </summary>
        private const string T_MASK_RATEDMEDIAN_VALUE = "254";
        /// <summary>
        /// Temperature counterpart of the mask. It is converted with Convert.ToInt16, shown as an
        /// empty box, and stored when the temperature box is cleared or when the clipped result is
        /// this value or the T_ value below.
        /// </summary>
        private const string MASK_INTERNALCONTROLGEAR_VALUE = "195";
        private const string T_MASK_INTERNALCONTROLGEAR_VALUE = "194";
        /// <summary>
        /// Light source starts counterpart of the mask, converted with Convert.ToUInt16. It is
        /// shown as an empty box and stored when the starts box is cleared or when the clipped
        /// result is this value or the T_ value below.
        /// </summary>
        private const string MASK_RATEDMEDIANUSEFULLIGHTSOURCE_VALUE = "65535";
        private const string T_MASK_RATEDMEDIANUSEFULLIGHTSOURCE_VALUE = "65534";
        /// <summary>
        /// Divisor for the temperature field in ValidateInternalControlValue. With a value of 1,
        /// typed degrees are only rounded and clipped, and the box is rewritten without any
        /// multiplication.
        /// </summary>
        const int INTERNAL_CONTROL_GEAR_MULTIPLICATION_FACTOR = 1;

        #endregion

        #region | Member Fields |



        /// <summary>
        /// The view model.
        /// </summary>
        private readonly ViewModel _viewModel;
        /// <summary>
        /// Queried once, in InitializePrivileges, to decide whether the control may be edited.
        /// </summary>
        private readonly IPrivilegesAdapter _privileges;
        /// <summary>
        /// Stays null until AddControls runs, which is why PutValuesInView, InitializePrivileges
        /// and DisposeControls test it first.
        /// </summary>
        private Control _control = null;
        /// <summary>
        /// Hooked to the view model in AddControls and unhooked in DisposeControls.
        /// </summary>
        private CustomControlGenerator _customControlGenerator;

        /// <summary>
        /// Scratch value for the luminaire life field. RatedLuminaireChanged first sets it to the
        /// raw box text, so that text can be put back on rejection. ValidateValue then replaces it
        /// with the rounded, clipped raw value as a string, or with an empty string when parsing
        /// fails.
        /// </summary>
        private string _controlValue;
        /// <summary>
        /// Scratch value for the temperature field, used the same way by InternalControlGearChanged
        /// and ValidateInternalControlValue.
        /// </summary>
        private string _controlInternalControlGearValue;

        /// <summary>
        /// Scratch value for the light source starts field, used the same way by
        /// RatedMedianLightSourceStartChanged and ValidateRatedMedianLightSourceControlValue.
        /// </summary>
        private string _controlRatedMedianUsefulLightSourceStarts;

        #endregion

        #region | Constructors |

        /// <summary>
        /// Initializes a new instance of the DiiADiagnosticsLuminaireMaintenanceView class.
        /// </summary>
        /// <param name="viewModel">The view model.</param> 
        internal DiiADiagnosticsLuminaireMaintenanceView(ViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            // Assignment of class members.
            _viewModel = viewModel;
            _privileges = privileges;

            // Call to the containt initializator.
            InitializeComponent();
            // AddControls runs last, after both fields are assigned, because it reads the multiply
            // factors from _viewModel and the rights from _privileges.
            AddControls();

        }
        #endregion


        /// <summary>
        /// Detaches the three control handlers and the generator's view model hooks, but only if
        /// AddControls created the control. It returns true in every case.
        /// </summary>
        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                // Removal works with a new delegate because delegates compare equal when they have
                // the same target and the same method.
                _control.RatedLuminaireChanged -= new EventHandler(RatedLuminaireChanged);
                _control.InternalControlGearChanged -= new EventHandler(InternalControlGearChanged);
                _control.RatedMedianLightSourceStartChanged -= new EventHandler(RatedMedianLightSourceStartChanged);
                _customControlGenerator.UnhookEvents(_viewModel);
            }
            return true;
        }

        #region     | Overriden Methods |

        /// <summary>
        /// It is the method overrided from NavigationView.
        /// Basic operation as invoked is redefined here.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event data.</param>
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Changes that arrive before the window handle exists are dropped. The control still
            // gets its first values from the PutValuesInView call inside AddControls.
            if (this.Created)
            {
                // The refresh is handed to Threading.ExecuteAction, with this view passed as the
                // control it runs against.
                Threading.ExecuteAction(() =>
                {
                    UpdateOnPropertyChanged(e);
                }, this);
            }
        }

        /// <summary>
        /// It is the method overrided from NavigationView.
        /// Basic operation as invoked is redefined here.
        /// </summary>
        protected override sealed void PutValuesInView()
        {
            // Until AddControls has built the control there is nothing to fill, and each Update
            // method below reads _control without a check.
            if (_control == null)
            {
                return;
            }

            // The three updates are independent of each other. Each one skips its own field while
            // the control shows that field with the Error border.
            UpdateRatedMedianUsefulLifeOfLuminaire();
            UpdateInternalControlGearReferenceTemperature();
            UpdateRatedMedianUsefulLightSourceStarts();
        }
        #endregion

        #region      | Private Methods |

        /// <summary>
        /// Invoked when a property has changed in the view model.
        /// The method processes the view model data to fit the view refresh.
        /// </summary>
        /// <param name="e">The property change event data.</param>
        private void UpdateOnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The refresh is bracketed by SetUpdateState(true) and SetUpdateState(false), and
            // InvokeViewUpdateCompleted is raised only after the state has been reset.
            SetUpdateState(true);
            PutValuesInView();
            SetUpdateState(false);
            InvokeViewUpdateCompleted();
        }


        /// <summary>
        /// Adds the controls to the view.
        /// </summary>
        private void AddControls()
        {
            // Guards against building the control twice. On the first call _control is still null,
            // so the check falls through.
            if (this.Controls.Contains(_control))
            {
                return;
            }

            _control = new Control()
            {
                Dock = DockStyle.Top,
            };
            // The factors reach the control before the handlers are hooked and before the first
            // PutValuesInView writes scaled values into it.
            _control.SetRatedMedianUsefulLifeOfLuminaireMultiplyFactor(_viewModel.RatedMedianUsefulLifeOfLuminaireMultiplyFactor);
            _control.SetRatedMedianUsefulLightSourceStartsMultiplyFactor(_viewModel.RatedMedianUsefulLightSourceStartsMultiplyFactor);
            // Each handler writes the parsed box value back into the view model, which is the
            // view-to-model half of the synchronisation.
            _control.RatedLuminaireChanged += new EventHandler(RatedLuminaireChanged);
            _control.InternalControlGearChanged += new EventHandler(InternalControlGearChanged);
            _control.RatedMedianLightSourceStartChanged += new EventHandler(RatedMedianLightSourceStartChanged);

            _customControlGenerator = new CustomControlGenerator();
            _customControlGenerator.HookEvents(_viewModel);

            // The control is added before it is filled, and privileges are applied last, once the
            // values are in place.
            this.Controls.Add(_control);
            PutValuesInView();
            InitializePrivileges();
        }

        /// <summary>
        /// Init the privilege values in the view or to the control.
        /// </summary>
        void InitializePrivileges()
        {
            if (_control == null)
            {
                return;
            }

            // Editing is allowed only when the adapter permits ConfigurationModify on the
            // luminaire maintenance feature.
            _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(PrivilegesWrapper.Feature.DiiADiagnosticsLuminaireMaintenance, FeatureOperation.ConfigurationModify);
        }

        /// <summary>
        /// update the value and status of rated median usefullife
        /// </summary>
        private void UpdateRatedMedianUsefulLifeOfLuminaire()
        {

            // While the box shows the Error border, the user's rejected text is kept. The else
            // branch marks the model parameter as Error again with the range message, so a refresh
            // cannot overwrite the invalid entry.
            if (_control.RatedMedianUsefulLifeOfLuminaireStatus != ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.Error))
            {
                // The mask value shows as an empty box. Otherwise the raw value is multiplied by
                // the factor. For example, with a factor of 1000 a raw value of 50 shows as
                // "50000".
                _control.RatedMedianUsefulLifeOfLuminaire = _viewModel.RatedMedianUsefulLifeOfLuminaire.Value == Convert.ToByte(MASK_RATEDMEDIAN_VALUE) ? string.Empty : (_viewModel.RatedMedianUsefulLifeOfLuminaire.Value * _viewModel.RatedMedianUsefulLifeOfLuminaireMultiplyFactor).ToString();
                // Status and message are copied from the model only on this non-error path.
                _control.RatedMedianUsefulLifeOfLuminaireStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.RatedMedianUsefulLifeOfLuminaire.Status);
                _control.RatedMedianUsefulLifeOfLuminaireMessage = _viewModel.RatedMedianUsefulLifeOfLuminaire.StatusMessage;
            }
            else
            {
                if (_control.RatedMedianUsefulLifeOfLuminaireStatus == ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.Error))
                {
                    _viewModel.RatedMedianUsefulLifeOfLuminaire.Status = ParameterStatus.Error;
                    _viewModel.RatedMedianUsefulLifeOfLuminaire.StatusMessage = "please enter numbers between 0 to 255000";
                }
            }
        }

        private void UpdateInternalControlGearReferenceTemperature()
        {
            if (_control.InternalControlGearReferenceTemperatureStatus != ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.Error))
            {
                // Temperature is shown unscaled, and the mask value shows as an empty box.
                _control.InternalControlGearReferenceTemperature = _viewModel.InternalControlGearReferenceTemperature.Value == Convert.ToInt16(MASK_INTERNALCONTROLGEAR_VALUE) ? string.Empty : _viewModel.InternalControlGearReferenceTemperature.Value.ToString();
                _control.InternalControlGearReferenceTemperatureStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.InternalControlGearReferenceTemperature.Status);
                _control.InternalControlGearReferenceTemperatureMessage = _viewModel.InternalControlGearReferenceTemperature.StatusMessage;
            }
            else
            {
                if (_control.InternalControlGearReferenceTemperatureStatus == ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.Error))
                {
                    _viewModel.InternalControlGearReferenceTemperature.Status = ParameterStatus.Error;
                    // Re-asserts Error on the model so the next refresh keeps the user's invalid
                    // temperature text visible.
                    _viewModel.InternalControlGearReferenceTemperature.StatusMessage = "please enter numbers between -60 to 195";
                }
            }

        }

        /// <summary>
        /// update the value and status of rated median light source
        /// </summary>
        private void UpdateRatedMedianUsefulLightSourceStarts()
        {
            if (_control.RatedMedianUsefulLightSourceStartsStatus != ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.Error))
            {
                // Same scaling as the luminaire field. For example, with a factor of 100 a raw
                // value of 300 shows as "30000", and the mask value shows as empty.
                _control.RatedMedianUsefulLightSourceStarts = _viewModel.RatedMedianUsefulLightSourceStarts.Value == Convert.ToUInt16(MASK_RATEDMEDIANUSEFULLIGHTSOURCE_VALUE) ? string.Empty : (_viewModel.RatedMedianUsefulLightSourceStarts.Value * _viewModel.RatedMedianUsefulLightSourceStartsMultiplyFactor).ToString();
                _control.RatedMedianUsefulLightSourceStartsStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.RatedMedianUsefulLightSourceStarts.Status);
                _control.RatedMedianUsefulLightSourceStartsMessage = _viewModel.RatedMedianUsefulLightSourceStarts.StatusMessage;
            }
            else
            {
                if (_control.RatedMedianUsefulLightSourceStartsStatus == ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.Error))
                {
                    _viewModel.RatedMedianUsefulLightSourceStarts.Status = ParameterStatus.Error;
                    // Re-asserts Error on the model so the next refresh keeps the user's invalid
                    // starts text visible.
                    _viewModel.RatedMedianUsefulLightSourceStarts.StatusMessage = "please enter numbers between 0 to 6553500";
                }
            }
        }

        /// <summary>
        /// Converts the luminaire box text back to a raw model value. The text may carry a sign and
        /// a decimal point and is parsed with the invariant culture. The parsed number is divided
        /// by the factor, rounded and clipped, and the result goes into _controlValue as a string.
        /// Text that fails to parse, including empty text, leaves an empty string in _controlValue.
        /// </summary>
        private void ValidateValue()
        {
            double value;

            if (Double.TryParse(_control.RatedMedianUsefulLifeOfLuminaire, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                double result;
                // Math.Round uses its default to-even rule. With a factor of 1000, "12600" gives
                // 12.6 and rounds to 13, "12500" gives 12.5 and rounds to 12, and "13500" gives
                // 14.
                result = Math.Round(value / _viewModel.RatedMedianUsefulLifeOfLuminaireMultiplyFactor);
                // Negative input is not rejected anywhere else, so it ends up at the parameter's
                // Min here.
                result = Validation.Clip(result, _viewModel.RatedMedianUsefulLifeOfLuminaire.Min, _viewModel.RatedMedianUsefulLifeOfLuminaire.Max);
                _controlValue = result.ToString();
            }
            else
            {
                _controlValue = string.Empty;
            }
        }

        /// <summary>
        /// Runs when the luminaire box changes. Blank or unparsable text, an over-limit value and a
        /// parsed value each take a different path, and only the over-limit path sets Error.
        /// </summary>
        private void RatedLuminaireChanged(object sender, EventArgs e)
        {
            // Keeps the raw text so the over-limit branch can put it back unchanged.
            _controlValue = _control.RatedMedianUsefulLifeOfLuminaire;
            double value;
            if (_control.RatedMedianUsefulLifeOfLuminaire != string.Empty)
            {
                if (Double.TryParse(_control.RatedMedianUsefulLifeOfLuminaire, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out value))
                {
                    // Only the upper bound is checked here. A rejected value leaves the model
                    // value as it was, keeps the typed text, and marks both the model and the
                    // control with Error.
                    if (value > Convert.ToInt64(255000))
                    {
                        _viewModel.RatedMedianUsefulLifeOfLuminaire.Status = ParameterStatus.Error;
                        _viewModel.RatedMedianUsefulLifeOfLuminaire.StatusMessage = "please enter numbers between 0 to 255000";
                        _control.RatedMedianUsefulLifeOfLuminaireStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.RatedMedianUsefulLifeOfLuminaire.Status);
                        _control.RatedMedianUsefulLifeOfLuminaireMessage = _viewModel.RatedMedianUsefulLifeOfLuminaire.StatusMessage;
                        _control.RatedMedianUsefulLifeOfLuminaire = _controlValue;
                        return;
                    }
                    // ValidateValue reads the box text again, and _controlValue now holds the
                    // clipped raw value.
                    ValidateValue();
                    if (_control.RatedMedianUsefulLifeOfLuminaire != string.Empty)
                    {
                        // Snaps the display to a multiple of the factor. For example, with a
                        // factor of 1000, typed "12600" becomes "13000".
                        _control.RatedMedianUsefulLifeOfLuminaire = (Convert.ToInt32(_controlValue) * _viewModel.RatedMedianUsefulLifeOfLuminaireMultiplyFactor).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }

                    string result = _controlValue.ToString();
                    // The check uses the clipped raw string. For example, with a factor of 1000,
                    // typed "254000" gives raw 254, so the model stores 255 and the box is
                    // emptied.
                    if (result == MASK_RATEDMEDIAN_VALUE || result == T_MASK_RATEDMEDIAN_VALUE)
                    {
                        _control.RatedMedianUsefulLifeOfLuminaireStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                        _control.RatedMedianUsefulLifeOfLuminaireMessage = " ";
                        _viewModel.RatedMedianUsefulLifeOfLuminaire.Value = Convert.ToByte(MASK_RATEDMEDIAN_VALUE);
                        _control.RatedMedianUsefulLifeOfLuminaire = string.Empty;
                    }
                    else
                    {
                        if(result == string.Empty)
                        {
                            _control.RatedMedianUsefulLifeOfLuminaireStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                            _control.RatedMedianUsefulLifeOfLuminaireMessage = " ";
                            _viewModel.RatedMedianUsefulLifeOfLuminaire.Value = Convert.ToByte(MASK_RATEDMEDIAN_VALUE);
                        }
                        else
                        {
                            _control.RatedMedianUsefulLifeOfLuminaireStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                            _control.RatedMedianUsefulLifeOfLuminaireMessage = " ";
                            // result is a whole number already within Min and Max, so it is
                            // converted straight to a byte for the model.
                            _viewModel.RatedMedianUsefulLifeOfLuminaire.Value = Convert.ToByte(result);
                        }
                    }
                }
                else
                {
                    // Text that is not a number stores the parameter's Min. The status is
                    // LiveUnassociated with no error, and the typed text is left in the box.
                    _control.RatedMedianUsefulLifeOfLuminaireStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                    _control.RatedMedianUsefulLifeOfLuminaireMessage = " ";
                    _viewModel.RatedMedianUsefulLifeOfLuminaire.Value = _viewModel.RatedMedianUsefulLifeOfLuminaire.Min;
                }
            }
            else
            {
                // For an empty box, ValidateValue yields an empty _controlValue, so this path ends
                // at the mask assignment below. Clearing the field therefore stores
                // MASK_RATEDMEDIAN_VALUE in the model.
                ValidateValue();
                if (_control.RatedMedianUsefulLifeOfLuminaire != string.Empty)
                {
                    _control.RatedMedianUsefulLifeOfLuminaire = (Convert.ToInt32(_controlValue) * _viewModel.RatedMedianUsefulLifeOfLuminaireMultiplyFactor).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                
                string result = _controlValue.ToString();
                if (result == MASK_RATEDMEDIAN_VALUE || result == T_MASK_RATEDMEDIAN_VALUE)
                {
                    _control.RatedMedianUsefulLifeOfLuminaireStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                    _control.RatedMedianUsefulLifeOfLuminaireMessage = " ";
                    _viewModel.RatedMedianUsefulLifeOfLuminaire.Value = Convert.ToByte(MASK_RATEDMEDIAN_VALUE);
                    _control.RatedMedianUsefulLifeOfLuminaire = string.Empty;
                }
                else
                {
                    if (result == string.Empty)
                    {
                        _control.RatedMedianUsefulLifeOfLuminaireStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                        _control.RatedMedianUsefulLifeOfLuminaireMessage = " ";
                        _viewModel.RatedMedianUsefulLifeOfLuminaire.Value = Convert.ToByte(MASK_RATEDMEDIAN_VALUE);
                    }
                    else
                    {
                        _control.RatedMedianUsefulLifeOfLuminaireStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                        _control.RatedMedianUsefulLifeOfLuminaireMessage = " ";
                        _viewModel.RatedMedianUsefulLifeOfLuminaire.Value = Convert.ToByte(result);
                    }
                }
            }
        }

        /// <summary>
        /// Temperature counterpart of RatedLuminaireChanged. There is no model factor here, and the
        /// raw values are Int16.
        /// </summary>
        private void InternalControlGearChanged(object sender, EventArgs e)
        {
            _controlInternalControlGearValue = _control.InternalControlGearReferenceTemperature;
            double value;
            if (_control.InternalControlGearReferenceTemperature != string.Empty)
            {
                if (Double.TryParse(_control.InternalControlGearReferenceTemperature, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out value))
                {
                    // Only the upper limit of 195 is rejected. Values below the model's Min are
                    // clipped by ValidateInternalControlValue rather than flagged as errors.
                    if (value > Convert.ToInt64(195))
                    {
                        _viewModel.InternalControlGearReferenceTemperature.Status = ParameterStatus.Error;
                        _viewModel.InternalControlGearReferenceTemperature.StatusMessage = "please enter numbers between-60 to 195";
                        _control.InternalControlGearReferenceTemperatureStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.InternalControlGearReferenceTemperature.Status);
                        _control.InternalControlGearReferenceTemperatureMessage = _viewModel.InternalControlGearReferenceTemperature.StatusMessage;
                        _control.InternalControlGearReferenceTemperature = _controlInternalControlGearValue;
                        return;
                    }
                    ValidateInternalControlValue();
                    if (_control.InternalControlGearReferenceTemperature != string.Empty)
                    {
                        // Rewrites the box with the rounded, clipped value. For example, "21.6"
                        // becomes "22".
                        _control.InternalControlGearReferenceTemperature = Convert.ToInt16(_controlInternalControlGearValue).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    string result = _controlInternalControlGearValue.ToString();
                    // The mask strings are compared after a round trip through Int16, so results
                    // of 195 or 194 store 195 and empty the box.
                    if (result == Convert.ToInt16(MASK_INTERNALCONTROLGEAR_VALUE).ToString() || result == Convert.ToInt16(T_MASK_INTERNALCONTROLGEAR_VALUE).ToString())
                    {
                        _control.InternalControlGearReferenceTemperatureStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                        _control.InternalControlGearReferenceTemperatureMessage = " ";
                        _viewModel.InternalControlGearReferenceTemperature.Value = Convert.ToInt16(MASK_INTERNALCONTROLGEAR_VALUE);
                        _control.InternalControlGearReferenceTemperature = string.Empty;
                    }
                    else
                    {
                        if (result == string.Empty)
                        {
                            _control.InternalControlGearReferenceTemperatureStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                            _control.InternalControlGearReferenceTemperatureMessage = " ";
                            _viewModel.InternalControlGearReferenceTemperature.Value = Convert.ToInt16(MASK_INTERNALCONTROLGEAR_VALUE);
                        }
                        else
                        {
                            _control.InternalControlGearReferenceTemperatureStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                            _control.InternalControlGearReferenceTemperatureMessage = " ";
                            _viewModel.InternalControlGearReferenceTemperature.Value = Convert.ToInt16(result);
                        }
                    }
                }
                else
                {
                    _control.InternalControlGearReferenceTemperatureStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                    _control.InternalControlGearReferenceTemperatureMessage = " ";
                    // Unparsable temperature text stores the parameter's Min without any error
                    // status.
                    _viewModel.InternalControlGearReferenceTemperature.Value = _viewModel.InternalControlGearReferenceTemperature.Min;
                }
            }
            else
            {
                // For an empty box the scratch value becomes empty, so the model receives the
                // temperature mask value.
                ValidateInternalControlValue();
                if (_control.InternalControlGearReferenceTemperature != string.Empty)
                {
                    _control.InternalControlGearReferenceTemperature = Convert.ToInt16(_controlInternalControlGearValue).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                string result = _controlInternalControlGearValue.ToString();
                if (result == Convert.ToInt16(MASK_INTERNALCONTROLGEAR_VALUE).ToString() || result == Convert.ToInt16(T_MASK_INTERNALCONTROLGEAR_VALUE).ToString())
                {
                    _control.InternalControlGearReferenceTemperatureStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                    _control.InternalControlGearReferenceTemperatureMessage = " ";
                    _viewModel.InternalControlGearReferenceTemperature.Value = Convert.ToInt16(MASK_INTERNALCONTROLGEAR_VALUE);
                    _control.InternalControlGearReferenceTemperature = string.Empty;
                }
                else
                {
                    if(result == string.Empty)
                    {
                        _control.InternalControlGearReferenceTemperatureStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                        _control.InternalControlGearReferenceTemperatureMessage = " ";
                        _viewModel.InternalControlGearReferenceTemperature.Value = Convert.ToInt16(MASK_INTERNALCONTROLGEAR_VALUE);
                    }
                    else
                    {
                        _control.InternalControlGearReferenceTemperatureStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                        _control.InternalControlGearReferenceTemperatureMessage = " ";
                        _viewModel.InternalControlGearReferenceTemperature.Value = Convert.ToInt16(result);
                    }
                }
            }
        }

        /// <summary>
        /// Light source starts counterpart of RatedLuminaireChanged, with a rejection limit of
        /// 6553500 and raw values converted with Convert.ToUInt16.
        /// </summary>
        private void RatedMedianLightSourceStartChanged(object sender, EventArgs e)
        {
            _controlRatedMedianUsefulLightSourceStarts = _control.RatedMedianUsefulLightSourceStarts;
            double value;
            if (_control.RatedMedianUsefulLightSourceStarts != string.Empty)
            {
                if (Double.TryParse(_control.RatedMedianUsefulLightSourceStarts, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out value))
                {
                    // Values above the limit are put back as typed and marked Error, and the model
                    // value is not changed.
                    if (value > Convert.ToInt64(6553500))
                    {
                        _viewModel.RatedMedianUsefulLightSourceStarts.Status = ParameterStatus.Error;
                        _viewModel.RatedMedianUsefulLightSourceStarts.StatusMessage = "please enter numbers between 0 to 6553500";
                        _control.RatedMedianUsefulLightSourceStartsStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.RatedMedianUsefulLightSourceStarts.Status);
                        _control.RatedMedianUsefulLightSourceStartsMessage = _viewModel.RatedMedianUsefulLightSourceStarts.StatusMessage;
                        _control.RatedMedianUsefulLightSourceStarts = _controlRatedMedianUsefulLightSourceStarts;
                        return;
                    }
                    ValidateRatedMedianLightSourceControlValue();
                    if (_control.RatedMedianUsefulLightSourceStarts != string.Empty)
                    {
                        // Snaps the display to a multiple of the factor. For example, with a
                        // factor of 100, typed "1234" gives raw 12 and shows "1200".
                        _control.RatedMedianUsefulLightSourceStarts = (Convert.ToInt32(_controlRatedMedianUsefulLightSourceStarts) * _viewModel.RatedMedianUsefulLightSourceStartsMultiplyFactor).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }

                    string result = _controlRatedMedianUsefulLightSourceStarts.ToString();
                    // A clipped raw result of 65535 or 65534 stores 65535 and empties the box.
                    if (result == MASK_RATEDMEDIANUSEFULLIGHTSOURCE_VALUE || result == T_MASK_RATEDMEDIANUSEFULLIGHTSOURCE_VALUE)
                    {
                        _control.RatedMedianUsefulLightSourceStartsStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                        _control.RatedMedianUsefulLightSourceStartsMessage = " ";
                        _viewModel.RatedMedianUsefulLightSourceStarts.Value = Convert.ToUInt16(MASK_RATEDMEDIANUSEFULLIGHTSOURCE_VALUE);
                        _control.RatedMedianUsefulLightSourceStarts = string.Empty;
                    }
                    else
                    {
                        if (result == string.Empty)
                        {
                            _control.RatedMedianUsefulLightSourceStartsStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                            _control.RatedMedianUsefulLightSourceStartsMessage = " ";
                            _viewModel.RatedMedianUsefulLightSourceStarts.Value = Convert.ToUInt16(MASK_RATEDMEDIANUSEFULLIGHTSOURCE_VALUE);
                        }
                        else
                        {
                            _control.RatedMedianUsefulLightSourceStartsStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                            _control.RatedMedianUsefulLightSourceStartsMessage = " ";
                            _viewModel.RatedMedianUsefulLightSourceStarts.Value = Convert.ToUInt16(result);
                        }
                    }
                }
                else
                {
                    _control.RatedMedianUsefulLightSourceStartsStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                    _control.RatedMedianUsefulLightSourceStartsMessage = " ";
                    // Unparsable starts text stores the parameter's Min without any error status.
                    _viewModel.RatedMedianUsefulLightSourceStarts.Value = _viewModel.RatedMedianUsefulLightSourceStarts.Min;
                }
            }
            else
            {
                // For an empty box the scratch value becomes empty, so the model receives
                // MASK_RATEDMEDIANUSEFULLIGHTSOURCE_VALUE.
                ValidateRatedMedianLightSourceControlValue();
                if (_control.RatedMedianUsefulLightSourceStarts != string.Empty)
                {
                    _control.RatedMedianUsefulLightSourceStarts = (Convert.ToInt32(_controlRatedMedianUsefulLightSourceStarts) * _viewModel.RatedMedianUsefulLightSourceStartsMultiplyFactor).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }

                string result = _controlRatedMedianUsefulLightSourceStarts.ToString();
                if (result == MASK_RATEDMEDIANUSEFULLIGHTSOURCE_VALUE || result == T_MASK_RATEDMEDIANUSEFULLIGHTSOURCE_VALUE)
                {
                    _control.RatedMedianUsefulLightSourceStartsStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                    _control.RatedMedianUsefulLightSourceStartsMessage = " ";
                    _viewModel.RatedMedianUsefulLightSourceStarts.Value = Convert.ToUInt16(MASK_RATEDMEDIANUSEFULLIGHTSOURCE_VALUE);
                    _control.RatedMedianUsefulLightSourceStarts = string.Empty;
                }
                else
                {
                    if (result == string.Empty)
                    {
                        _control.RatedMedianUsefulLightSourceStartsStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                        _control.RatedMedianUsefulLightSourceStartsMessage = " ";
                        _viewModel.RatedMedianUsefulLightSourceStarts.Value = Convert.ToUInt16(MASK_RATEDMEDIANUSEFULLIGHTSOURCE_VALUE);
                    }
                    else
                    {
                        _control.RatedMedianUsefulLightSourceStartsStatus = ViewUtility.ParameterStatusToBorderStatus(ParameterStatus.LiveUnassociated);
                        _control.RatedMedianUsefulLightSourceStartsMessage = " ";
                        _viewModel.RatedMedianUsefulLightSourceStarts.Value = Convert.ToUInt16(result);
                    }
                }
            }
            
        }

        /// <summary>
        /// Parses the temperature box in the same way as ValidateValue and leaves the rounded,
        /// clipped value, or an empty string, in _controlValue's temperature counterpart.
        /// </summary>
        private void ValidateInternalControlValue()
        {
            double value;

            if (Double.TryParse(_control.InternalControlGearReferenceTemperature, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                double result;
                // Dividing by the constant 1 leaves only the to-even rounding. For example, "-0.5"
                // becomes 0 and "1.5" becomes 2.
                result = Math.Round(value / INTERNAL_CONTROL_GEAR_MULTIPLICATION_FACTOR);
                result = Validation.Clip(result, _viewModel.InternalControlGearReferenceTemperature.Min, _viewModel.InternalControlGearReferenceTemperature.Max);

                _controlInternalControlGearValue = result.ToString();
            }
            else
            {
                _controlInternalControlGearValue = string.Empty;
            }
        }

        /// <summary>
        /// Parses the starts box in the same way as ValidateValue, dividing by the model's starts
        /// factor. It leaves the clipped raw value, or an empty string, in
        /// _controlRatedMedianUsefulLightSourceStarts.
        /// </summary>
        private void ValidateRatedMedianLightSourceControlValue()
        {
            double value;

            if (Double.TryParse(_control.RatedMedianUsefulLightSourceStarts, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                double result;
                // For example, with a factor of 100, typed "250" gives 2.5, which rounds to 2
                // under the to-even rule.
                result = Math.Round(value / _viewModel.RatedMedianUsefulLightSourceStartsMultiplyFactor);
                result = Validation.Clip(result, _viewModel.RatedMedianUsefulLightSourceStarts.Min, _viewModel.RatedMedianUsefulLightSourceStarts.Max);
                _controlRatedMedianUsefulLightSourceStarts = result.ToString();
            }
            else
            {
                _controlRatedMedianUsefulLightSourceStarts = string.Empty;
            }
        }

        /// <summary>
        /// Applies this view's resources under the "$this" key and sets font-based scaling, with
        /// layout suspended while it does so.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiiADiagnosticsLuminaireMaintenanceView));
            this.SuspendLayout();
            // 
            // DiiADiagnosticsLuminaireMaintenanceView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DiiADiagnosticsLuminaireMaintenanceView";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
