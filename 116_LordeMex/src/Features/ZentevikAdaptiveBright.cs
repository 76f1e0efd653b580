/*
 * Presents the adaptive brightness settings as combo boxes and text boxes, and gives the host
 * three properties per setting: a value, a BorderStatus and a status message. Reads take the value
 * straight from the inner control after a disposal check, while writes go through
 * Threading.ExecuteAction with this control. Changes in the inner controls reach the private
 * ...ChangedEvent handlers, which forward to OnChanged methods that raise the public events unless
 * SuspendEvents has set the hold flag. The configuration method choice also decides which power
 * and exponent fields are enabled, both when the host sets it and when its change handler runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Utility;

namespace LordeMex.Features
{
    /// <summary>
    ///  The control "Adaptive-Bright" for all DALI2 devices
    /// </summary>
    public partial class ZentevikAdaptiveBright : ZentevikWidget
    {
        #region Private Fields

        /// <summary>
        /// Bound to cbConfigurationMethod in the constructor. SupplyVoltageMessage,
        /// ConfigurationMethodMessage, CurveSelectionMessage and both exponent message properties
        /// all read and write this one decorator, so setting any of the five replaces the text that
        /// another of them set.
        /// </summary>
        private readonly ZentevikStatusDecorator _decoratorGeneral;
        /// <summary>
        /// Each of these four decorators is bound in the constructor to exactly one control, so its
        /// message belongs to that field alone and is not shared the way the general one is.
        /// </summary>
        private readonly ZentevikStatusDecorator _decoratorLightOutputLimitationOnCurve;
        private readonly ZentevikStatusDecorator _decoratorReferenceMainsVoltage;
        private readonly ZentevikStatusDecorator _decoratorUserInputMinimumPower;
        private readonly ZentevikStatusDecorator _decoratorUserInputMaximumPower;
        /// <summary>
        /// Set by SuspendEvents and cleared by ResumeEvents. While it is true, every OnChanged
        /// method here returns before invoking its event. It is a plain flag, not a counter: two
        /// SuspendEvents calls are undone by one ResumeEvents. It does not stop the inner handlers
        /// themselves from running.
        /// </summary>
        private bool _holdEvents;
        /// <summary>
        /// Starts as true and holds the last value written to ConfiguringAllowed. The getter
        /// returns this field instead of reading tlpBody.Enabled back.
        /// </summary>
        private bool _configuringAllowed = true;

        #endregion

        #region Public Event Declarations

        /// <summary>The event ChangedSupplyVoltage is fired when the combobox SupplyVoltage's selection is changed</summary>
        public event EventHandler ChangedSupplyVoltage;
        /// <summary>The event ChangedReferenceMainsVoltage is fired when the value of the ReferenceMainsVoltage is changed</summary>
        public event EventHandler ChangedReferenceMainsVoltage;
        /// <summary>The event ChangedConfigurationMethod is fired when the combobox ConfigurationMethod's selection is changed</summary>
        public event EventHandler ChangedConfigurationMethod;
        /// <summary>The event ChangedLightOutputLimitationOnCurve is fired when the combobox LightOutputLimitationOnCurve's selection is changed</summary>
        public event EventHandler ChangedLightOutputLimitationOnCurve;
        /// <summary>The event ChangedCurveSelection is fired when the combobox CurveSelection's selection is changed</summary>
        public event EventHandler ChangedCurveSelection;
        /// <summary>The event ChangedUserInputMinimumPower is fired when the value of the UserInputMinimumPowerW is changed</summary>
        public event EventHandler ChangedUserInputMinimumPower;
        /// <summary>The event ChangedUserInputMaximumPower is fired when the value of the UserInputMaximumPowerW is changed</summary>
        public event EventHandler ChangedUserInputMaximumPower;
        /// <summary>The event ChangedUserInputDimmingCurveExponentA is fired when the combobox DimmingCurveExponentA's selection is changed</summary>
        public event EventHandler ChangedUserInputDimmingCurveExponentA;
        /// <summary>The event ChangedUserInputDimmingCurveExponentB is fired when the combobox DimmingCurveExponentB's selection is changed</summary>
        public event EventHandler ChangedUserInputDimmingCurveExponentB;
        #endregion

        #region Inner Controls Events

        /// <summary>Fired when value of supply voltage is changed</summary>
        private void SupplyVoltageChangedEvent(object sender, EventArgs e) => OnChangedSupplyVoltage();

        /// <summary>Fired when value of reference Mains voltage is changed</summary>
        private void ReferenceMainsVoltageChangedEvent(object sender, EventArgs e) => OnChangedReferenceMainsVoltage();

        /// <summary>Fired when value of configuration method is changed</summary>
        private void ConfigurationMethodChangedEvent(object sender, EventArgs e)
        {
            // The enabled state is updated before the event is raised, so subscribers already see
            // the matching fields enabled or disabled. This update runs even while events are
            // held, because only OnChangedConfigurationMethod checks _holdEvents.
            UpdateEnabledStateOfMinMaxDimming(cbConfigurationMethod.SelectedIndex);
            OnChangedConfigurationMethod();
        }

        /// <summary>Fired when value of light output limitation is changed</summary>
        private void LightOutputLimitationOnCurveChangedEvent(object sender, EventArgs e) => OnChangedLightOutputLimitationOnCurve();

        /// <summary>Fired when value of curve selection is changed</summary>
        private void CurveSelectionChangedEvent(object sender, EventArgs e) => OnChangedCurveSelection();

        /// <summary>Fired when value of user input minimum power selection is changed</summary>
        private void UserInputMinimumPowerChangedEvent(object sender, EventArgs e) => OnChangedUserInputMinimumPower();

        /// <summary>Fired when value of user input maximum power selection is changed</summary>
        private void UserInputMaximumPowerChangedEvent(object sender, EventArgs e) => OnChangedUserInputMaximumPower();

        /// <summary>Fired when value of user input dimming curve exponent A selection is changed</summary>
        private void UserInputDimmingCurveExponentAChangedEvent(object sender, EventArgs e) => OnChangedUserInputDimmingCurveExponentA();

        /// <summary>Fired when value of user input dimming curve exponent B selection is changed</summary>
        private void UserInputDimmingCurveExponentBChangedEvent(object sender, EventArgs e) => OnChangedUserInputDimmingCurveExponentB();
        #endregion

        #region Public accessors
        /// <summary>SupplyVoltage</summary>
        public int SupplyVoltage
        {
            get
            {
                // Returns the selected position, not the displayed text, so callers must map it
                // against the list the combobox was filled with.
                CheckDisposedStatus();
                return cbSupplyVoltage.SelectedIndex;
            }
            set
            {
                CheckDisposedStatus();
                // Only the write is routed through Threading.ExecuteAction. The getter above reads
                // the control on the calling thread.
                Threading.ExecuteAction(() => (cbSupplyVoltage.SelectedIndex) = value, this);
            }
        }

        /// <summary>SupplyVoltageStatus</summary>
        public BorderStatus SupplyVoltageStatus
        {
            get
            {
                CheckDisposedStatus();
                // The border status is stored on the combobox itself, separately from the message
                // text held by the decorator.
                return cbSupplyVoltage.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => cbSupplyVoltage.WidgetStatus = value, this);
            }
        }

        /// <summary>SupplyVoltageMessage</summary>
        public string SupplyVoltageMessage
        {
            get
            {
                CheckDisposedStatus();
                // The message lives on _decoratorGeneral, which is attached to
                // cbConfigurationMethod and not to cbSupplyVoltage.
                return _decoratorGeneral.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _decoratorGeneral.StatusMessage = value, this);
            }
        }

        /// <summary>ReferenceMainsVoltage</summary>
        public string ReferenceMainsVoltage
        {
            get
            {
                CheckDisposedStatus();
                // Returns the raw text without parsing it, so an empty or non-numeric string
                // reaches the caller unchanged and validation is left to the host.
                return (string)tbReferenceMainsVoltageV.Text;
            }
            set
            {
                CheckDisposedStatus();
                // Assigning Text here goes through ExecuteAction like the other setters. Whether
                // it raises ChangedReferenceMainsVoltage depends on how the text box is wired to
                // ReferenceMainsVoltageChangedEvent.
                Threading.ExecuteAction(() => tbReferenceMainsVoltageV.Text = value, this);
            }
        }

        /// <summary>ReferenceMainsVoltageStatus</summary>
        public BorderStatus ReferenceMainsVoltageStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbReferenceMainsVoltageV.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => tbReferenceMainsVoltageV.WidgetStatus = value, this);
            }
        }

        /// <summary>ReferenceMainsVoltageMessage</summary>
        public string ReferenceMainsVoltageMessage
        {
            get
            {
                CheckDisposedStatus();
                // This is one of the decorators with a single owner, so this message is
                // independent of the shared general message.
                return _decoratorReferenceMainsVoltage.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _decoratorReferenceMainsVoltage.StatusMessage = value, this);
            }
        }

        /// <summary>ConfigurationMethod</summary>
        public int ConfigurationMethod
        {
            get
            {
                CheckDisposedStatus();
                // The value returned here is the same index that UpdateEnabledStateOfMinMaxDimming
                // interprets. For example, 4 means the power and exponent fields are enabled, and
                // 0 to 3 means they are disabled.
                return cbConfigurationMethod.SelectedIndex;
            }
            set
            {
                CheckDisposedStatus();
                // The index is written first and the enabled state is updated in a second
                // ExecuteAction call with the same value. For example, setting 2 disables all four
                // user input fields and setting 4 enables them.
                Threading.ExecuteAction(() => (cbConfigurationMethod.SelectedIndex) = value, this);
                // The enabled state of the power and exponent fields follows this setter.
                // ConfigurationMethodChangedEvent also updates it, so a selection made in
                // the combobox itself updates those fields too.
                Threading.ExecuteAction(() => UpdateEnabledStateOfMinMaxDimming(value), this);
            }
        }

        /// <summary>ConfigurationMethodStatus</summary>
        public BorderStatus ConfigurationMethodStatus
        {
            get
            {
                CheckDisposedStatus();
                // Reads the border status of the configuration method combobox, which is also the
                // control that _decoratorGeneral is attached to.
                return cbConfigurationMethod.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => cbConfigurationMethod.WidgetStatus = value, this);
            }
        }

        /// <summary>ConfigurationMethodMessage</summary>
        public string ConfigurationMethodMessage
        {
            get
            {
                CheckDisposedStatus();
                // Same decorator as SupplyVoltageMessage, so this getter returns whichever of the
                // five shared message setters ran last.
                return _decoratorGeneral.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _decoratorGeneral.StatusMessage = value, this);
            }
        }

        /// <summary>LightOutputLimitationOnCurve</summary>
        public int LightOutputLimitationOnCurve
        {
            get
            {
                CheckDisposedStatus();
                // The light output limitation index is returned as is. Nothing else in this
                // control reacts to its value.
                return cbLightOutputLimitationOnCurve.SelectedIndex;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => cbLightOutputLimitationOnCurve.SelectedIndex = value, this);
            }
        }

        /// <summary>LightOutputLimitationOnCurveStatus</summary>
        public BorderStatus LightOutputLimitationOnCurveStatus
        {
            get
            {
                CheckDisposedStatus();
                // Status of the limitation combobox; its message is kept in its own decorator.
                return cbLightOutputLimitationOnCurve.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => cbLightOutputLimitationOnCurve.WidgetStatus = value, this);
            }
        }

        /// <summary>LightOutputLimitationOnCurveMessage</summary>
        public string LightOutputLimitationOnCurveMessage
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorLightOutputLimitationOnCurve.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _decoratorLightOutputLimitationOnCurve.StatusMessage = value, this);
            }
        }

        /// <summary>CurveSelection</summary>
        public int CurveSelection
        {
            get
            {
                CheckDisposedStatus();
                // The curve selection index is returned directly and has no effect on which other
                // controls are enabled.
                return cbCurveSelection.SelectedIndex;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => cbCurveSelection.SelectedIndex = value, this);
            }
        }

        /// <summary>CurveSelectionStatus</summary>
        public BorderStatus CurveSelectionStatus
        {
            get
            {
                CheckDisposedStatus();
                return cbCurveSelection.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => cbCurveSelection.WidgetStatus = value, this);
            }
        }

        /// <summary>CurveSelectionMessage</summary>
        public string CurveSelectionMessage
        {
            get
            {
                CheckDisposedStatus();
                // Shares _decoratorGeneral with four other message properties, so the text may
                // have been set through any of them.
                return _decoratorGeneral.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _decoratorGeneral.StatusMessage = value, this);
            }
        }

        /// <summary>UserInputMinimumPower</summary>
        public string UserInputMinimumPower
        {
            get
            {
                CheckDisposedStatus();
                // The minimum power is exchanged as text. Parsing and range checks are up to the
                // caller.
                return (string)tbUserInputMinimumPowerW.Text;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => tbUserInputMinimumPowerW.Text = value, this);
            }
        }

        /// <summary>UserInputMinimumPowerStatus</summary>
        public BorderStatus UserInputMinimumPowerStatus
        {
            get
            {
                CheckDisposedStatus();
                // Status applies to the minimum power text box, which
                // UpdateEnabledStateOfMinMaxDimming may have disabled. Setting a status does not
                // re-enable it.
                return tbUserInputMinimumPowerW.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => tbUserInputMinimumPowerW.WidgetStatus = value, this);
            }
        }

        /// <summary>UserInputMinimumPowerMessage</summary>
        public string UserInputMinimumPowerMessage
        {
            get
            {
                CheckDisposedStatus();
                // Uses the decorator bound to tbUserInputMinimumPowerW, so the message is shown on
                // that field only.
                return _decoratorUserInputMinimumPower.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _decoratorUserInputMinimumPower.StatusMessage = value, this);
            }
        }

        /// <summary>UserInputMaximumPower</summary>
        public string UserInputMaximumPower
        {
            get
            {
                CheckDisposedStatus();
                // The maximum power is also raw text. No comparison with the minimum is made here.
                return (string)tbUserInputMaximumPowerW.Text;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => tbUserInputMaximumPowerW.Text = value, this);
            }
        }

        /// <summary>UserInputMaximumPowerStatus</summary>
        public BorderStatus UserInputMaximumPowerStatus
        {
            get
            {
                CheckDisposedStatus();
                return tbUserInputMaximumPowerW.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => tbUserInputMaximumPowerW.WidgetStatus = value, this);
            }
        }

        /// <summary>UserInputMaximumPowerMessage</summary>
        public string UserInputMaximumPowerMessage
        {
            get
            {
                CheckDisposedStatus();
                // Backed by the decorator bound to tbUserInputMaximumPowerW.
                return _decoratorUserInputMaximumPower.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _decoratorUserInputMaximumPower.StatusMessage = value, this);
            }
        }

        /// <summary>UserInputDimmingCurveExponentA</summary>
        public int UserInputDimmingCurveExponentA
        {
            get
            {
                CheckDisposedStatus();
                // Exponent A is returned as a combobox index, not as a numeric exponent.
                return cbUserInputDimmingCurveExponentA.SelectedIndex;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => cbUserInputDimmingCurveExponentA.SelectedIndex = value, this);
            }
        }

        /// <summary>UserInputDimmingCurveExponentAStatus</summary>
        public BorderStatus UserInputDimmingCurveExponentAStatus
        {
            get
            {
                CheckDisposedStatus();
                return cbUserInputDimmingCurveExponentA.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => cbUserInputDimmingCurveExponentA.WidgetStatus = value, this);
            }
        }

        /// <summary>UserInputDimmingCurveExponentAMessage</summary>
        public string UserInputDimmingCurveExponentAMessage
        {
            get
            {
                CheckDisposedStatus();
                // Exponent A has no decorator of its own, so its message goes through the shared
                // general decorator on cbConfigurationMethod.
                return _decoratorGeneral.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _decoratorGeneral.StatusMessage = value, this);
            }
        }

        /// <summary>UserInputDimmingCurveExponentB</summary>
        public int UserInputDimmingCurveExponentB
        {
            get
            {
                CheckDisposedStatus();
                // Exponent B is likewise returned as an index into its combobox list.
                return cbUserInputDimmingCurveExponentB.SelectedIndex;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => cbUserInputDimmingCurveExponentB.SelectedIndex = value, this);
            }
        }

        /// <summary>UserInputDimmingCurveExponentBStatus</summary>
        public BorderStatus UserInputDimmingCurveExponentBStatus
        {
            get
            {
                CheckDisposedStatus();
                return cbUserInputDimmingCurveExponentB.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => cbUserInputDimmingCurveExponentB.WidgetStatus = value, this);
            }
        }

        /// <summary>UserInputDimmingCurveExponentBMessage</summary>
        public string UserInputDimmingCurveExponentBMessage
        {
            get
            {
                CheckDisposedStatus();
                // Exponent B also shares _decoratorGeneral, so its message overwrites and is
                // overwritten by the other four shared messages.
                return _decoratorGeneral.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _decoratorGeneral.StatusMessage = value, this);
            }
        }

        /// <summary>ConfiguringAllowed</summary>
        public bool ConfiguringAllowed
        {
            get
            {
                CheckDisposedStatus();
                // Reports the stored flag, which reflects the last call to the setter and not any
                // later direct change to tlpBody.
                return _configuringAllowed;
            }
            set
            {
                CheckDisposedStatus();
                // The field is written on the calling thread before the panel update is sent
                // through ExecuteAction.
                _configuringAllowed = value;
                // Disabling tlpBody disables the controls it contains, and it does so without
                // changing their own Enabled values. Those values, such as the ones set by
                // UpdateEnabledStateOfMinMaxDimming, come back into effect when the panel is
                // re-enabled.
                Threading.ExecuteAction(() => tlpBody.Enabled = value, this);
            }
        }

        /// <summary>Set configuration method list</summary>
        public void SetConfigurationMethodList(Dictionary<int, string> list)
        {
            CheckDisposedStatus();
            // Replaces the items of the configuration method combobox with the given key and text
            // pairs. The enabled state of the dependent fields is not recalculated here, so set
            // ConfigurationMethod afterwards to bring those fields in line.
            Threading.ExecuteAction(() => cbConfigurationMethod.SetDataSource(list), this);
        }


        #endregion

        #region Construction
        /// <summary>
        /// Class constructor
        /// </summary>
        public ZentevikAdaptiveBright()
        {
            // Must run before the decorators are created, because each decorator is given a
            // control that InitializeComponent instantiates. Before this call those fields are
            // still null.
            InitializeComponent();
            // Each decorator is created once and kept for the life of the control. The readonly
            // fields are disposed in Dispose.
            _decoratorGeneral = new ZentevikStatusDecorator(cbConfigurationMethod);
            _decoratorReferenceMainsVoltage = new ZentevikStatusDecorator(tbReferenceMainsVoltageV);
            _decoratorLightOutputLimitationOnCurve = new ZentevikStatusDecorator(cbLightOutputLimitationOnCurve);
            _decoratorUserInputMinimumPower = new ZentevikStatusDecorator(tbUserInputMinimumPowerW);
            _decoratorUserInputMaximumPower = new ZentevikStatusDecorator(tbUserInputMaximumPowerW);
        }
        #endregion

        #region Public methods
        /// <summary>Suspend events</summary>
        public void SuspendEvents()
        {
            CheckDisposedStatus();
            // Typical use is to wrap a batch of programmatic setter calls so the host's own
            // updates are not echoed back as change events.
            _holdEvents = true;
        }

        /// <summary>Resume events</summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            // Clears the flag outright. Changes made while events were held are not replayed.
            _holdEvents = false;
        }

        #endregion

        #region Clean-Up
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The decorators are disposed before base.Dispose, while the controls they were
            // attached to still exist.
            _decoratorGeneral.Dispose();
            _decoratorReferenceMainsVoltage.Dispose();
            _decoratorLightOutputLimitationOnCurve.Dispose();
            _decoratorUserInputMinimumPower.Dispose();
            _decoratorUserInputMaximumPower.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Private Helpers

        private void CheckDisposedStatus()
        {
            // Guard used by every public accessor and method here. It turns access after disposal
            // into an exception instead of touching disposed controls.
            if (IsDisposed)
            {
                // The exception carries the runtime type name, so a subclass would report its own
                // name.
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>Fire the event related to changing the supply voltage</summary>
        private void OnChangedSupplyVoltage()
        {
            // Same early-return pattern as every OnChanged method in this class: a held flag drops
            // the notification rather than queuing it.
            if (_holdEvents)
            {
                return;
            }
            ChangedSupplyVoltage?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to reference mains voltage</summary>
        private void OnChangedReferenceMainsVoltage()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedReferenceMainsVoltage?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to changing the configuration method</summary>
        private void OnChangedConfigurationMethod()
        {
            if (_holdEvents)
            {
                return;
            }
            // The ?. operator skips the call when no handler is subscribed. The sender is this
            // control and the arguments carry no data, so subscribers read the new value through
            // the properties.
            ChangedConfigurationMethod?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to changing the light output limitation</summary>
        private void OnChangedLightOutputLimitationOnCurve()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedLightOutputLimitationOnCurve?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to changing the curve selection</summary>
        private void OnChangedCurveSelection()
        {
            if (_holdEvents)
            {
                return;
            }
            // Subscribers get no index in the arguments and must read CurveSelection to learn the
            // new choice.
            ChangedCurveSelection?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to user input minimum power</summary>
        private void OnChangedUserInputMinimumPower()
        {
            if (_holdEvents)
            {
                return;
            }

            // Raised only when events are not held, the same as the other OnChanged methods.
            ChangedUserInputMinimumPower?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to user input maximum power</summary>
        private void OnChangedUserInputMaximumPower()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedUserInputMaximumPower?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to user input dimming curve exponent A</summary>
        private void OnChangedUserInputDimmingCurveExponentA()
        {
            if (_holdEvents)
            {
                return;
            }
            // Raised for exponent A changes. Subscribers read UserInputDimmingCurveExponentA for
            // the index.
            ChangedUserInputDimmingCurveExponentA?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Fire the event related to user input dimming curve exponent B</summary>
        private void OnChangedUserInputDimmingCurveExponentB()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedUserInputDimmingCurveExponentB?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Check the key press of the controls to accept integer values only</summary>
        private void KeyPressIntegerOnly(object sender, KeyPressEventArgs e)
        {
            // Setting Handled rejects the character. For example, '7' is a digit and is accepted,
            // backspace is a control character and is accepted, and '-' or '.' is rejected, so
            // only non-negative whole numbers can be typed.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        /// <summary>Update enabled/disabled state of the user input minimum power, maximum power and user input dimming curve exponent controls
        /// based on the selected index</summary>
        private void UpdateEnabledStateOfMinMaxDimming(int selectedIndex)
        {
            // 0 => Standard Range Stepwise
            // 1 => High Range Stepwise
            // 2 => Range Preset By Power
            // 3 => Range Preset By Light Output
            // 4 => User console input
            if (0 == selectedIndex || 1 == selectedIndex || 2 == selectedIndex || 3 == selectedIndex)
            {
                // Indexes 0 to 3 are the preset methods, so the user power and exponent inputs are
                // locked.
                tbUserInputMinimumPowerW.Enabled = false;
                tbUserInputMaximumPowerW.Enabled = false;
                cbUserInputDimmingCurveExponentA.Enabled = false;
                cbUserInputDimmingCurveExponentB.Enabled = false;
            }
            else
            {
                // Any index other than 0 to 3 lands here, including 4 and also -1 when nothing is
                // selected, so all four user input fields are enabled.
                tbUserInputMinimumPowerW.Enabled = true;
                tbUserInputMaximumPowerW.Enabled = true;
                cbUserInputDimmingCurveExponentA.Enabled = true;
                cbUserInputDimmingCurveExponentB.Enabled = true;
            }
        }
        #endregion
    }
}
