/*
 * Keeps a DALI 102 configuration control and its view model in step in both directions. The
 * constructor stores its dependencies, builds the layout and calls AddControls, which creates the
 * single ZentevikDali102Control, subscribes twelve change handlers, fills the fade lists, copies
 * every value in and applies the configure privilege. Edits in the control reach the view model
 * through the ControlOnChanged… handlers, which write the control's current value into the
 * matching parameter. View model changes come back through OnPropertyChanged, which refreshes only
 * the affected group of settings. Every bulk write into the control is wrapped in
 * SuspentEvents/ResumeEvents, and DisposeControls detaches the same twelve handlers that
 * AddControls attached.
 */
namespace MultiOne.Features.View
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using FeatureDali102;
    using FeatureGenerics.ViewModel;
    using LordeMex.Features;
    using PrivilegesWrapper;

    using Utility;

    /// <summary>
    /// Represents a view for the DALI 102 feature.
    /// </summary>
    internal class Dali102View : ViewBase
    {
        /// <summary>
        /// The privilege evaluator.
        /// </summary>
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// The view model.
        /// </summary>
        private readonly Dali102ViewModel _viewModel;

        /// <summary>
        /// The control.
        /// </summary>
        private ZentevikDali102Control _control;

        /// <summary>
        /// Initializes a new instance of the <see cref="Dali102View"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="privileges">The privilege evaluator.</param>
        internal Dali102View(Dali102ViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            // Both fields must be set before AddControls runs, because AddControls calls
            // PutValuesInView and InitializePrivileges, which read _viewModel and _privileges;
            // swapping these steps would make them read null fields.
            _viewModel = viewModel;
            _privileges = privileges;

            // The layout is set up first, so the control added next docks into an already sized,
            // auto-scrolling view.
            this.InitializeComponent();
            this.AddControls();
        }

        /// <summary>
        /// Detaches the control's event handlers.
        /// </summary>
        /// <returns>A value indicating whether the control has been deactivated.</returns>
        protected override bool DisposeControls()
        {
            // With no control there is nothing to detach, and the method still reports success.
            if (_control == null)
            {
                return true;
            }

            // Each removal mirrors a subscription in AddControls, and the two lists must be kept
            // in step; a handler left attached keeps this view reachable from the control and
            // still forwards its edits to the view model.
            _control.ChangedPowerOnLevel -= ControlOnChangedPowerOnLevel;
            _control.ChangedSystemFailureLevel -= ControlOnChangedSystemFailureLevel;
            _control.ChangedMinLevel -= ControlOnChangedMinLevel;
            _control.ChangedMaxLevel -= ControlOnChangedMaxLevel;
            _control.ChangedFadeTime -= ControlOnChangedFadeTime;
            _control.ChangedFadeRate -= ControlOnChangedFadeRate;
            _control.ChangedExtendedFadeTimeBase -= ControlOnChangedExtendedFadeTimeBase;
            _control.ChangedExtendedFadeTimeMultiplier -= ControlOnChangedExtendedFadeTimeMultiplier;
            _control.ChangedOperatingMode -= this.OnControlOnChangedOperatingMode;
            _control.ChangedShortAddress -= this.ControlOnChangedShortAddress;
            _control.ChangedScenes -= this.ControlOnChangedScenes;
            _control.ChangedGearGroups -= this.ControlOnChangedGearGroups;

            // The result is true on both paths.
            return true;
        }

        /// <summary>
        /// Puts the current values to the view.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            // Nothing can be shown until AddControls has created the control.
            if (_control == null)
            {
                return;
            }

            // Change events are held while values are copied in, so the setters below do not come
            // back through the handlers as user edits.
            _control.SuspentEvents();

            // Either of UpdateMaxLevel and UpdateMinLevel also writes the cross bounds between the
            // minimum and maximum levels, so their order here does not change the result.
            this.UpdatePowerOnLevel();
            this.UpdateSystemFailureLevel();
            this.UpdateMaxLevel();
            this.UpdateMinLevel();
            this.UpdateComboBoxes();
            this.UpdateOthers();
            this.UpdateScenes();
            this.UpdateGroups();

            // Events resume only after all eight groups have been written.
            _control.ResumeEvents();
        }

        /// <summary>
        /// Called when a property was changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes raised before the view's handle exists are not applied here; the constructor
            // has already filled the control from the view model through AddControls.
            if (this.Created)
            {
                // The lambda captures the event arguments, and the update runs through
                // Threading.ExecuteAction with this view passed along.
                Threading.ExecuteAction(new Action(() => this.UpdateOnPropertyChanged(e)), this);
            }
        }

        /// <summary>
        /// Updates on a argument change.
        /// </summary>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The update state is raised before, and cleared after, the control is written, and
            // completion is announced only once events have resumed.
            this.SetUpdateState(true);
            _control.SuspentEvents();

            // The checks are independent ifs, not else-ifs, so a single property name can trigger
            // several refreshes; PropertyName must not be null, because Contains is called on it
            // further down.
            if (e.PropertyName == FeatureSet.Dali102.PowerOnLevel)
            {
                this.UpdatePowerOnLevel();
            }

            if (e.PropertyName == FeatureSet.Dali102.SystemFailureLevel)
            {
                this.UpdateSystemFailureLevel();
            }

            if (e.PropertyName == FeatureSet.Dali102.MaxLevel)
            {
                this.UpdateMaxLevel();
            }

            if (e.PropertyName == FeatureSet.Dali102.MinLevel)
            {
                this.UpdateMinLevel();
            }

            // Short address and operating mode share UpdateOthers, so a change to either one
            // refreshes both.
            if (e.PropertyName == FeatureSet.Dali102.ShortAddress || e.PropertyName == FeatureSet.Dali102.OperatingMode)
            {
                this.UpdateOthers();
            }

            // A change to any of the four fade parameters refreshes all four values, along with
            // their status and message.
            if (e.PropertyName == FeatureSet.Dali102.FadeTime || e.PropertyName == FeatureSet.Dali102.FadeRate
                || e.PropertyName == FeatureSet.Dali102.ExtendedFadeTimeBase
                || e.PropertyName == FeatureSet.Dali102.ExtendedFadeTimeMultiplier)
            {
                this.UpdateComboBoxes();
            }

            // This is a substring match, not an equality test: any name containing "Scene"
            // (case-sensitive) refreshes all sixteen scenes, the shared range and the combined
            // status.
            if (e.PropertyName.Contains("Scene"))
            {
                this.UpdateScenes();
            }

            // Likewise, any name containing "Group" rewrites all sixteen group flags and the
            // shared group status.
            if (e.PropertyName.Contains("Group"))
            {
                this.UpdateGroups();
            }

            // The order is resume, then clear the update state, then raise completion, so
            // listeners see a finished, live control.
            _control.ResumeEvents();
            this.SetUpdateState(false);
            this.InvokeViewUpdateCompleted();
        }

        /// <summary>
        /// Adds the controls.
        /// </summary>
        private void AddControls()
        {
            // This guard stops a repeated call from creating and subscribing a second control; on
            // the first call _control is still null and not in the collection.
            if (this.Controls.Contains(_control))
            {
                return;
            }

            // The control is docked to the top of this auto-scrolling view.
            _control = new ZentevikDali102Control() 
            { 
                Dock = DockStyle.Top 
            };
            // The handlers are attached before the control is added and filled, but no change
            // event reaches them during the fill, because events are suspended.
            _control.ChangedPowerOnLevel += ControlOnChangedPowerOnLevel;
            _control.ChangedSystemFailureLevel += ControlOnChangedSystemFailureLevel;
            _control.ChangedMinLevel += ControlOnChangedMinLevel;
            _control.ChangedMaxLevel += ControlOnChangedMaxLevel;
            _control.ChangedFadeTime += ControlOnChangedFadeTime;
            _control.ChangedFadeRate += ControlOnChangedFadeRate;
            _control.ChangedExtendedFadeTimeBase += ControlOnChangedExtendedFadeTimeBase;
            _control.ChangedExtendedFadeTimeMultiplier += ControlOnChangedExtendedFadeTimeMultiplier;
            _control.ChangedOperatingMode += this.OnControlOnChangedOperatingMode;
            _control.ChangedShortAddress += this.ControlOnChangedShortAddress;
            _control.ChangedScenes += this.ControlOnChangedScenes;
            _control.ChangedGearGroups += this.ControlOnChangedGearGroups;
            // The control joins the view's Controls collection, which is also what the guard at
            // the top checks.
            this.Controls.Add(_control);

            // The selectable lists are loaded with events held, so filling them does not write
            // into the view model. Fade time and extended fade time base share
            // DefaultConfigurations.
            _control.SuspentEvents();
            _control.FadeTimeConfigurations(Dali102ViewModelDefaults.DefaultConfigurations);
            _control.FadeRateConfigurations(Dali102ViewModelDefaults.FadeRateConfigurations);
            _control.ExtendedFadeTimeBaseConfigurations(Dali102ViewModelDefaults.DefaultConfigurations);
            _control.ExtendedFadeTimeMuliplierConfigurations(Dali102ViewModelDefaults.ExtendedFadeTimeMultiplierConfigurations);
            _control.ResumeEvents();
            // Values are copied in only after the lists are filled, so the fade values set by
            // UpdateComboBoxes are written into populated lists.
            this.PutValuesInView();

            // The privilege is applied last, once the control exists and holds its values.
            this.InitializePrivileges();
        }

        /// <summary>
        /// Updates the power on level.
        /// </summary>
        private void UpdatePowerOnLevel()
        {
            // The control's upper limit is one below the view model's Max, so a Max of 255 gives
            // the control 254 as its highest power-on level; Value is written last, after the new
            // range and status.
            _control.PowerOnLevelMax = _viewModel.PowerOnLevel.Max - 1;
            _control.PowerOnLevelMin = _viewModel.PowerOnLevel.Min;
            _control.PowerOnLevelStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.PowerOnLevel.Status);
            _control.PowerOnLevelStatusMessage = this._viewModel.PowerOnLevel.StatusMessage;
            _control.PowerOnLevel = _viewModel.PowerOnLevel.Value;
        }

        /// <summary>
        /// Updates the system failure level.
        /// </summary>
        private void UpdateSystemFailureLevel()
        {
            // This uses the same Max - 1 rule as the power-on level; a Max of 255 becomes 254 in
            // the control.
            _control.SystemFailureLevelMax = _viewModel.SystemFailureLevel.Max - 1;
            _control.SystemFailureLevelMin = _viewModel.SystemFailureLevel.Min;
            _control.SystemFailureLevelStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.SystemFailureLevel.Status);
            _control.SystemFailureLevelStatusMessage = this._viewModel.SystemFailureLevel.StatusMessage;
            _control.SystemFailureLevel = _viewModel.SystemFailureLevel.Value;
        }

        /// <summary>
        /// Updates the maximum level.
        /// </summary>
        private void UpdateMaxLevel()
        {
            // Unlike the power-on and system failure levels, the maximum level passes Max through
            // unchanged.
            _control.MaxLevelMax = _viewModel.MaxLevel.Max;
            _control.MaxLevelMin = _viewModel.MaxLevel.Min;
            _control.MaxLevelStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.MaxLevel.Status);
            _control.MaxLevelStatusMessage = this._viewModel.MaxLevel.StatusMessage;
            // The two inner bounds link the level pair. With MinLevel 10 and MaxLevel 200,
            // MaxLevelMinInner becomes 10 and MinLevelMaxInner becomes 200.
            _control.MaxLevelMinInner = _viewModel.MinLevel.Value;
            _control.MinLevelMaxInner = _viewModel.MaxLevel.Value;
            _control.MaxLevel = _viewModel.MaxLevel.Value;
        }

        /// <summary>
        /// Updates the minimum level.
        /// </summary>
        private void UpdateMinLevel()
        {
            // The minimum level's outer range comes straight from the view model, without
            // adjustment.
            _control.MinLevelMax = _viewModel.MinLevel.Max;
            _control.MinLevelMin = _viewModel.MinLevel.Min;
            _control.MinLevelStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.MinLevel.Status);
            _control.MinLevelStatusMessage = this._viewModel.MinLevel.StatusMessage;
            // The same two inner bounds are written here as in UpdateMaxLevel, so a refresh of
            // either level alone keeps both bounds current.
            _control.MinLevelMaxInner = _viewModel.MaxLevel.Value;
            _control.MaxLevelMinInner = _viewModel.MinLevel.Value;
            _control.MinLevel = _viewModel.MinLevel.Value;
        }

        /// <summary>
        /// Updates the combo boxes.
        /// </summary>
        private void UpdateComboBoxes()
        {
            // Here the value is set before its status, which differs from the level methods; each
            // of the four fade parameters gets its value, its border status and its message.
            _control.FadeTime = _viewModel.FadeTime.Value;
            _control.FadeTimeStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.FadeTime.Status);
            _control.FadeTimeStatusMessage = this._viewModel.FadeTime.StatusMessage;

            _control.FadeRate = _viewModel.FadeRate.Value;
            _control.FadeRateStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.FadeRate.Status);
            _control.FadeRateStatusMessage = this._viewModel.FadeRate.StatusMessage;

            _control.ExtendedFadeTimeBase = _viewModel.ExtendedFadeTimeBase.Value;
            _control.ExtendedFadeTimeBaseStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.ExtendedFadeTimeBase.Status);
            _control.ExtendedFadeTimeBaseStatusMessage = this._viewModel.ExtendedFadeTimeBase.StatusMessage;
            
            _control.ExtendedFadeTimeMultiplier = _viewModel.ExtendedFadeTimeMultiplier.Value;
            _control.ExtendedFadeTimeMultiplierStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.ExtendedFadeTimeMultiplier.Status);
            _control.ExtendedFadeTimeMultiplierStatusMessage = this._viewModel.ExtendedFadeTimeMultiplier.StatusMessage;
        }

        /// <summary>
        /// Updates the operating mode and the short address.
        /// </summary>
        private void UpdateOthers()
        {
            // Only a Max is pushed for operating mode and short address; no Min is set for these
            // two.
            _control.OperatingMode = this._viewModel.OperatingMode.Value;
            _control.OperatingModeMax = this._viewModel.OperatingMode.Max;
            _control.OperatingModeStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.OperatingMode.Status);
            _control.OperatingModeStatusMessage = this._viewModel.OperatingMode.StatusMessage;

            _control.ShortAddress = this._viewModel.ShortAddress.Value;
            _control.ShortAddressMax = this._viewModel.ShortAddress.Max;
            _control.ShortAddressStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.ShortAddress.Status);
            _control.ShortAddressStatusMessage = this._viewModel.ShortAddress.StatusMessage;
        }

        /// <summary>
        /// Updates the groups.
        /// </summary>
        private void UpdateGroups()
         {
            // One status and one message cover all sixteen groups. The group flags are direct view
            // model properties, unlike the scenes, which are parameters with a Value.
            _control.GroupStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.GearGroupsStatus);
            _control.GroupStatusMessage = this._viewModel.GearGroupsStatusMessage;
            _control.Group0 = this._viewModel.GearGroup0;
            _control.Group1 = this._viewModel.GearGroup1;
            _control.Group2 = this._viewModel.GearGroup2;
            _control.Group3 = this._viewModel.GearGroup3;
            _control.Group4 = this._viewModel.GearGroup4;
            _control.Group5 = this._viewModel.GearGroup5;
            _control.Group6 = this._viewModel.GearGroup6;
            _control.Group7 = this._viewModel.GearGroup7;
            _control.Group8 = this._viewModel.GearGroup8;
            _control.Group9 = this._viewModel.GearGroup9;
            _control.Group10 = this._viewModel.GearGroup10;
            _control.Group11 = this._viewModel.GearGroup11;
            _control.Group12 = this._viewModel.GearGroup12;
            _control.Group13 = this._viewModel.GearGroup13;
            _control.Group14 = this._viewModel.GearGroup14;
            _control.Group15 = this._viewModel.GearGroup15;
        }

        /// <summary>
        /// Updates the scenes.
        /// </summary>
        private void UpdateScenes()
        {
            // The range for every scene is taken from Scene0 alone and passed in the order Max,
            // then Min.
            _control.InitializeSceneDefaults(_viewModel.Scene0.Max, _viewModel.Scene0.Min);
            // The scene border shows the combined status and message that the view model computes
            // across the scenes.
            _control.ScenesStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.SceneParameterStatus());
            _control.ScenesStatusMessage = this._viewModel.SceneStatusMessage();
            _control.Scene0 = this._viewModel.Scene0.Value;
            _control.Scene1 = this._viewModel.Scene1.Value;
            _control.Scene2 = this._viewModel.Scene2.Value;
            _control.Scene3 = this._viewModel.Scene3.Value;
            _control.Scene4 = this._viewModel.Scene4.Value;
            _control.Scene5 = this._viewModel.Scene5.Value;
            _control.Scene6 = this._viewModel.Scene6.Value;
            _control.Scene7 = this._viewModel.Scene7.Value;
            _control.Scene8 = this._viewModel.Scene8.Value;
            _control.Scene9 = this._viewModel.Scene9.Value;
            _control.Scene10 = this._viewModel.Scene10.Value;
            _control.Scene11 = this._viewModel.Scene11.Value;
            _control.Scene12 = this._viewModel.Scene12.Value;
            _control.Scene13 = this._viewModel.Scene13.Value;
            _control.Scene14 = this._viewModel.Scene14.Value;
            _control.Scene15 = this._viewModel.Scene15.Value;
        }

        /// <summary>
        /// Initializes the privileges.
        /// </summary>
        private void InitializePrivileges()
        {
            // Without a control there is nothing to enable or disable.
            if (_control == null)
            {
                return;
            }

            // In this file it is called only from AddControls, so the flag is evaluated once for
            // each control that is created.
            _control.ConfiguringAllowed = this._privileges.OperationAllowedOnFeature(Feature.Dali102, FeatureOperation.ConfigurationModify);
        }

        /// <summary>
        /// Called when the gear groups are changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="dali102EventArgs">The <see cref="PropertyEventArgs"/> instance containing the event data.</param>
        private void ControlOnChangedGearGroups(object sender, PropertyEventArgs dali102EventArgs)
        {
            // The control reports which checkbox changed by its name, and the new value is read
            // back from the control's property rather than from the event arguments. A name with
            // no matching case is ignored.
            switch (dali102EventArgs.Name)
            {
                case "chkGroup0":
                    this._viewModel.GearGroup0 = _control.Group0;
                    break;

                case "chkGroup1":
                    this._viewModel.GearGroup1 = _control.Group1;
                    break;

                case "chkGroup2":
                    this._viewModel.GearGroup2 = _control.Group2;
                    break;

                case "chkGroup3":
                    this._viewModel.GearGroup3 = _control.Group3;
                    break;

                case "chkGroup4":
                    this._viewModel.GearGroup4 = _control.Group4;
                    break;

                case "chkGroup5":
                    this._viewModel.GearGroup5 = _control.Group5;
                    break;

                case "chkGroup6":
                    this._viewModel.GearGroup6 = _control.Group6;
                    break;

                case "chkGroup7":
                    this._viewModel.GearGroup7 = _control.Group7;
                    break;

                case "chkGroup8":
                    this._viewModel.GearGroup8 = _control.Group8;
                    break;

                case "chkGroup9":
                    this._viewModel.GearGroup9 = _control.Group9;
                    break;

                case "chkGroup10":
                    this._viewModel.GearGroup10 = _control.Group10;
                    break;

                case "chkGroup11":
                    this._viewModel.GearGroup11 = _control.Group11;
                    break;

                case "chkGroup12":
                    this._viewModel.GearGroup12 = _control.Group12;
                    break;

                case "chkGroup13":
                    this._viewModel.GearGroup13 = _control.Group13;
                    break;

                case "chkGroup14":
                    this._viewModel.GearGroup14 = _control.Group14;
                    break;

                case "chkGroup15":
                    this._viewModel.GearGroup15 = _control.Group15;
                    break;
            }
        }

        /// <summary>
        /// Called when the scenes are changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="dali102EventArgs">The <see cref="PropertyEventArgs"/> instance containing the event data.</param>
        private void ControlOnChangedScenes(object sender, PropertyEventArgs dali102EventArgs)
        {
            // Each "nudSceneN" name maps to SceneN.Value; a name with no matching case changes
            // nothing.
            switch (dali102EventArgs.Name)
            {
                case "nudScene0":
                    this._viewModel.Scene0.Value = _control.Scene0;
                    break;

                case "nudScene1":
                    this._viewModel.Scene1.Value = _control.Scene1;
                    break;

                case "nudScene2":
                    this._viewModel.Scene2.Value = _control.Scene2;
                    break;

                case "nudScene3":
                    this._viewModel.Scene3.Value = _control.Scene3;
                    break;

                case "nudScene4":
                    this._viewModel.Scene4.Value = _control.Scene4;
                    break;

                case "nudScene5":
                    this._viewModel.Scene5.Value = _control.Scene5;
                    break;

                case "nudScene6":
                    this._viewModel.Scene6.Value = _control.Scene6;
                    break;

                case "nudScene7":
                    this._viewModel.Scene7.Value = _control.Scene7;
                    break;

                case "nudScene8":
                    this._viewModel.Scene8.Value = _control.Scene8;
                    break;

                case "nudScene9":
                    this._viewModel.Scene9.Value = _control.Scene9;
                    break;

                case "nudScene10":
                    this._viewModel.Scene10.Value = _control.Scene10;
                    break;

                case "nudScene11":
                    this._viewModel.Scene11.Value = _control.Scene11;
                    break;

                case "nudScene12":
                    this._viewModel.Scene12.Value = _control.Scene12;
                    break;

                case "nudScene13":
                    this._viewModel.Scene13.Value = _control.Scene13;
                    break;

                case "nudScene14":
                    this._viewModel.Scene14.Value = _control.Scene14;
                    break;

                case "nudScene15":
                    this._viewModel.Scene15.Value = _control.Scene15;
                    break;
            }
        }

        /// <summary>
        /// Controls the on changed short address.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        private void ControlOnChangedShortAddress(object sender, EventArgs args)
        {
            // Short address and operating mode are assigned without the byte cast used by the
            // other handlers.
            this._viewModel.ShortAddress.Value = _control.ShortAddress;
        }

        /// <summary>
        /// Controls the on changed operating mode.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        private void OnControlOnChangedOperatingMode(object sender, EventArgs args)
        {
            // The control's current operating mode is written directly into the view model
            // parameter.
            this._viewModel.OperatingMode.Value = _control.OperatingMode;
        }

        /// <summary>
        /// Controls the on changed extended fade time multiplier.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        private void ControlOnChangedExtendedFadeTimeMultiplier(object sender, EventArgs args)
        {
            // The explicit byte cast keeps only the low eight bits in an unchecked context, so a
            // control value of 256 would be stored as 0.
            this._viewModel.ExtendedFadeTimeMultiplier.Value = (byte)_control.ExtendedFadeTimeMultiplier;
        }

        /// <summary>
        /// Controls the on changed extended fade time base.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        private void ControlOnChangedExtendedFadeTimeBase(object sender, EventArgs args)
        {
            // This uses the same byte cast as the multiplier, and the value comes from the control
            // at the time the event fires.
            this._viewModel.ExtendedFadeTimeBase.Value = (byte)_control.ExtendedFadeTimeBase;
        }

        /// <summary>
        /// Control's the on changed fade rate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        private void ControlOnChangedFadeRate(object sender, EventArgs args)
        {
            // The selected fade rate is narrowed to a byte before it is stored.
            this._viewModel.FadeRate.Value = (byte)_control.FadeRate;
        }

        /// <summary>
        /// Control's the on changed fade time.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        private void ControlOnChangedFadeTime(object sender, EventArgs args)
        {
            // The selected fade time is narrowed to a byte before it is stored.
            this._viewModel.FadeTime.Value = (byte)_control.FadeTime;
        }

        /// <summary>
        /// Control's the on changed maximum level.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        private void ControlOnChangedMaxLevel(object sender, EventArgs args)
        {
            // Writing the maximum level raises a view model change that, through UpdateMaxLevel,
            // refreshes the minimum level's inner bound as well.
            this._viewModel.MaxLevel.Value = (byte)_control.MaxLevel;
        }

        /// <summary>
        /// Control's the on changed minimum level.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        private void ControlOnChangedMinLevel(object sender, EventArgs args)
        {
            // Writing the minimum level likewise leads back to UpdateMinLevel, which refreshes the
            // maximum level's inner bound.
            this._viewModel.MinLevel.Value = (byte)_control.MinLevel;
        }

        /// <summary>
        /// Control's the on changed System Failure level.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        private void ControlOnChangedSystemFailureLevel(object sender, EventArgs args)
        {
            // The control caps this value at the view model's Max - 1, so within that range the
            // byte cast loses nothing.
            this._viewModel.SystemFailureLevel.Value = (byte)_control.SystemFailureLevel;
        }

        /// <summary>
        /// Control's the on changed power on level.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        private void ControlOnChangedPowerOnLevel(object sender, EventArgs args)
        {
            // The range is set as in UpdatePowerOnLevel, so a power-on level of at most Max - 1 is
            // stored back as a byte.
            this._viewModel.PowerOnLevel.Value = (byte)_control.PowerOnLevel;
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Dali102View
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Dali102View";
            this.Size = new System.Drawing.Size(70, 70);
            this.ResumeLayout(false);
        }
    }
}
