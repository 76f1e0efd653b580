/*
 * Groups five integer fan settings (three fan levels and two temperatures) into one composite
 * parameter that edits, checks and serializes as a unit. Each constructor creates or clones the
 * five children and registers them in a label-keyed dictionary; validity, equality, clipping,
 * validation and serialization then walk that dictionary. Changes raised by any child are
 * re-raised as this schedule's own change, and Copy pauses that forwarding while it overwrites all
 * five values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FeatureGenerics.ViewModel;

namespace FeatureActiveCooling
{
	public class ActiveCoolingSchedule : Parameter
	{
		private readonly Parameter<int> _fanMinLevel;

		private readonly Parameter<int> _fanStartLevel;

		private readonly Parameter<int> _fanMaxLevel;

		private readonly Parameter<int> _rFanStartTemperature;

		private readonly Parameter<int> _rFanMaxTemperature;

		/// <summary>
		/// Keyed by the display labels set in CreateView; Dictionary.Add throws on a duplicate
		/// label, so each label must stay unique.
		/// </summary>
		private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();

		public Parameter<int> FanMinLevel => _fanMinLevel;

		public Parameter<int> FanStartLevel => _fanStartLevel;

		public Parameter<int> FanMaxLevel => _fanMaxLevel;

		public Parameter<int> RFanStartTemperature => _rFanStartTemperature;

		public Parameter<int> RFanMaxTemperature => _rFanMaxTemperature;

		public override bool IsValid
		{
			get
			{
				// Starts true and ANDs in every child; &= does not short-circuit, so each child's
				// IsValid is read even after one fails.
				bool result = true;
				foreach (Parameter value in _parameters.Values)
				{
					result &= value.IsValid;
				}
				return result;
			}
		}

		internal Dictionary<string, Parameter> Parameters => _parameters;

		public ActiveCoolingSchedule()
			: base("Preset Schedule", string.Empty)
		{
			_fanMinLevel = new Parameter<int>(ActiveCoolingParameters.FanMinLevel);
			_fanStartLevel = new Parameter<int>(ActiveCoolingParameters.FanStartLevel);
			_fanMaxLevel = new Parameter<int>(ActiveCoolingParameters.FanMaxLevel);
			_rFanStartTemperature = new Parameter<int>(ActiveCoolingParameters.RFanStartTemperature);
			_rFanMaxTemperature = new Parameter<int>(ActiveCoolingParameters.RFanMaxTemperature);
			// CreateView must run before SetupEvent, because SetupEvent subscribes only to the
			// children already in the dictionary.
			CreateView();
			SetupEvent();
		}

		public ActiveCoolingSchedule(ActiveCoolingSchedule schedule)
			: base(schedule.Name, string.Empty)
		{
			// The new schedule holds the objects returned by each child's Clone, not the source's
			// child references.
			_fanMinLevel = (Parameter<int>)schedule.FanMinLevel.Clone();
			_fanStartLevel = (Parameter<int>)schedule.FanStartLevel.Clone();
			_fanMaxLevel = (Parameter<int>)schedule.FanMaxLevel.Clone();
			_rFanStartTemperature = (Parameter<int>)schedule.RFanStartTemperature.Clone();
			_rFanMaxTemperature = (Parameter<int>)schedule.RFanMaxTemperature.Clone();
			CreateView();
			// Status and message are taken from the source as they stand rather than recomputed.
			_status = schedule.Status;
			_message = schedule.StatusMessage;
			SetupEvent();
		}

		public override string ToString()
		{
			// Builds ten lines, each child's Name and then its Value, every line ending in
			// Environment.NewLine.
			string text = string.Empty;
			text = text + $"{FanMinLevel.Name}{Environment.NewLine}{FanMinLevel.Value}{Environment.NewLine}";
			text = text + $"{FanStartLevel.Name}{Environment.NewLine}{FanStartLevel.Value}{Environment.NewLine}";
			text = text + $"{FanMaxLevel.Name}{Environment.NewLine}{FanMaxLevel.Value}{Environment.NewLine}";
			text = text + $"{RFanStartTemperature.Name}{Environment.NewLine}{RFanStartTemperature.Value}{Environment.NewLine}";
			text = text + $"{RFanMaxTemperature.Name}{Environment.NewLine}{RFanMaxTemperature.Value}{Environment.NewLine}";
			return text;
		}

		public override bool Equals(Parameter other)
		{
			// Any non-schedule argument, including null, compares unequal.
			if (!(other is ActiveCoolingSchedule activeCoolingSchedule))
			{
				return false;
			}
			bool result = true;
			foreach (KeyValuePair<string, Parameter> parameter in _parameters)
			{
				// Children are matched by label; both schedules are built by CreateView, so they
				// share the same five keys.
				result &= parameter.Value.Equals(activeCoolingSchedule.Parameters[parameter.Key]);
			}
			return result;
		}

		public override object Clone()
		{
			return new ActiveCoolingSchedule(this);
		}

		public override void Copy(Parameter other)
		{
			// The cast throws InvalidCastException if other is not an ActiveCoolingSchedule.
			ActiveCoolingSchedule activeCoolingSchedule = (ActiveCoolingSchedule)other;
			// Unsubscribing first keeps change events from the five child copies from being
			// forwarded one by one; a single All notification follows once all values are in
			// place.
			RemoveEvent();
			_fanMinLevel.Copy(activeCoolingSchedule.FanMinLevel);
			_fanStartLevel.Copy(activeCoolingSchedule.FanStartLevel);
			_fanMaxLevel.Copy(activeCoolingSchedule.FanMaxLevel);
			_rFanStartTemperature.Copy(activeCoolingSchedule.RFanStartTemperature);
			_rFanMaxTemperature.Copy(activeCoolingSchedule.RFanMaxTemperature);
			SetupEvent();
			InvokeParameterChanged(FeatureGenerics.ViewModel.ParameterChangedEventArgs.PropertyName.All);
		}

		public override void Clip()
		{
			foreach (Parameter value in _parameters.Values)
			{
				value.Clip();
			}
			// After clipping each child, the schedule's status and message are recomputed from the
			// children's combined status.
			_status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
		}

		public override void Validate()
		{
			foreach (Parameter value in _parameters.Values)
			{
				value.Validate();
			}
			// Same as Clip: validate every child, then derive this schedule's status and message
			// from them.
			_status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
		}

		public override SerializedFeatureItemData Serialize()
		{
			// One item named by ReadableName, with one serialized entry per child added below.
			SerializedFeatureItemData serializedFeatureItemData = new SerializedFeatureItemData(ReadableName, string.Empty, string.Empty, null);
			foreach (Parameter value in _parameters.Values)
			{
				serializedFeatureItemData.ItemValues.Add(value.Serialize());
			}
			return serializedFeatureItemData;
		}

		private void CreateView()
		{
			_parameters.Add("Fan Minimum Level (% - Step 5%)", _fanMinLevel);
			_parameters.Add("Fan Start Level (% - Step 5%)", _fanStartLevel);
			_parameters.Add("Fan Maximum Level (% - Step 5%)", _fanMaxLevel);
			_parameters.Add("Fan Start Temperature (°C)", _rFanStartTemperature);
			_parameters.Add("Fan Max Temperature (°C)", _rFanMaxTemperature);
		}

		private void SetupEvent()
		{
			foreach (Parameter value in _parameters.Values)
			{
				value.ParameterChanged += Param_ParameterChanged;
			}
		}

		private void RemoveEvent()
		{
			foreach (Parameter value in _parameters.Values)
			{
				value.ParameterChanged -= Param_ParameterChanged;
			}
		}

		/// <summary>
		/// Re-raises the child's PropertyThatChanged on the schedule, so listeners on the schedule
		/// see edits to any of its five fields.
		/// </summary>
		private void Param_ParameterChanged(object sender, FeatureGenerics.ViewModel.ParameterChangedEventArgs eventArgs)
		{
			InvokeParameterChanged(eventArgs.PropertyThatChanged);
		}
	}
}
