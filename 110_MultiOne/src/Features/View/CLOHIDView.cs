/*
 * Hosts a single ZentevikCloHidControl that fills the view and keeps it in step with a
 * CloHidViewModel in both directions. The constructor builds the control from the view model's
 * FeatureEnabled and Reset values. It then listens for FeatureEnabledChanged so later view-model
 * changes reach the control, while the control's EnabledChangedEvent and ResetChangedEvent write
 * user edits back. Editing rights come from the privileges adapter for Feature.Clo, and
 * DisposeControls unhooks every handler this class attaches.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FeatureClo;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
	internal class CLOHIDView : ViewBase
	{
		private readonly CloHidViewModel _viewModel;
		private readonly IPrivilegesAdapter _privileges;

		private ZentevikCloHidControl _control;

		internal CLOHIDView(CloHidViewModel viewModel, IPrivilegesAdapter privileges)
			: base(viewModel)
        {
			_viewModel = viewModel;
			_privileges = privileges;

			InitializeComponent();
			// AddControls runs before the FeatureEnabledChanged subscription, so the control
			// already exists when the first view-model notification arrives.
			AddControls();

			_viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
		}

		protected override bool DisposeControls()
		{
			_viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;

			if (_control != null)
			{
				_control.EnabledChangedEvent -= EnabledChangedEvent;
				_control.ResetChangedEvent -= ResetChangedEvent;
			}
			
			return true;
		}

		protected sealed override void PutValuesInView()
		{
			if (_control != null)
			{
				_control.IsEnabled = _viewModel.FeatureEnabled;
				_control.Reset = _viewModel.Reset.Value;
			}
		}

		private void AddControls()
		{
			if (!Controls.Contains(_control))
			{
				_control = new ZentevikCloHidControl 
				{
					Dock = DockStyle.Fill,
					IsEnabled = _viewModel.FeatureEnabled,
					Reset = _viewModel.Reset.Value
				};
				
				_control.EnabledChangedEvent += EnabledChangedEvent;
				_control.ResetChangedEvent += ResetChangedEvent;
				Controls.Add(_control);

        		// Privileges are applied once, right after the control is created; nothing in this
        		// class reads them again later.
        		InitializePrivileges();
			}
		}

		private void InitializePrivileges()
		{
			if (_control != null)
			{
				_control.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.Clo, FeatureOperation.EnabledModify);
				_control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.Clo, FeatureOperation.ConfigurationModify);
			}
		}

		private void ResetChangedEvent(object sender, EventArgs eventArgs)
		{
			_viewModel.Reset.Value = _control.Reset;
		}

		private void EnabledChangedEvent(object sender, EventArgs eventArgs)
		{
			_viewModel.FeatureEnabled = _control.IsEnabled;
		}
		
		private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
		{
			if (_control != null)
			{
				_control.IsEnabled = _viewModel.FeatureEnabled;
			}
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "CLOHIDView";
			this.ResumeLayout(false);
		}
	}
}
