/*
 * Wraps a designer-built panel of five sliders (minimum, maximum and current CCT, warm and cold
 * efficacy) and thirty rows of CCT, warm-percentage and cold-percentage numeric inputs, and
 * exposes them to a host through typed properties and change events. The constructor lets
 * InitializeComponent build the controls, then pairs every slider and every numeric input with a
 * ZentevikStatusDecorator and collects the inputs into index-ordered lists. Each property accessor
 * calls CheckDisposedStatus first. Most setters pass their control write to
 * Utility.Threading.ExecuteAction with this control, while getters read the controls directly.
 * Some setters cache the last written value and skip unchanged writes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Utility;


#nullable enable
namespace LordeMex.Features
{
    public partial class ZentevikCctMultiChannelControl : UserControl
    {
        /// <summary>
        /// One decorator per slider, each created in the constructor. The ...StatusMessage
        /// properties read and write their text through these decorators, while the ...Status
        /// properties go to the slider's own WidgetStatus instead.
        /// </summary>
        private readonly ZentevikStatusDecorator _sliderMinCctStatusDecorator;
        private readonly ZentevikStatusDecorator _sliderMaxCctStatusDecorator;
        private readonly ZentevikStatusDecorator _sliderCctValueStatusDecorator;
        private readonly ZentevikStatusDecorator _sliderWarmEfficacyStatusDecorator;
        private readonly ZentevikStatusDecorator _sliderColdEfficacyStatusDecorator;

        /// <summary>
        /// Each list holds thirty inputs in curve order: index 0 is curve 01 and index 29 is curve
        /// 30. The same index therefore selects the CCT, warm and cold input of one curve across
        /// all three lists. The element type is nullable, although the constructor fills every slot
        /// from a designer field.
        /// </summary>
        private readonly List<ZentevikNumericUpDown?> _numericUpDownCctValue = null!;
        private readonly List<ZentevikNumericUpDown?> _numericUpDownWarmPercentage = null!;
        private readonly List<ZentevikNumericUpDown?> _numericUpDownColdPercentage = null!;

        /// <summary>
        /// These run parallel to the input lists above. Index i wraps the input at index i of the
        /// matching list, so each of the ninety inputs has its own status decorator at a
        /// predictable position.
        /// </summary>
        private readonly List<ZentevikStatusDecorator> _numericUpDownCctValueStatusDecorators = null!;
        private readonly List<ZentevikStatusDecorator> _numericUpDownWarmPercentageStatusDecorators = null!;
        private readonly List<ZentevikStatusDecorator> _numericUpDownColdPercentageStatusDecorators = null!;

        /// <summary>
        /// Holds the last curve count written through NumberOfCurvesValue. Because it starts at 1,
        /// a first assignment of 1 on a fresh control counts as no change, so it neither touches
        /// nudNumberOfCurves nor runs UpdateActiveCurvesVisibility.
        /// </summary>
        private int _numberOfActiveCurves = 1;
        private int _maxNumberOfActiveCurves = 0;

        private bool _suspendEvents = false;

        /// <summary>
        /// Backing value for ConfiguringAllowed. The setter compares against it, so
        /// ConfigureAllowedUpdates runs only when the flag actually flips. Because it starts at
        /// true, assigning true to a fresh control does nothing.
        /// </summary>
        private bool _configuringAllowed = true;

        /// <summary>
        /// Per-curve copies of the last value written through the numeric setters, three per curve
        /// (CCT, warm, cold) for curves 01 to 30. CctValueNumeric01 compares against its copy to
        /// skip repeated writes. Its getter reads the control, not this copy, so a value the user
        /// types into the control is not reflected here. All copies start at 0.
        /// </summary>
        private int _numericUpDownCctCurveValue01 = 0;
        private int _numericUpDownWarmPercentageValue01 = 0;
        private int _numericUpDownColdPercentageValue01 = 0;
        private int _numericUpDownCctCurveValue02 = 0;
        private int _numericUpDownWarmPercentageValue02 = 0;
        private int _numericUpDownColdPercentageValue02 = 0;
        private int _numericUpDownCctCurveValue03 = 0;
        private int _numericUpDownWarmPercentageValue03 = 0;
        private int _numericUpDownColdPercentageValue03 = 0;
        private int _numericUpDownCctCurveValue04 = 0;
        private int _numericUpDownWarmPercentageValue04 = 0;
        private int _numericUpDownColdPercentageValue04 = 0;
        private int _numericUpDownCctCurveValue05 = 0;
        private int _numericUpDownWarmPercentageValue05 = 0;
        private int _numericUpDownColdPercentageValue05 = 0;
        private int _numericUpDownCctCurveValue06 = 0;
        private int _numericUpDownWarmPercentageValue06 = 0;
        private int _numericUpDownColdPercentageValue06 = 0;
        private int _numericUpDownCctCurveValue07 = 0;
        private int _numericUpDownWarmPercentageValue07 = 0;
        private int _numericUpDownColdPercentageValue07 = 0;
        private int _numericUpDownCctCurveValue08 = 0;
        private int _numericUpDownWarmPercentageValue08 = 0;
        private int _numericUpDownColdPercentageValue08 = 0;
        private int _numericUpDownCctCurveValue09 = 0;
        private int _numericUpDownWarmPercentageValue09 = 0;
        private int _numericUpDownColdPercentageValue09 = 0;
        private int _numericUpDownCctCurveValue10 = 0;
        private int _numericUpDownWarmPercentageValue10 = 0;
        private int _numericUpDownColdPercentageValue10 = 0;
        private int _numericUpDownCctCurveValue11 = 0;
        private int _numericUpDownWarmPercentageValue11 = 0;
        private int _numericUpDownColdPercentageValue11 = 0;
        private int _numericUpDownCctCurveValue12 = 0;
        private int _numericUpDownWarmPercentageValue12 = 0;
        private int _numericUpDownColdPercentageValue12 = 0;
        private int _numericUpDownCctCurveValue13 = 0;
        private int _numericUpDownWarmPercentageValue13 = 0;
        private int _numericUpDownColdPercentageValue13 = 0;
        private int _numericUpDownCctCurveValue14 = 0;
        private int _numericUpDownWarmPercentageValue14 = 0;
        private int _numericUpDownColdPercentageValue14 = 0;
        private int _numericUpDownCctCurveValue15 = 0;
        private int _numericUpDownWarmPercentageValue15 = 0;
        private int _numericUpDownColdPercentageValue15 = 0;
        private int _numericUpDownCctCurveValue16 = 0;
        private int _numericUpDownWarmPercentageValue16 = 0;
        private int _numericUpDownColdPercentageValue16 = 0;
        private int _numericUpDownCctCurveValue17 = 0;
        private int _numericUpDownWarmPercentageValue17 = 0;
        private int _numericUpDownColdPercentageValue17 = 0;
        private int _numericUpDownCctCurveValue18 = 0;
        private int _numericUpDownWarmPercentageValue18 = 0;
        private int _numericUpDownColdPercentageValue18 = 0;
        private int _numericUpDownCctCurveValue19 = 0;
        private int _numericUpDownWarmPercentageValue19 = 0;
        private int _numericUpDownColdPercentageValue19 = 0;
        private int _numericUpDownCctCurveValue20 = 0;
        private int _numericUpDownWarmPercentageValue20 = 0;
        private int _numericUpDownColdPercentageValue20 = 0;
        private int _numericUpDownCctCurveValue21 = 0;
        private int _numericUpDownWarmPercentageValue21 = 0;
        private int _numericUpDownColdPercentageValue21 = 0;
        private int _numericUpDownCctCurveValue22 = 0;
        private int _numericUpDownWarmPercentageValue22 = 0;
        private int _numericUpDownColdPercentageValue22 = 0;
        private int _numericUpDownCctCurveValue23 = 0;
        private int _numericUpDownWarmPercentageValue23 = 0;
        private int _numericUpDownColdPercentageValue23 = 0;
        private int _numericUpDownCctCurveValue24 = 0;
        private int _numericUpDownWarmPercentageValue24 = 0;
        private int _numericUpDownColdPercentageValue24 = 0;
        private int _numericUpDownCctCurveValue25 = 0;
        private int _numericUpDownWarmPercentageValue25 = 0;
        private int _numericUpDownColdPercentageValue25 = 0;
        private int _numericUpDownCctCurveValue26 = 0;
        private int _numericUpDownWarmPercentageValue26 = 0;
        private int _numericUpDownColdPercentageValue26 = 0;
        private int _numericUpDownCctCurveValue27 = 0;
        private int _numericUpDownWarmPercentageValue27 = 0;
        private int _numericUpDownColdPercentageValue27 = 0;
        private int _numericUpDownCctCurveValue28 = 0;
        private int _numericUpDownWarmPercentageValue28 = 0;
        private int _numericUpDownColdPercentageValue28 = 0;
        private int _numericUpDownCctCurveValue29 = 0;
        private int _numericUpDownWarmPercentageValue29 = 0;
        private int _numericUpDownColdPercentageValue29 = 0;
        private int _numericUpDownCctCurveValue30 = 0;
        private int _numericUpDownWarmPercentageValue30 = 0;
        private int _numericUpDownColdPercentageValue30 = 0;

        /// <summary>
        /// Designer-owned child controls, declared null! because they are assigned in
        /// InitializeComponent rather than here. Their declaration order is irregular. The curve
        /// order the class relies on comes from the lists built in the constructor, not from the
        /// order of these fields.
        /// </summary>
        private TableLayoutPanel tlpCctMultiChannel = null!;
        private ZentevikLabel lblMinCctValueTitle = null!;
        private ZentevikSlider sldColdEfficacy = null!;
        private ZentevikSlider sldWarmEfficacy = null!;
        private ZentevikSlider sldCctValue = null!;
        private ZentevikSlider sldMaxCctValue = null!;
        private ZentevikSlider sldMinCctValue = null!;
        private ZentevikLabel lblColdEfficacyTitle = null!;
        private ZentevikLabel lblWarmEfficacyTitle = null!;
        private ZentevikLabel lblCctValueTitle = null!;
        private ZentevikLabel lblMaxCctValueTitle = null!;
        private ZentevikNumericUpDown nudWarmValue01 = null!;
        private ZentevikNumericUpDown nudWarmValue07 = null!;
        private ZentevikNumericUpDown nudColdValue03 = null!;
        private ZentevikNumericUpDown nudWarmValue10 = null!;
        private ZentevikNumericUpDown nudCctCurveValue03 = null!;
        private ZentevikNumericUpDown nudColdValue09 = null!;
        private ZentevikNumericUpDown nudColdValue10 = null!;
        private ZentevikNumericUpDown nudCctCurveValue08 = null!;
        private ZentevikNumericUpDown nudCctCurveValue06 = null!;
        private ZentevikNumericUpDown nudCctCurveValue07 = null!;
        private ZentevikNumericUpDown nudColdValue07 = null!;
        private ZentevikNumericUpDown nudColdValue08 = null!;
        private ZentevikNumericUpDown nudCctCurveValue05 = null!;
        private ZentevikNumericUpDown nudCctCurveValue09 = null!;
        private ZentevikNumericUpDown nudWarmValue08 = null!;
        private ZentevikNumericUpDown nudCctCurveValue02 = null!;
        private ZentevikNumericUpDown nudCctCurveValue10 = null!;
        private ZentevikNumericUpDown nudWarmValue09 = null!;
        private ZentevikNumericUpDown nudCctCurveValue01 = null!;
        private ZentevikNumericUpDown nudColdValue02 = null!;
        private ZentevikNumericUpDown nudColdValue01 = null!;
        private ZentevikNumericUpDown nudWarmValue03 = null!;
        private ZentevikNumericUpDown nudColdValue04 = null!;
        private ZentevikNumericUpDown nudWarmValue05 = null!;
        private ZentevikNumericUpDown nudColdValue06 = null!;
        private ZentevikNumericUpDown nudWarmValue04 = null!;
        private ZentevikNumericUpDown nudColdValue05 = null!;
        private ZentevikNumericUpDown nudCctCurveValue04 = null!;
        private ZentevikNumericUpDown nudWarmValue02 = null!;
        private ZentevikLabel lblCctCurveValueTitle = null!;
        private ZentevikLabel lblWarmPercentageTitle = null!;
        private ZentevikLabel lblColdPercentageTitle = null!;
        private ZentevikLabel lblMinCct = null!;
        /// <summary>
        /// Shows the curve count to the user. NumberOfCurvesValue reads the count back from this
        /// control with an int cast.
        /// </summary>
        private ZentevikNumericUpDown nudNumberOfCurves = null!;
        private ZentevikLabel lblNumberOfCurvesTitle = null!;
        private ZentevikNumericUpDown nudWarmValue06 = null!;
        private Panel pnlNeededForScrollBar = null!;
        private ZentevikNumericUpDown nudColdValue25 = null!;
        private ZentevikNumericUpDown nudWarmValue25 = null!;
        private ZentevikNumericUpDown nudCctCurveValue25 = null!;
        private ZentevikNumericUpDown nudColdValue24 = null!;
        private ZentevikNumericUpDown nudWarmValue24 = null!;
        private ZentevikNumericUpDown nudCctCurveValue24 = null!;
        private ZentevikNumericUpDown nudColdValue23 = null!;
        private ZentevikNumericUpDown nudWarmValue23 = null!;
        private ZentevikNumericUpDown nudCctCurveValue23 = null!;
        private ZentevikNumericUpDown nudColdValue22 = null!;
        private ZentevikNumericUpDown nudWarmValue22 = null!;
        private ZentevikNumericUpDown nudCctCurveValue22 = null!;
        private ZentevikNumericUpDown nudColdValue21 = null!;
        private ZentevikNumericUpDown nudWarmValue21 = null!;
        private ZentevikNumericUpDown nudCctCurveValue21 = null!;
        private ZentevikNumericUpDown nudColdValue20 = null!;
        private ZentevikNumericUpDown nudWarmValue20 = null!;
        private ZentevikNumericUpDown nudCctCurveValue20 = null!;
        private ZentevikNumericUpDown nudColdValue19 = null!;
        private ZentevikNumericUpDown nudWarmValue19 = null!;
        private ZentevikNumericUpDown nudCctCurveValue19 = null!;
        private ZentevikNumericUpDown nudColdValue18 = null!;
        private ZentevikNumericUpDown nudWarmValue18 = null!;
        private ZentevikNumericUpDown nudCctCurveValue18 = null!;
        private ZentevikNumericUpDown nudColdValue17 = null!;
        private ZentevikNumericUpDown nudWarmValue17 = null!;
        private ZentevikNumericUpDown nudCctCurveValue17 = null!;
        private ZentevikNumericUpDown nudColdValue16 = null!;
        private ZentevikNumericUpDown nudWarmValue16 = null!;
        private ZentevikNumericUpDown nudCctCurveValue16 = null!;
        private ZentevikNumericUpDown nudColdValue15 = null!;
        private ZentevikNumericUpDown nudWarmValue15 = null!;
        private ZentevikNumericUpDown nudCctCurveValue15 = null!;
        private ZentevikNumericUpDown nudColdValue14 = null!;
        private ZentevikNumericUpDown nudWarmValue14 = null!;
        private ZentevikNumericUpDown nudCctCurveValue14 = null!;
        private ZentevikNumericUpDown nudColdValue13 = null!;
        private ZentevikNumericUpDown nudWarmValue13 = null!;
        private ZentevikNumericUpDown nudCctCurveValue13 = null!;
        private ZentevikNumericUpDown nudColdValue12 = null!;
        private ZentevikNumericUpDown nudWarmValue12 = null!;
        private ZentevikNumericUpDown nudCctCurveValue12 = null!;
        private ZentevikNumericUpDown nudWarmValue29 = null!;
        private ZentevikNumericUpDown nudCctCurveValue29 = null!;
        private ZentevikNumericUpDown nudColdValue28 = null!;
        private ZentevikNumericUpDown nudCctCurveValue28 = null!;
        private ZentevikNumericUpDown nudColdValue27 = null!;
        private ZentevikNumericUpDown nudCctCurveValue27 = null!;
        private ZentevikNumericUpDown nudColdValue30 = null!;
        private ZentevikNumericUpDown nudWarmValue30 = null!;
        private ZentevikNumericUpDown nudCctCurveValue30 = null!;
        private ZentevikNumericUpDown nudColdValue29 = null!;
        private ZentevikNumericUpDown nudWarmValue28 = null!;
        private ZentevikNumericUpDown nudWarmValue27 = null!;
        private ZentevikNumericUpDown nudColdValue26 = null!;
        private ZentevikNumericUpDown nudWarmValue26 = null!;
        private ZentevikNumericUpDown nudCctCurveValue26 = null!;
        private ZentevikNumericUpDown nudCctCurveValue11 = null!;
        private ZentevikNumericUpDown nudColdValue11 = null!;
        private ZentevikNumericUpDown nudWarmValue11 = null!;

        /// <summary>
        /// Builds the control tree first, then the slider decorators, the three input lists and the
        /// three decorator lists.
        /// </summary>
        public ZentevikCctMultiChannelControl()
        {
            // This must remain the first statement. The lists and decorators below capture
            // whatever references the designer fields hold at that moment. If this call ran later,
            // they would be handed null instead of controls.
            InitializeComponent();

            // Each slider gets its own decorator, stored in a readonly field so the matching
            // status-message property can reach it later.
            _sliderMinCctStatusDecorator = new ZentevikStatusDecorator(sldMinCctValue);
            _sliderMaxCctStatusDecorator = new ZentevikStatusDecorator(sldMaxCctValue);
            _sliderCctValueStatusDecorator = new ZentevikStatusDecorator(sldCctValue);
            _sliderWarmEfficacyStatusDecorator = new ZentevikStatusDecorator(sldWarmEfficacy);
            _sliderColdEfficacyStatusDecorator = new ZentevikStatusDecorator(sldColdEfficacy);

            // Curve inputs are listed explicitly from 01 to 30. Adding a curve means adding a
            // designer field and one entry at the same position in each of the six lists;
            // otherwise the indices of the lists fall out of step.
            _numericUpDownCctValue = new List<ZentevikNumericUpDown?>()
            {
                nudCctCurveValue01,
                nudCctCurveValue02,
                nudCctCurveValue03,
                nudCctCurveValue04,
                nudCctCurveValue05,
                nudCctCurveValue06,
                nudCctCurveValue07,
                nudCctCurveValue08,
                nudCctCurveValue09,
                nudCctCurveValue10,
                nudCctCurveValue11,
                nudCctCurveValue12,
                nudCctCurveValue13,
                nudCctCurveValue14,
                nudCctCurveValue15,
                nudCctCurveValue16,
                nudCctCurveValue17,
                nudCctCurveValue18,
                nudCctCurveValue19,
                nudCctCurveValue20,
                nudCctCurveValue21,
                nudCctCurveValue22,
                nudCctCurveValue23,
                nudCctCurveValue24,
                nudCctCurveValue25,
                nudCctCurveValue26,
                nudCctCurveValue27,
                nudCctCurveValue28,
                nudCctCurveValue29,
                nudCctCurveValue30
            };
            // Uses the same order as the CCT list, so index i here and index i there belong to the
            // same curve.
            _numericUpDownWarmPercentage = new List<ZentevikNumericUpDown?>()
            {
                nudWarmValue01,
                nudWarmValue02,
                nudWarmValue03,
                nudWarmValue04,
                nudWarmValue05,
                nudWarmValue06,
                nudWarmValue07,
                nudWarmValue08,
                nudWarmValue09,
                nudWarmValue10,
                nudWarmValue11,
                nudWarmValue12,
                nudWarmValue13,
                nudWarmValue14,
                nudWarmValue15,
                nudWarmValue16,
                nudWarmValue17,
                nudWarmValue18,
                nudWarmValue19,
                nudWarmValue20,
                nudWarmValue21,
                nudWarmValue22,
                nudWarmValue23,
                nudWarmValue24,
                nudWarmValue25,
                nudWarmValue26,
                nudWarmValue27,
                nudWarmValue28,
                nudWarmValue29,
                nudWarmValue30
            };
            _numericUpDownColdPercentage = new List<ZentevikNumericUpDown?>()
            {
                nudColdValue01,
                nudColdValue02,
                nudColdValue03,
                nudColdValue04,
                nudColdValue05,
                nudColdValue06,
                nudColdValue07,
                nudColdValue08,
                nudColdValue09,
                nudColdValue10,
                nudColdValue11,
                nudColdValue12,
                nudColdValue13,
                nudColdValue14,
                nudColdValue15,
                nudColdValue16,
                nudColdValue17,
                nudColdValue18,
                nudColdValue19,
                nudColdValue20,
                nudColdValue21,
                nudColdValue22,
                nudColdValue23,
                nudColdValue24,
                nudColdValue25,
                nudColdValue26,
                nudColdValue27,
                nudColdValue28,
                nudColdValue29,
                nudColdValue30
            };

            // A separate decorator is created for each input and kept at the same index as that
            // input. For example, the decorator for curve 07's CCT input sits at index 6.
            _numericUpDownCctValueStatusDecorators = new List<ZentevikStatusDecorator>()
            {
                new ZentevikStatusDecorator(nudCctCurveValue01),
                new ZentevikStatusDecorator(nudCctCurveValue02),
                new ZentevikStatusDecorator(nudCctCurveValue03),
                new ZentevikStatusDecorator(nudCctCurveValue04),
                new ZentevikStatusDecorator(nudCctCurveValue05),
                new ZentevikStatusDecorator(nudCctCurveValue06),
                new ZentevikStatusDecorator(nudCctCurveValue07),
                new ZentevikStatusDecorator(nudCctCurveValue08),
                new ZentevikStatusDecorator(nudCctCurveValue09),
                new ZentevikStatusDecorator(nudCctCurveValue10),
                new ZentevikStatusDecorator(nudCctCurveValue11),
                new ZentevikStatusDecorator(nudCctCurveValue12),
                new ZentevikStatusDecorator(nudCctCurveValue13),
                new ZentevikStatusDecorator(nudCctCurveValue14),
                new ZentevikStatusDecorator(nudCctCurveValue15),
                new ZentevikStatusDecorator(nudCctCurveValue16),
                new ZentevikStatusDecorator(nudCctCurveValue17),
                new ZentevikStatusDecorator(nudCctCurveValue18),
                new ZentevikStatusDecorator(nudCctCurveValue19),
                new ZentevikStatusDecorator(nudCctCurveValue20),
                new ZentevikStatusDecorator(nudCctCurveValue21),
                new ZentevikStatusDecorator(nudCctCurveValue22),
                new ZentevikStatusDecorator(nudCctCurveValue23),
                new ZentevikStatusDecorator(nudCctCurveValue24),
                new ZentevikStatusDecorator(nudCctCurveValue25),
                new ZentevikStatusDecorator(nudCctCurveValue26),
                new ZentevikStatusDecorator(nudCctCurveValue27),
                new ZentevikStatusDecorator(nudCctCurveValue28),
                new ZentevikStatusDecorator(nudCctCurveValue29),
                new ZentevikStatusDecorator(nudCctCurveValue30)
            };
            _numericUpDownWarmPercentageStatusDecorators = new List<ZentevikStatusDecorator>()
            {
                new ZentevikStatusDecorator(nudWarmValue01),
                new ZentevikStatusDecorator(nudWarmValue02),
                new ZentevikStatusDecorator(nudWarmValue03),
                new ZentevikStatusDecorator(nudWarmValue04),
                new ZentevikStatusDecorator(nudWarmValue05),
                new ZentevikStatusDecorator(nudWarmValue06),
                new ZentevikStatusDecorator(nudWarmValue07),
                new ZentevikStatusDecorator(nudWarmValue08),
                new ZentevikStatusDecorator(nudWarmValue09),
                new ZentevikStatusDecorator(nudWarmValue10),
                new ZentevikStatusDecorator(nudWarmValue11),
                new ZentevikStatusDecorator(nudWarmValue12),
                new ZentevikStatusDecorator(nudWarmValue13),
                new ZentevikStatusDecorator(nudWarmValue14),
                new ZentevikStatusDecorator(nudWarmValue15),
                new ZentevikStatusDecorator(nudWarmValue16),
                new ZentevikStatusDecorator(nudWarmValue17),
                new ZentevikStatusDecorator(nudWarmValue18),
                new ZentevikStatusDecorator(nudWarmValue19),
                new ZentevikStatusDecorator(nudWarmValue20),
                new ZentevikStatusDecorator(nudWarmValue21),
                new ZentevikStatusDecorator(nudWarmValue22),
                new ZentevikStatusDecorator(nudWarmValue23),
                new ZentevikStatusDecorator(nudWarmValue24),
                new ZentevikStatusDecorator(nudWarmValue25),
                new ZentevikStatusDecorator(nudWarmValue26),
                new ZentevikStatusDecorator(nudWarmValue27),
                new ZentevikStatusDecorator(nudWarmValue28),
                new ZentevikStatusDecorator(nudWarmValue29),
                new ZentevikStatusDecorator(nudWarmValue30)
            };
            _numericUpDownColdPercentageStatusDecorators = new List<ZentevikStatusDecorator>()
            {
                new ZentevikStatusDecorator(nudColdValue01),
                new ZentevikStatusDecorator(nudColdValue02),
                new ZentevikStatusDecorator(nudColdValue03),
                new ZentevikStatusDecorator(nudColdValue04),
                new ZentevikStatusDecorator(nudColdValue05),
                new ZentevikStatusDecorator(nudColdValue06),
                new ZentevikStatusDecorator(nudColdValue07),
                new ZentevikStatusDecorator(nudColdValue08),
                new ZentevikStatusDecorator(nudColdValue09),
                new ZentevikStatusDecorator(nudColdValue10),
                new ZentevikStatusDecorator(nudColdValue11),
                new ZentevikStatusDecorator(nudColdValue12),
                new ZentevikStatusDecorator(nudColdValue13),
                new ZentevikStatusDecorator(nudColdValue14),
                new ZentevikStatusDecorator(nudColdValue15),
                new ZentevikStatusDecorator(nudColdValue16),
                new ZentevikStatusDecorator(nudColdValue17),
                new ZentevikStatusDecorator(nudColdValue18),
                new ZentevikStatusDecorator(nudColdValue19),
                new ZentevikStatusDecorator(nudColdValue20),
                new ZentevikStatusDecorator(nudColdValue21),
                new ZentevikStatusDecorator(nudColdValue22),
                new ZentevikStatusDecorator(nudColdValue23),
                new ZentevikStatusDecorator(nudColdValue24),
                new ZentevikStatusDecorator(nudColdValue25),
                new ZentevikStatusDecorator(nudColdValue26),
                new ZentevikStatusDecorator(nudColdValue27),
                new ZentevikStatusDecorator(nudColdValue28),
                new ZentevikStatusDecorator(nudColdValue29),
                new ZentevikStatusDecorator(nudColdValue30)
            };
        }

        /// <summary>
        /// Public change notifications: one per slider, one for the curve count, and one for the
        /// curves. Each is nullable, so code that raises them has to allow for having no
        /// subscriber.
        /// </summary>
        public event EventHandler? MinCctValueChanged;
        public event EventHandler? MaxCctValueChanged;
        public event EventHandler? CctValueChanged;
        public event EventHandler? WarmEfficacyValueChanged;
        public event EventHandler? NumberOfCurvesChanged;
        public event EventHandler? ColdEfficacyValueChanged;
        /// <summary>
        /// Unlike the plain EventHandler events above, this one passes a PropertyEventArgs payload
        /// to its subscribers.
        /// </summary>
        public event EventHandler<PropertyEventArgs>? CctCurveChanged;

        /// <summary>
        /// Current value of the minimum-CCT slider. The getter reads the slider directly on the
        /// calling thread. The setter wraps the assignment in a lambda and hands it to
        /// Utility.Threading.ExecuteAction with this control. No range check is done here; whatever
        /// the slider does with an out-of-range value applies.
        /// </summary>
        public int MinCctValue
        {
            get
            {
                // Each accessor runs CheckDisposedStatus before touching any child control.
                CheckDisposedStatus();

                return sldMinCctValue.Value;
            }
            set
            {
                CheckDisposedStatus();

                // The lambda captures value, so the slider receives exactly the argument passed to
                // the setter, whenever ExecuteAction runs the action.
                Utility.Threading.ExecuteAction(() =>
                {
                    sldMinCctValue.Value = value;
                }, this);
            }
        }
        /// <summary>
        /// Upper inner bound of the minimum slider, stored one below the given value. Example:
        /// assigning 6500 stores 6499 in InnerMaxValue, and the getter then returns 6499, not 6500.
        /// Reading the property and writing the result back therefore lowers the bound by one on
        /// each round trip.
        /// </summary>
        public int MinCctValueInnerMax
        {
            get
            {
                CheckDisposedStatus();

                return sldMinCctValue.InnerMaxValue;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() =>
                {
                    // The -1 is applied to the captured value inside the action. For example,
                    // passing a maximum CCT of 6500 gives the minimum slider an inner upper bound
                    // of 6499, one unit below it.
                    sldMinCctValue.InnerMaxValue = value - 1;
                }, this);
            }
        }
        /// <summary>
        /// Border state is kept on the slider itself (WidgetStatus), while the status text is kept
        /// on the separate decorator. The two are set independently, so showing a status together
        /// with its message takes both this property and MinCctValueStatusMessage.
        /// </summary>
        public BorderStatus MinCctValueStatus
        {
            get
            {
                CheckDisposedStatus();
                return sldMinCctValue.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() =>
                {
                    sldMinCctValue.WidgetStatus = value;
                }, this);
            }
        }
        public string MinCctValueStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _sliderMinCctStatusDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() =>
                {
                    _sliderMinCctStatusDecorator.StatusMessage = value;
                }, this);
            }
        }
        /// <summary>
        /// The slider's outer bounds are assigned directly on the calling thread, without
        /// ExecuteAction. The value and status setters, by contrast, pass their writes to
        /// ExecuteAction.
        /// </summary>
        public int MinimumMinCctValue
        {
            get
            {
                CheckDisposedStatus();
                return sldMinCctValue.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                sldMinCctValue.Minimum = value;
            }
        }
        public int MaximumMinCctValue
        {
            get
            {
                CheckDisposedStatus();
                return sldMinCctValue.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                sldMinCctValue.Maximum = value;
            }
        }

        /// <summary>
        /// Mirrors MinCctValue for the maximum-CCT slider: the getter reads directly and the setter
        /// writes through ExecuteAction.
        /// </summary>
        public int MaxCctValue
        {
            get
            {
                CheckDisposedStatus();

                return sldMaxCctValue.Value;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() =>
                {
                    sldMaxCctValue.Value = value;
                }, this);
            }
        }
        /// <summary>
        /// Lower inner bound of the maximum slider, stored one above the given value. The getter
        /// returns the stored bound, so it reads back one higher than what was assigned.
        /// </summary>
        public int MaxCctValueInnerMin
        {
            get
            {
                CheckDisposedStatus();

                return sldMaxCctValue.InnerMinValue;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() =>
                {
                    // Example: passing a minimum CCT of 2700 stores 2701, one unit above it. This
                    // mirrors the -1 used in MinCctValueInnerMax.
                    sldMaxCctValue.InnerMinValue = value + 1;
                }, this);
            }
        }
        /// <summary>
        /// Like MinCctValueStatus, this sets only the border state. Its text is set through
        /// MaxCctValueStatusMessage.
        /// </summary>
        public BorderStatus MaxCctValueStatus
        {
            get
            {
                CheckDisposedStatus();
                return sldMaxCctValue.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() =>
                {
                    sldMaxCctValue.WidgetStatus = value;
                }, this);
            }
        }
        public string MaxCctValueStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _sliderMaxCctStatusDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() =>
                {
                    _sliderMaxCctStatusDecorator.StatusMessage = value;
                }, this);
            }
        }
        /// <summary>
        /// Outer bounds of the maximum slider, assigned directly on the calling thread like those
        /// of the minimum slider.
        /// </summary>
        public int MinimumMaxCctValue
        {
            get
            {
                CheckDisposedStatus();
                return sldMaxCctValue.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                sldMaxCctValue.Minimum = value;
            }
        }
        public int MaximumMaxCctValue
        {
            get
            {
                CheckDisposedStatus();
                return sldMaxCctValue.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                sldMaxCctValue.Maximum = value;
            }
        }

        /// <summary>
        /// Value of the current-CCT slider. It follows the same pattern as the other slider values:
        /// read directly, written through ExecuteAction.
        /// </summary>
        public int CctValue
        {
            get
            {
                CheckDisposedStatus();

                return sldCctValue.Value;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() =>
                {
                    sldCctValue.Value = value;
                }, this);
            }
        }
        public BorderStatus CctValueStatus
        {
            get
            {
                CheckDisposedStatus();
                return sldCctValue.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() =>
                {
                    sldCctValue.WidgetStatus = value;
                }, this);
            }
        }
        public string CctValueStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _sliderCctValueStatusDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() =>
                {
                    _sliderCctValueStatusDecorator.StatusMessage = value;
                }, this);
            }
        }
        /// <summary>
        /// The getter and setter touch different slider properties. The setter writes Minimum and
        /// then has UpdateCctValueMinRange refresh the slider, while the getter returns
        /// InnerMinValue. The value read back is therefore whatever InnerMinValue holds, which need
        /// not equal the value assigned.
        /// </summary>
        public int CctValueInnerMin
        {
            get
            {
                CheckDisposedStatus();
                return sldCctValue.InnerMinValue;
            }
            set
            {
                CheckDisposedStatus();

                // Minimum is assigned at once on the calling thread, before the update call is
                // handed to ExecuteAction. The new Minimum is therefore already in place when
                // UpdateCctValueMinRange runs.
                sldCctValue.Minimum = value;
                Utility.Threading.ExecuteAction(() =>
                {
                    UpdateCctValueMinRange(sldCctValue);
                }, this);
            }
        }
        /// <summary>
        /// The upper end follows the same split as CctValueInnerMin: the setter writes Maximum,
        /// UpdateCctValueMaxRange refreshes the slider, and the getter reports InnerMaxValue.
        /// </summary>
        public int CctValueInnerMax
        {
            get
            {
                CheckDisposedStatus();
                return sldCctValue.InnerMaxValue;
            }
            set
            {
                CheckDisposedStatus();

                // Written before the update call, for the same reason Minimum is written first in
                // CctValueInnerMin.
                sldCctValue.Maximum = value;
                Utility.Threading.ExecuteAction(() =>
                {
                    UpdateCctValueMaxRange(sldCctValue);
                }, this);
            }
        }

        /// <summary>
        /// Value of the warm-efficacy slider. The warm and cold efficacy groups have the same
        /// value, status, message and bound properties as the CCT sliders, but no inner-bound
        /// properties.
        /// </summary>
        public int WarmEfficacyValue
        {
            get
            {
                CheckDisposedStatus();

                return sldWarmEfficacy.Value;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() =>
                {
                    sldWarmEfficacy.Value = value;
                }, this);
            }
        }
        public BorderStatus WarmEfficacyValueStatus
        {
            get
            {
                CheckDisposedStatus();
                return sldWarmEfficacy.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() =>
                {
                    sldWarmEfficacy.WidgetStatus = value;
                }, this);
            }
        }
        public string WarmEfficacyValueStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _sliderWarmEfficacyStatusDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() =>
                {
                    _sliderWarmEfficacyStatusDecorator.StatusMessage = value;
                }, this);
            }
        }
        public int MinimumWarmEfficacyValue
        {
            get
            {
                CheckDisposedStatus();
                return sldWarmEfficacy.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                sldWarmEfficacy.Minimum = value;
            }
        }
        public int MaximumWarmEfficacyValue
        {
            get
            {
                CheckDisposedStatus();
                return sldWarmEfficacy.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                sldWarmEfficacy.Maximum = value;
            }
        }

        /// <summary>
        /// Value of the cold-efficacy slider, built the same way as the warm-efficacy group.
        /// </summary>
        public int ColdEfficacyValue
        {
            get
            {
                CheckDisposedStatus();

                return sldColdEfficacy.Value;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() =>
                {
                    sldColdEfficacy.Value = value;
                }, this);
            }
        }
        public BorderStatus ColdEfficacyValueStatus
        {
            get
            {
                CheckDisposedStatus();
                return sldColdEfficacy.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() =>
                {
                    sldColdEfficacy.WidgetStatus = value;
                }, this);
            }
        }
        public string ColdEfficacyValueStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _sliderColdEfficacyStatusDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() =>
                {
                    _sliderColdEfficacyStatusDecorator.StatusMessage = value;
                }, this);
            }
        }
        public int MinimumColdEfficacyValue
        {
            get
            {
                CheckDisposedStatus();
                return sldColdEfficacy.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                sldColdEfficacy.Minimum = value;
            }
        }
        public int MaximumColdEfficacyValue
        {
            get
            {
                CheckDisposedStatus();
                return sldColdEfficacy.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                sldColdEfficacy.Maximum = value;
            }
        }

        /// <summary>
        /// Flag read by ConfigureAllowedUpdates. The new value is stored at once on the calling
        /// thread. ConfigureAllowedUpdates is then passed to ExecuteAction so it can act on the
        /// changed flag.
        /// </summary>
        public bool ConfiguringAllowed
        {
            get
            {
                CheckDisposedStatus();

                return _configuringAllowed;
            }
            set
            {
                CheckDisposedStatus();

                // Comparing first stops ConfigureAllowedUpdates from running again when the same
                // value is assigned repeatedly.
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    // The field is written before this call, so ConfigureAllowedUpdates finds the
                    // new value in _configuringAllowed when it runs.
                    Utility.Threading.ExecuteAction(ConfigureAllowedUpdates, this);
                }
            }
        }

        /// <summary>
        /// Number of curves in use. The getter reads nudNumberOfCurves and casts its decimal Value
        /// to int, which truncates toward zero, so 3.9 becomes 3. The setter compares against the
        /// cached _numberOfActiveCurves rather than the control. An assignment equal to the cache
        /// is skipped even when the control currently shows a different count.
        /// </summary>
        public int NumberOfCurvesValue
        {
            get
            {
                CheckDisposedStatus();
                // This reads the control, not _numberOfActiveCurves, so it reflects edits the user
                // made in the control.
                return (int)nudNumberOfCurves.Value;
            }
            set
            {
                CheckDisposedStatus();

                // Example: on a fresh control the cache is 1, so setting 1 does nothing. Setting 4
                // stores 4, writes 4 into nudNumberOfCurves and then runs
                // UpdateActiveCurvesVisibility.
                if (_numberOfActiveCurves != value)
                {
                    // The cache is updated on the calling thread before either action is handed
                    // off. An identical assignment made straight afterwards is therefore already
                    // skipped.
                    _numberOfActiveCurves = value;
                    
                    Utility.Threading.ExecuteAction(() =>
                    {
                        nudNumberOfCurves.Value = value;
                    }, this);

                    // Requested after the control write, so the visibility refresh is issued only
                    // once the new count has been passed on for nudNumberOfCurves.
                    Utility.Threading.ExecuteAction(UpdateActiveCurvesVisibility, this);
                }
            }
        }

        /// <summary>
        /// Value of curve 01's CCT input. The setter follows the NumberOfCurvesValue pattern, using
        /// its own cache _numericUpDownCctCurveValue01.
        /// </summary>
        public int CctValueNumeric01
        {
            get
            {
                CheckDisposedStatus();

                // The decimal Value is truncated to int, so a fractional entry such as 3000.6 is
                // read as 3000.
                return (int)nudCctCurveValue01.Value;
            }
            set
            {
                CheckDisposedStatus();

                // Example: the cache starts at 0, so a first assignment of 0 is skipped even if
                // the control shows another value. Assigning 3000 stores 3000 and writes it to
                // nudCctCurveValue01; a second 3000 is then skipped.
                if (_numericUpDownCctCurveValue01 != value)
                {
                    _numericUpDownCctCurveValue01 = value;
                    
                    // The int is converted to the control's decimal Value inside the action. This
                    // setter does not clamp the value against the control's limits.
                    Utility.Threading.ExecuteAction(() =>
                    {
                        nudCctCurveValue01.Value = value;
                    }, this);
                }
            }
        }
    }
}
