/*
 * Binds a docked control holding four colour-scene settings for Lcu2071 to its view model.
 * Construction creates the control, fills its combo boxes from the scene defaults and copies the
 * view model's four values into it. It then sets whether configuring is allowed from the
 * privileges adapter and subscribes one handler per scene. Each handler copies the control's
 * changed value into the matching view model setting. DisposeControls removes those four
 * subscriptions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using FeatureLcu2071;

namespace MultiOne.Features.View
{
	/// <summary>
	///     Control for configuring <see cref="Lcu2071" /> settings.
	/// </summary>
	internal class Lcu2071View : ViewBase
	{
		#region Private fields

		private LordeMex.Features.ZentevikLcu2071Control _control;
		private readonly Lcu2071ViewModel _viewModel;
		private readonly PrivilegesWrapper.IPrivilegesAdapter _privileges;

		#endregion

		#region Constructor

		internal Lcu2071View(Lcu2071ViewModel viewModel,
												 PrivilegesWrapper.IPrivilegesAdapter privileges) : base(viewModel)
		{
			InitializeComponent();

			// Fields are assigned before AddControls, which reads both of them through
			// PutValuesInView and InitializePrivileges.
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
				_control.RedSceneSettingChanged -= OnRedSceneSettingChanged;
				_control.PurpleSceneSettingChanged -= OnPurpleSceneSettingChanged;
				_control.GreenSceneSettingChanged -= OnGreenSceneSettingChanged;
				_control.YellowSceneSettingChanged -= OnYellowSceneSettingChanged;
			}

			return true;
		}

		/// <summary>
		/// Dereferences _control without a check, so it relies on AddControls having created it
		/// first.
		/// </summary>
		protected sealed override void PutValuesInView()
		{
			_control.RedSceneSetting = _viewModel.RedSceneSettings.Value;
			_control.PurpleSceneSetting = _viewModel.PurpleSceneSettings.Value;
			_control.GreenSceneSetting = _viewModel.GreenSceneSettings.Value;
			_control.YellowSceneSetting = _viewModel.YellowSceneSettings.Value;
		}

		#endregion

		#region Private methods

		private void AddControls()
		{
			// Guards against adding a second control when the current one is already among the
			// children.
			if (!Controls.Contains(_control))
			{
				_control = new LordeMex.Features.ZentevikLcu2071Control { Dock = DockStyle.Fill };
				Controls.Add(_control);
				// Filling the lists first means each scene's combo box already has its items when
				// the current value is set.
				_control.InitializeComboBoxes(Lcu2071ViewModelDefaults.SceneSettings);

				PutValuesInView();
				InitializePrivileges();

				// Subscribing after the initial values and privileges are applied keeps those
				// writes from going back into the view model via these handlers.
				_control.RedSceneSettingChanged += OnRedSceneSettingChanged;
				_control.PurpleSceneSettingChanged += OnPurpleSceneSettingChanged;
				_control.GreenSceneSettingChanged += OnGreenSceneSettingChanged;
				_control.YellowSceneSettingChanged += OnYellowSceneSettingChanged;
			}
		}

		private void InitializePrivileges()
		{
			if (_control != null)
			{
				_control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(
					PrivilegesWrapper.Feature.Lcu2071,
					PrivilegesWrapper.FeatureOperation.ConfigurationModify);
			}
		}

		private void OnRedSceneSettingChanged(object o, EventArgs e)
		{
			_viewModel.RedSceneSettings.Value = _control.RedSceneSetting;
		}

		private void OnPurpleSceneSettingChanged(object o, EventArgs e)
		{
			_viewModel.PurpleSceneSettings.Value = _control.PurpleSceneSetting;
		}

		private void OnGreenSceneSettingChanged(object o, EventArgs e)
		{
			_viewModel.GreenSceneSettings.Value = _control.GreenSceneSetting;
		}

		private void OnYellowSceneSettingChanged(object o, EventArgs e)
		{
			_viewModel.YellowSceneSettings.Value = _control.YellowSceneSetting;
		}

		private void InitializeComponent()
		{
			this.AutoScaleMode = AutoScaleMode.Font;
		}

		#endregion
	}
}
