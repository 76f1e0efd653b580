/*
 * Binds a coded-mains settings control to its view model in both directions inside a scrollable
 * WinForms view. The constructor lays out the view, subscribes to the view model's enabled-changed
 * event, and then calls AddControls, which creates the docked control, wires its change events,
 * loads the fade-time tables, pushes the current values and applies privileges. View-model
 * property changes refresh only the matching group of settings, with the control's events
 * suspended so the refresh is not echoed back. User edits flow back through handlers that write
 * the matching view-model parameter, and DisposeControls removes every subscription made here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FeatureCodedMains;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
	internal class CodedMainsView : ViewBase
	{
		private readonly CodedMainsViewModel _viewModel;
		private readonly IPrivilegesAdapter _privileges;
		/// <summary>
		/// Stays null until AddControls runs, which is why PutValuesInView and InitializePrivileges
		/// check it before use.
		/// </summary>
		private ZentevikCodedMainsControl _control;

		internal CodedMainsView(CodedMainsViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
		{
			_viewModel = viewModel;
			_privileges = privileges;

			InitializeComponent();

			// Any change of the enabled state triggers a full refresh of every group, not just the
			// enabled checkbox.
			_viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;

			AddControls();
		}

		/// <summary>
		/// Unhooks the view-model and control events so that neither publisher keeps calling into
		/// or holding this view after disposal.
		/// </summary>
		protected override bool DisposeControls()
		{
			_viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;

			if (_control != null)
			{
				_control.ChangedEnable -= ControlOnChangedEnable;
				_control.ChangedOverride -= ControlOnChangedOverride;
				_control.ChangedFadeTime -= ControlOnChangedFadeTime;
				_control.ChangedFastFadeTime -= ControlOnChangedFastFadeTime;
				_control.ChangedFallbackDetectionTime -= ControlOnChangedFallbackDetectionTime;
				_control.ChangedPowerOnLevel -= ControlOnChangedPowerOnLevel;
				_control.ChangedScenes -= ControlOnChangedScenes;
			}

			return true;
		}

		/// <summary>
		/// Writes every view-model value into the control, for example on first show or when the
		/// enabled state flips.
		/// </summary>
		protected sealed override void PutValuesInView()
		{
			if (_control == null)
				return;

			// Setting control properties would otherwise raise the Changed* events, whose handlers
			// would write the same values back into the view model.
			_control.SuspendEvents();
			UpdateFallbackDetectionTime();
			UpdatePowerOnLevel();
			UpdateComboBoxes();
			UpdateOthers();
			UpdateScenes();
			_control.ResumeEvents();
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
		{
			// Notifications that arrive before the control is created are dropped; the initial
			// values are pushed by AddControls instead. The update itself is run through
			// Threading.ExecuteAction with this view.
			if(Created)
				Threading.ExecuteAction(() => UpdateOnPropertyChanged(eventArgs), this);
		}

		private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
		{
			// The update state brackets the refresh, and InvokeViewUpdateCompleted is raised only
			// after events have resumed.
			SetUpdateState(true);

			_control.SuspendEvents();
			if (e.PropertyName == FeatureSet.CodedMains.Enabled || e.PropertyName == FeatureSet.CodedMains.Override)
				UpdateOthers();
			if (e.PropertyName == FeatureSet.CodedMains.FadeTime || e.PropertyName == FeatureSet.CodedMains.FastFadeTime)
				UpdateComboBoxes();
			if (e.PropertyName == FeatureSet.CodedMains.FallbackDetectionTime)
				UpdateFallbackDetectionTime();
			if (e.PropertyName == FeatureSet.CodedMains.PowerOnLevel)
				UpdatePowerOnLevel();
			// This is a substring match, so every property whose name contains "Scene" refreshes
			// all thirteen scenes together, because they share one status and message.
			if (e.PropertyName.Contains("Scene"))
				UpdateScenes();
			_control.ResumeEvents();

			SetUpdateState(false);
			InvokeViewUpdateCompleted();
		}

		private void AddControls()
		{
			// Contains returns false while _control is still null, so this guard only stops a
			// second control from being added.
			if (Controls.Contains(_control))
				return;

			_control = new ZentevikCodedMainsControl {Dock = DockStyle.Top};
			_control.ChangedEnable += ControlOnChangedEnable;
			_control.ChangedOverride += ControlOnChangedOverride;
			_control.ChangedFadeTime += ControlOnChangedFadeTime;
			_control.ChangedFastFadeTime += ControlOnChangedFastFadeTime;
			_control.ChangedFallbackDetectionTime += ControlOnChangedFallbackDetectionTime;
			_control.ChangedPowerOnLevel += ControlOnChangedPowerOnLevel;
			_control.ChangedScenes += ControlOnChangedScenes;
			
			Controls.Add(_control);

			// The fade-time tables are loaded before PutValuesInView, so the fade-time selectors
			// already have their entries when FadeTime and FastFadeTime are assigned.
			_control.SuspendEvents();
			_control.FadeTimeConfigurations(CodedMainsViewModelDefaults.FadeTimeIndex, CodedMainsViewModelDefaults.FadeTimeSeconds);
			_control.FastFadeTimeConfigurations(CodedMainsViewModelDefaults.FastFadeTimesIndex, CodedMainsViewModelDefaults.FastFadeTimesSeconds);
			_control.ResumeEvents();
			
			PutValuesInView();
			InitializePrivileges();
		}

		private void UpdateFallbackDetectionTime()
		{
			// The limits are assigned before the value, so the value is applied against the
			// current range.
			_control.FallbackDetectionTimeMax = _viewModel.FallbackDetectionTime.Max;
			_control.FallbackDetectionTimeMin = _viewModel.FallbackDetectionTime.Min;
			_control.FallbackDetectionTimeStatus = _viewModel.FallbackDetectionTime.Status.ParameterStatusToBorderStatus();
			_control.FallbackDetectionTimeStatusMessage = _viewModel.FallbackDetectionTime.StatusMessage;
			_control.FallbackDetectionTime = _viewModel.FallbackDetectionTime.Value;
		}

		private void UpdatePowerOnLevel()
		{
			_control.PowerOnLevelMax = _viewModel.PowerOnLevel.Max;
			_control.PowerOnLevelMin = _viewModel.PowerOnLevel.Min;
			_control.PowerOnLevelStatus = _viewModel.PowerOnLevel.Status.ParameterStatusToBorderStatus();
			_control.PowerOnLevelStatusMessage = _viewModel.PowerOnLevel.StatusMessage;
			_control.PowerOnLevel = _viewModel.PowerOnLevel.Value;
		}

		private void UpdateComboBoxes()
		{	
			_control.FadeTime = _viewModel.FadeTime.Value;
			_control.FadeTimeStatus = _viewModel.FadeTime.Status.ParameterStatusToBorderStatus();
			_control.FadeTimeStatusMessage = _viewModel.FadeTime.StatusMessage;
			
			_control.FastFadeTime = _viewModel.FastFadeTime.Value;
			_control.FastFadeTimeStatus = _viewModel.FastFadeTime.Status.ParameterStatusToBorderStatus();
			_control.FastFadeTimeStatusMessage = _viewModel.FastFadeTime.StatusMessage;
		}

		private void UpdateOthers()
		{
			// Copies the enabled flag, which parts are shown and the override value and status; it
			// is refreshed when either Enabled or Override changes.
			_control.FeatureEnabled = _viewModel.FeatureEnabled;
			_control.ShowEnabled = _viewModel.HasEnabled;
			_control.ShowOverride = _viewModel.HasOverride;
			_control.OverrideHandledByInterfaceSelection = _viewModel.OverrideHandledByInterfaceSelection;
			_control.Override = _viewModel.Override.Value;
			_control.OverrideStatus = _viewModel.Override.Status.ParameterStatusToBorderStatus();
			_control.OverrideStatusMessage = _viewModel.Override.StatusMessage;
		}
		
		private void UpdateScenes()
		{
			// The range taken from Scene1 is applied as the default for every scene field.
			_control.InitializeSceneDefaults(_viewModel.Scene1.Max, _viewModel.Scene1.Min);
			_control.ScenesStatus = _viewModel.SceneParameterStatus().ParameterStatusToBorderStatus();
			_control.ScenesStatusMessage = _viewModel.SceneStatusMessage();
			_control.Scene0 = _viewModel.Scene0.Value;
			_control.Scene1 = _viewModel.Scene1.Value;
			_control.Scene2 = _viewModel.Scene2.Value;
			_control.Scene3 = _viewModel.Scene3.Value;
			_control.Scene4 = _viewModel.Scene4.Value;
			_control.Scene5 = _viewModel.Scene5.Value;
			_control.Scene6 = _viewModel.Scene6.Value;
			_control.Scene7 = _viewModel.Scene7.Value;
			_control.Scene8 = _viewModel.Scene8.Value;
			_control.Scene9 = _viewModel.Scene9.Value;
			_control.Scene10 = _viewModel.Scene10.Value;
			_control.Scene11 = _viewModel.Scene11.Value;
			_control.Scene12 = _viewModel.Scene12.Value;
		}

		private void InitializePrivileges()
		{
			if (_control == null)
				return;
			// Enabling and configuring are checked as separate operations, so a user may be
			// allowed one without the other.
			_control.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.CodedMains, FeatureOperation.EnabledModify);
			_control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.CodedMains, FeatureOperation.ConfigurationModify);
		}

		private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
		{
			PutValuesInView();
		}

		private void ControlOnChangedScenes(object sender, PropertyEventArgs codedMainsEventArgs)
		{
			// The name identifies which scene field changed, from nudScene0 through nudScene12;
			// any other name is ignored and nothing is written.
			switch (codedMainsEventArgs.Name)
			{
				case "nudScene0":
					_viewModel.Scene0.Value = _control.Scene0;
					break;
				case "nudScene1":
					_viewModel.Scene1.Value = _control.Scene1;
					break;
				case "nudScene2":
					_viewModel.Scene2.Value = _control.Scene2;
					break;
				case "nudScene3":
					_viewModel.Scene3.Value = _control.Scene3;
					break;
				case "nudScene4":
					_viewModel.Scene4.Value = _control.Scene4;
					break;
				case "nudScene5":
					_viewModel.Scene5.Value = _control.Scene5;
					break;
				case "nudScene6":
					_viewModel.Scene6.Value = _control.Scene6;
					break;
				case "nudScene7":
					_viewModel.Scene7.Value = _control.Scene7;
					break;
				case "nudScene8":
					_viewModel.Scene8.Value = _control.Scene8;
					break;
				case "nudScene9":
					_viewModel.Scene9.Value = _control.Scene9;
					break;
				case "nudScene10":
					_viewModel.Scene10.Value = _control.Scene10;
					break;
				case "nudScene11":
					_viewModel.Scene11.Value = _control.Scene11;
					break;
				case "nudScene12":
					_viewModel.Scene12.Value = _control.Scene12;
					break;
			}
		}
		
		private void ControlOnChangedEnable(object sender, EventArgs e)
		{
			// Writing the flag to the view model may raise FeatureEnabledChanged, which then
			// repaints the whole view through PutValuesInView.
			_viewModel.FeatureEnabled = _control.FeatureEnabled;
		}

		private void ControlOnChangedOverride(object sender, EventArgs e)
		{
			_viewModel.Override.Value = _control.Override;
		}

		private void ControlOnChangedFadeTime(object sender, EventArgs args)
		{
			// The control's value is narrowed to byte before being assigned to the view-model
			// parameter; the same cast is used for the other numeric settings below.
			_viewModel.FadeTime.Value = (byte)_control.FadeTime;
		}

		private void ControlOnChangedFastFadeTime(object sender, EventArgs args)
		{
			_viewModel.FastFadeTime.Value = (byte)_control.FastFadeTime;
		}

		private void ControlOnChangedFallbackDetectionTime(object sender, EventArgs args)
		{
			_viewModel.FallbackDetectionTime.Value = (byte) _control.FallbackDetectionTime;
		}

		private void ControlOnChangedPowerOnLevel(object sender, EventArgs args)
		{
			_viewModel.PowerOnLevel.Value = (byte) _control.PowerOnLevel;
		}

		/// <summary>
		/// Layout only: font-based scaling, auto-scroll so the docked control can scroll, and a
		/// small initial size.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "CodedMainsView";
			this.Size = new System.Drawing.Size(70, 70);
			this.ResumeLayout(false);
		}
	}
}
