/*
 * Runs the Windows Forms page that edits OEM traceability data, two-way bound to an
 * OemTraceabilityViewModel. One hosted control shows fixed fields: the content format selector,
 * the GTIN, the identification number and the device-UID flag. A CustomControlGenerator fills the
 * control's dynamic table from a ControlContentFormat chosen by FormatIdentifier, and each item
 * carries getter and setter lambdas over view-model parameters. Control events push edits into the
 * view model, turning empty input into sentinel values. View-model change notifications refresh
 * the view through PutValuesInView with events suspended on both sides. A format change tears down
 * and regenerates the dynamic rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FeatureGenerics.ViewModel;
using FeatureOemTraceability;
using LordeMex;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
    /// <summary>
    /// Page view built on ViewBase. The hosted control and its generator are created together in
    /// AddControls and unwired together in DisposeControls, so both must exist before any handler
    /// or layout method runs.
    /// </summary>
    internal class OemTraceabilityView : ViewBase
    {
        /// <summary>
        /// Source of every displayed value and target of every edit; the generated items hold
        /// lambdas that capture it.
        /// </summary>
        private readonly OemTraceabilityViewModel _viewModel;
        /// <summary>
        /// Queried once, in InitializePrivileges, to decide whether the hosted control allows
        /// configuring.
        /// </summary>
        private readonly IPrivilegesAdapter _privileges;
        /// <summary>
        /// The single composite control; stays null until AddControls runs, and PutValuesInView and
        /// DisposeControls return early while it is null.
        /// </summary>
        private ZentevikOemTraceabilityControl _control;
        /// <summary>
        /// Builds and wires the format-specific rows; UpdateFormatLayout reuses the same instance
        /// on every format switch.
        /// </summary>
        private CustomControlGenerator _customControlGenerator;
        /// <summary>
        /// Identification number saved when the device UID is switched on, so it can be restored on
        /// switch-off; it is never cleared, so the last saved value persists.
        /// </summary>
        private string _identificationNumberBackup = string.Empty;

        /// <summary>
        /// Text the view model holds for the GTIN whenever the box is empty; GtinChanged writes it
        /// for empty input and PutValuesInView turns it back into an empty box, so the user never
        /// sees it.
        /// </summary>
        private const string GTIN_MASK_VALUE = "281474976710655";
        /// <summary>
        /// Same sentinel role as the GTIN one, applied to the identification number by
        /// IdentificationNumberChanged and PutValuesInView.
        /// </summary>
        private const string MASK_IDENTIFICATION_VALUE = "18446744073709551615";
        /// <summary>
        /// Cct value that means the Part209 check box is ticked; the CCT text box shows empty and
        /// its enabling condition is false while Cct holds it.
        /// </summary>
        private const int CCT_PART_209_MASK = 0xFFFE;
        /// <summary>
        /// Cct value written when the Part209 box is unticked, and the mask passed for the 16-bit
        /// numeric fields; a field holding it shows as empty text.
        /// </summary>
        private const int CCT_MASK = 0xFFFF;

        /// <summary>
        /// Fields are assigned before AddControls because AddControls reads both the view model and
        /// the privileges adapter to build and configure the hosted control; InitializeComponent
        /// sets size and scaling first.
        /// </summary>
        internal OemTraceabilityView(OemTraceabilityViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();
            AddControls();
        }

        /// <summary>
        /// Raw year-week text of LuminaireDateOfManufacture. The setter left-pads with spaces to
        /// four characters, so "12" is stored as "  12" and later reads back as an empty year and
        /// week "12".
        /// </summary>
        private string ManufactureYearWeek
        {
            set => _viewModel.LuminaireDateOfManufacture.Value = value.PadLeft(4, ' ');
            get => _viewModel.LuminaireDateOfManufacture.Value;
        }

        /// <summary>
        /// Year half of the stored date: characters 0–1 after zero-padding to four, trimmed. For
        /// example "2412" gives "24", and "  12" gives "" because the blanks trim away.
        /// </summary>
        private string ManufactureYear => EmptyOrLuminaireDateOfManufacture(ManufactureYearWeek);

        /// <summary>
        /// Week half of the stored date: characters 2–3 after zero-padding to four, trimmed. For
        /// example "2412" gives "12", and "24  " gives "".
        /// </summary>
        private string ManufactureWeek => EmptyOrLuminaireDateOfManufacture(ManufactureYearWeek, 2);

        /// <summary>
        /// Undoes the wiring from AddControls: the four control handlers and the generator's hooks
        /// are removed, then every dynamic row control is disposed. It reports true whether or not
        /// a control was ever built.
        /// </summary>
        protected override bool DisposeControls()
        {
            if (_control == null)
            {
                return true;
            }

            _control.ContentFormatIdChanged -= ContentFormatIdChanged;
            _control.GtinChanged -= GtinChanged;
            _control.IdentificationNumberChanged -= IdentificationNumberChanged;
            _control.EnabledUseDeviceUidChanged -= OnEnabledUseDeviceUidChanged;
            _customControlGenerator.UnhookEvents(_viewModel);

            // The ToList snapshot lets each child be removed and disposed without changing the
            // collection being looped over; the Clear afterwards empties anything left.
            foreach (var c in _control.tlpDynamicItems.Controls.OfType<Control>().ToList())
            {
                _control.tlpDynamicItems.Controls.Remove(c);
                c.Dispose();
            }
            _control.tlpDynamicItems.Controls.Clear();

            return true;
        }

        /// <summary>
        /// Notifications arriving before the window handle exists are dropped; the first values are
        /// written by the PutValuesInView call in AddControls instead.
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!Created)
            {
                return;
            }

            // The refresh is run through Utility.Threading.ExecuteAction with this view as the
            // control argument, rather than directly on the notifying caller.
            Utility.Threading.ExecuteAction(() =>
            {
                UpdateOnPropertyChanged(e);
            }, this);
        }

        /// <summary>
        /// Copies the fixed fields from the view model into the hosted control and does nothing
        /// until AddControls has created it. The dynamic rows read their own values through the
        /// lambdas built in the CreateContentFormat methods.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            // format must be updated first!
            if (_control.ContentFormatId != _viewModel.FormatIdentifier.Value)
            {
                _control.ContentFormatId = _viewModel.FormatIdentifier.Value;
                UpdateFormatLayout();
            }

            // Events are suspended on both sides so that writing the GTIN, the flag and the number
            // into the control does not raise GtinChanged and the others and echo the values back
            // into the view model. They are resumed at the end.
            _control.SuspendEvent();
            _viewModel.SuspendEvents();

            // Sentinel to empty: a view-model GTIN equal to GTIN_MASK_VALUE shows as a blank box;
            // any other value is shown unchanged, and its status is mapped to a border state.
            _control.Gtin = _viewModel.Gtin.Value == GTIN_MASK_VALUE ? string.Empty : _viewModel.Gtin.Value;
            _control.GtinStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Gtin.Status);
            _control.GtinStatusMessage = _viewModel.Gtin.StatusMessage;

            _control.HasUseDeviceUid = _viewModel.HasUseDeviceUid;
            _control.EnabledUseDeviceUid = _viewModel.UseDeviceUid.Value;
            // The identification number gets the same sentinel-to-empty treatment as the GTIN,
            // using MASK_IDENTIFICATION_VALUE.
            _control.IdentificationNumber = _viewModel.IdentificationNumber.Value == MASK_IDENTIFICATION_VALUE ? string.Empty : _viewModel.IdentificationNumber.Value;
            _control.IdentificationNumberStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.IdentificationNumber.Status);
            _control.IdentificationNumberStatusMessage = _viewModel.IdentificationNumber.StatusMessage;

            _control.ResumeEvent();
            _viewModel.ResumeEvents();
        }

        /// <summary>
        /// Handles one view-model notification: it rebuilds the rows on a format change, then
        /// refreshes all fixed values and signals completion.
        /// </summary>
        private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Only a FormatIdentifier notification rebuilds the dynamic rows; any other property
            // just refreshes the values.
            if (e.PropertyName.Equals(_viewModel.FormatIdentifier.Name))
            {
                UpdateFormatLayout();
            }

            // The refresh is bracketed by SetUpdateState(true) and SetUpdateState(false), and
            // InvokeViewUpdateCompleted fires only after the bracket closes.
            SetUpdateState(true);
            PutValuesInView();
            SetUpdateState(false);

            InvokeViewUpdateCompleted();
        }

        /// <summary>
        /// Creates the hosted control once. On the first call _control is null, so Contains is
        /// false; later calls find it in Controls and do nothing.
        /// </summary>
        private void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikOemTraceabilityControl()
                {
                    BackColor = Color.FromArgb(255, 255, 255),
                    Dock = DockStyle.Fill,
                    Location = new Point(0, 0),
                    Name = "_zentevikOTControl"
                };
                // These four subscriptions are the exact ones DisposeControls removes, so the two
                // lists must be kept in step when handlers are added.
                _control.ContentFormatIdChanged += ContentFormatIdChanged;
                _control.GtinChanged += GtinChanged;
                _control.IdentificationNumberChanged += IdentificationNumberChanged;
                _control.EnabledUseDeviceUidChanged += OnEnabledUseDeviceUidChanged;

                // The rows for the current FormatIdentifier are generated and hooked to the view
                // model before the control is added to the view.
                _customControlGenerator = new CustomControlGenerator();
                _customControlGenerator.GenerateCustomControls(_control.tlpDynamicItems, GetContentFormat());
                _customControlGenerator.HookEvents(_viewModel);

                // After the control joins Controls, the combo boxes are filled with the supported
                // formats before PutValuesInView picks a format id, and privileges are applied
                // last.
                Controls.Add(_control);
                _control.InitializeComboBoxes(_viewModel.SupportedContentFormat);
                PutValuesInView();
                InitializePrivileges();
            }
        }

        /// <summary>
        /// Replaces the dynamic rows for the current format. Layout is suspended, the old rows are
        /// unhooked and disposed, the table is reset, the new rows are generated and hooked, and
        /// layout resumes.
        /// </summary>
        private void UpdateFormatLayout()
        {
            _control.tlpDynamicItems.SuspendLayout();

            // Unhooking comes before disposal and hooking only after regeneration, which mirrors
            // the pairing used in AddControls and DisposeControls.
            _customControlGenerator.UnhookEvents(_viewModel);

            // The snapshot allows removal and disposal while looping, as in DisposeControls.
            foreach (var c in _control.tlpDynamicItems.Controls.OfType<Control>().ToList())
            {
                _control.tlpDynamicItems.Controls.Remove(c);
                c.Dispose();
            }
            _control.tlpDynamicItems.Controls.Clear();

            // The table is reset to zero rows with a single 100% row style, so the generator
            // starts from an empty grid whatever the previous format left behind.
            _control.tlpDynamicItems.RowStyles.Clear();
            _control.tlpDynamicItems.RowCount = 0;
            _control.tlpDynamicItems.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

            _customControlGenerator.GenerateCustomControls(_control.tlpDynamicItems, GetContentFormat());
            _customControlGenerator.HookEvents(_viewModel);

            // PerformLayout after ResumeLayout forces the table to lay out the freshly generated
            // rows at once.
            _control.tlpDynamicItems.ResumeLayout();
            _control.tlpDynamicItems.PerformLayout();
        }

        /// <summary>
        /// Passes the format chosen in the control into FormatIdentifier, which in turn triggers a
        /// rebuild of the rows through UpdateOnPropertyChanged.
        /// </summary>
        private void ContentFormatIdChanged(object sender, EventArgs e)
        {
            if (!_viewModel.IsValid)
            {
                // While the view model is invalid, this handler is detached during the update, so
                // a ContentFormatIdChanged raised as the change flows back into the control does
                // not re-enter it.
                _control.ContentFormatIdChanged -= ContentFormatIdChanged;

                // Reads the id currently selected in the control.
                var oldFormatId = _control.ContentFormatId;

                // A date with fewer than four characters after trimming is cleared and marked
                // Empty before the switch. For example "  12" trims to "12" and is cleared, while
                // "2412" is kept.
                if (_viewModel.LuminaireDateOfManufacture.Value.Trim().Length < 4)
                {
                    _viewModel.LuminaireDateOfManufacture.Value = string.Empty;
                    _viewModel.LuminaireDateOfManufacture.Status = ParameterStatus.Empty;
                }

                // The view model receives the control's id, and the handler is reattached
                // afterwards.
                _viewModel.FormatIdentifier.Value = oldFormatId;
                _control.ContentFormatIdChanged += ContentFormatIdChanged;
            }
            else
            {
                // A valid view model takes the control's format id directly.
                _viewModel.FormatIdentifier.Value = _control.ContentFormatId;
            }
        }

        /// <summary>
        /// Maps GTIN box text to the view model. A typed sentinel is stored and the box is blanked,
        /// an empty box stores the sentinel, and any other text is stored as typed.
        /// </summary>
        private void GtinChanged(object sender, EventArgs e)
        {
            // If the user types the sentinel text itself, it is stored as the sentinel and the box
            // is cleared, matching how PutValuesInView shows it.
            if (_control.Gtin == GTIN_MASK_VALUE)
            {
                _viewModel.Gtin.Value = GTIN_MASK_VALUE;
                _control.Gtin = string.Empty;
            }
            else if (_control.Gtin == string.Empty)
            {
                // Clearing the box stores GTIN_MASK_VALUE rather than an empty string.
                _viewModel.Gtin.Value = GTIN_MASK_VALUE;
            }
            else
            {
                _viewModel.Gtin.Value = _control.Gtin;
            }
        }

        /// <summary>
        /// Same three-way mapping as GtinChanged, using MASK_IDENTIFICATION_VALUE for the
        /// identification number.
        /// </summary>
        private void IdentificationNumberChanged(object sender, EventArgs e)
        {
            if (_control.IdentificationNumber == MASK_IDENTIFICATION_VALUE)
            {
                _viewModel.IdentificationNumber.Value = MASK_IDENTIFICATION_VALUE;
                _control.IdentificationNumber = string.Empty;
            }
            else if (_control.IdentificationNumber == string.Empty)
            {
                _viewModel.IdentificationNumber.Value = MASK_IDENTIFICATION_VALUE;
            }
            else
            {
                _viewModel.IdentificationNumber.Value = _control.IdentificationNumber;
            }
        }

        /// <summary>
        /// Enables or disables configuring on the hosted control from the ConfigurationModify
        /// privilege on the OemTraceability feature. It runs only from AddControls, so it does not
        /// react to later privilege changes.
        /// </summary>
        private void InitializePrivileges()
        {
            if (_control != null)
            {
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.OemTraceability, FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Saves the identification number before the device-UID flag turns on and restores it
        /// after the flag turns off. For example, with the number at "12345", ticking saves "12345"
        /// and unticking writes "12345" back.
        /// </summary>
        private void OnEnabledUseDeviceUidChanged(object sender, EventArgs e)
        {
            if (_control.EnabledUseDeviceUid)
            {
                // The backup is taken before UseDeviceUid is written, so it holds the number as it
                // was before the flag changed.
                _identificationNumberBackup = _viewModel.IdentificationNumber.Value;
            }

            _viewModel.UseDeviceUid.Value = _control.EnabledUseDeviceUid;

            // The restore runs after the flag is cleared. An empty backup, meaning the flag was
            // never ticked in this view, skips the restore; a stored sentinel is non-empty and
            // gets restored.
            if (!_control.EnabledUseDeviceUid && !string.IsNullOrEmpty(_identificationNumberBackup))
            {
                _viewModel.IdentificationNumber.Value = _identificationNumberBackup;
            }
        }

        /// <summary>
        /// Selects the row description for FormatIdentifier. The ids 1, 3, 200, 4 and 5 have their
        /// own layouts, and any other id, for example 0 or 2, falls back to format 0.
        /// </summary>
        private ControlContentFormat GetContentFormat()
        {
            switch (_viewModel.FormatIdentifier.Value)
            {
                case 1: return CreateContentFormat1();
                case 3: return CreateContentFormat3();
                case 200: return CreateContentFormat200();
                case 4: return CreateContentFormat4();
                case 5: return CreateContentFormat5();
                default: return CreateContentFormat0();
            }
        }

        /// <summary>
        /// Fallback layout with a single text box for AdditionalInfo. Its Max is used both in the
        /// label text and, converted to int, as an item argument.
        /// </summary>
        private ControlContentFormat CreateContentFormat0()
        {
            return new ControlContentFormat(_viewModel)
            {
                Items =
                {
                    new ControlContentItem<string>(typeof(TextBox),
                        string.Format(ViewStrings.OemTraceabilityAdditionalInfo, _viewModel.AdditionalInfo.Max), Convert.ToInt32(_viewModel.AdditionalInfo.Max),
                        () => _viewModel.AdditionalInfo,
                        () => _viewModel.AdditionalInfo.Value,
                        (v) => _viewModel.AdditionalInfo.Value = v)
                }
            };
        }

        /// <summary>
        /// Format 1 layout: text entries, the single-box date item, name and style text, two
        /// NumericUpDown integers for light source and color code, then the shared generic block.
        /// </summary>
        private ControlContentFormat CreateContentFormat1()
        {
            var ccf = new ControlContentFormat(_viewModel);

            ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                string.Format(ViewStrings.OemTraceabilityLuminaireIdentification, _viewModel.AdditionalInfo.Max), Convert.ToInt32(_viewModel.AdditionalInfo.Max),
                () => _viewModel.AdditionalInfo,
                () => _viewModel.AdditionalInfo.Value,
                (v) => _viewModel.AdditionalInfo.Value = v));

            // Format 1 uses the undivided date control, whereas formats 3, 4 and 5 use the
            // year/week split version.
            ccf.Items.Add(CreateLuminaireManufactureDateItem());

            ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                string.Format(ViewStrings.OemTraceabilityLuminaireManufacturerName, _viewModel.LuminaireManufacturerName.Max), Convert.ToInt32(_viewModel.LuminaireManufacturerName.Max),
                () => _viewModel.LuminaireManufacturerName,
                () => _viewModel.LuminaireManufacturerName.Value,
                (v) => _viewModel.LuminaireManufacturerName.Value = v));

            ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                string.Format(ViewStrings.OemTraceabilityLuminaireStyle, _viewModel.LuminaireStyle.Max), Convert.ToInt32(_viewModel.LuminaireStyle.Max),
                () => _viewModel.LuminaireStyle,
                () => _viewModel.LuminaireStyle.Value,
                (v) => _viewModel.LuminaireStyle.Value = v));

            // The int-typed items bind the parameter value directly to a NumericUpDown, with no
            // sentinel conversion.
            ccf.Items.Add(new ControlContentItem<int>(typeof(NumericUpDown),
                string.Format(ViewStrings.OemTraceabilityLuminaireLightSource, _viewModel.LuminaireLightSource.Max), Convert.ToInt32(_viewModel.LuminaireLightSource.Max),
                () => _viewModel.LuminaireLightSource,
                () => _viewModel.LuminaireLightSource.Value,
                (v) => _viewModel.LuminaireLightSource.Value = v));

            ccf.Items.Add(new ControlContentItem<int>(typeof(NumericUpDown),
                string.Format(ViewStrings.OemTraceabilityLuminaireColorCode, _viewModel.LuminaireColorCode.Max), Convert.ToInt32(_viewModel.LuminaireColorCode.Max),
                () => _viewModel.LuminaireColorCode,
                () => _viewModel.LuminaireColorCode.Value,
                (v) => _viewModel.LuminaireColorCode.Value = v));

            // Appends the generic numeric, DALI dim-level and check-box rows after the
            // format-specific ones.
            CreateGenericControls(ccf);

            return ccf;
        }

        /// <summary>
        /// Format 3 layout: optional AdditionalInfo, identification, split date, color, then
        /// numeric text boxes that show sentinels as empty, the CCT/Part209 item and the
        /// distribution type.
        /// </summary>
        private ControlContentFormat CreateContentFormat3()
        {
            var ccf = new ControlContentFormat(_viewModel);
            // AdditionalInfo is shown only when its Max is above zero, so a zero-length field gets
            // no row.
            if(Convert.ToInt32(_viewModel.AdditionalInfo.Max) > 0)
            {
                ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                    string.Format(ViewStrings.OemTraceabilityAdditionalInfo, _viewModel.AdditionalInfo.Max), Convert.ToInt32(_viewModel.AdditionalInfo.Max),
                    () => _viewModel.AdditionalInfo,
                    () => _viewModel.AdditionalInfo.Value,
                    (v) => _viewModel.AdditionalInfo.Value = v));
            }

            ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                string.Format(ViewStrings.OemTraceabilityLuminaireIdentification, _viewModel.LuminaireIdentification.Max), Convert.ToInt32(_viewModel.LuminaireIdentification.Max),
                () => _viewModel.LuminaireIdentification,
                () => _viewModel.LuminaireIdentification.Value,
                (v) => _viewModel.LuminaireIdentification.Value = v));

            // Year and week are edited in two separate boxes that write back into the single date
            // parameter.
            ccf.Items.Add(CreateLuminaireManufactureDateSplitItem());

            ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                string.Format(ViewStrings.OemTraceabilityLuminaireColor, _viewModel.LuminaireColor.Max), Convert.ToInt32(_viewModel.LuminaireColor.Max),
                () => _viewModel.LuminaireColor,
                () => _viewModel.LuminaireColor.Value,
                (v) => _viewModel.LuminaireColor.Value = v));

            // Numeric text-box pattern: the getter blanks a value equal to the mask, and the
            // setter stores the mask for empty text. For example 0xFFFF shows "", typing "120"
            // stores 120, and clearing the box stores 65535.
            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityNominalInputPower,
                _viewModel.NominalInputPower.Min,
                _viewModel.NominalInputPower.Max,
                () => _viewModel.NominalInputPower,
                () => ConvertAndApplyMaskValue(_viewModel.NominalInputPower, CCT_MASK),
                (v) => ConvertAndHandleEmptyValue(_viewModel.NominalInputPower, v, CCT_MASK),
                () => _viewModel.NominalInputPower.Unit));

            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityNominalMinAcMainsVoltage,
                _viewModel.MinAcMainsVoltage.Min,
                _viewModel.MinAcMainsVoltage.Max,
                () => _viewModel.MinAcMainsVoltage,
                () => ConvertAndApplyMaskValue(_viewModel.MinAcMainsVoltage, CCT_MASK),
                (v) => ConvertAndHandleEmptyValue(_viewModel.MinAcMainsVoltage, v, CCT_MASK),
                () => _viewModel.MinAcMainsVoltage.Unit));

            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityNominalMaxAcMainsVoltage,
                _viewModel.MaxAcMainsVoltage.Min,
                _viewModel.MaxAcMainsVoltage.Max,
                () => _viewModel.MaxAcMainsVoltage,
                () => ConvertAndApplyMaskValue(_viewModel.MaxAcMainsVoltage, CCT_MASK),
                (v) => ConvertAndHandleEmptyValue(_viewModel.MaxAcMainsVoltage, v, CCT_MASK),
                () => _viewModel.MaxAcMainsVoltage.Unit));

            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityPowerAtMinimumDimlevel,
                _viewModel.PowerMinDimLevel.Min,
                _viewModel.PowerMinDimLevel.Max,
                () => _viewModel.PowerMinDimLevel,
                () => ConvertAndApplyMaskValue(_viewModel.PowerMinDimLevel, CCT_MASK),
                (v) => ConvertAndHandleEmptyValue(_viewModel.PowerMinDimLevel, v, CCT_MASK),
                () => _viewModel.PowerMinDimLevel.Unit));

            // Nominal light output uses a 24-bit mask, 0xFFFFFF, so 16777215 shows as empty and
            // empty text stores 16777215.
            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityNominalLightOutput,
                _viewModel.NominalLightOutput.Min,
                _viewModel.NominalLightOutput.Max,
                () => _viewModel.NominalLightOutput,
                () => ConvertAndApplyMaskValueForNominalLightOutput(_viewModel.NominalLightOutput, 0xFFFFFF),
                (v) => ConvertAndHandleEmptyValueNominalLightOutput(_viewModel.NominalLightOutput, v, 0xFFFFFF),
                () => _viewModel.NominalLightOutput.Unit));

            // CRI uses the 8-bit mask 0xFF, so any value whose low eight bits are all set, such as
            // 255, shows as empty.
            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityCri,
                _viewModel.Cri.Min,
                _viewModel.Cri.Max,
                () => _viewModel.Cri,
                () => ConvertAndApplyMaskValue(_viewModel.Cri, 0xFF),
                (v) => ConvertAndHandleEmptyValue(_viewModel.Cri, v, 0xFF),
                () => _viewModel.Cri.Unit));

            // Combined CCT text box, unit label and Part209 check box, all backed by the one Cct
            // parameter.
            ccf.Items.Add(CreateCCTPartItem()); //Cct + Part209

            // The distribution-type item passes no unit lambda, unlike the other numeric text
            // boxes.
            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityLightDistributionType,
                _viewModel.DistributionType.Min,
                _viewModel.DistributionType.Max,
                () => _viewModel.DistributionType,
                () => ConvertAndApplyMaskValue(_viewModel.DistributionType, 0xFF),
                (v) => ConvertAndHandleEmptyValue(_viewModel.DistributionType, v, 0xFF)));

            return ccf;
        }

        /// <summary>
        /// Format 200 layout: three text entries for AdditionalInfo, service tag and designation,
        /// then the shared generic block.
        /// </summary>
        private ControlContentFormat CreateContentFormat200()
        {
            var ccf = new ControlContentFormat(_viewModel);

            ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                string.Format(ViewStrings.OemTraceabilityAdditionalInfo, _viewModel.AdditionalInfo.Max), Convert.ToInt32(_viewModel.AdditionalInfo.Max),
                () => _viewModel.AdditionalInfo,
                () => _viewModel.AdditionalInfo.Value,
                (v) => _viewModel.AdditionalInfo.Value = v));

            ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                string.Format(ViewStrings.OemTraceabilityServiceTag, _viewModel.ServiceTag.Max), Convert.ToInt32(_viewModel.ServiceTag.Max),
                () => _viewModel.ServiceTag,
                () => _viewModel.ServiceTag.Value,
                (v) => _viewModel.ServiceTag.Value = v));

            ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                string.Format(ViewStrings.OemTraceabilityLuminaireDesignation, _viewModel.LuminaireDesignation.Max), Convert.ToInt32(_viewModel.LuminaireDesignation.Max),
                () => _viewModel.LuminaireDesignation,
                () => _viewModel.LuminaireDesignation.Value,
                (v) => _viewModel.LuminaireDesignation.Value = v));

            CreateGenericControls(ccf);

            return ccf;
        }

        /// <summary>
        /// Format 4 layout: split date, numeric text boxes, the CCT item, distribution type, the
        /// text fields, and AdditionalInfo last when its Max is above zero.
        /// </summary>
        private ControlContentFormat CreateContentFormat4()
        {
            var ccf = new ControlContentFormat(_viewModel);

            ccf.Items.Add(CreateLuminaireManufactureDateSplitItem());

            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityNominalInputPower,
                _viewModel.NominalInputPower.Min,
                _viewModel.NominalInputPower.Max,
                () => _viewModel.NominalInputPower,
                () => ConvertAndApplyMaskValue(_viewModel.NominalInputPower, CCT_MASK),
                (v) => ConvertAndHandleEmptyValue(_viewModel.NominalInputPower, v, CCT_MASK),
                () => _viewModel.NominalInputPower.Unit));

            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityPowerAtMinimumDimlevel,
                _viewModel.PowerMinDimLevel.Min,
                _viewModel.PowerMinDimLevel.Max,
                () => _viewModel.PowerMinDimLevel,
                () => ConvertAndApplyMaskValue(_viewModel.PowerMinDimLevel, CCT_MASK),
                (v) => ConvertAndHandleEmptyValue(_viewModel.PowerMinDimLevel, v, CCT_MASK),
                () => _viewModel.PowerMinDimLevel.Unit));

            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityNominalMinAcMainsVoltage,
                _viewModel.MinAcMainsVoltage.Min,
                _viewModel.MinAcMainsVoltage.Max,
                () => _viewModel.MinAcMainsVoltage,
                () => ConvertAndApplyMaskValue(_viewModel.MinAcMainsVoltage, CCT_MASK),
                (v) => ConvertAndHandleEmptyValue(_viewModel.MinAcMainsVoltage, v, CCT_MASK),
                () => _viewModel.MinAcMainsVoltage.Unit));

            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityNominalMaxAcMainsVoltage,
                _viewModel.MaxAcMainsVoltage.Min,
                _viewModel.MaxAcMainsVoltage.Max,
                () => _viewModel.MaxAcMainsVoltage,
                () => ConvertAndApplyMaskValue(_viewModel.MaxAcMainsVoltage, CCT_MASK),
                (v) => ConvertAndHandleEmptyValue(_viewModel.MaxAcMainsVoltage, v, CCT_MASK),
                () => _viewModel.MaxAcMainsVoltage.Unit));

            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityNominalLightOutput,
                _viewModel.NominalLightOutput.Min,
                _viewModel.NominalLightOutput.Max,
                () => _viewModel.NominalLightOutput,
                () => ConvertAndApplyMaskValueForNominalLightOutput(_viewModel.NominalLightOutput, 0xFFFFFF),
                (v) => ConvertAndHandleEmptyValueNominalLightOutput(_viewModel.NominalLightOutput, v, 0xFFFFFF),
                () => _viewModel.NominalLightOutput.Unit));

            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityCri,
                _viewModel.Cri.Min,
                _viewModel.Cri.Max,
                () => _viewModel.Cri,
                () => ConvertAndApplyMaskValue(_viewModel.Cri, 0xFF),
                (v) => ConvertAndHandleEmptyValue(_viewModel.Cri, v, 0xFF),
                () => _viewModel.Cri.Unit));

            ccf.Items.Add(CreateCCTPartItem()); //Cct + Part209

            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityLightDistributionType,
                _viewModel.DistributionType.Min,
                _viewModel.DistributionType.Max,
                () => _viewModel.DistributionType,
                () => ConvertAndApplyMaskValue(_viewModel.DistributionType, 0xFF),
                (v) => ConvertAndHandleEmptyValue(_viewModel.DistributionType, v, 0xFF)));

            ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                string.Format(ViewStrings.OemTraceabilityLuminaireColor, _viewModel.LuminaireColor.Max), Convert.ToInt32(_viewModel.LuminaireColor.Max),
                () => _viewModel.LuminaireColor,
                () => _viewModel.LuminaireColor.Value,
                (v) => _viewModel.LuminaireColor.Value = v));

            ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                string.Format(ViewStrings.OemTraceabilityLuminaireIdentification, _viewModel.LuminaireIdentification.Max), Convert.ToInt32(_viewModel.LuminaireIdentification.Max),
                () => _viewModel.LuminaireIdentification,
                () => _viewModel.LuminaireIdentification.Value,
                (v) => _viewModel.LuminaireIdentification.Value = v));

            ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                string.Format(ViewStrings.OemTraceabilityLightDistribution, _viewModel.LightDistribution.Max), Convert.ToInt32(_viewModel.LightDistribution.Max),
                () => _viewModel.LightDistribution,
                () => _viewModel.LightDistribution.Value,
                (v) => _viewModel.LightDistribution.Value = v));

            // As in format 3, the AdditionalInfo row exists only for a Max above zero, but here it
            // is placed last.
            if (Convert.ToInt32(_viewModel.AdditionalInfo.Max) > 0)
            {
                ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                    string.Format(ViewStrings.OemTraceabilityAdditionalInfo, _viewModel.AdditionalInfo.Max), Convert.ToInt32(_viewModel.AdditionalInfo.Max),
                    () => _viewModel.AdditionalInfo,
                    () => _viewModel.AdditionalInfo.Value,
                    (v) => _viewModel.AdditionalInfo.Value = v));
            }

            return ccf;
        }

        /// <summary>
        /// Format 5 layout: the same items in the same order as format 4 up to light distribution,
        /// then OEM name, stocking number, lamp current, free-use characters and optional
        /// AdditionalInfo.
        /// </summary>
        private ControlContentFormat CreateContentFormat5()
        {
            var ccf = new ControlContentFormat(_viewModel);
            ccf.Items.Add(CreateLuminaireManufactureDateSplitItem());

            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityNominalInputPower,
                _viewModel.NominalInputPower.Min,
                _viewModel.NominalInputPower.Max,
                () => _viewModel.NominalInputPower,
                () => ConvertAndApplyMaskValue(_viewModel.NominalInputPower, CCT_MASK),
                (v) => ConvertAndHandleEmptyValue(_viewModel.NominalInputPower, v, CCT_MASK),
                () => _viewModel.NominalInputPower.Unit));

            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityPowerAtMinimumDimlevel,
                _viewModel.PowerMinDimLevel.Min,
                _viewModel.PowerMinDimLevel.Max,
                () => _viewModel.PowerMinDimLevel,
                () => ConvertAndApplyMaskValue(_viewModel.PowerMinDimLevel, CCT_MASK),
                (v) => ConvertAndHandleEmptyValue(_viewModel.PowerMinDimLevel, v, CCT_MASK),
                () => _viewModel.PowerMinDimLevel.Unit));

            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityNominalMinAcMainsVoltage,
                _viewModel.MinAcMainsVoltage.Min,
                _viewModel.MinAcMainsVoltage.Max,
                () => _viewModel.MinAcMainsVoltage,
                () => ConvertAndApplyMaskValue(_viewModel.MinAcMainsVoltage, CCT_MASK),
                (v) => ConvertAndHandleEmptyValue(_viewModel.MinAcMainsVoltage, v, CCT_MASK),
                () => _viewModel.MinAcMainsVoltage.Unit));

            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityNominalMaxAcMainsVoltage,
                _viewModel.MaxAcMainsVoltage.Min,
                _viewModel.MaxAcMainsVoltage.Max,
                () => _viewModel.MaxAcMainsVoltage,
                () => ConvertAndApplyMaskValue(_viewModel.MaxAcMainsVoltage, CCT_MASK),
                (v) => ConvertAndHandleEmptyValue(_viewModel.MaxAcMainsVoltage, v, CCT_MASK),
                () => _viewModel.MaxAcMainsVoltage.Unit));

            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityNominalLightOutput,
                _viewModel.NominalLightOutput.Min,
                _viewModel.NominalLightOutput.Max,
                () => _viewModel.NominalLightOutput,
                () => ConvertAndApplyMaskValueForNominalLightOutput(_viewModel.NominalLightOutput, 0xFFFFFF),
                (v) => ConvertAndHandleEmptyValueNominalLightOutput(_viewModel.NominalLightOutput, v, 0xFFFFFF),
                () => _viewModel.NominalLightOutput.Unit));

            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityCri,
                _viewModel.Cri.Min,
                _viewModel.Cri.Max,
                () => _viewModel.Cri,
                () => ConvertAndApplyMaskValue(_viewModel.Cri, 0xFF),
                (v) => ConvertAndHandleEmptyValue(_viewModel.Cri, v, 0xFF),
                () => _viewModel.Cri.Unit));

            ccf.Items.Add(CreateCCTPartItem()); //Cct + Part209

            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityLightDistributionType,
                _viewModel.DistributionType.Min,
                _viewModel.DistributionType.Max,
                () => _viewModel.DistributionType,
                () => ConvertAndApplyMaskValue(_viewModel.DistributionType, 0xFF),
                (v) => ConvertAndHandleEmptyValue(_viewModel.DistributionType, v, 0xFF)));

            ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                string.Format(ViewStrings.OemTraceabilityLuminaireColor, _viewModel.LuminaireColor.Max), Convert.ToInt32(_viewModel.LuminaireColor.Max),
                () => _viewModel.LuminaireColor,
                () => _viewModel.LuminaireColor.Value,
                (v) => _viewModel.LuminaireColor.Value = v));

            ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                string.Format(ViewStrings.OemTraceabilityLuminaireIdentification, _viewModel.LuminaireIdentification.Max), Convert.ToInt32(_viewModel.LuminaireIdentification.Max),
                () => _viewModel.LuminaireIdentification,
                () => _viewModel.LuminaireIdentification.Value,
                (v) => _viewModel.LuminaireIdentification.Value = v));

            ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                string.Format(ViewStrings.OemTraceabilityLightDistribution, _viewModel.LightDistribution.Max), Convert.ToInt32(_viewModel.LightDistribution.Max),
                () => _viewModel.LightDistribution,
                () => _viewModel.LightDistribution.Value,
                (v) => _viewModel.LightDistribution.Value = v));

            ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                string.Format(ViewStrings.OemTraceabilityOemName, _viewModel.OemName.Max), Convert.ToInt32(_viewModel.OemName.Max),
                () => _viewModel.OemName,
                () => _viewModel.OemName.Value,
                (v) => _viewModel.OemName.Value = v));

            ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                string.Format(ViewStrings.OemTraceabilityCustomerStockingNumber, _viewModel.CustomerStockingNumber.Max), Convert.ToInt32(_viewModel.CustomerStockingNumber.Max),
                () => _viewModel.CustomerStockingNumber,
                () => _viewModel.CustomerStockingNumber.Value,
                (v) => _viewModel.CustomerStockingNumber.Value = v));

            // Lamp current follows the 16-bit sentinel pattern with CCT_MASK: 65535 shows empty,
            // and clearing the box stores 65535.
            ccf.Items.Add(new ControlContentItem<string>(typeof(ZentevikNumericTextbox),
                ViewStrings.OemTraceabilityLampCurrentAt100_ArcPower,
                _viewModel.LampCurrentAt100ArcPower.Min,
                _viewModel.LampCurrentAt100ArcPower.Max,
                () => _viewModel.LampCurrentAt100ArcPower,
                () => ConvertAndApplyMaskValue(_viewModel.LampCurrentAt100ArcPower, CCT_MASK),
                (v) => ConvertAndHandleEmptyValue(_viewModel.LampCurrentAt100ArcPower, v, CCT_MASK),
                () => _viewModel.LampCurrentAt100ArcPower.Unit));

            ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                string.Format(ViewStrings.OemTraceabilityFreeUseCharacters, _viewModel.FreeUseCharacters.Max), Convert.ToInt32(_viewModel.FreeUseCharacters.Max),
                () => _viewModel.FreeUseCharacters,
                () => _viewModel.FreeUseCharacters.Value,
                (v) => _viewModel.FreeUseCharacters.Value = v));

            if (Convert.ToInt32(_viewModel.AdditionalInfo.Max) > 0)
            {
                ccf.Items.Add(new ControlContentItem<string>(typeof(TextBox),
                    string.Format(ViewStrings.OemTraceabilityAdditionalInfo, _viewModel.AdditionalInfo.Max), Convert.ToInt32(_viewModel.AdditionalInfo.Max),
                    () => _viewModel.AdditionalInfo,
                    () => _viewModel.AdditionalInfo.Value,
                    (v) => _viewModel.AdditionalInfo.Value = v));
            }

            return ccf;
        }

        /// <summary>
        /// Appends the NumericUpDown rows shared by formats 1 and 200, plus a group box of two
        /// check boxes, to the given format's item list.
        /// </summary>
        private void CreateGenericControls(ControlContentFormat format)
        {
            format.Items.Add(new ControlContentItem<int>(typeof(NumericUpDown),
                ViewStrings.OemTraceabilityNominalInputPower,
                _viewModel.NominalInputPower.Min,
                _viewModel.NominalInputPower.Max,
                () => _viewModel.NominalInputPower,
                () => _viewModel.NominalInputPower.Value,
                (v) => _viewModel.NominalInputPower.Value = v,
                () => _viewModel.NominalInputPower.Unit));

            // For the AC voltage and CCT rows, the getter clamps the stored parameter itself. With
            // Min 0 and Max 1000, a stored 0xFFFF becomes 1000, so just displaying the row can
            // change the view model.
            format.Items.Add(new ControlContentItem<int>(typeof(NumericUpDown),
                ViewStrings.OemTraceabilityMinAcMainsVoltage,
                _viewModel.MinAcMainsVoltage.Min,
                _viewModel.MinAcMainsVoltage.Max,
                () => _viewModel.MinAcMainsVoltage,
                () => ConvertAndApplyMaskValueForNumericTextbox(_viewModel.MinAcMainsVoltage, CCT_MASK),
                (v) => _viewModel.MinAcMainsVoltage.Value = v,
                () => _viewModel.MinAcMainsVoltage.Unit));

            format.Items.Add(new ControlContentItem<int>(typeof(NumericUpDown),
                ViewStrings.OemTraceabilityMaxAcMainsVoltage,
                _viewModel.MaxAcMainsVoltage.Min,
                _viewModel.MaxAcMainsVoltage.Max,
                () => _viewModel.MaxAcMainsVoltage,
                () => ConvertAndApplyMaskValueForNumericTextbox(_viewModel.MaxAcMainsVoltage, CCT_MASK),
                (v) => _viewModel.MaxAcMainsVoltage.Value = v,
                () => _viewModel.MaxAcMainsVoltage.Unit));

            format.Items.Add(new ControlContentItem<int>(typeof(NumericUpDown),
                ViewStrings.OemTraceabilityInputPowerAtNominalInputPower,
                _viewModel.InputPowerAtNominalInputPower.Min,
                _viewModel.InputPowerAtNominalInputPower.Max,
                () => _viewModel.InputPowerAtNominalInputPower,
                () => _viewModel.InputPowerAtNominalInputPower.Value,
                (v) => _viewModel.InputPowerAtNominalInputPower.Value = v,
                () => _viewModel.InputPowerAtNominalInputPower.Unit));

            format.Items.Add(new ControlContentItem<int>(typeof(NumericUpDown),
                ViewStrings.OemTraceabilityInputPowerAtPhysicalMinLevel,
                _viewModel.InputPowerAtPhysicalMinLevel.Min,
                _viewModel.InputPowerAtPhysicalMinLevel.Max,
                () => _viewModel.InputPowerAtPhysicalMinLevel,
                () => _viewModel.InputPowerAtPhysicalMinLevel.Value,
                (v) => _viewModel.InputPowerAtPhysicalMinLevel.Value = v,
                () => _viewModel.InputPowerAtPhysicalMinLevel.Unit));

            // The unit text for each DALI dim level is computed from the current value through
            // Dali.ArcPowerToLightLevel and shown as an approximate percentage.
            format.Items.Add(new ControlContentItem<int>(typeof(NumericUpDown),
                ViewStrings.OemTraceabilityDaliDimLevelAtZeroDotNine,
                _viewModel.DaliDimLevelPfZeroDotNine.Min,
                _viewModel.DaliDimLevelPfZeroDotNine.Max,
                () => _viewModel.DaliDimLevelPfZeroDotNine,
                () => _viewModel.DaliDimLevelPfZeroDotNine.Value,
                (v) => _viewModel.DaliDimLevelPfZeroDotNine.Value = v,
                () => $"≈ {Dali.ArcPowerToLightLevel(_viewModel.DaliDimLevelPfZeroDotNine.Value)} {FeatureGenerics.FeatureGenericStrings.ViewModel_Percentage}"));
            
            format.Items.Add(new ControlContentItem<int>(typeof(NumericUpDown),
                ViewStrings.OemTraceabilityDaliDimLevelAtZeroDotEight,
                _viewModel.DaliDimLevelPfZeroDotEight.Min,
                _viewModel.DaliDimLevelPfZeroDotEight.Max,
                () => _viewModel.DaliDimLevelPfZeroDotEight,
                () => _viewModel.DaliDimLevelPfZeroDotEight.Value,
                (v) => _viewModel.DaliDimLevelPfZeroDotEight.Value = v,
                () => $"≈ {Dali.ArcPowerToLightLevel(_viewModel.DaliDimLevelPfZeroDotEight.Value)} {FeatureGenerics.FeatureGenericStrings.ViewModel_Percentage}"));
            
            format.Items.Add(new ControlContentItem<int>(typeof(NumericUpDown),
                ViewStrings.OemTraceabilityDaliDimLevelAtZeroDotSeven,
                _viewModel.DaliDimLevelPfZeroDotSeven.Min,
                _viewModel.DaliDimLevelPfZeroDotSeven.Max,
                () => _viewModel.DaliDimLevelPfZeroDotSeven,
                () => _viewModel.DaliDimLevelPfZeroDotSeven.Value,
                (v) => _viewModel.DaliDimLevelPfZeroDotSeven.Value = v,
                () => $"≈ {Dali.ArcPowerToLightLevel(_viewModel.DaliDimLevelPfZeroDotSeven.Value)} {FeatureGenerics.FeatureGenericStrings.ViewModel_Percentage}"));

            format.Items.Add(new ControlContentItem<int>(typeof(NumericUpDown),
                ViewStrings.OemTraceabilityNominalLightOutput,
                _viewModel.NominalLightOutput.Min,
                _viewModel.NominalLightOutput.Max,
                () => _viewModel.NominalLightOutput,
                () => _viewModel.NominalLightOutput.Value,
                (v) => _viewModel.NominalLightOutput.Value = v,
                () => _viewModel.NominalLightOutput.Unit));

            format.Items.Add(new ControlContentItem<int>(typeof(NumericUpDown),
                ViewStrings.OemTraceabilityCct,
                _viewModel.Cct.Min,
                _viewModel.Cct.Max,
                () => _viewModel.Cct,
                () => ConvertAndApplyMaskValueForNumericTextbox(_viewModel.Cct, CCT_MASK),
                (v) => _viewModel.Cct.Value = v,
                () => _viewModel.Cct.Unit));

            format.Items.Add(new ControlContentItem<int>(typeof(NumericUpDown),
                ViewStrings.OemTraceabilityDistributionType,
                _viewModel.DistributionType.Min,
                _viewModel.DistributionType.Max,
                () => _viewModel.DistributionType,
                () => _viewModel.DistributionType.Value,
                (v) => _viewModel.DistributionType.Value = v));

            // The two check boxes are collected into one list, which becomes the children of a
            // single GroupBox item below.
            var _independentOccupancySensorPresent = new List<ControlContentItem>
            {
                new ControlContentItem<bool>(typeof(CheckBox),
                    ViewStrings.OemTraceabilityIndependentOccupancySensorPresent,
                    () => _viewModel.IndependentOccupancySensorPresent,
                    () => _viewModel.IndependentOccupancySensorPresent.Value,
                    (v) => _viewModel.IndependentOccupancySensorPresent.Value = v),
                new ControlContentItem<bool>(typeof(CheckBox),
                    ViewStrings.OemTraceabilityZenmetixDevicePresent,
                    () => _viewModel.ZenmetixDevicePresent,
                    () => _viewModel.ZenmetixDevicePresent.Value,
                    (v) => _viewModel.ZenmetixDevicePresent.Value = v)
            };

            // The occupancy-sensor and ZENMETIX check boxes share one group box.
            format.Items.Add(new ControlContentItem(typeof(GroupBox), ViewStrings.OemTraceabilityLuminaireConfiguration, _independentOccupancySensorPresent));
        }

        /// <summary>
        /// Builds the undivided date editor: a text box limited by the date parameter's Min and
        /// Max, a unit label, and the dynamic-date check box.
        /// </summary>
        private ControlContentItem CreateLuminaireManufactureDateItem()
        {
            // The text box's last lambda is true only while UseDynamicDateIndicator is false,
            // which ties the box to the unticked state of the check box in the same group.
            var items = new List<ControlContentItem>
            {
                new ControlContentItem<string>(
                    typeof(TextBox),
                    string.Format(ViewStrings.OemTraceabilityLuminaireDateOfManufacture,
                                  _viewModel.LuminaireDateOfManufacture.Max),
                    Convert.ToInt32(_viewModel.LuminaireDateOfManufacture.Min),
                    Convert.ToInt32(_viewModel.LuminaireDateOfManufacture.Max),
                    () => _viewModel.LuminaireDateOfManufacture,
                    () => _viewModel.LuminaireDateOfManufacture.Value,
                    (v) => _viewModel.LuminaireDateOfManufacture.Value = v,
                    () => !_viewModel.UseDynamicDateIndicator.Value),
                new ControlContentItem<string>(
                    typeof(Label),
                    _viewModel.LuminaireDateOfManufacture.Unit,
                    () => _viewModel.LuminaireDateOfManufacture,
                    () => _viewModel.LuminaireDateOfManufacture.Unit),
                new ControlContentItem<bool>(
                    typeof(CheckBox),
                    ViewStrings.OemTraceabilityLuminaireDateOfManufactureDynamicDate,
                    () => _viewModel.UseDynamicDateIndicator,
                    () => _viewModel.UseDynamicDateIndicator.Value,
                    (v) => _viewModel.UseDynamicDateIndicator.Value = v)
            };

            // The three items are wrapped in one combined control whose header is the date label
            // formatted with the parameter's Max.
            return new ControlContentItem(typeof(ZentevikCombinedControl),
                string.Format(ViewStrings.OemTraceabilityLuminaireDateOfManufacture, _viewModel.LuminaireDateOfManufacture.Max),
                items);
        }

        /// <summary>
        /// Builds a year box and a week box over the one four-character date. Each setter rebuilds
        /// the full string from the edited half and the other half's current value.
        /// </summary>
        private ControlContentItem CreateLuminaireManufactureDateSplitItem()
        {
            // Each box gets half of the date's Max length, using integer division; for example a
            // Max of 4 gives 2 characters per box.
            var luminaireDateSplitHalf = Convert.ToInt32(_viewModel.LuminaireDateOfManufacture.Max) / 2;
            // The row label is the date string cut at its first "(" and followed by a colon. For
            // example "Date (YYWW)" becomes "Date:".
            var luminaire = ViewStrings.OemTraceabilityLuminaireDateOfManufacture.Split("(".ToCharArray())[0].Trim() + ":";

            // Year items: a text box that writes through AppendYearWeek with the current week, and
            // a label showing the first two unit characters. The unit must therefore have at least
            // two characters.
            var yearItems = new List<ControlContentItem>
            {
                new ControlContentItem<string>(
                    typeof(TextBox),
                    string.Empty,
                    Convert.ToInt32(_viewModel.LuminaireDateOfManufacture.Min),
                    luminaireDateSplitHalf,
                    () => _viewModel.LuminaireDateOfManufacture,
                    () => ManufactureYear,
                    (v) => ManufactureYearWeek = AppendYearWeek(v, ManufactureWeek),
                    () => !_viewModel.UseDynamicDateIndicator.Value),
                new ControlContentItem<string>(
                    typeof(Label),
                    _viewModel.LuminaireDateOfManufacture.Unit,
                    () => _viewModel.LuminaireDateOfManufacture,
                    () => _viewModel.LuminaireDateOfManufacture.Unit.Substring(0,2))
            };

            // Week items: a text box that writes with the current year, a label showing unit
            // characters 2–3, which requires a unit of at least four characters, and the
            // dynamic-date check box.
            var weekItems = new List<ControlContentItem>
            {
                new ControlContentItem<string>(
                    typeof(TextBox),
                    string.Empty,
                    Convert.ToInt32(_viewModel.LuminaireDateOfManufacture.Min),
                    luminaireDateSplitHalf,
                    () => _viewModel.LuminaireDateOfManufacture,
                    () => ManufactureWeek,
                    (v) => ManufactureYearWeek = AppendYearWeek(ManufactureYear, v),
                    () => !_viewModel.UseDynamicDateIndicator.Value),
                new ControlContentItem<string>(
                    typeof(Label),
                    _viewModel.LuminaireDateOfManufacture.Unit,
                    () => _viewModel.LuminaireDateOfManufacture,
                    () => _viewModel.LuminaireDateOfManufacture.Unit.Substring(2,2)),
                new ControlContentItem<bool>(
                    typeof(CheckBox),
                    ViewStrings.OemTraceabilityLuminaireDateOfManufactureDynamicDate,
                    () => _viewModel.UseDynamicDateIndicator,
                    () => _viewModel.UseDynamicDateIndicator.Value,
                    (v) => _viewModel.UseDynamicDateIndicator.Value = v)
            };

            // The year and week lists are flattened into one list in the order year box, year
            // label, week box, week label, check box.
            var items = new List<ControlContentItem>();
            items.AddRange(yearItems);
            items.AddRange(weekItems);

            return new ControlContentItem(typeof(TableLayoutPanel), luminaire, items);
        }

        /// <summary>
        /// Joins year and week into four characters, zero-padding each non-empty half. For example
        /// ("9","3") gives "0903", ("","12") gives "  12", ("24","") gives "24  ", and two blanks
        /// give four spaces. Neither argument may be null, because Trim runs before the checks.
        /// </summary>
        private string AppendYearWeek(string yearText, string weekText)
        {
            var year = yearText.Trim().PadLeft(2, '0');
            var week = weekText.Trim().PadLeft(2, '0');
            // Both halves blank or whitespace yields four spaces, which
            // EmptyOrLuminaireDateOfManufacture reads back as an empty year and week.
            if (string.IsNullOrWhiteSpace(yearText) && string.IsNullOrWhiteSpace(weekText))
            {
                return "    ";
            }

            // Only a truly empty year keeps two spaces. A year of "  " is not empty here, so it
            // pads to "00"; for example ("  ","5") gives "0005".
            if (string.IsNullOrEmpty(yearText))
            {
                return "  " + week;
            }

            if (string.IsNullOrEmpty(weekText))
            {
                return year + "  ";
            }

            return year + week;
        }

        /// <summary>
        /// Builds the CCT editor, a text box, unit label and Part209 check box, all sharing Cct.
        /// Ticking stores 0xFFFE and unticking stores 0xFFFF, and both leave the text box empty.
        /// </summary>
        private ControlContentItem CreateCCTPartItem()
        {
            // A fresh Part209 parameter is created on every call, so each layout rebuild gets its
            // own; the check box's state comes from Cct, not from this object.
            var part209Param = new Parameter<bool>("Part209", "", true, CCT_MASK, false);

            var vBxItems = new List<ControlContentItem>
            {
                //Cct here
                new ControlContentItem<string>(
                    typeof(ZentevikNumericTextbox),
                    ViewStrings.OemTraceabilityCct,
                    _viewModel.Cct.Min,
                    _viewModel.Cct.Max,
                    () => _viewModel.Cct,
                    () => ConvertAndApplyCCtValue(_viewModel.Cct),
                    (v) => ConvertAndHandleEmptyValue(_viewModel.Cct, v, CCT_MASK),
                    () => _viewModel.Cct.Unit,
                    () => (_viewModel.Cct.Value != CCT_PART_209_MASK)),
                //Unit below
                new ControlContentItem<string>(
                    typeof(Label),
                    _viewModel.Cct.Unit,
                    () => _viewModel.Cct,
                    () => _viewModel.Cct.Unit),
                new ControlContentItem<bool>(
                    typeof(CheckBox),
                    ViewStrings.OemTraceabilityPart209Implemented,
                    () => part209Param,
                    () => (_viewModel.Cct.Value == CCT_PART_209_MASK),
                    (v) => { _viewModel.Cct.Value = v ? CCT_PART_209_MASK : CCT_MASK; } )
            };

            // The header is the CCT string formatted with the argument true.
            string header = string.Format(ViewStrings.OemTraceabilityCct, true);
            return new ControlContentItem(typeof(ZentevikCombinedControl), header, vBxItems);
        }

        /// <summary>
        /// Display text for Cct: empty with status Empty for sentinels, otherwise the parameter
        /// converted with Convert.ToString. Reading the value also changes the parameter's status.
        /// </summary>
        private string ConvertAndApplyCCtValue(Parameter<int> value)
        {
            // 0xFFFE and 0xFFFF both pass this test, because 0xFFFF & 0xFFFE = 0xFFFE, so either
            // one shows as an empty box with no status message.
            if ((value.Value & CCT_PART_209_MASK) == CCT_PART_209_MASK)
            {
                value.Status = ParameterStatus.Empty;
                value.StatusMessage = string.Empty;
                return string.Empty;
            }

            if ((value.Value & CCT_MASK) == CCT_MASK)
            {
                value.Status = ParameterStatus.Empty;
                value.StatusMessage = string.Empty;
                return string.Empty;
            }

            // The parameter object itself is what gets passed to Convert.ToString, so the text
            // depends on how Parameter<int> converts to a string.
            return Convert.ToString(value);
        }

        /// <summary>
        /// Generic sentinel-to-empty getter. Any value whose bits include all of the mask's bits
        /// shows as empty, and its status is set to Empty with the message cleared as a side
        /// effect.
        /// </summary>
        private string ConvertAndApplyMaskValue(Parameter<int> value, int mask = 65535)
        {
            // For example, with mask 0xFF, 255 and 0x1FF both show empty, since 0x1FF & 0xFF =
            // 0xFF, while 80 gives 80 & 0xFF = 80 and is shown.
            if ((value.Value & mask) == mask)
            {
                value.Status = ParameterStatus.Empty;
                value.StatusMessage = string.Empty;
                return string.Empty;
            }

            return Convert.ToString(value);
        }

        /// <summary>
        /// Same as ConvertAndApplyMaskValue, but with a default mask of 16777215 (0xFFFFFF) for
        /// nominal light output.
        /// </summary>
        private string ConvertAndApplyMaskValueForNominalLightOutput(Parameter<int> value, int mask = 16777215)
        {
            if ((value.Value & mask) == mask)
            {
                value.Status = ParameterStatus.Empty;
                value.StatusMessage = string.Empty;
                return string.Empty;
            }

            return Convert.ToString(value);
        }

        /// <summary>
        /// Setter for nominal light output. Empty text stores the mask, and other text is parsed
        /// with Convert.ToInt32, which throws for non-numeric or out-of-range input such as "abc"
        /// or "99999999999".
        /// </summary>
        private void ConvertAndHandleEmptyValueNominalLightOutput(Parameter<int> parameter, string value, int mask = 16777215)
        {
            if (string.IsNullOrEmpty(value))
            {
                parameter.Value = mask;
            }
            else
            {
                // When the typed text is the mask and the parameter already holds it, the value
                // passes through 1 first, so the final write comes from a different value instead
                // of repeating the current one.
                if (value == mask.ToString())
                {
                    if (parameter.Value == Convert.ToInt32(value))
                    {
                        parameter.Value = 1;
                        parameter.Value = Convert.ToInt32(value);
                    }
                    else
                    {
                        parameter.Value = Convert.ToInt32(value);
                    }
                }
                else
                {
                    parameter.Value = Convert.ToInt32(value);
                }
            }
        }

        /// <summary>
        /// NumericUpDown getter that clamps the stored parameter into its range. A value above Max,
        /// or equal to the mask, is set to Max; a value below Min is set to Min. It returns the
        /// possibly changed value.
        /// </summary>
        private int ConvertAndApplyMaskValueForNumericTextbox(Parameter<int> value, int mask = 65535)
        {
            // The mask check also catches sentinels that are below Max. For example, with Max
            // 70000, a stored 65535 still becomes 70000.
            if (value.Value > value.Max || value.Value == mask)
            {
                value.Value = value.Max;
            }
            else if (value.Value < value.Min)
            {
                value.Value = value.Min;
            }

            return value.Value;
        }

        /// <summary>
        /// Setter for the 16-bit numeric text boxes. Empty text stores the mask, for example 65535,
        /// and anything else is parsed with Convert.ToInt32, which throws on text that is not an
        /// integer.
        /// </summary>
        private void ConvertAndHandleEmptyValue(Parameter<int> parameter, string value, int mask = 65535)
        {
            if (string.IsNullOrEmpty(value))
            {
                parameter.Value = mask;
            }
            else
            {
                if (value == mask.ToString())
                {
                    // Typing the mask text when the parameter already holds the mask writes 1 and
                    // then the mask, so the stored value goes through a different number before
                    // settling on the same one.
                    if (parameter.Value == Convert.ToInt32(value))
                    {
                        parameter.Value = 1;
                        parameter.Value = Convert.ToInt32(value);
                    }
                    else
                    {
                        parameter.Value = Convert.ToInt32(value);
                    }
                }
                else
                {
                    parameter.Value = Convert.ToInt32(value);
                }
            }
        }

        /// <summary>
        /// Returns a two-character slice of the date, starting at the given index, after
        /// zero-padding to four. Null or empty input gives "". For example "5" pads to "0005",
        /// giving year "00" and week "05".
        /// </summary>
        private string EmptyOrLuminaireDateOfManufacture(string value, int subStringIndex = 0)
        {
            return string.IsNullOrEmpty(value)
                ? string.Empty
                : value.PadLeft(4, '0').Substring(subStringIndex, 2).Trim();
        }

        /// <summary>
        /// Sets the view's base size of 595 by 666 and font-based auto-scaling with layout
        /// suspended; AddControls later fills this area with the docked control.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "OemTraceabilityView";
            Size = new Size(595, 666);
            ResumeLayout(false);
        }
    }
}
