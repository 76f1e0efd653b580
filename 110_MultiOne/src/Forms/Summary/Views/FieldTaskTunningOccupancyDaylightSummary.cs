/*
 * Fills a two-column panel of labels with occupancy and daylight settings plus the field task
 * tuning level, reading two view models. The constructor builds the designer labels, stores both
 * view models, subscribes to three field task tuning events, then calls InitValues, which sets the
 * header texts and then the value texts. Only the occupancy view model is handed to the base
 * class. DisposeControls removes the subscriptions under a lock on the field task tuning view
 * model and may postpone disposal while a view update is running.
 */
using System.Windows.Forms;
using FeatureFieldTaskTuning;
using FeatureGenerics.ViewModel;
using FeatureOccupancyDaylight;

namespace MultiOne.Forms.Summary.Views
{
    internal partial class FieldTaskTunningOccupancyDaylightSummary : SummaryBase
    {
        /// <summary>
        /// Source for every value label except the field task level.
        /// </summary>
        private readonly OccupancyDaylightViewModel _viewModelOccupancy;
        private readonly FieldTaskTuningViewModel _viewModelFieldTaskTuning;

        /// <summary>
        /// Constructor
        /// </summary>
        public FieldTaskTunningOccupancyDaylightSummary(OccupancyDaylightViewModel viewModelOccupancy, FieldTaskTuningViewModel viewModelFieldTaskTuning) : base(viewModelOccupancy)
        {
            InitializeComponent();

            ViewType = SummaryViewType.RowLayout;

            _viewModelOccupancy = viewModelOccupancy;
            _viewModelFieldTaskTuning = viewModelFieldTaskTuning;
            // Only the field task tuning view model is subscribed here; the occupancy view model
            // goes to the base constructor instead.
            _viewModelFieldTaskTuning.PropertyChanged += OnPropertyChanged;
            _viewModelFieldTaskTuning.ViewModelReplaced += OnViewModelReplaced;
            _viewModelFieldTaskTuning.FeatureEnabledChanged += OnFeatureEnabledChanged;

            // Must come after InitializeComponent, because it writes to label fields that
            // InitializeComponent creates.
            InitValues();
        }

        protected sealed override void InitValues()
        {
            InitHeaders();
            InitOccupancyValues();
            InitFieldTaskTuningValues();
        }

        protected sealed override bool DisposeControls()
        {
            // Unsubscribing happens before the update check, so no more events arrive even when
            // disposal is postponed.
            lock (_viewModelFieldTaskTuning)
            {
                _viewModelFieldTaskTuning.PropertyChanged -= OnPropertyChanged;
                _viewModelFieldTaskTuning.ViewModelReplaced -= OnViewModelReplaced;
                _viewModelFieldTaskTuning.FeatureEnabledChanged -= OnFeatureEnabledChanged;

                // Check if we're currently updating views or not
                if (ViewIsUpdating)
                {
                    // Disposal waits until the running update ends; returning false tells the
                    // caller not to dispose yet.
                    ViewUpdateCompleted += (sender, e) => Dispose(true);
                    return false;
                }
            }
            return true;
        }
        private void InitHeaders()
        {
            lblOccupancy.Text = SummaryStrings.OccupancyDaylightOccupancyLabel;
            lblDaylightBasedControl.Text = SummaryStrings.OccupancyDaylightDaylightBasedControlLabel;
            lblLedIndicator.Text = SummaryStrings.OccupancyDaylightLEDIndicatorLabel;
            lblOccupancyMode.Text = SummaryStrings.OccupancyDaylightOccupancyModeLabel;
            lblFieldTaskLevel.Text = SummaryStrings.FieldTaskLevel;
            lblEcoLevel.Text = SummaryStrings.OccupancyDaylightEcoLevelLabel;
            lblBackgroundLightLevel.Text = SummaryStrings.OccupancyDaylightBackgroundLightLevelLabel;
            lblHoldTime.Text = SummaryStrings.OccupancyDaylightHoldTimeLabel;
            lblProlongTime.Text = SummaryStrings.OccupancyDaylightProlongTimeLabel;
            lblGraceFading.Text = SummaryStrings.OccupancyDaylightGraceFadingLabel;
        }

        private void InitOccupancyValues()
        {
            // The stored value is scaled by HoldTimeMultiplyFactor before display, e.g. a value of
            // 3 with a factor of 5 shows "15" followed by the minutes text.
            lblHoldTimeValue.Text = $"{_viewModelOccupancy.HoldTime.Value * _viewModelOccupancy.HoldTimeMultiplyFactor} {SummaryStrings.Minutes}";
            // The infinite flag wins over the numeric ProlongTime, so no number is shown when it
            // is set.
            lblProlongTimeValue.Text = _viewModelOccupancy.ProlongTimeInfinite ? SummaryStrings.Infinite : $"{_viewModelOccupancy.ProlongTime} {SummaryStrings.Minutes}";
            lblBackgroundLightLevelValue.Text = $"{_viewModelOccupancy.BackgroundLightLevel.Value} {SummaryStrings.Percent}";
            lblGraceFadingValue.Text = $"{_viewModelOccupancy.GraceFading.Value} {SummaryStrings.Seconds}";
            lblOccupancyValue.Text = _viewModelOccupancy.Occupancy.Value ? SummaryStrings.Yes : SummaryStrings.No;
            lblDaylightBasedControlValue.Text = _viewModelOccupancy.DaylightBasedControl.Value ? SummaryStrings.Yes : SummaryStrings.No;
            lblLedIndicatorValue.Text = _viewModelOccupancy.LedIndicator.Value ? SummaryStrings.Yes : SummaryStrings.No;
            // The raw mode number is turned into display text by GetDisplayableOccupancyModeName.
            lblOccupancyModeValue.Text = GetDisplayableOccupancyModeName(_viewModelOccupancy.OccupancyMode.Value);
            lblEcoLevelValue.Text = $"{_viewModelOccupancy.EcoLevel.Value} {SummaryStrings.Percent}";
        }

        private void InitFieldTaskTuningValues()
        {
            lblFieldTaskLevelValue.Text = $"{_viewModelFieldTaskTuning.FieldTaskTuningValue.Value} {SummaryStrings.Percent}";
        }

        /// <summary>
        /// Modes 0, 1 and 2 each get their own text; any other value, such as 3 or -1, shows the
        /// Unknown text.
        /// </summary>
        private string GetDisplayableOccupancyModeName(int mode)
        {
            switch (mode)
            {
                case 0:
                    return SummaryStrings.OccupancyDaylightOccupancyMode0;
                case 1:
                    return SummaryStrings.OccupancyDaylightOccupancyMode1;
                case 2:
                    return SummaryStrings.OccupancyDaylightOccupancyMode2;
                default: 
                    return SummaryStrings.Unknown;
            }
        }
    }
}
