/*
 * Routes control events from two parallel sets of settings, unsuffixed and "2", to the public
 * Changed* events of this user control. Slider, combo box, numeric up-down and check box handlers
 * first adjust the UI where needed, by refreshing slider unit labels, enabling or disabling
 * sliders, or snapping numeric values into their allowed ranges, and then call an OnChanged*
 * raiser. Each raiser checks the shared _holdEvents flag, so while it is set the UI still updates
 * but no subscriber is notified. Scene and gear group handlers put the sending control's Name into
 * PropertyEventArgs, so one event covers many controls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace LordeMex.Features
{
    public partial class ZentevikDali102DCControl
    {
        #region Methods
        #region Setters
        /// <summary>
        /// Expects DataSource to be a List&lt;KeyValuePair&lt;int, string&gt;&gt;; any other source
        /// makes the cast throw. If no entry has the requested key, the first entry's key is
        /// selected instead: with keys {0, 1, 2} and value 5, the box shows key 0. With an empty
        /// list, First() throws InvalidOperationException.
        /// </summary>
        private void SetComboBoxValue(ComboBox comboBox, int value)
        {
            if (((List<KeyValuePair<int, string>>)comboBox.DataSource).Any(x => x.Key == value))
            {
                comboBox.SelectedValue = value;
            }
            else
            {
                comboBox.SelectedValue = ((List<KeyValuePair<int, string>>)comboBox.DataSource).First().Key;
            }
        }
        #endregion
        #endregion

        #region Events
        #region private Changed Event
        /// <summary>
        /// Every raiser below follows the same pattern: return at once while _holdEvents is set,
        /// otherwise invoke the event if it has subscribers. The check is in the raiser rather than
        /// in the handlers, so handler side effects such as label updates still run while events
        /// are held.
        /// </summary>
        private void OnChangedPowerOnLevel()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedPowerOnLevel?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedPowerOnLevel2()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedPowerOnLevel2?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedSystemFailureLevel()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedSystemFailureLevel?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedSystemFailureLevel2()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedSystemFailureLevel2?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedMinLevel()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedMinLevel?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedMinLevel2()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedMinLevel2?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedMaxLevel()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedMaxLevel?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedMaxLevel2()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedMaxLevel2?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedFadeTime()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedFadeTime?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedFadeTime2()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedFadeTime2?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedFadeRate()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedFadeRate?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedFadeRate2()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedFadeRate2?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedExtendedFadeTimeBase()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedExtendedFadeTimeBase?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedExtendedFadeTimeBase2()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedExtendedFadeTimeBase2?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedExtendedFadeTimeMultiplier()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedExtendedFadeTimeMultiplier?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedExtendedFadeTimeMultiplier2()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedExtendedFadeTimeMultiplier2?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedOperatingMode()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedOperatingMode?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedOperatingMode2()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedOperatingMode2?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedShortAddress()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedShortAddress?.Invoke(this, EventArgs.Empty);
        }
        private void OnChangedShortAddress2()
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedShortAddress2?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Scene and group raisers forward the caller's PropertyEventArgs unchanged instead of
        /// EventArgs.Empty, because a subscriber needs the control name to know which scene or
        /// group changed.
        /// </summary>
        private void OnChangedScenes(PropertyEventArgs e)
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedScenes?.Invoke(this, e);
        }
        private void OnChangedScenes2(PropertyEventArgs e)
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedScenes2?.Invoke(this, e);
        }
        private void OnChangedGearGroups(PropertyEventArgs e)
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedGearGroups?.Invoke(this, e);
        }
        private void OnChangedGearGroups2(PropertyEventArgs e)
        {
            if (_holdEvents)
            {
                return;
            }
            ChangedGearGroups2?.Invoke(this, e);
        }
        #endregion

        #region private Events
        #region Value
        /// <summary>
        /// Each level handler refreshes all eight unit labels, not only the one for the moved
        /// slider. The labels are built from the backing fields, not from the sender.
        /// </summary>
        private void PowerOnLevelValueChangedEvent(object sender, EventArgs e)
        {
            UpdateSliderUnits();
            OnChangedPowerOnLevel();
        }
        private void PowerOnLevelValue2ChangedEvent(object sender, EventArgs e)
        {
            UpdateSliderUnits();
            OnChangedPowerOnLevel2();
        }
        private void SystemFailureLevelValueChangedEvent(object sender, EventArgs e)
        {
            UpdateSliderUnits();
            OnChangedSystemFailureLevel();
        }
        private void SystemFailureLevel2ValueChangedEvent(object sender, EventArgs e)
        {
            UpdateSliderUnits();
            OnChangedSystemFailureLevel2();
        }
        private void MinLevelValueChangedEvent(object sender, EventArgs e)
        {
            UpdateSliderUnits();
            OnChangedMinLevel();
        }
        private void MinLevel2ValueChangedEvent(object sender, EventArgs e)
        {
            UpdateSliderUnits();
            OnChangedMinLevel2();
        }
        private void MaxLevelValueChangedEvent(object sender, EventArgs e)
        {
            UpdateSliderUnits();
            OnChangedMaxLevel();
        }
        private void MaxLevel2ValueChangedEvent(object sender, EventArgs e)
        {
            UpdateSliderUnits();
            OnChangedMaxLevel2();
        }
        /// <summary>
        /// Fade, fade rate and extended fade handlers only forward the notification, because their
        /// controls have no unit labels to refresh.
        /// </summary>
        private void FadeTimeValueChanged(object sender, EventArgs e)
        {
            OnChangedFadeTime();
        }
        private void FadeTime2ValueChanged(object sender, EventArgs e)
        {
            OnChangedFadeTime2();
        }
        private void ExtendedFadeTimeBaseValueMemberChanged(object sender, EventArgs e)
        {
            OnChangedExtendedFadeTimeBase();
        }
        private void ExtendedFadeTimeBase2ValueMemberChanged(object sender, EventArgs e)
        {
            OnChangedExtendedFadeTimeBase2();
        }
        private void FadeRateValueMemberChanged(object sender, EventArgs e)
        {
            OnChangedFadeRate();
        }
        private void FadeRate2ValueMemberChanged(object sender, EventArgs e)
        {
            OnChangedFadeRate2();
        }
        private void ExtendedFadeTimeMultiplierValueMemberChanged(object sender, EventArgs e)
        {
            OnChangedExtendedFadeTimeMultiplier();
        }
        private void ExtendedFadeTimeMultiplier2ValueMemberChanged(object sender, EventArgs e)
        {
            OnChangedExtendedFadeTimeMultiplier2();
        }
        /// <summary>
        /// Keeps the value at 0 or at 128 and above. A value of 1, as after stepping up from 0,
        /// jumps to 128. A value of 127, as after stepping down from 128, drops to 0. Any other
        /// value from 2 to 126, for example a typed 50, also becomes 0.
        /// </summary>
        private void OperatingModeValueChanged(object sender, EventArgs e)
        {
            // The check for 1 must come before the range check below, otherwise 1 would fall into
            // that range and become 0 instead of 128.
            if (nudOperatingMode.Value == 1)
            {
                nudOperatingMode.Value = 128;
            }
            if (nudOperatingMode.Value == 127)
            {
                nudOperatingMode.Value = 0;
            }
            if (nudOperatingMode.Value > 0 && nudOperatingMode.Value < 128)
            {
                nudOperatingMode.Value = 0;
            }
            OnChangedOperatingMode();
        }
        /// <summary>
        /// Same snapping as the first operating mode handler, applied to the second set's control.
        /// </summary>
        private void OperatingMode2ValueChanged(object sender, EventArgs e)
        {
            if (nudOperatingMode2.Value == 1)
            {
                nudOperatingMode2.Value = 128;
            }
            if (nudOperatingMode2.Value == 127)
            {
                nudOperatingMode2.Value = 0;
            }
            if (nudOperatingMode2.Value > 0 && nudOperatingMode2.Value < 128)
            {
                nudOperatingMode2.Value = 0;
            }
            OnChangedOperatingMode2();
        }
        /// <summary>
        /// Keeps the value in 0 to 63 or at exactly 255. Stepping up from 63 to 64 jumps to 255,
        /// stepping down from 255 to 254 drops to 63, and any other value from 65 to 253, for
        /// example a typed 100, becomes 63.
        /// </summary>
        private void ShortAddressValueChanged(object sender, EventArgs e)
        {
            // The check for 64 must run before the range check, otherwise 64 would be clamped to
            // 63 and stepping up could never reach 255.
            if (nudShortAddress.Value == 64)
            {
                nudShortAddress.Value = 255;
            }
            if (nudShortAddress.Value == 254)
            {
                nudShortAddress.Value = 63;
            }
            if (nudShortAddress.Value > 63 && nudShortAddress.Value < 255)
            {
                nudShortAddress.Value = 63;
            }
            OnChangedShortAddress();
        }
        /// <summary>
        /// Same snapping as the first short address handler, applied to the second set's control.
        /// </summary>
        private void ShortAddress2ValueChanged(object sender, EventArgs e)
        {
            if (nudShortAddress2.Value == 64)
            {
                nudShortAddress2.Value = 255;
            }
            if (nudShortAddress2.Value == 254)
            {
                nudShortAddress2.Value = 63;
            }
            if (nudShortAddress2.Value > 63 && nudShortAddress2.Value < 255)
            {
                nudShortAddress2.Value = 63;
            }
            OnChangedShortAddress2();
        }

        /// <summary>
        /// Only ZentevikNumericUpDown senders are reported. Any other sender is ignored without
        /// notice.
        /// </summary>
        private void SceneValueChanged(object sender, EventArgs e)
        {
            // The type pattern both tests the sender and binds it, so control.Name is only read
            // when the sender really is a ZentevikNumericUpDown.
            if (!(sender is ZentevikNumericUpDown control))
            {
                return;
            }
            OnChangedScenes(new PropertyEventArgs(control.Name));
        }
        /// <summary>
        /// Mirrors SceneValueChanged for the second set and raises ChangedScenes2, again carrying
        /// the sender's Name.
        /// </summary>
        private void Scene2ValueChanged(object sender, EventArgs e)
        {
            if (!(sender is ZentevikNumericUpDown control))
            {
                return;
            }
            OnChangedScenes2(new PropertyEventArgs(control.Name));
        }
        /// <summary>
        /// Only ZentevikCheckBox senders are reported. The box name tells the host which group
        /// changed.
        /// </summary>
        private void GroupCheckChangedEvent(object sender, EventArgs e)
        {
            if (!(sender is ZentevikCheckBox control))
            {
                return;
            }
            OnChangedGearGroups(new PropertyEventArgs(control.Name));
        }
        /// <summary>
        /// Mirrors GroupCheckChangedEvent for the second set and raises ChangedGearGroups2.
        /// </summary>
        private void Group2CheckChangedEvent(object sender, EventArgs e)
        {
            if (!(sender is ZentevikCheckBox control))
            {
                return;
            }
            OnChangedGearGroups2(new PropertyEventArgs(control.Name));
        }
        #endregion
        #region CheckChanged
        /// <summary>
        /// The slider is disabled while the box is checked, so the level can only be edited while
        /// the box is cleared. The same raiser as for a slider move is used, so a subscriber to
        /// ChangedSystemFailureLevel must read both the check state and the slider value.
        /// </summary>
        private void SystemFailureLevelCheckChangedEvent(object sender, EventArgs e)
        {
            slSystemFailureLevel.Enabled = !chkSystemFailureLevel.Checked;
            OnChangedSystemFailureLevel();
        }
        private void SystemFailureLevel2CheckChangedEvent(object sender, EventArgs e)
        {
            slSystemFailureLevel2.Enabled = !chkSystemFailureLevel2.Checked;
            OnChangedSystemFailureLevel2();
        }
        /// <summary>
        /// Same pattern as the system failure level box: checking the box disables the power-on
        /// slider, and ChangedPowerOnLevel fires for both the box and the slider.
        /// </summary>
        private void PowerOnLevelCheckChangedEvent(object sender, EventArgs e)
        {
            slPowerOnLevel.Enabled = !chkPowerOnLevel.Checked;
            OnChangedPowerOnLevel();
        }
        private void PowerOnLevel2CheckChangedEvent(object sender, EventArgs e)
        {
            // The second set's power-on slider is named slPowerOnSlider2, unlike the other
            // second-set sliders.
            slPowerOnSlider2.Enabled = !chkPowerOnLevel2.Checked;
            OnChangedPowerOnLevel2();
        }
        #endregion
        #endregion
        /// <summary>
        /// The sender is cast without a check, so this handler must only be attached to
        /// ZentevikNumericUpDown controls; any other sender throws InvalidCastException. When the
        /// user clears the text, it is refilled from the current Value, formatted with the
        /// invariant culture, so the box does not stay blank. e.Cancel is never set, so focus can
        /// always leave the control.
        /// </summary>
        private void NumericUpDownValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ZentevikNumericUpDown control = (ZentevikNumericUpDown)sender;
            if (string.IsNullOrEmpty(control.Text))
            {
                control.Text = control.Value.ToString(CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// Each label has the form "(≈N %)", where N is whatever Utility.Dali.ArcPowerToLightLevel
        /// returns for the matching backing field. All eight labels are rebuilt on every call, so
        /// the method can run after any single level changes.
        /// </summary>
        private void UpdateSliderUnits()
        {
            slPowerOnLevel.Unit = "(≈" + Utility.Dali.ArcPowerToLightLevel(_powerOnLevel) + " %)";
            slSystemFailureLevel.Unit = "(≈" + Utility.Dali.ArcPowerToLightLevel(_systemFailureLevel) + " %)";
            slMaxLevel.Unit = "(≈" + Utility.Dali.ArcPowerToLightLevel(_maxLevel) + " %)";
            slMinLevel.Unit = "(≈" + Utility.Dali.ArcPowerToLightLevel(_minLevel) + " %)";

            // The second set's labels read the "2" fields; the power-on label is set on
            // slPowerOnSlider2, the same slider that PowerOnLevel2CheckChangedEvent enables and
            // disables.
            slPowerOnSlider2.Unit = "(≈" + Utility.Dali.ArcPowerToLightLevel(_powerOnLevel2) + " %)";
            slSystemFailureLevel2.Unit = "(≈" + Utility.Dali.ArcPowerToLightLevel(_systemFailureLevel2) + " %)";
            slMaxLevel2.Unit = "(≈" + Utility.Dali.ArcPowerToLightLevel(_maxLevel2) + " %)";
            slMinLevel2.Unit = "(≈" + Utility.Dali.ArcPowerToLightLevel(_minLevel2) + " %)";
        }
        #endregion
    }
}
