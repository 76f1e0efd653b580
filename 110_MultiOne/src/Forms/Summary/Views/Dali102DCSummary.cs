/*
 * Shows a read-only summary of two parallel sets of settings, side by side in two label columns.
 * Each set has levels, fade values, operating mode, short address, sixteen scenes and sixteen
 * groups. The constructor builds the controls, keeps the view model, picks the row layout and
 * title, and then calls InitValues to copy every view-model value into its label as text. The
 * first column reads the plain-named properties and the second reads the matching "_2" properties.
 * A power-on or system-failure level equal to MASK is shown as the DoNothing string instead of a
 * number.
 */
using System.Windows.Forms;
using FeatureDali102DC;
using LordeMex;

namespace MultiOne.Forms.Summary.Views
{
    partial class Dali102DCSummary : SummaryBase
    {
        /// <summary>
        /// MASK is 0xFF (255), checked only against the power-on and system-failure levels of both
        /// columns. For those two properties, any other value, such as 254 or 0, is printed as its
        /// number.
        /// </summary>
        private const ushort MASK = 0xFF;
        /// <summary>
        /// Assigned once in the constructor and read by InitValues, so it must be set before
        /// InitValues runs or every property access would hit a null reference.
        /// </summary>
        private readonly Dali102DCViewModel _viewModel;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// The labels from here to lblGroup15_Value2 hold the second column, filled from the "_2"
        /// view-model properties.
        /// </summary>
        private ZentevikGroupBox zentevikGroupBox1;
        private ZentevikLabel lblGroup1_Value2;
        private ZentevikLabel lblScene1_Value2;
        private ZentevikLabel lblGroup0_Value2;
        private ZentevikLabel lblScene0_Value2;
        private ZentevikLabel lblShortAddressValue2;
        private ZentevikLabel lblFadeRateValue2;
        private ZentevikLabel lblOperatingModeValue2;
        private ZentevikLabel lblMaxLevelValue2;
        private ZentevikLabel lblExtendedFadeTimeMultiplierValue2;
        private ZentevikLabel lblMinLevelValue2;
        private ZentevikLabel lblExtendedFadeTimeBaseValue2;
        private ZentevikLabel lblSystemFailureLevelValue2;
        private ZentevikLabel lblFadeTimeValue2;
        private ZentevikLabel lblPowerOnLevelValue2;
        private ZentevikLabel lblScene2_Value2;
        private ZentevikLabel lblScene3_Value2;
        private ZentevikLabel lblScene4_Value2;
        private ZentevikLabel lblScene5_Value2;
        private ZentevikLabel lblScene6_Value2;
        private ZentevikLabel lblScene7_Value2;
        private ZentevikLabel lblGroup2_Value2;
        private ZentevikLabel lblGroup3_Value2;
        private ZentevikLabel lblGroup4_Value2;
        private ZentevikLabel lblGroup5_Value2;
        private ZentevikLabel lblGroup6_Value2;
        private ZentevikLabel lblGroup7_Value2;
        private ZentevikLabel lblScene8_Value2;
        private ZentevikLabel lblScene9_Value2;
        private ZentevikLabel lblScene10_Value2;
        private ZentevikLabel lblScene11_Value2;
        private ZentevikLabel lblScene12_Value2;
        private ZentevikLabel lblScene13_Value2;
        private ZentevikLabel lblScene14_Value2;
        private ZentevikLabel lblScene15_Value2;
        private ZentevikLabel lblGroup8_Value2;
        private ZentevikLabel lblGroup9_Value2;
        private ZentevikLabel lblGroup10_Value2;
        private ZentevikLabel lblGroup11_Value2;
        private ZentevikLabel lblGroup12_Value2;
        private ZentevikLabel lblGroup13_Value2;
        private ZentevikLabel lblGroup14_Value2;
        private ZentevikLabel lblGroup15_Value2;
        /// <summary>
        /// Its caption is set in the constructor from StringResources.Dali102DCTitle.
        /// </summary>
        private ZentevikGroupBox grpDali102DC;
        /// <summary>
        /// The labels from here to lblGroup15Value hold the first column, filled from the
        /// view-model properties without the "_2" suffix.
        /// </summary>
        private ZentevikLabel lblGroup1Value;
        private ZentevikLabel lblScene1Value;
        private ZentevikLabel lblGroup0Value;
        private ZentevikLabel lblScene0Value;
        private ZentevikLabel lblShortAddressValue;
        private ZentevikLabel lblFadeRateValue;
        private ZentevikLabel lblOperatingModeValue;
        private ZentevikLabel lblMaxLevelValue;
        private ZentevikLabel lblExtendedFadeTimeMutiplierValue;
        private ZentevikLabel lblMinLevelValue;
        private ZentevikLabel lblExtendedFadeTimeBaseValue;
        private ZentevikLabel lblSystemFailureLevelValue;
        private ZentevikLabel lblFadeTimeValue;
        private ZentevikLabel lblPowerOnLevelValue;
        private ZentevikLabel lblScene2Value;
        private ZentevikLabel lblScene3Value;
        private ZentevikLabel lblScene4Value;
        private ZentevikLabel lblScene5Value;
        private ZentevikLabel lblScene6Value;
        private ZentevikLabel lblScene7Value;
        private ZentevikLabel lblGroup2Value;
        private ZentevikLabel lblGroup3Value;
        private ZentevikLabel lblGroup4Value;
        private ZentevikLabel lblGroup5Value;
        private ZentevikLabel lblGroup6Value;
        private ZentevikLabel lblGroup7Value;
        private ZentevikLabel lblScene8Value;
        private ZentevikLabel lblScene9Value;
        private ZentevikLabel lblScene10Value;
        private ZentevikLabel lblScene11Value;
        private ZentevikLabel lblScene12Value;
        private ZentevikLabel lblScene13Value;
        private ZentevikLabel lblScene14Value;
        private ZentevikLabel lblScene15Value;
        private ZentevikLabel lblGroup8Value;
        private ZentevikLabel lblGroup9Value;
        private ZentevikLabel lblGroup10Value;
        private ZentevikLabel lblGroup11Value;
        private ZentevikLabel lblGroup12Value;
        private ZentevikLabel lblGroup13Value;
        private ZentevikLabel lblGroup14Value;
        private ZentevikLabel lblGroup15Value;
        private ZentevikLabel zentevikLabel1;
        private ZentevikLabel zentevikLabel2;
        private ZentevikGroupBox zentevikGroupBox2;

        /// <summary>
        /// The same view model goes to SummaryBase and into _viewModel, so the base class and this
        /// view work from one object.
        /// </summary>
        internal Dali102DCSummary(Dali102DCViewModel viewModel)
            : base(viewModel)
        {
            // Runs first so the label and group-box fields hold controls before the later lines
            // set their Text.
            InitializeComponent();
            _viewModel = viewModel;
            ViewType = SummaryViewType.RowLayout;
            // Sets the caption after InitializeComponent so it replaces any caption set there.
            grpDali102DC.Text = StringResources.Dali102DCTitle;
            // Called last, after _viewModel and the title are in place, so each label shows the
            // view model's values as they are at construction.
            InitValues();
        }

        /// <summary>
        /// Sealed, so derived classes cannot replace this mapping. Every label gets a value, and
        /// two lines use the MASK check.
        /// </summary>
        protected sealed override void InitValues()
        {
            // Example: PowerOnLevel.Value of 255 gives SummaryStrings.DoNothing, while 200 gives
            // "200". Value is read twice, once for the test and once for the text.
            lblPowerOnLevelValue.Text = _viewModel.PowerOnLevel.Value == MASK ? SummaryStrings.DoNothing : _viewModel.PowerOnLevel.Value.ToString();
            // Same rule as the power-on level: 255 shows DoNothing and any other value shows its
            // number.
            lblSystemFailureLevelValue.Text = _viewModel.SystemFailureLevel.Value == MASK ? SummaryStrings.DoNothing : _viewModel.SystemFailureLevel.Value.ToString();
            // From here to the short address there is no MASK check, so a value of 255 is shown as
            // "255".
            lblMinLevelValue.Text = _viewModel.MinLevel.Value.ToString();
            lblMaxLevelValue.Text = _viewModel.MaxLevel.Value.ToString();
            lblFadeRateValue.Text = _viewModel.FadeRate.Value.ToString();
            lblFadeTimeValue.Text = _viewModel.FadeTime.Value.ToString();
            lblExtendedFadeTimeBaseValue.Text = _viewModel.ExtendedFadeTimeBase.Value.ToString();
            // Reads ExtendedFadeTimeMultiplier into the label field spelled
            // lblExtendedFadeTimeMutiplierValue. The second column uses a differently spelled
            // field for the same property.
            lblExtendedFadeTimeMutiplierValue.Text = _viewModel.ExtendedFadeTimeMultiplier.Value.ToString();
            lblOperatingModeValue.Text = _viewModel.OperatingMode.Value.ToString();
            lblShortAddressValue.Text = _viewModel.ShortAddress.Value.ToString();
            // Scene values also skip the MASK check, so each scene label shows its number, 255
            // included.
            lblScene0Value.Text = _viewModel.Scene0.Value.ToString();
            lblScene1Value.Text = _viewModel.Scene1.Value.ToString();
            lblScene2Value.Text = _viewModel.Scene2.Value.ToString();
            lblScene3Value.Text = _viewModel.Scene3.Value.ToString();
            lblScene4Value.Text = _viewModel.Scene4.Value.ToString();
            lblScene5Value.Text = _viewModel.Scene5.Value.ToString();
            lblScene6Value.Text = _viewModel.Scene6.Value.ToString();
            lblScene7Value.Text = _viewModel.Scene7.Value.ToString();
            lblScene8Value.Text = _viewModel.Scene8.Value.ToString();
            lblScene9Value.Text = _viewModel.Scene9.Value.ToString();
            lblScene10Value.Text = _viewModel.Scene10.Value.ToString();
            lblScene11Value.Text = _viewModel.Scene11.Value.ToString();
            lblScene12Value.Text = _viewModel.Scene12.Value.ToString();
            lblScene13Value.Text = _viewModel.Scene13.Value.ToString();
            lblScene14Value.Text = _viewModel.Scene14.Value.ToString();
            lblScene15Value.Text = _viewModel.Scene15.Value.ToString();
            // Group lines call ToString on the GearGroup property itself, not on a Value member,
            // so the label text is whatever that object's ToString returns.
            lblGroup0Value.Text = _viewModel.GearGroup0.ToString();
            lblGroup1Value.Text = _viewModel.GearGroup1.ToString();
            lblGroup2Value.Text = _viewModel.GearGroup2.ToString();
            lblGroup3Value.Text = _viewModel.GearGroup3.ToString();
            lblGroup4Value.Text = _viewModel.GearGroup4.ToString();
            lblGroup5Value.Text = _viewModel.GearGroup5.ToString();
            lblGroup6Value.Text = _viewModel.GearGroup6.ToString();
            lblGroup7Value.Text = _viewModel.GearGroup7.ToString();
            lblGroup8Value.Text = _viewModel.GearGroup8.ToString();
            lblGroup9Value.Text = _viewModel.GearGroup9.ToString();
            lblGroup10Value.Text = _viewModel.GearGroup10.ToString();
            lblGroup11Value.Text = _viewModel.GearGroup11.ToString();
            lblGroup12Value.Text = _viewModel.GearGroup12.ToString();
            lblGroup13Value.Text = _viewModel.GearGroup13.ToString();
            lblGroup14Value.Text = _viewModel.GearGroup14.ToString();
            lblGroup15Value.Text = _viewModel.GearGroup15.ToString();

            //Second Column
            lblPowerOnLevelValue2.Text = _viewModel.PowerOnLevel_2.Value == MASK ? SummaryStrings.DoNothing : _viewModel.PowerOnLevel_2.Value.ToString();
            // The second column repeats the first one line for one line, including the
            // MASK-to-DoNothing rule for PowerOnLevel_2 above and SystemFailureLevel_2 here. A
            // change to one column's formatting needs the same change in the other.
            lblSystemFailureLevelValue2.Text = _viewModel.SystemFailureLevel_2.Value == MASK ? SummaryStrings.DoNothing : _viewModel.SystemFailureLevel_2.Value.ToString();
            // As in the first column, the levels, fades, operating mode and short address are
            // printed without a MASK check.
            lblMinLevelValue2.Text = _viewModel.MinLevel_2.Value.ToString();
            lblMaxLevelValue2.Text = _viewModel.MaxLevel_2.Value.ToString();
            lblFadeRateValue2.Text = _viewModel.FadeRate_2.Value.ToString();
            lblFadeTimeValue2.Text = _viewModel.FadeTime_2.Value.ToString();
            lblExtendedFadeTimeBaseValue2.Text = _viewModel.ExtendedFadeTimeBase_2.Value.ToString();
            lblExtendedFadeTimeMultiplierValue2.Text = _viewModel.ExtendedFadeTimeMultiplier_2.Value.ToString();
            lblOperatingModeValue2.Text = _viewModel.OperatingMode_2.Value.ToString();
            lblShortAddressValue2.Text = _viewModel.ShortAddress_2.Value.ToString();
            // The second-column scene labels use the "SceneN_Value2" naming rather than
            // "SceneNValue2", matching their field declarations.
            lblScene0_Value2.Text = _viewModel.Scene0_2.Value.ToString();
            lblScene1_Value2.Text = _viewModel.Scene1_2.Value.ToString();
            lblScene2_Value2.Text = _viewModel.Scene2_2.Value.ToString();
            lblScene3_Value2.Text = _viewModel.Scene3_2.Value.ToString();
            lblScene4_Value2.Text = _viewModel.Scene4_2.Value.ToString();
            lblScene5_Value2.Text = _viewModel.Scene5_2.Value.ToString();
            lblScene6_Value2.Text = _viewModel.Scene6_2.Value.ToString();
            lblScene7_Value2.Text = _viewModel.Scene7_2.Value.ToString();
            lblScene8_Value2.Text = _viewModel.Scene8_2.Value.ToString();
            lblScene9_Value2.Text = _viewModel.Scene9_2.Value.ToString();
            lblScene10_Value2.Text = _viewModel.Scene10_2.Value.ToString();
            lblScene11_Value2.Text = _viewModel.Scene11_2.Value.ToString();
            lblScene12_Value2.Text = _viewModel.Scene12_2.Value.ToString();
            lblScene13_Value2.Text = _viewModel.Scene13_2.Value.ToString();
            lblScene14_Value2.Text = _viewModel.Scene14_2.Value.ToString();
            lblScene15_Value2.Text = _viewModel.Scene15_2.Value.ToString();
            // As in the first column, each "_2" group is turned into text with its own ToString,
            // not through a Value member.
            lblGroup0_Value2.Text = _viewModel.GearGroup0_2.ToString();
            lblGroup1_Value2.Text = _viewModel.GearGroup1_2.ToString();
            lblGroup2_Value2.Text = _viewModel.GearGroup2_2.ToString();
            lblGroup3_Value2.Text = _viewModel.GearGroup3_2.ToString();
            lblGroup4_Value2.Text = _viewModel.GearGroup4_2.ToString();
            lblGroup5_Value2.Text = _viewModel.GearGroup5_2.ToString();
            lblGroup6_Value2.Text = _viewModel.GearGroup6_2.ToString();
            lblGroup7_Value2.Text = _viewModel.GearGroup7_2.ToString();
            lblGroup8_Value2.Text = _viewModel.GearGroup8_2.ToString();
            lblGroup9_Value2.Text = _viewModel.GearGroup9_2.ToString();
            lblGroup10_Value2.Text = _viewModel.GearGroup10_2.ToString();
            lblGroup11_Value2.Text = _viewModel.GearGroup11_2.ToString();
            lblGroup12_Value2.Text = _viewModel.GearGroup12_2.ToString();
            lblGroup13_Value2.Text = _viewModel.GearGroup13_2.ToString();
            lblGroup14_Value2.Text = _viewModel.GearGroup14_2.ToString();
            // This is the last mapping. A new setting needs a label in each column and a line in
            // each half of this method to keep the two columns aligned.
            lblGroup15_Value2.Text = _viewModel.GearGroup15_2.ToString();
        }
    }
}
