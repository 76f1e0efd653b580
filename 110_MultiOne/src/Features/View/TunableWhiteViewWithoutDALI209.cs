/*
 * Hosts one tunable white editing control in a scrolling WinForms panel and keeps it in step with
 * a view model, for a device setup where the rated currents, rated lumens, x/y colour points,
 * colour temperatures, AOC levels and Tc offset are all edited directly. The constructor calls
 * AddControls, which creates the control, subscribes seventeen Changed handlers, fills the option
 * lists, copies every view model parameter into the control and applies the modify privilege.
 * Copying goes through one Update method per field, each setting a border status, a status message
 * and then a value, all between SuspendEvents and ResumeEvents. The handlers go the other way:
 * they parse the control's text or cast its numeric value and assign it to the matching view model
 * parameter. DisposeControls detaches the same seventeen handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FeatureTunableWhite;
using LordeMex.Features;
using PrivilegesWrapper;
using System.Globalization;

namespace MultiOne.Features.View
{
    /// <summary>
    /// This settings panel hosts a single ZentevikFlexTuneWithoutDALI209 control. Values move from
    /// the view model into the control in PutValuesInView, and each edit goes back to the view
    /// model through one handler per field.
    /// </summary>
    internal class TunableWhiteViewWithoutDALI209 : ViewBase
    {
        /// <summary>
        /// Source of each parameter's Value, Status, StatusMessage, Min and Max and of the two
        /// option lists; every handler writes its parsed result back into it.
        /// </summary>
        private readonly TunableWhiteWithoutDALI209ViewModel _viewModel;
        /// <summary>
        /// Read only by InitializePrivileges, which asks whether Feature.TunableWhite configuration
        /// may be modified.
        /// </summary>
        private readonly IPrivilegesAdapter _privileges;
        /// <summary>
        /// Null until AddControls assigns it, which is why PutValuesInView, Init and
        /// InitializePrivileges check for null before using it.
        /// </summary>
        private ZentevikFlexTuneWithoutDALI209 _controlwithoutDALI209;

        /// <summary>
        /// Both fields are assigned before AddControls runs because AddControls reads the view
        /// model and the privileges adapter through Init, PutValuesInView and InitializePrivileges.
        /// </summary>
        internal TunableWhiteViewWithoutDALI209(TunableWhiteWithoutDALI209ViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
        }

        /// <summary>
        /// Removes exactly the seventeen handlers that AddControls attaches, in the same order, so
        /// a field added to one list must be added to the other. Always returns true.
        /// </summary>
        protected override bool DisposeControls()
        {
            _controlwithoutDALI209.ChangedLedStringConfiguration -= ControlOnChangedLedStringConfiguration;
            _controlwithoutDALI209.ChangedCoolRatedCurrent -= ControlOnChangedCoolRatedCurrent;
            _controlwithoutDALI209.ChangedWarmRatedCurrent -= ControlOnChangedWarmRatedCurrent;
            _controlwithoutDALI209.ChangedCoolX -= ControlOnChangedCoolX;
            _controlwithoutDALI209.ChangedWarmX -= ControlOnChangedWarmX;
            _controlwithoutDALI209.ChangedCoolY -= ControlOnChangedCoolY;
            _controlwithoutDALI209.ChangedWarmY -= ControlOnChangedWarmY;
            _controlwithoutDALI209.ChangedCoolTc -= ControlOnChangedCoolTc;
            _controlwithoutDALI209.ChangedWarmTc -= ControlOnChangedWarmTc;
            _controlwithoutDALI209.ChangedCoolRatedLumen -= ControlOnChangedCoolRatedLumen;
            _controlwithoutDALI209.ChangedWarmRatedLumen -= ControlOnChangedWarmRatedLumen;
            _controlwithoutDALI209.ChangedLightOutputOverTcRange -= ControlOnChangedLightOutputOverTcRange;
            _controlwithoutDALI209.ChangedCoolLedLm -= ControlOnChangedCoolLedLm;
            _controlwithoutDALI209.ChangedWarmLedLm -= ControlOnChangedWarmLedLm;
            _controlwithoutDALI209.ChangedCoolLedAoc -= ControlOnChangedCoolLedAoc;
            _controlwithoutDALI209.ChangedWarmLedAoc -= ControlOnChangedWarmLedAoc;
            _controlwithoutDALI209.ChangedTcOffset -= ControlOnChangedTcOffset;

            return true;
        }

        /// <summary>
        /// Sets every field in a fixed order. Each rated current and rated lumen update calls
        /// UpdateLightLevelConfigurationMinMax, so by the time UpdateCoolLedAoc and
        /// UpdateWarmLedAoc assign the AOC values, the control already holds that refresh's AOC
        /// minimum and maximum.
        /// </summary>
        protected override sealed void PutValuesInView()
        {
            if (_controlwithoutDALI209 == null)
            {
                return;
            }

            // Every write into the control here sits between this call and ResumeEvents, so any
            // new Update call belongs between the two.
            _controlwithoutDALI209.SuspendEvents();

            UpdateLedStringConfiguration();
            UpdateCoolRatedCurrent();
            UpdateWarmRatedCurrent();
            UpdateCoolX();
            UpdateWarmX();
            UpdateCoolY();
            UpdateWarmY();
            UpdateCoolTc();
            UpdateWarmTc();
            UpdateCoolRatedLumen();
            UpdateWarmRatedLumen();
            UpdateLightOutputOverTcRange();
            UpdateCoolLedLm();
            UpdateWarmLedLm();
            UpdateCoolLedAoc();
            UpdateWarmLedAoc();
            UpdateTcOffset();

            _controlwithoutDALI209.ResumeEvents();
        }

        /// <summary>
        /// On the first call the field is still null, the Contains check fails and the control is
        /// built. The handlers are attached before the control is added. Init runs before
        /// PutValuesInView, so both option lists are in the control before the selected
        /// configuration method and light output range are assigned. The privilege is applied last.
        /// </summary>
        private void AddControls()
        {
            if (this.Controls.Contains(_controlwithoutDALI209))
            {
                return;
            }

            // Docked to the top, so its height is kept and the panel's AutoScroll provides a
            // scrollbar when the panel is shorter.
            _controlwithoutDALI209 = new ZentevikFlexTuneWithoutDALI209
            {
                Dock = DockStyle.Top
            };

            _controlwithoutDALI209.ChangedLedStringConfiguration += ControlOnChangedLedStringConfiguration;
            _controlwithoutDALI209.ChangedCoolRatedCurrent += ControlOnChangedCoolRatedCurrent;
            _controlwithoutDALI209.ChangedWarmRatedCurrent += ControlOnChangedWarmRatedCurrent;
            _controlwithoutDALI209.ChangedCoolX += ControlOnChangedCoolX;
            _controlwithoutDALI209.ChangedWarmX += ControlOnChangedWarmX;
            _controlwithoutDALI209.ChangedCoolY += ControlOnChangedCoolY;
            _controlwithoutDALI209.ChangedWarmY += ControlOnChangedWarmY;
            _controlwithoutDALI209.ChangedCoolTc += ControlOnChangedCoolTc;
            _controlwithoutDALI209.ChangedWarmTc += ControlOnChangedWarmTc;
            _controlwithoutDALI209.ChangedCoolRatedLumen += ControlOnChangedCoolRatedLumen;
            _controlwithoutDALI209.ChangedWarmRatedLumen += ControlOnChangedWarmRatedLumen;
            _controlwithoutDALI209.ChangedLightOutputOverTcRange += ControlOnChangedLightOutputOverTcRange;
            _controlwithoutDALI209.ChangedCoolLedLm += ControlOnChangedCoolLedLm;
            _controlwithoutDALI209.ChangedWarmLedLm += ControlOnChangedWarmLedLm;
            _controlwithoutDALI209.ChangedCoolLedAoc += ControlOnChangedCoolLedAoc;
            _controlwithoutDALI209.ChangedWarmLedAoc += ControlOnChangedWarmLedAoc;
            _controlwithoutDALI209.ChangedTcOffset += ControlOnChangedTcOffset;
            this.Controls.Add(_controlwithoutDALI209);
            Init();
            PutValuesInView();
            InitializePrivileges();
        }

        /// <summary>
        /// Called once from AddControls. It loads the configuration method list and the light
        /// output over Tc list from the view model, with the control's events suspended for the
        /// duration.
        /// </summary>
        private void Init()
        {
            if (_controlwithoutDALI209 == null)
            {
                return;
            }

            _controlwithoutDALI209.SuspendEvents();

            _controlwithoutDALI209.SetConfigurationMethodList(_viewModel.ConfigurationMethodList);
            _controlwithoutDALI209.SetLightOutputOverTcList(_viewModel.LightOutputOverTcList);

            _controlwithoutDALI209.ResumeEvents();
        }

        private void UpdateLedStringConfiguration()
        {
            // The same pattern is used by each Update method:
            // ViewUtility.ParameterStatusToBorderStatus maps the parameter status to the control's
            // border status, then the message and value follow.
            _controlwithoutDALI209.LedStringConfigurationStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ConfigurationMethod.Status);
            _controlwithoutDALI209.LedStringConfigurationMessage = _viewModel.ConfigurationMethod.StatusMessage;
            _controlwithoutDALI209.LedStringConfiguration = _viewModel.ConfigurationMethod.Value;
        }

        private void UpdateCoolRatedCurrent()
        {
            _controlwithoutDALI209.CoolRatedCurrentStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolRatedCurrent.Status);
            _controlwithoutDALI209.CoolRatedCurrentMessage = _viewModel.CoolRatedCurrent.StatusMessage;
            // Numbers are formatted with the invariant culture, so the text shown doesn't depend
            // on the user's regional settings.
            _controlwithoutDALI209.CoolRatedCurrent = _viewModel.CoolRatedCurrent.Value.ToString(CultureInfo.InvariantCulture);
            // Rated current and rated lumen updates each copy the AOC limits again, so the AOC
            // minimum and maximum are refreshed whenever one of these four fields is.
            UpdateLightLevelConfigurationMinMax();
        }

        private void UpdateWarmRatedCurrent()
        {
            _controlwithoutDALI209.WarmRatedCurrentStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmRatedCurrent.Status);
            _controlwithoutDALI209.WarmRatedCurrentMessage = _viewModel.WarmRatedCurrent.StatusMessage;
            _controlwithoutDALI209.WarmRatedCurrent = _viewModel.WarmRatedCurrent.Value.ToString(CultureInfo.InvariantCulture);
            UpdateLightLevelConfigurationMinMax();
        }

        private void UpdateCoolX()
        {
            _controlwithoutDALI209.CoolXStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolX.Status);
            _controlwithoutDALI209.CoolXMessage = _viewModel.CoolX.StatusMessage;
            // The x/y text is written only when ConfigurationMethod.Value is 0. For any other
            // method the control keeps its previous text, while status and message are still
            // updated.
            if (_viewModel.ConfigurationMethod.Value == 0)
            {
                // The stored integer is cast to double before dividing, so the fraction isn't
                // lost. With a factor of 10000, a stored 3127 displays as "0.3127".
                _controlwithoutDALI209.CoolX = ((double)_viewModel.CoolX.Value / _viewModel.XYMultiplyFactor).ToString(CultureInfo.InvariantCulture);
            }
        }

        private void UpdateWarmX()
        {
            _controlwithoutDALI209.WarmXStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmX.Status);
            _controlwithoutDALI209.WarmXMessage = _viewModel.WarmX.StatusMessage;
            if (_viewModel.ConfigurationMethod.Value == 0)
            {
                _controlwithoutDALI209.WarmX = ((double)_viewModel.WarmX.Value / _viewModel.XYMultiplyFactor).ToString(CultureInfo.InvariantCulture);
            }
        }

        private void UpdateCoolY()
        {
            _controlwithoutDALI209.CoolYStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolY.Status);
            _controlwithoutDALI209.CoolYMessage = _viewModel.CoolY.StatusMessage;
            if (_viewModel.ConfigurationMethod.Value == 0)
            {
                _controlwithoutDALI209.CoolY = ((double)_viewModel.CoolY.Value / _viewModel.XYMultiplyFactor).ToString(CultureInfo.InvariantCulture);
            }
        }

        private void UpdateWarmY()
        {
            _controlwithoutDALI209.WarmYStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmY.Status);
            _controlwithoutDALI209.WarmYMessage = _viewModel.WarmY.StatusMessage;
            if (_viewModel.ConfigurationMethod.Value == 0)
            {
                _controlwithoutDALI209.WarmY = ((double)_viewModel.WarmY.Value / _viewModel.XYMultiplyFactor).ToString(CultureInfo.InvariantCulture);
            }
        }

        private void UpdateCoolTc()
        {
            // The control's cool Tc field is backed by the view model's TcPhysicalCoolest
            // parameter, and the warm Tc field below by TcPhysicalWarmest.
            _controlwithoutDALI209.CoolTcStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.TcPhysicalCoolest.Status);
            _controlwithoutDALI209.CoolTcMessage = _viewModel.TcPhysicalCoolest.StatusMessage;
            _controlwithoutDALI209.CoolTc = _viewModel.TcPhysicalCoolest.Value.ToString(CultureInfo.InvariantCulture);
            UpdateAdditionalColorConfiguration();
        }

        private void UpdateWarmTc()
        {
            _controlwithoutDALI209.WarmTcStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.TcPhysicalWarmest.Status);
            _controlwithoutDALI209.WarmTcMessage = _viewModel.TcPhysicalWarmest.StatusMessage;
            _controlwithoutDALI209.WarmTc = _viewModel.TcPhysicalWarmest.Value.ToString(CultureInfo.InvariantCulture);

            UpdateAdditionalColorConfiguration();
        }

        private void UpdateAdditionalColorConfiguration()
        {
            var coolest = _viewModel.TcPhysicalCoolest.Value;
            var warmest = _viewModel.TcPhysicalWarmest.Value;
        }

        private void UpdateCoolRatedLumen()
        {
            _controlwithoutDALI209.CoolRatedLumenStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolRatedLm.Status);
            _controlwithoutDALI209.CoolRatedLumenMessage = _viewModel.CoolRatedLm.StatusMessage;
            _controlwithoutDALI209.CoolRatedLumen = _viewModel.CoolRatedLm.Value.ToString(CultureInfo.InvariantCulture);
            UpdateLightLevelConfigurationMinMax();
        }

        private void UpdateWarmRatedLumen()
        {
            _controlwithoutDALI209.WarmRatedLumenStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmRatedLm.Status);
            _controlwithoutDALI209.WarmRatedLumenMessage = _viewModel.WarmRatedLm.StatusMessage;
            _controlwithoutDALI209.WarmRatedLumen = _viewModel.WarmRatedLm.Value.ToString(CultureInfo.InvariantCulture);
            UpdateLightLevelConfigurationMinMax();
        }

        private void UpdateLightOutputOverTcRange()
        {
            _controlwithoutDALI209.LightOutputOverTcRangeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.LightOutputOverTc.Status);
            _controlwithoutDALI209.LightOutputOverTcRangeMessage = _viewModel.LightOutputOverTc.StatusMessage;
            // The range is assigned as a value rather than as text.
            // ControlOnChangedLightOutputOverTcRange casts it back to byte.
            _controlwithoutDALI209.LightOutputOverTcRange = _viewModel.LightOutputOverTc.Value;
        }

        private void UpdateCoolLedLm()
        {
            _controlwithoutDALI209.CoolLedLmStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolLedLm.Status);
            _controlwithoutDALI209.CoolLedLmMessage = _viewModel.CoolLedLm.StatusMessage;
            _controlwithoutDALI209.CoolLedLm = _viewModel.CoolLedLm.Value.ToString(CultureInfo.InvariantCulture);
        }

        private void UpdateWarmLedLm()
        {
            _controlwithoutDALI209.WarmLedLmStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmLedLm.Status);
            _controlwithoutDALI209.WarmLedLmMessage = _viewModel.WarmLedLm.StatusMessage;
            _controlwithoutDALI209.WarmLedLm = _viewModel.WarmLedLm.Value.ToString(CultureInfo.InvariantCulture);
        }

        private void UpdateCoolLedAoc()
        {
            _controlwithoutDALI209.CoolLedAocStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolAOC.Status);
            _controlwithoutDALI209.CoolLedAocMessage = _viewModel.CoolAOC.StatusMessage;
            // The AOC levels are passed as numbers, not text; their limits come from
            // UpdateLightLevelConfigurationMinMax.
            _controlwithoutDALI209.CoolLedAoc = _viewModel.CoolAOC.Value;
        }

        private void UpdateWarmLedAoc()
        {
            _controlwithoutDALI209.WarmLedAocStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmAOC.Status);
            _controlwithoutDALI209.WarmLedAocMessage = _viewModel.WarmAOC.StatusMessage;
            _controlwithoutDALI209.WarmLedAoc = _viewModel.WarmAOC.Value;
        }

        private void UpdateTcOffset()
        {
            _controlwithoutDALI209.TcOffsetStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.TcOffset.Status);
            _controlwithoutDALI209.TcOffsetMessage = _viewModel.TcOffset.StatusMessage;
            _controlwithoutDALI209.TcOffset = _viewModel.TcOffset.Value;
        }

        /// <summary>
        /// Copies the Min and Max of both AOC parameters into the control's limits. It is called
        /// from the two rated current and the two rated lumen updaters.
        /// </summary>
        private void UpdateLightLevelConfigurationMinMax()
        {
            _controlwithoutDALI209.CoolAocLedMin = _viewModel.CoolAOC.Min;
            _controlwithoutDALI209.CoolAocLedMax = _viewModel.CoolAOC.Max;
            _controlwithoutDALI209.WarmAocLedMin = _viewModel.WarmAOC.Min;
            _controlwithoutDALI209.WarmAocLedMax = _viewModel.WarmAOC.Max;
        }

        /// <summary>
        /// Called only from AddControls in this class, so ConfiguringAllowed reflects the privilege
        /// at the moment the control is added.
        /// </summary>
        private void InitializePrivileges()
        {
            if (_controlwithoutDALI209 == null)
            {
                return;
            }

            _controlwithoutDALI209.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.TunableWhite,
                FeatureOperation.ConfigurationModify);
        }

        private void ControlOnChangedLedStringConfiguration(object sender, EventArgs e)
        {
            // The control's selection is cast to byte before it is stored as the configuration
            // method. This value also decides whether UpdateCoolX and the other x/y updaters show
            // their text.
            _viewModel.ConfigurationMethod.Value = (byte)_controlwithoutDALI209.LedStringConfiguration;
        }

        private void ControlOnChangedCoolX(object sender, EventArgs e)
        {
            double x;
            // Parsing uses NumberStyles.Float with the invariant culture, so the decimal separator
            // must be '.'. Text that fails to parse leaves the view model unchanged. A value of
            // "0.3127" with a factor of 10000 becomes 3127.0, which rounds to 3127. Math.Round
            // sends exact midpoints to the even neighbour.
            if (double.TryParse(_controlwithoutDALI209.CoolX, NumberStyles.Float, CultureInfo.InvariantCulture, out x))
            {
                _viewModel.CoolX.Value = (ushort)Math.Round(x * _viewModel.XYMultiplyFactor);
            }
        }
        private void ControlOnChangedWarmX(object sender, EventArgs e)
        {
            double x;
            // Same scaling and rounding as the cool x handler, applied to the warm point's x.
            if (double.TryParse(_controlwithoutDALI209.WarmX, NumberStyles.Float, CultureInfo.InvariantCulture, out x))
            {
                _viewModel.WarmX.Value = (ushort)Math.Round(x * _viewModel.XYMultiplyFactor);
            }
        }
        private void ControlOnChangedCoolY(object sender, EventArgs e)
        {
            double y;
            // Same scaling as the x handlers. This handler doesn't check the configuration method,
            // so typed y text is stored whatever method is selected.
            if (double.TryParse(_controlwithoutDALI209.CoolY, NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            {
                _viewModel.CoolY.Value = (ushort)Math.Round(y * _viewModel.XYMultiplyFactor);
            }
        }
        private void ControlOnChangedWarmY(object sender, EventArgs e)
        {
            double y;
            if (double.TryParse(_controlwithoutDALI209.WarmY, NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            {
                _viewModel.WarmY.Value = (ushort)Math.Round(y * _viewModel.XYMultiplyFactor);
            }
        }

        private void ControlOnChangedCoolTc(object sender, EventArgs e)
        {
            int tc;
            // int.TryParse uses the current culture and integer style, so text with a fraction,
            // such as "2700.5", fails and the stored Tc stays as it was.
            if (int.TryParse(_controlwithoutDALI209.CoolTc, out tc))
            {
                _viewModel.TcPhysicalCoolest.Value = tc;
            }
        }

        private void ControlOnChangedWarmTc(object sender, EventArgs e)
        {
            int tc;
            if (int.TryParse(_controlwithoutDALI209.WarmTc, out tc))
            {
                _viewModel.TcPhysicalWarmest.Value = tc;
            }
        }

        private void ControlOnChangedCoolRatedLumen(object sender, EventArgs e)
        {
            int lumen;
            // Like the Tc handlers, text that is not a plain integer is ignored rather than
            // reported.
            if (int.TryParse(_controlwithoutDALI209.CoolRatedLumen, out lumen))
            {
                _viewModel.CoolRatedLm.Value = lumen;
            }
        }

        private void ControlOnChangedWarmRatedLumen(object sender, EventArgs e)
        {
            int lumen;
            if (int.TryParse(_controlwithoutDALI209.WarmRatedLumen, out lumen))
            {
                _viewModel.WarmRatedLm.Value = lumen;
            }
        }

        private void ControlOnChangedCoolRatedCurrent(object sender, EventArgs e)
        {
            int current;
            // Integer-only parsing again. A decimal current such as "350.5" is discarded without
            // changing CoolRatedCurrent.
            if (int.TryParse(_controlwithoutDALI209.CoolRatedCurrent, out current))
            {
                _viewModel.CoolRatedCurrent.Value = current;
            }
        }

        private void ControlOnChangedWarmRatedCurrent(object sender, EventArgs e)
        {
            int current;
            if (int.TryParse(_controlwithoutDALI209.WarmRatedCurrent, out current))
            {
                _viewModel.WarmRatedCurrent.Value = current;
            }
        }

        private void ControlOnChangedLightOutputOverTcRange(object sender, EventArgs e)
        {
            // Narrowed to byte, mirroring how UpdateLightOutputOverTcRange assigns the value
            // without conversion.
            _viewModel.LightOutputOverTc.Value = (byte)_controlwithoutDALI209.LightOutputOverTcRange;
        }

        private void ControlOnChangedCoolLedLm(object sender, EventArgs e)
        {
            ushort lm;
            // ushort.TryParse rejects negative text and anything above 65535, so "70000" leaves
            // CoolLedLm unchanged.
            if (ushort.TryParse(_controlwithoutDALI209.CoolLedLm, out lm))
            {
                _viewModel.CoolLedLm.Value = lm;
            }
        }

        private void ControlOnChangedWarmLedLm(object sender, EventArgs e)
        {
            ushort lm;
            if (ushort.TryParse(_controlwithoutDALI209.WarmLedLm, out lm))
            {
                _viewModel.WarmLedLm.Value = lm;
            }
        }

        private void ControlOnChangedCoolLedAoc(object sender, EventArgs e)
        {
            // No parsing is needed: the control exposes the AOC as a number, which is cast to
            // ushort for the view model.
            _viewModel.CoolAOC.Value = (ushort)_controlwithoutDALI209.CoolLedAoc;
        }

        private void ControlOnChangedWarmLedAoc(object sender, EventArgs e)
        {
            _viewModel.WarmAOC.Value = (ushort)_controlwithoutDALI209.WarmLedAoc;
        }

        private void ControlOnChangedTcOffset(object sender, EventArgs e)
        {
            // Cast to short, a signed type, so a negative offset keeps its sign.
            _viewModel.TcOffset.Value = (short)_controlwithoutDALI209.TcOffset;
        }

        /// <summary>
        /// Designer-style setup. AutoScroll lets the docked control be scrolled, and font-based
        /// scaling from a 6 by 13 base adapts the layout to the system font.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TunableWhiteView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "TunableWhiteView";
            this.ResumeLayout(false);
        }
    }
}
