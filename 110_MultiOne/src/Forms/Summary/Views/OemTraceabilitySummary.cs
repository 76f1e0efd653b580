/*
 * Fills a user control with a luminaire's traceability data read from an OemTraceabilityViewModel.
 * Three fixed rows (content format, GTIN, identification number) are filled in InitValues, and
 * tlpDynamicItems is rebuilt from a ControlContentFormat picked by the view model's
 * FormatIdentifier. Each rebuild follows one order: unhook generator events, dispose the old rows,
 * set the first column width, generate the new rows, then hook events again. Each format builder
 * also sets the control's overall height. Mask values coming from the device are shown as blank
 * text.
 */
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureOemTraceability;
using MultiOne.Features;
using MultiOne.Features.View;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace MultiOne.Forms.Summary.Views
{
    internal partial class OemTraceabilitySummary : SummaryBase
    {

        #region Constants
        /// <summary>
        /// Height of one row, used for the fixed rows, for every generated dynamic row, and as the
        /// per-row increment in format 3's height.
        /// </summary>
        private const float SUMMARY_ITEM_ROW_HEIGHT = 20;
        /// <summary>
        /// Control height used by the format 0 layout, which is also the layout for any
        /// unrecognised format ID.
        /// </summary>
        private const int MINIMUM_HEIGHT = 110;
        /// <summary>
        /// Compared as text against Gtin.Value; a match blanks the GTIN label.
        /// </summary>
        private const string GTIN_MASK_VALUE = "281474976710655";               //equivalent in hex: FFFFFFFFFFFF
        /// <summary>
        /// Compared as text against IdentificationNumber.Value, but only when the device UID option
        /// does not apply.
        /// </summary>
        private const string MASK_IDENTIFICATION_VALUE = "18446744073709551615";//equivalent in hex: FFFFFFFFFFFFFFFF
        /// <summary>
        /// Converted with Convert.ToInt32 on every check and compared with integer parameter values
        /// in CheckValueEqualsToMaxMaskValue.
        /// </summary>
        private const string MASK_HIGH_VALUE = "65535";                         //equivalent in hex: FFFF
        private const string MASK_HIGH_VALUE_NominalLightOutput = "16777215";   //equivalent in hex: FFFFFF
        private const string MASK_LOW_VALUE = "255";                            //equivalent in hex: FF
        /// <summary>
        /// The designer uses this same width for the fixed-items first column, so the two tables
        /// line up when format 0 is shown.
        /// </summary>
        private const float DYNAMIC_ITEMS_FIRST_COLUMN_WIDTH_FORMAT_0 = 160;
        /// <summary>
        /// Used for every format ID other than 0, including unknown IDs that still get the format 0
        /// items.
        /// </summary>
        private const float DYNAMIC_ITEMS_FIRST_COLUMN_WIDTH_OTHER_FORMATS = 290;
        /// <summary>
        /// Serves both as the dictionary key for the fallback format text and as the one ID that
        /// gets the narrow first column.
        /// </summary>
        private const ushort FALLBACK_FORMAT_ID = 0;
        #endregion

        #region Fields

        /// <summary>
        /// Source of every displayed value; it is also the object the generator hooks to and
        /// unhooks from.
        /// </summary>
        private readonly OemTraceabilityViewModel _viewModel;

        /// <summary>
        /// Builds the dynamic rows and owns the event wiring between those rows and the view model.
        /// </summary>
        private readonly CustomControlGenerator _customControlGenerator;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because the labels and tlpDynamicItems it creates
        /// are written to right after.
        /// </summary>
        internal OemTraceabilitySummary(OemTraceabilityViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;

            ViewType = SummaryViewType.RowLayout;

            //Set static texts
            grpBoxDeviceInfo.Text = _viewModel.ReadableName;

            // The left-column captions never change, so they are set once here, while InitValues
            // only writes the right-column values.
            lblContentFormatId.Text = MultiOne.Forms.Summary.Views.SummaryStrings.OemTraceabilityContentFormatID;
            lblGtin.Text = MultiOne.Forms.Summary.Views.SummaryStrings.OemTraceabilityGtinEan13;
            lblIdentificationNumber.Text = MultiOne.Forms.Summary.Views.SummaryStrings.OemTraceabilityIdentificationNumber;

            // Created before the first GenerateCustomControls call, which needs it.
            _customControlGenerator = new CustomControlGenerator();

            //Fill the table layout panel with the controls specific for the received format ID
            AlignDynamicItemsTableWidth();

            // GetContentFormat also sets this.Height as a side effect, so the control size follows
            // the chosen format.
            _customControlGenerator.GenerateCustomControls(tlpDynamicItems, GetContentFormat(), SUMMARY_ITEM_ROW_HEIGHT);

            //Connect the control binding to the view model
            _customControlGenerator.HookEvents(_viewModel);

            // InitValues ends in UpdateContentLayout, which unhooks, disposes and regenerates the
            // rows just built above; construction therefore builds the dynamic table twice.
            InitValues();
        }

        #endregion

        #region Logic
        /// <summary>
        /// Unhooks first so the view model no longer drives controls that are about to be disposed.
        /// ToList takes a snapshot because removing items from Controls while enumerating it
        /// directly would change the collection during the loop.
        /// </summary>
        protected sealed override bool DisposeControls()
        {
            _customControlGenerator.UnhookEvents(_viewModel);

            foreach (Control keyValue in tlpDynamicItems.Controls.OfType<Control>().ToList())
            {
                tlpDynamicItems.Controls.Remove(keyValue);
                keyValue.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Fills the right-hand column of the fixed rows and then rebuilds the dynamic rows, so
        /// each call reflects the current FormatIdentifier.
        /// </summary>
        protected sealed override void InitValues()
        {
            // An ID missing from SupportedContentFormat falls back to the format 0 text rather
            // than failing.
            lblContentFormatIdText.Text = GetContentFormatIdText(_viewModel.FormatIdentifier.Value);

            //The mask value passed by the generator is considered an error case. Just show an empty string in this case.

            if (_viewModel.Gtin.Value == GTIN_MASK_VALUE)
            {
                lblGtinText.Text = string.Empty;
            }
            else
            {
                lblGtinText.Text = string.Format("{0:D13}", _viewModel.Gtin.Value);
            }

            //Only show the device UID if the data is supported
            if (_viewModel.HasUseDeviceUid && _viewModel.UseDeviceUid.Value)
            {
                lblIdentificationNumberText.Text = MultiOne.Forms.Summary.Views.SummaryStrings.OemTraceabilityUseDeviceUID;
            }
            //Show adequate text in case of mask value (for the case 12NC of the luminaire cannot be written to light source/module)
            else if (_viewModel.IdentificationNumber.Value == MASK_IDENTIFICATION_VALUE)
            {
                lblIdentificationNumberText.Text = string.Empty;
            }
            else
            {
                lblIdentificationNumberText.Text = _viewModel.IdentificationNumber.Value;
            }

            // Rebuilding here lets a format ID that changed since construction switch the dynamic
            // layout.
            UpdateContentLayout();
        }

        /// <summary>
        /// Can be called repeatedly; every call leaves exactly one set of generated rows and one
        /// set of hooked events.
        /// </summary>
        private void UpdateContentLayout()
        {
            //Avoid any visual glitches while rearranging content
            tlpDynamicItems.SuspendLayout();

            _customControlGenerator.UnhookEvents(_viewModel);

            //Make sure there is no previous content format to be overwritten by the new format incoming from the device
            foreach (Control keyValue in tlpDynamicItems.Controls.OfType<Control>().ToList())
            {
                // Removing each control before disposing it detaches it from the table.
                tlpDynamicItems.Controls.Remove(keyValue);
                keyValue.Dispose();
            }

            // Clearing the row styles and resetting RowCount to 0 lets the generator lay out the
            // new rows from an empty table, not after leftover rows.
            tlpDynamicItems.Controls.Clear();
            tlpDynamicItems.RowStyles.Clear();
            tlpDynamicItems.RowCount = 0;

            //Fill the table layout panel with the controls specific for the received format ID
            AlignDynamicItemsTableWidth();

            // Restores the single percent row that the designer originally gave the table.
            tlpDynamicItems.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

            _customControlGenerator.GenerateCustomControls(tlpDynamicItems, GetContentFormat(), SUMMARY_ITEM_ROW_HEIGHT);

            //Connect the control binding to the view model
            _customControlGenerator.HookEvents(_viewModel);

            // The layout suspended at the start is resumed only after every row exists, so the
            // table arranges itself once.
            tlpDynamicItems.ResumeLayout();
            tlpDynamicItems.PerformLayout();
        }

        /// <summary>
        /// Example: FormatIdentifier 0 gives 160 and format 3 gives 290. An unknown ID such as 2
        /// gets the format 0 items from GetContentFormat but the 290 width, because only an exact 0
        /// selects the narrow column.
        /// </summary>
        private void AlignDynamicItemsTableWidth()
        {
            tlpDynamicItems.ColumnStyles[0].Width = _viewModel.FormatIdentifier.Value == FALLBACK_FORMAT_ID ? DYNAMIC_ITEMS_FIRST_COLUMN_WIDTH_FORMAT_0 : DYNAMIC_ITEMS_FIRST_COLUMN_WIDTH_OTHER_FORMATS;
        }

        /// <summary>
        /// The key check uses formatId, but the lookup uses _viewModel.FormatIdentifier.Value;
        /// InitValues passes that same value, so both agree. Example: ID 7 with no entry gives the
        /// text stored under key 0. The fallback path relies on key 0 being present.
        /// </summary>
        private string GetContentFormatIdText(ushort formatId)
        {
            //Evaluate the format ID to apply the appropriate text in the content format id label
            if (!_viewModel.SupportedContentFormat.Keys.Contains(formatId))
            {
                return _viewModel.SupportedContentFormat[FALLBACK_FORMAT_ID];
            }
            else
            {
                return _viewModel.SupportedContentFormat[_viewModel.FormatIdentifier.Value];
            }
        }

        /// <summary>
        /// Only 1, 3 and 200 have their own builders; 0 and every other value fall through to
        /// format 0.
        /// </summary>
        private ControlContentFormat GetContentFormat()
        {
            switch (_viewModel.FormatIdentifier.Value)
            {
                case 1:
                    return CreateContentFormat1();
                case 3:
                    return CreateContentFormat3();
                case 200:
                    return CreateContentFormat200();
                default:
                    return CreateContentFormat0();
            }
        }

        /// <summary>
        /// Holds only the additional-info row. The height is applied through
        /// Threading.ExecuteAction on this control, not by a direct assignment.
        /// </summary>
        private ControlContentFormat CreateContentFormat0()
        {
            int height = MINIMUM_HEIGHT;
            var contentFormat = new ControlContentFormat(_viewModel);

            // Each item pairs a Label type with a caption, a delegate returning the parameter and
            // a delegate producing the display text. The delegates are not invoked here; the
            // generator evaluates them. The caption is formatted with the parameter's Max.
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(MultiOne.Features.View.ViewStrings.OemTraceabilityAdditionalInfo, _viewModel.AdditionalInfo.Max), () => _viewModel.AdditionalInfo, () => _viewModel.AdditionalInfo.Value));

            Threading.ExecuteAction(() => this.Height = height, this);

            return contentFormat;
        }

        private ControlContentFormat CreateContentFormat1()
        {
            // Fixed height for the six format 1 rows plus the generic rows appended below.
            int height = 470;
            var contentFormat = new ControlContentFormat(_viewModel);

            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(MultiOne.Features.View.ViewStrings.OemTraceabilityLuminaireIdentification, _viewModel.AdditionalInfo.Max), () => _viewModel.AdditionalInfo, () => _viewModel.AdditionalInfo.Value));
            // When UseDynamicDateIndicator is set, the dynamic-date text replaces the stored
            // manufacture date.
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(MultiOne.Features.View.ViewStrings.OemTraceabilityLuminaireDateOfManufacture, _viewModel.LuminaireDateOfManufacture.Max), () => _viewModel.LuminaireDateOfManufacture, () => _viewModel.UseDynamicDateIndicator.Value ? MultiOne.Forms.Summary.Views.SummaryStrings.OemTraceabilityDynamicDate : _viewModel.LuminaireDateOfManufacture.Value));
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(MultiOne.Features.View.ViewStrings.OemTraceabilityLuminaireManufacturerName, _viewModel.LuminaireManufacturerName.Max), () => _viewModel.LuminaireManufacturerName, () => _viewModel.LuminaireManufacturerName.Value));
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(MultiOne.Features.View.ViewStrings.OemTraceabilityLuminaireStyle, _viewModel.LuminaireStyle.Max), () => _viewModel.LuminaireStyle, () => _viewModel.LuminaireStyle.Value));
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(MultiOne.Features.View.ViewStrings.OemTraceabilityLuminaireLightSource, _viewModel.LuminaireLightSource.Max), () => _viewModel.LuminaireLightSource, () => _viewModel.LuminaireLightSource.Value.ToString()));
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(MultiOne.Features.View.ViewStrings.OemTraceabilityLuminaireColorCode, _viewModel.LuminaireColorCode.Max), () => _viewModel.LuminaireColorCode, () => _viewModel.LuminaireColorCode.Value.ToString()));

            // Appends the shared electrical and lighting rows after the six format-specific rows.
            CreateGenericContentFormat(contentFormat);

            Threading.ExecuteAction(() => this.Height = height, this);

            return contentFormat;
        }

        private ControlContentFormat CreateContentFormat3()
        {
            // Base height before the optional additional-info row. Example: AdditionalInfoLength 5
            // adds that row and gives 330; a length of 0 omits the row and keeps 310.
            int height = 310;
            var contentFormat = new ControlContentFormat(_viewModel);

            if (_viewModel.AdditionalInfoLength > 0)
            {
                contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(MultiOne.Features.View.ViewStrings.OemTraceabilityAdditionalInfo, _viewModel.AdditionalInfo.Max),
                                                    () => _viewModel.AdditionalInfo,
                                                    () => _viewModel.AdditionalInfo.Value));
                height += (int)SUMMARY_ITEM_ROW_HEIGHT;
            }

            // Format 3 runs its numeric values through the mask checks, unlike formats 1 and 200,
            // which print value and unit directly.
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(MultiOne.Features.View.ViewStrings.OemTraceabilityLuminaireIdentification, _viewModel.LuminaireIdentification.Max), () => _viewModel.LuminaireIdentification, () => _viewModel.LuminaireIdentification.Value));
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(MultiOne.Features.View.ViewStrings.OemTraceabilityLuminaireDateOfManufacture, _viewModel.LuminaireDateOfManufacture.Max), () => _viewModel.LuminaireDateOfManufacture, () => _viewModel.UseDynamicDateIndicator.Value ? MultiOne.Forms.Summary.Views.SummaryStrings.OemTraceabilityDynamicDate : _viewModel.LuminaireDateOfManufacture.Value));
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(MultiOne.Features.View.ViewStrings.OemTraceabilityLuminaireColor, _viewModel.LuminaireColor.Max), () => _viewModel.LuminaireColor, () => _viewModel.LuminaireColor.Value));
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityNominalInputPower, () => _viewModel.NominalInputPower, () => CheckValueEqualsToMaxMaskValue(_viewModel.NominalInputPower))); //RULE: Luminaire relevant because mask value for nominalInputPower is "FFFF" ,which is 65535 and needs to be printed as empty 
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityNominalMinAcMainsVoltage, () => _viewModel.MinAcMainsVoltage, () => CheckValueEqualsToMaxMaskValue(_viewModel.MinAcMainsVoltage)));
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityNominalMaxAcMainsVoltage, () => _viewModel.MaxAcMainsVoltage, () => CheckValueEqualsToMaxMaskValue(_viewModel.MaxAcMainsVoltage)));
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityPowerAtMinimumDimlevel, () => _viewModel.PowerMinDimLevel, () => CheckValueEqualsToMaxMaskValue(_viewModel.PowerMinDimLevel)));
            //RULE: Luminaire relevant because mask value for NominalLightOutput is "FFFFFF", which is 16777215 and needs to be printed as empty
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityNominalLightOutput, () => _viewModel.NominalLightOutput, () => CheckValueEqualsToMaxMaskValueForNominalLightOutput(_viewModel.NominalLightOutput)));
            // CRI and distribution type use the low mask, so a masked value still shows its unit.
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityCri, () => _viewModel.Cri, () => CheckValueEqualsToMinMaskValue(_viewModel.Cri)));
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityCct, () => _viewModel.Cct, () => CheckValueEqualsToMaxMaskValue(_viewModel.Cct)));
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityLightDistributionType, () => _viewModel.DistributionType, () => CheckValueEqualsToMinMaskValue(_viewModel.DistributionType)));

            Threading.ExecuteAction(() => this.Height = height, this);

            return contentFormat;
        }

        private ControlContentFormat CreateContentFormat200()
        {
            // Fixed height for the three format 200 rows plus the generic rows.
            int height = 410;
            var contentFormat = new ControlContentFormat(_viewModel);

            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(MultiOne.Features.View.ViewStrings.OemTraceabilityAdditionalInfo, _viewModel.AdditionalInfo.Max), () => _viewModel.AdditionalInfo, () => _viewModel.AdditionalInfo.Value));
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(MultiOne.Features.View.ViewStrings.OemTraceabilityServiceTag, _viewModel.ServiceTag.Max), () => _viewModel.ServiceTag, () => _viewModel.ServiceTag.Value));
            contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(MultiOne.Features.View.ViewStrings.OemTraceabilityLuminaireDesignation, _viewModel.LuminaireDesignation.Max), () => _viewModel.LuminaireDesignation, () => _viewModel.LuminaireDesignation.Value));

            // Same shared rows as format 1, appended after the three format 200 items.
            CreateGenericContentFormat(contentFormat);

            Threading.ExecuteAction(() => this.Height = height, this);

            return contentFormat;
        }

        /// <summary>
        /// Appends 13 rows to the given format; each value is printed as value, a space and unit,
        /// with no mask checks.
        /// </summary>
        private void CreateGenericContentFormat(ControlContentFormat format)
        {
            format.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityNominalInputPower, () => _viewModel.NominalInputPower, () => _viewModel.NominalInputPower.Value + " " + _viewModel.NominalInputPower.Unit));
            format.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityMinAcMainsVoltage, () => _viewModel.MinAcMainsVoltage, () => _viewModel.MinAcMainsVoltage.Value + " " + _viewModel.MinAcMainsVoltage.Unit));
            format.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityMaxAcMainsVoltage, () => _viewModel.MaxAcMainsVoltage, () => _viewModel.MaxAcMainsVoltage.Value + " " + _viewModel.MaxAcMainsVoltage.Unit));
            format.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityInputPowerAtNominalInputPower, () => _viewModel.InputPowerAtNominalInputPower, () => _viewModel.InputPowerAtNominalInputPower.Value + " " + _viewModel.InputPowerAtNominalInputPower.Unit));
            format.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityInputPowerAtPhysicalMinLevel, () => _viewModel.InputPowerAtPhysicalMinLevel, () => _viewModel.InputPowerAtPhysicalMinLevel.Value + " " + _viewModel.InputPowerAtPhysicalMinLevel.Unit));
            // Each DALI dim level shows its raw value followed by the approximate percentage
            // computed by Dali.ArcPowerToLightLevel from that same value.
            format.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityDaliDimLevelAtZeroDotNine, () => _viewModel.DaliDimLevelPfZeroDotNine, () => _viewModel.DaliDimLevelPfZeroDotNine.Value + " " + string.Format("(≈ {0} {1})", Dali.ArcPowerToLightLevel(_viewModel.DaliDimLevelPfZeroDotNine.Value), FeatureGenericStrings.ViewModel_Percentage)));
            format.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityDaliDimLevelAtZeroDotEight, () => _viewModel.DaliDimLevelPfZeroDotEight, () => _viewModel.DaliDimLevelPfZeroDotEight.Value + " " + string.Format("(≈ {0} {1})", Dali.ArcPowerToLightLevel(_viewModel.DaliDimLevelPfZeroDotEight.Value), FeatureGenericStrings.ViewModel_Percentage)));
            format.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityDaliDimLevelAtZeroDotSeven, () => _viewModel.DaliDimLevelPfZeroDotSeven, () => _viewModel.DaliDimLevelPfZeroDotSeven.Value + " " + string.Format("(≈ {0} {1})", Dali.ArcPowerToLightLevel(_viewModel.DaliDimLevelPfZeroDotSeven.Value), FeatureGenericStrings.ViewModel_Percentage)));
            format.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityNominalLightOutput, () => _viewModel.NominalLightOutput, () => _viewModel.NominalLightOutput.Value + " " + _viewModel.NominalLightOutput.Unit));
            format.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityCct, () => _viewModel.Cct, () => _viewModel.Cct.Value + " " + _viewModel.Cct.Unit));
            format.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityDistributionType, () => _viewModel.DistributionType, () => _viewModel.DistributionType.Value.ToString()));
            // A colon is appended here because these two captions are used without one.
            format.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityIndependentOccupancySensorPresent + @":", () => _viewModel.IndependentOccupancySensorPresent, () => _viewModel.IndependentOccupancySensorPresent.Value.ToString()));
            format.Items.Add(new ControlContentItem<string>(typeof(Label), MultiOne.Features.View.ViewStrings.OemTraceabilityZenmetixDevicePresent + @":", () => _viewModel.ZenmetixDevicePresent, () => _viewModel.ZenmetixDevicePresent.Value.ToString()));
        }

        /// <summary>
        /// Example: value 40 with unit W gives "40 W".
        /// </summary>
        private string ConvertToStringWithUnit(Parameter<int> param)
        {
            return string.Format("{0} {1}", param.Value, param.Unit);
        }

        /// <summary>
        /// A masked value becomes a single space, which is value-space-unit with both parts empty.
        /// Any other value is shown with its unit.
        /// </summary>
        private string CheckValueEqualsToMaxMaskValue(Parameter<int> param)
        {
            if (param.Value == Convert.ToInt32(MASK_HIGH_VALUE))
            {
                return string.Empty + @" " + string.Empty;
            }

            return ConvertToStringWithUnit(param);
        }

        /// <summary>
        /// Same rule as CheckValueEqualsToMaxMaskValue, but with the wider mask used for nominal
        /// light output.
        /// </summary>
        private string CheckValueEqualsToMaxMaskValueForNominalLightOutput(Parameter<int> param)
        {
            if (param.Value == Convert.ToInt32(MASK_HIGH_VALUE_NominalLightOutput))
            {
                return string.Empty + @" " + string.Empty;
            }

            return ConvertToStringWithUnit(param);
        }

        /// <summary>
        /// Unlike the high-mask checks, a masked value keeps its unit, so the result is a space
        /// followed by param.Unit.
        /// </summary>
        private string CheckValueEqualsToMinMaskValue(Parameter<int> param)
        {
            if (param.Value == Convert.ToInt32(MASK_LOW_VALUE))
            {
                return string.Empty + @" " + param.Unit;
            }

            return ConvertToStringWithUnit(param);
        }
        #endregion
    }
}
