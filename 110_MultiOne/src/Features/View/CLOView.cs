/*
 * Shows a schedule of scenes as an editable table and a graph, side by side, and keeps both in
 * step with a CLOViewModel. Each scene becomes a PointF with X as its working hours and Y as its
 * dim level. PutValuesInView sends the same list and status to both controls, and edits from
 * either control come back through CopyValuesToViewModel, which rebuilds the whole schedule. Table
 * events also add, remove or regenerate scenes and toggle the feature, and the view model's
 * FeatureEnabledChanged event feeds the table back. Privileges for Feature.Clo decide what each
 * control lets the user change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FeatureClo;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;
using PointF = System.Drawing.PointF;

namespace MultiOne.Features.View
{
	internal class CLOView : ViewBase
	{
		private readonly CLOViewModel _viewModel;
		private readonly IPrivilegesAdapter _privileges;

		private TableLayoutPanel _tlpCloViewControls;
		private ZentevikCloTableControl _tableControl;
		private ZentevikCloGraphControl _graphControl;

		internal CLOView(CLOViewModel viewModel, IPrivilegesAdapter privileges)
			: base(viewModel)
        {
			_viewModel = viewModel;
			_privileges = privileges;

			InitializeComponent();
			AddControls();
			_viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
		}

		protected override bool DisposeControls()
		{
			_viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;

			if (_tableControl != null)
			{
				_tableControl.FeatureEnabledChanged -= TableFeatureEnabledChanged;
				_tableControl.ValuesChanged -= TableValuesChanged;
				_tableControl.AddSceneEvent -= TableOnAddSceneEvent;
				_tableControl.RemoveSceneEvent -= TableOnRemoveSceneEvent;
				_tableControl.NewScheduleEvent -= TableOnNewScheduleEvent;
			}

			if (_graphControl != null)
			{
				_graphControl.ValuesChanged -= GraphValuesChanged;
			}
			
			return true;
		}

		/// <summary>
		/// Acts only once the window handle exists; the refresh is handed to
		/// Utility.Threading.ExecuteAction together with this view.
		/// </summary>
		protected override void OnViewModelReplaced(object sender, EventArgs eventArgs)
		{
			if (Created)
			{
				Utility.Threading.ExecuteAction(UpdateOnViewModelReplaced, this);
			}
		}

		protected sealed override void PutValuesInView()
		{
			// The list is built even when a control is missing; an empty schedule gives an empty
			// list.
			List<PointF> tableValues = new List<PointF>();
			foreach (CLOScene scene in _viewModel.Schedule.Parameters)
			{
				tableValues.Add(new PointF(scene.WorkingHours.Value, scene.DimLevel.Value));
			}

			if (_tableControl != null && _graphControl != null)
			{
				// Table and graph receive the same list instance and the same status, so both show
				// one schedule.
				_tableControl.CLOvalues = tableValues;
				_tableControl.CloValuesStatus = _viewModel.Schedule.Status.ParameterStatusToBorderStatus();
				_tableControl.CloValuesStatusMessage = _viewModel.Schedule.StatusMessage;
				_graphControl.CloValues = tableValues;
				_graphControl.CloValuesStatus = _viewModel.Schedule.Status.ParameterStatusToBorderStatus();
				_graphControl.CloValuesStatusMessage = _viewModel.Schedule.StatusMessage;
			}
		}

		private void UpdateOnViewModelReplaced()
		{
			// The refresh is bracketed by SetUpdateState(true) and SetUpdateState(false), and only
			// then announced with InvokeViewUpdateCompleted.
			SetUpdateState(true);
			if (_tableControl != null)
			{
				_tableControl.FeatureEnabled = _viewModel.FeatureEnabled;
			}

			PutValuesInView();
			SetUpdateState(false);
			InvokeViewUpdateCompleted();

		}
		
		private void AddControls()
		{
			if (!Controls.Contains(_tlpCloViewControls))
			{
				_tlpCloViewControls = new TableLayoutPanel();
				_tlpCloViewControls.ColumnCount = 2;
				// Column 0 is a fixed 200 pixels for the table; column 1 takes the remaining width
				// for the graph.
				_tlpCloViewControls.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
				_tlpCloViewControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
				_tlpCloViewControls.Dock = DockStyle.Fill;
				_tlpCloViewControls.Location = new Point(0, 0);
				_tlpCloViewControls.Name = "_tlpCloViewControls";
				_tlpCloViewControls.RowCount = 1;
				_tlpCloViewControls.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
				_tlpCloViewControls.RowStyles.Add(new RowStyle(SizeType.Absolute, 393F));
				_tlpCloViewControls.Size = new Size(537, 393);
				_tlpCloViewControls.TabIndex = 0;
				Controls.Add(_tlpCloViewControls);
			}

			if (_tlpCloViewControls != null)
			{
				if (!_tlpCloViewControls.Controls.Contains(_tableControl))
				{
					_tableControl = new ZentevikCloTableControl();
					_tableControl.Dock = DockStyle.Fill;
					_tlpCloViewControls.Controls.Add(_tableControl, 0, 0);
					
					_tableControl.FeatureEnabled = _viewModel.FeatureEnabled;

					_tableControl.FeatureEnabledChanged += TableFeatureEnabledChanged;
					_tableControl.ValuesChanged += TableValuesChanged;
					_tableControl.AddSceneEvent += TableOnAddSceneEvent;
					_tableControl.RemoveSceneEvent += TableOnRemoveSceneEvent;
					_tableControl.NewScheduleEvent += TableOnNewScheduleEvent;
				}

				if (!_tlpCloViewControls.Controls.Contains(_graphControl))
				{
					// Limits, step and whether the graph line is Moving are read only here, at
					// construction.
					_graphControl = new ZentevikCloGraphControl(_viewModel.MaxDimLevel, _viewModel.MaxBurningHours, _viewModel.StepValue, _viewModel.ScheduleGraphLine.Equals(CloScheduleGraphLine.Moving));
					_graphControl.Dock = DockStyle.Fill;
					_tlpCloViewControls.Controls.Add(_graphControl, 1, 0);
					
					_graphControl.ValuesChanged += GraphValuesChanged;
				}

				// Runs whenever the panel exists, even if both controls were already present.
				PutValuesInView();

				InitializePrivileges();
			}
		}

		private void InitializePrivileges()
		{
			if (_tableControl != null)
			{
				_tableControl.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.Clo, FeatureOperation.EnabledModify);
				_tableControl.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.Clo, FeatureOperation.ConfigurationModify);
			}

			if (_graphControl != null)
			{
				_graphControl.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.Clo, FeatureOperation.ConfigurationModify);
			}
		}

		private void CopyValuesToViewModel(List<PointF> values)
		{
			// Replaces the schedule wholesale instead of editing scenes in place. Each point
			// becomes a fresh CLOScene bounded 0..MaxBurningHours for hours and 0..MaxDimLevel for
			// level.
			ParameterList<CLOScene> schedule = new ParameterList<CLOScene>();
			foreach (PointF point in values)
			{
				CLOScene scene = new CLOScene(_viewModel.StepValue, _viewModel.MaxBurningHours, _viewModel.MaxDimLevel);
				scene.WorkingHours.Max = _viewModel.MaxBurningHours;
				scene.WorkingHours.Min = 0;
				scene.DimLevel.Max = _viewModel.MaxDimLevel;
				scene.DimLevel.Min = 0;

				// The float coordinates are truncated toward zero, e.g. a point at (12.7, 49.9)
				// becomes 12 hours and dim level 49.
				scene.WorkingHours.Value = (int)point.X;
				scene.DimLevel.Value = (int)point.Y;
				schedule.Add(scene);
			}

			_viewModel.Schedule.Parameters = schedule;
		}
		
		private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
		{
			if (_tableControl != null)
			{
				_tableControl.FeatureEnabled = _viewModel.FeatureEnabled;
			}
		}

		private void TableFeatureEnabledChanged(object sender, EventArgs e)
		{
			_viewModel.FeatureEnabled = _tableControl.FeatureEnabled;
		}
		
		private void TableValuesChanged(object sender, EventArgs e)
		{
			List<PointF> values = _tableControl.CLOvalues;
			CopyValuesToViewModel(values);
		}

		private void TableOnAddSceneEvent(object sender, ZentevikCloTableControl.SceneEventArgs e)
		{
			// Scene insertion is left to the view model's AddScene, given the position reported by
			// the table.
			_viewModel.AddScene(e.SceneNumber);	
		}

		private void TableOnRemoveSceneEvent(object sender, ZentevikCloTableControl.SceneEventArgs e)
		{
			// SceneNumber is used as a position: the scene at that index is looked up and then
			// removed as an object.
			_viewModel.Schedule.Parameters.Remove(_viewModel.Schedule.Parameters[e.SceneNumber]);
		}

		private void TableOnNewScheduleEvent(object sender, EventArgs e)
		{
			// The dialog receives the view model and is disposed when this block ends; nothing
			// changes unless it closes with OK.
			using (ZentevikCloSelectSchedule selectSchedule = new ZentevikCloSelectSchedule(_viewModel))
			{
				if (selectSchedule.ShowDialog() == DialogResult.OK)
				{
					if (selectSchedule.ScheduleType == ZentevikCloSelectSchedule.CloScheduleType.Clear)
					{
						_viewModel.Schedule.Parameters.Clear();
					}
					else if (selectSchedule.ScheduleType == ZentevikCloSelectSchedule.CloScheduleType.Default)
					{
						_viewModel.DefaultSchedule();
					}
					else if (selectSchedule.ScheduleType == ZentevikCloSelectSchedule.CloScheduleType.Custom)
					{
						// A Custom choice passes the number of scenes, the start and end levels
						// and the maximum burning hours from the dialog to NewSchedule.
						_viewModel.NewSchedule(selectSchedule.CustomNumberOfScenes, selectSchedule.CustomInitialLevel, selectSchedule.CustomEndLevel, selectSchedule.CustomMaxBurningHours);
					}
				}
			}
		}

		private void GraphValuesChanged(object sender, EventArgs e)
		{
			// Graph edits take the same path as table edits, replacing the schedule through
			// CopyValuesToViewModel.
			if (_graphControl != null)
			{
				var values = _graphControl.CloValues;

				CopyValuesToViewModel(values);
			}
		}
		
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "CLOView";
			this.Size = new Size(537, 393);
			this.ResumeLayout(false);
		}
	}
}
