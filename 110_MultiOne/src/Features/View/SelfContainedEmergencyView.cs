/*
 * Binds a self-contained emergency view model to a docked control, with data flowing both ways.
 * The constructor builds the control, fills its option lists, applies the configure privilege and
 * pushes view-model values into it. Only then does it attach the control's change events. Each
 * handler writes the edited value back into the matching view-model parameter and refreshes the
 * fields that depend on it: region drives the duration-test field, test mode drives both interval
 * fields, and battery type drives the capacity options. DisposeControls detaches the same handlers
 * that SubscribeEvents attaches.
 */
using System;
using System.Collections.Generic;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    using System.Windows;
    using System.Windows.Forms;

    using FeatureGenerics.ViewModel;

    using FeatureSelfContainedEmergency;

    /// <summary>
    ///     Defines the <see cref="SelfContainedEmergencyView" /> class.
    /// </summary>
    internal class SelfContainedEmergencyView : ViewBase
    {
        #region Fields

        /// <summary>
        ///     The View Model.
        /// </summary>
        private readonly SelfContainedEmergencyViewModel _viewModel;

        /// <summary>
        ///     The Privileges Adapter.
        /// </summary>
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// The self contained emergency control.
        /// </summary>
        private readonly ZentevikSelfContainedEmergencyControl _control;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SelfContainedEmergencyView" /> class.
        /// </summary>
        /// <param name="viewModel">
        /// The view model.
        /// </param>
        /// <param name="privileges">Privileges Adapter</param>
        internal SelfContainedEmergencyView(SelfContainedEmergencyViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            this._viewModel = viewModel;
            this._privileges = privileges;
            this.InitializeComponent();
            // Manual selection is forced off before values are pushed, so the control starts with
            // manual selection cleared and UpdateBatteryCapacity leaves the capacity input
            // disabled.
            this._viewModel.EnableManualSelection = false;
            this._control = new ZentevikSelfContainedEmergencyControl() { Dock = DockStyle.Fill };
            this.Controls.Add(this._control);
            // Option lists are loaded before PutValuesInView assigns the selected region, battery
            // type, test mode and capacity.
            this.InitializeComboBox();
            this.InitializePrivileges();
            this.PutValuesInView();
            // Handlers are attached last, so the values assigned to the control during
            // construction never run the handlers that write back into the view model.
            this.SubscribeEvents();
        }
        #endregion

        #region Properties

        #endregion

        #region Methods

        /// <summary>
        /// The on dispose view.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        protected override bool DisposeControls()
        {
            // The handlers removed here match, one for one, those added in SubscribeEvents, so the
            // control keeps no reference to this view through its events.
            if (this._control != null)
            {
                this._control.OutputPowerChanged -= this.OutputPowerValueChanged;
                this._control.RegionSelectionChanged -= this.RegionSelectionValueChanged;
                this._control.DurationTestAcceptTimeChanged -= this.DurationTestAcceptTimeValueChanged;
                this._control.SelfTestModeChanged -= this.SelfTestModeValueChanged;
                this._control.FunctionTestIntervalChanged -= this.FunctionTestIntervalValueChanged;
                this._control.DurationTestIntervalChanged -= this.DurationTestIntervalValueChanged;
                this._control.BatteryTypeChanged -= this.BatteryTypeValueChanged;
                this._control.BatteryCapacityChanged -= this.BatteryCapacityValueChanged;
                this._control.EnabledManualSelectionChanged -= this.EnabledManualSelectionValueChanged;
            }

            return true;
        }

        /// <summary>
        /// Puts the values into the form.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (this._control == null)
            {
                return;
            }

            // All control writes sit between SuspendEvents and ResumeEvents on the view model. Max
            // and Min are set before Value, so the value is assigned after the range it belongs
            // to.
            this._viewModel.SuspendEvents();
            this._control.OutputPowerMax = _viewModel.EmOutputPowerPct.Max;
            this._control.OutputPowerMin = _viewModel.EmOutputPowerPct.Min;
            this._control.OutputPower = _viewModel.EmOutputPowerPct.Value;
            this._control.RegionSelection = this._viewModel.EmRegion.Value;
            // Runs after the region is set because UpdateDurationTest reads the region from the
            // view model to choose which value to show.
            this.UpdateDurationTest();
            this._control.SelfTestMode = this._viewModel.EmSelfTestMode.Value;
            // Both interval updates read the self-test mode from the view model, so they follow
            // its assignment.
            this.UpdateFunctionTestInterval();
            this.UpdateDurationTestInterval();
            this.UpdateBatteryType();
            this.UpdateBatteryCapacity();
            this._control.EnabledManualSelection = this._viewModel.EnableManualSelection;
            this._viewModel.ResumeEvents();
        }

        /// <summary>
        /// The parse byte parameter.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        private static void ParseByteParameter(string value, Parameter<byte> parameter)
        {
            // Text that fits in a byte is stored as is, without checking it against Min or Max.
            // Examples: "42" stores 42; "300" fails the byte parse but passes the int parse, and
            // since it is not negative it stores Max; "-5" stores Min. Text that is empty,
            // non-numeric or beyond int range, such as "abc" or "99999999999", fails both parses
            // and stores Min.
            byte byteValue;
            if (byte.TryParse(value, out byteValue))
            {
                parameter.Value = byteValue;

                return;
            }

            int intValue;
            if (int.TryParse(value, out intValue))
            {
                parameter.Value = intValue < 0 ? parameter.Min : parameter.Max;
                return;
            }

            parameter.Value = parameter.Min;
        }

        /// <summary>
        /// The initialize Privileges.
        /// </summary>
        private void InitializePrivileges()
        {
            if (this._control != null)
            {
                // The control becomes editable only when the privileges adapter grants
                // ConfigurationModify on this feature.
                this._control.ConfiguringAllowed = this._privileges.OperationAllowedOnFeature(
                    Feature.SelfContainedEmergency, FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        ///     Subscribe events
        /// </summary>
        private void SubscribeEvents()
        {
            this._control.OutputPowerChanged += this.OutputPowerValueChanged;
            this._control.RegionSelectionChanged += this.RegionSelectionValueChanged;
            this._control.DurationTestAcceptTimeChanged += this.DurationTestAcceptTimeValueChanged;
            this._control.SelfTestModeChanged += this.SelfTestModeValueChanged;
            this._control.FunctionTestIntervalChanged += this.FunctionTestIntervalValueChanged;
            this._control.DurationTestIntervalChanged += this.DurationTestIntervalValueChanged;
            this._control.BatteryTypeChanged += this.BatteryTypeValueChanged;
            this._control.BatteryCapacityChanged += this.BatteryCapacityValueChanged;
            this._control.EnabledManualSelectionChanged += this.EnabledManualSelectionValueChanged;
        }

        /// <summary>
        /// The output power parameter changed.
        /// </summary>
        private void OutputPowerValueChanged(object sender, EventArgs e)
        {
            // The control's value is narrowed to byte before it is stored in the percentage
            // parameter.
            this._viewModel.EmOutputPowerPct.Value = (byte)this._control.OutputPower;
        }

        /// <summary>
        /// The region selection parameter changed.
        /// </summary>
        private void RegionSelectionValueChanged(object sender, EventArgs e)
        {
            this._viewModel.EmRegion.Value = this._control.RegionSelection;

            // A region change alters which duration-test value is shown and whether it can be
            // edited, so the field is refreshed straight away.
            this.UpdateDurationTest();
        }

        /// <summary>
        /// The duration test accept time parameter changed.
        /// </summary>
        private void DurationTestAcceptTimeValueChanged(object sender, EventArgs e)
        {
            this._viewModel.EmDurationTestAcceptTime.Value = (byte)this._control.DurationTest;
        }

        /// <summary>
        /// The self test mode parameter changed.
        /// </summary>
        private void SelfTestModeValueChanged(object sender, EventArgs e)
        {
            this._viewModel.EmSelfTestMode.Value = this._control.SelfTestMode;
        }

        /// <summary>
        /// The function test interval parameter changed.
        /// </summary>
        private void FunctionTestIntervalValueChanged(object sender, EventArgs e)
        {
            // The control supplies the interval as text, and ParseByteParameter maps bad or
            // out-of-range text onto the parameter's Min or Max.
            ParseByteParameter(this._control.FunctionTestInterval, this._viewModel.EmFunctionTestInterval);
        }

        /// <summary>
        /// The duration test interval parameter changed.
        /// </summary>
        private void DurationTestIntervalValueChanged(object sender, EventArgs e)
        {
            ParseByteParameter(this._control.DurationTestInterval, this._viewModel.EmDurationTestInterval);
        }

        /// <summary>
        /// The battery type parameter changed.
        /// </summary>
        private void BatteryTypeValueChanged(object sender, EventArgs e)
        {
            this._viewModel.EmBatteryType.Value = this._control.BatteryType;
            // UpdateBatteryType reads back the stored type and the configurable flag. The capacity
            // list is then rebuilt from the view model after the new type has been stored.
            this.UpdateBatteryType();
            this.InitializeBatteryCapacityComboBox();
        }

        /// <summary>
        /// The battery capacity time parameter changed.
        /// </summary>
        private void BatteryCapacityValueChanged(object sender, EventArgs e)
        {
            this._viewModel.EmBatteryCapacity.Value = this._control.BatteryCapacity;
        }

        /// <summary>
        /// The EnableManualSelection value changed.
        /// </summary>
        private void EnabledManualSelectionValueChanged(object sender, EventArgs eventArgs)
        {
            this._viewModel.EnableManualSelection = this._control.EnabledManualSelection;
            // Reapplies the stored capacity and enables or disables the capacity input to match
            // the new manual-selection flag.
            this.UpdateBatteryCapacity();
        }

        /// <summary>
        /// Initialize battery capacity options
        /// </summary>
        private void InitializeBatteryCapacityComboBox()
        {
            // The option map comes from the view model's current state, with byte capacity codes
            // as keys and display texts as values. This is why the map is rebuilt after a
            // battery-type change.
            Dictionary<byte, string> batteryCapacityOptions = this._viewModel.GetBatteryCapacityOptions();
            this._control.InitializeBatteryCapacityComboBox(batteryCapacityOptions);
        }

        /// <summary>
        /// The battery type options combo box initialize.
        /// </summary>
        private void InitializeComboBox()
        {
            // Battery capacity options come from the view model, while battery type, region and
            // test mode use fixed default tables.
            this.InitializeBatteryCapacityComboBox();
            this._control.InitializeBatteryTypeComboBox(SelfContainedEmergencyViewModelDefaults.BatteryTypeDefaults);
            this._control.InitializeRegionComboBox(SelfContainedEmergencyViewModelDefaults.RegionDefaults);
            this._control.InitializeTestModeComboBox(SelfContainedEmergencyViewModelDefaults.SelfTestModeDefaults);
        }

        /// <summary>
        /// Shows the stored battery type and enables the input only when the view model reports
        /// that the battery type is configurable.
        /// </summary>
        private void UpdateBatteryType()
        {
            this._control.BatteryType = this._viewModel.EmBatteryType.Value;
            this._control.EnableBatteryType(this._viewModel.BatteryTypeConfigurableProperty);
        }

        /// <summary>
        /// Update BatteryCapacity.
        /// </summary>
        private void UpdateBatteryCapacity()
        {
            // The capacity input is editable only while manual selection is enabled.
            this._control.BatteryCapacity = this._viewModel.EmBatteryCapacity.Value;
            this._control.EnableBatteryCapacity(this._viewModel.EnableManualSelection);
        }
        private void UpdateDurationTest()
        {
            this._control.DurationTestMax = _viewModel.EmDurationTestAcceptTime.Max;
            this._control.DurationTestMin = _viewModel.EmDurationTestAcceptTime.Min;
            SelfContainedEmergencyRegionEnum selectedRegion = (SelfContainedEmergencyRegionEnum)this._viewModel.EmRegion.Value;
            
            // For region EN, the stored accept time is shown and can be edited. For any other
            // region, DurationTestAustraliaDefault is shown and the field is disabled; the stored
            // EmDurationTestAcceptTime stays unchanged.
            this._control.DurationTest = selectedRegion == SelfContainedEmergencyRegionEnum.EN ? this._viewModel.EmDurationTestAcceptTime.Value : this._viewModel.DurationTestAustraliaDefault; 

            this._control.EnableDurationTest(selectedRegion == SelfContainedEmergencyRegionEnum.EN);
        }

        private void UpdateFunctionTestInterval()
        {
            SelfContainedEmergencyModesEnum selectedTestMode = (SelfContainedEmergencyModesEnum)this._viewModel.EmSelfTestMode.Value;

            // In Manual mode the stored interval is shown, and in any other mode the fixed-mode
            // value is shown. Both are converted to text because the control holds the interval as
            // a string. The border status and message always come from the stored parameter,
            // whichever value is shown.
            this._control.FunctionTestInterval = (selectedTestMode == SelfContainedEmergencyModesEnum.Manual ? this._viewModel.EmFunctionTestInterval.Value : this._viewModel.FunctionTestIntervalFixedMode).ToString();
            this._control.FunctionTestIntervalStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.EmFunctionTestInterval.Status);
            this._control.FunctionTestIntervalStatusMessage = this._viewModel.EmFunctionTestInterval.StatusMessage;

            // The interval can be edited only in Manual mode, matching the value choice above.
            this._control.EnableFunctionTestInterval(selectedTestMode == SelfContainedEmergencyModesEnum.Manual);
        }

        private void UpdateDurationTestInterval()
        {
            SelfContainedEmergencyModesEnum selectedTestMode = (SelfContainedEmergencyModesEnum)this._viewModel.EmSelfTestMode.Value;

            // Applies the same rule as the function-test interval: the stored value in Manual
            // mode, the fixed-mode value otherwise, with status taken from the stored parameter.
            this._control.DurationTestInterval = (selectedTestMode == SelfContainedEmergencyModesEnum.Manual ? this._viewModel.EmDurationTestInterval.Value : this._viewModel.DurationTestIntervalFixedMode).ToString();
            this._control.DurationTestIntervalStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.EmDurationTestInterval.Status);
            this._control.DurationTestIntervalStatusMessage = this._viewModel.EmDurationTestInterval.StatusMessage;

            this._control.EnableDurationTestInterval(selectedTestMode == SelfContainedEmergencyModesEnum.Manual);
        }

        /// <summary>
        /// Initializes the designer layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SelfContainedEmergencyView";
            this.Size = new System.Drawing.Size(687, 666);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
