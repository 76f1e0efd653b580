/*
 * Lets the user pick one interface from the view model's available interfaces and, where the view
 * model supports it, switch override interfaces on or off. PutInterfacesInView numbers the
 * available interfaces by position and keeps that map. This lets a selection read back from the
 * control be turned into an index for SetSelectedInterface. Property changes for SelectedInterface
 * or AvailableInterfaces refresh the matching parts of the control. Checkbox changes update
 * OverrideInterfacesEnabled at the same index as the matching OverrideInterfaces entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using FeatureControlsInterfaceSelection;
using FeatureGenerics.ViewModel;
using LordeMex;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;
using Threading = Utility.Threading;

namespace MultiOne.Features.View
{
	internal class ControlsInterfaceSelectionView : ViewBase
	{
		private readonly ControlsInterfaceSelectionViewModel _viewModel;
		private readonly IPrivilegesAdapter _privileges;

		private ZentevikControlsInterfaceSelectionControl _control;
		/// <summary>
		/// Maps a zero-based position in AvailableInterfaces to its shown name; rebuilt by
		/// PutInterfacesInView and searched by name in InterfacesSelectionChanged.
		/// </summary>
		private Dictionary<int, string> _availableInterfaces = new Dictionary<int, string>();

		internal ControlsInterfaceSelectionView(ControlsInterfaceSelectionViewModel viewModel, IPrivilegesAdapter privileges)
			: base(viewModel)
		{
			_viewModel = viewModel;
			_privileges = privileges;

			InitializeComponent();
			AddControls();
		}

		protected override bool DisposeControls()
		{
			if (_control != null)
			{
				_control.InterfacesSelectionChanged -= InterfacesSelectionChanged;
				_control.OverrideInterfacesSelectionChanged -= OverrideInterfacesSelectionChanged;
			}

			return true;
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (Created)
			{
				Threading.ExecuteAction(() =>
				{
					UpdateOnPropertyChanged(e);
				}, this);
			}
		}

		protected sealed override void PutValuesInView()
		{
			PutInterfacesInView();
			PutInterfaceValuesInView();
		}

		private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
		{
			SetUpdateState(true);
			// A new selection only needs its values refreshed, while a new interface list must be
			// loaded before the selection is set on it. Other property names change nothing but
			// still toggle the update state.
			if (e.PropertyName == ControlsInterfaceSelectionParameters.SelectedInterface)
			{
				PutInterfaceValuesInView();
			}
			else if (e.PropertyName == ControlsInterfaceSelectionParameters.AvailableInterfaces)
			{
				PutInterfacesInView();
				PutInterfaceValuesInView();
			}
			SetUpdateState(false);
			InvokeViewUpdateCompleted();
		}

		private void AddControls()
		{
			if (!Controls.Contains(_control))
			{
				_control = new ZentevikControlsInterfaceSelectionControl();
				Controls.Add(_control);
				_control.Dock = DockStyle.Fill;

				// The control is filled before its handlers are attached, so this first load never
				// reaches InterfacesSelectionChanged.
				PutInterfacesInView();
				PutInterfaceValuesInView();
				InitializePrivileges();

				_control.InterfacesSelectionChanged += InterfacesSelectionChanged;
				_control.OverrideInterfacesSelectionChanged += OverrideInterfacesSelectionChanged;
			}
		}

		private void InterfacesSelectionChanged(object sender, EventArgs e)
		{
			if (_control != null)
			{
				// View-model events are suspended while the selection is resolved and resumed at
				// the end, even when the text is empty.
				_viewModel.SuspendEvents();

				string temp = _control.SelectedDimInterface;
				if (!string.IsNullOrEmpty(temp))
				{
					temp = temp.Split(',')[1]; //We only want the part after the, : [Serial communication, Dim4]
					// Trim followed by TrimEnd turns the second segment " Dim4]" into "Dim4", the
					// form stored in _availableInterfaces.
					temp = temp.Trim().TrimEnd(']');
					foreach (var keyPair in _availableInterfaces)
					{
						// This is a reverse lookup from name to position. The first matching entry
						// wins, and an unmatched name leads to no SetSelectedInterface call.
						if (keyPair.Value == temp)
						{
							_viewModel.SetSelectedInterface(keyPair.Key, null);
							break;
						}
					}

					if (_viewModel.HasOverrideFunctionality)
					{
						_control.SetAvailableOverrideInterfaces(_viewModel.OverrideInterfacesWithValues);
					}
				}

				_viewModel.ResumeEvents();
			}
		}

		private void OverrideInterfacesSelectionChanged(object sender, EventArgs e)
		{
			ZentevikCheckBox checkbox = (ZentevikCheckBox)sender;

			for (int i = 0; i < _viewModel.OverrideInterfaces.Parameters.Count; ++i)
			{
				// OverrideInterfaces and OverrideInterfacesEnabled are read as parallel lists: the
				// checkbox's Name picks the index, and every index whose value matches is updated.
				if (_viewModel.OverrideInterfaces.Parameters[i].Value == checkbox.Name)
				{
					_viewModel.OverrideInterfacesEnabled.Parameters[i].Value = checkbox.Checked;
				}
			}

			_viewModel.InvokeViewModelChanged(false);
		}

		private void InitializePrivileges()
		{
			if (_control != null)
			{
				_control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.InterfaceSelection, FeatureOperation.ConfigurationModify);
			}
		}
		
		private void PutInterfacesInView()
		{
			Dictionary<int, string> availableInterfaces = new Dictionary<int, string>();
			int loopNumber = 0;

			foreach (var parameter in _viewModel.AvailableInterfaces.Parameters)
			{
				// Falls back to the raw parameter value when no long name is found for it.
				availableInterfaces.Add(loopNumber, Utility.FeatureSet.GetLongNameByFeatureId(parameter.Value) ?? parameter.Value);

				++loopNumber;
			}
			_control?.SetAvailableInterfaces(availableInterfaces);
			_availableInterfaces = availableInterfaces;
		}

		private void PutInterfaceValuesInView()
		{
			if (_control != null)
			{
				// The programmatic updates are wrapped in the control's SuspendEvents/ResumeEvents
				// pair.
				_control.SuspendEvents();

				_control.SetSelectedComboboxSelectedValue(_viewModel.SelectedInterface.Value);
				_control.SelectedDimInterfaceStatus = _viewModel.SelectedInterface.Status.ParameterStatusToBorderStatus();
				_control.SelectedDimInterfaceStatusMessage = _viewModel.SelectedInterface.StatusMessage;

				if (_viewModel.HasOverrideFunctionality)
				{
					_control.SetAvailableOverrideInterfaces(_viewModel.OverrideInterfacesWithValues);
				}

				_control.ResumeEvents();
			}
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "InterfaceSelectionView";
			this.ResumeLayout(false);
		}
	}
}
