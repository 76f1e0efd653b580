/*
 * Hosts a docked control with four colour-group settings for Lcu2070 and keeps it in step with the
 * view model in both directions. On construction the control is created and its combo boxes are
 * filled from the defaults. The view model's four values are then copied in, and configuring is
 * allowed or blocked according to the privileges adapter. One handler per group then writes each
 * edited value back to the matching view model setting, and DisposeControls detaches those
 * handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using FeatureLcu2070;

namespace MultiOne.Features.View
{
	/// <summary>
	///     Control for configuring <see cref="Lcu2070" /> settings.
	/// </summary>
	internal class Lcu2070View : ViewBase
	{
		#region Private fields

		private LordeMex.Features.ZentevikLcu2070Control _control;
		private readonly Lcu2070ViewModel _viewModel;
		private readonly PrivilegesWrapper.IPrivilegesAdapter _privileges;

		#endregion

		#region Constructor

		internal Lcu2070View(Lcu2070ViewModel viewModel,
												 PrivilegesWrapper.IPrivilegesAdapter privileges) : base(viewModel)
		{
			InitializeComponent();

			// Both fields are set before AddControls runs, because PutValuesInView reads
			// _viewModel and InitializePrivileges reads _privileges.
			_viewModel = viewModel;
			_privileges = privileges;
			AddControls();
		}
		#endregion

		#region Methods

		protected override bool DisposeControls()
		{
			if (_control != null)
			{
				_control.RedGroupSettingChanged -= OnRedGroupSettingChanged;
				_control.PurpleGroupSettingChanged -= OnPurpleGroupSettingChanged;
				_control.GreenGroupSettingChanged -= OnGreenGroupSettingChanged;
				_control.YellowGroupSettingChanged -= OnYellowGroupSettingChanged;
			}

			return true;
		}

		/// <summary>
		/// Expects _control to exist already; AddControls creates it before the first call.
		/// </summary>
		protected sealed override void PutValuesInView()
		{
			_control.RedGroupSetting = _viewModel.RedGroupSettings.Value;
			_control.PurpleGroupSetting = _viewModel.PurpleGroupSettings.Value;
			_control.GreenGroupSetting = _viewModel.GreenGroupSettings.Value;
			_control.YellowGroupSetting = _viewModel.YellowGroupSettings.Value;
		}

		#endregion

		#region Private methods

		private void AddControls()
		{
			// The block runs only when the current control is not already a child, so a repeated
			// call does not add a second one.
			if (!Controls.Contains(_control))
			{
				_control = new LordeMex.Features.ZentevikLcu2070Control { Dock = DockStyle.Fill };
				Controls.Add(_control);
				// The combo boxes get their item lists from the defaults before PutValuesInView
				// puts the current values in.
				_control.InitializeComboBoxes(Lcu2070ViewModelDefaults.GroupSettings);

				PutValuesInView();
				InitializePrivileges();

				// Handlers are attached only after the initial values are put in, so those writes
				// cannot reach the view model through them.
				_control.RedGroupSettingChanged += OnRedGroupSettingChanged;
				_control.PurpleGroupSettingChanged += OnPurpleGroupSettingChanged;
				_control.GreenGroupSettingChanged += OnGreenGroupSettingChanged;
				_control.YellowGroupSettingChanged += OnYellowGroupSettingChanged;
			}
		}

		private void InitializePrivileges()
		{
			if (_control != null)
			{
				// Only the ConfigurationModify right on Lcu2070 is checked; this view sets no
				// separate enabling flag.
				_control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(
					PrivilegesWrapper.Feature.Lcu2070,
					PrivilegesWrapper.FeatureOperation.ConfigurationModify);
			}
		}

		private void OnRedGroupSettingChanged(object o, EventArgs e)
		{
			_viewModel.RedGroupSettings.Value = _control.RedGroupSetting;
		}

		private void OnPurpleGroupSettingChanged(object o, EventArgs e)
		{
			_viewModel.PurpleGroupSettings.Value = _control.PurpleGroupSetting;
		}

		private void OnGreenGroupSettingChanged(object o, EventArgs e)
		{
			_viewModel.GreenGroupSettings.Value = _control.GreenGroupSetting;
		}

		private void OnYellowGroupSettingChanged(object o, EventArgs e)
		{
			_viewModel.YellowGroupSettings.Value = _control.YellowGroupSetting;
		}

		private void InitializeComponent()
		{
			this.AutoScaleMode = AutoScaleMode.Font;
		}

		#endregion
	}
}
