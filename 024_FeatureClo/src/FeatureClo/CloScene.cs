/*
 * A dimmable scene parameter built from two integer sub-parameters, working hours and dim level,
 * both registered in one keyed dictionary so that validation, clipping, equality and serialization
 * go over the same set. Validate and Clip first let each sub-parameter check itself, then apply
 * the step-size rule to working hours, and last fold the sub-statuses into the scene's own status
 * and message. Scenes sort by working hours alone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FeatureGenerics.ViewModel;

namespace FeatureClo
{
	public class CLOScene : Parameter, IComparable
	{
		private readonly int _stepSize;
		private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();
		private readonly Parameter<int> _workingHours;
		private readonly Parameter<int> _dimLevel;

		/// <summary>
		/// Both sub-parameters are bounded from zero up to the given maxima.
		/// </summary>
		public CLOScene(int stepSize, int maxBurningHours, int maxDimLevel) : base(Strings.CloSceneReadableName)
		{
			_workingHours = new Parameter<int>(ParameterKeys2.SecondaryParameterKey);
			_dimLevel = new Parameter<int>(ParameterKeys2.TertiaryParameterKey);
			AddData();
			_stepSize = stepSize;
			_workingHours.Min = 0;
			_workingHours.Max = maxBurningHours;
			_dimLevel.Min = 0;
			_dimLevel.Max = maxDimLevel;
		}

		/// <summary>
		/// The bounds come with the cloned sub-parameters, while the step size is taken from the
		/// argument rather than from the source scene.
		/// </summary>
		public CLOScene(CLOScene scene, int stepSize) : base(scene.Name)
		{
			_stepSize = stepSize;
			_workingHours = (Parameter<int>)scene.WorkingHours.Clone();
			_dimLevel = (Parameter<int>)scene.DimLevel.Clone();
			AddData();
		}


		public Parameter<int> WorkingHours => _workingHours;
		public Parameter<int> DimLevel => _dimLevel;
		public int StepSize => _stepSize;

		public override bool IsValid
		{
			get
			{
				var res = true;
				foreach (var parameter in _parameters.Values)
				{
					res &= parameter.IsValid;
				}

				return res;
			}
		}

		internal Dictionary<string, Parameter> Parameters => _parameters;

		public override string ToString()
		{
			var res = string.Empty;
			res += string.Format($"{WorkingHours.Name} : {WorkingHours.Value.ToString(CultureInfo.InvariantCulture)}" + Environment.NewLine);
			res += string.Format($"{DimLevel.Name} : {DimLevel.Value.ToString(CultureInfo.InvariantCulture)}" + Environment.NewLine);

			return res;
		}

		public override void Copy(Parameter other)
		{
			var scene = (CLOScene)other;

			_workingHours.Copy(scene.WorkingHours);
			_dimLevel.Copy(scene.DimLevel);
		}

		/// <summary>
		/// Dim level is ignored, so two scenes with equal hours compare as 0.
		/// </summary>
		public int CompareTo(object obj)
		{
			var other = (CLOScene)obj;
			
			if (other.WorkingHours.Value > _workingHours.Value)
			{
				return -1;
			}
			
			return other.WorkingHours.Value < _workingHours.Value ? 1 : 0;
		}

		public override object Clone()
		{
			return new CLOScene(this, _stepSize);
		}

		/// <summary>
		/// Unlike Equals(object), this overload also requires equal step sizes.
		/// </summary>
		public override bool Equals(Parameter other)
		{
			switch (other)
			{
				case CLOScene scene:
					var res = true;
					foreach (var parameter in _parameters)
					{
						// The indexer lookup relies on AddData giving every scene the same two
						// keys.
						res &= parameter.Value.Equals(scene.Parameters[parameter.Key]);
					}

					return res && _stepSize.Equals(scene._stepSize);
				default:
					return false;
			}
		}

		public override bool Equals(object obj)
		{
			var scene = obj as CLOScene;
			if (scene == null)
			{
				return false;
			}

			var res = true;
			foreach (var parameter in _parameters)
			{
				res &= parameter.Value.Equals(scene.Parameters[parameter.Key]);
			}

			return res;
		}

		public override int GetHashCode()
		{
			return 1;
		}

		public override void Clip()
		{
			foreach (var parameter in _parameters.Values)
			{
				parameter.Clip();
			}

			// Rounding happens only if the range clip left the value valid. With step 250, 1130
			// gives 4.52, which rounds to 5, so 1250. Math.Round rounds midpoints to even, so 375
			// gives 500 and 125 gives 0. Validate runs again because rounding up can pass Max.
			if (_workingHours.Status == ParameterStatus.Valid)
			{
				if (_workingHours.Value % _stepSize != 0)
				{
					var res = (double)_workingHours.Value / (_stepSize * 1);
					_workingHours.Value = (int)Math.Round(res) * _stepSize;
					_workingHours.Validate();
				}
			}

			_status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
		}

		public override void Validate()
		{
			foreach (var parameter in _parameters.Values)
			{
				parameter.Validate();
			}

			// Validate only flags the value and does not change it: with step 100, a value of 150
			// becomes Error with the step-size message.
			if (_workingHours.Status == ParameterStatus.Valid)
			{
				if (WorkingHours.Value % _stepSize != 0)
				{
					_workingHours.Status = ParameterStatus.Error;
					_workingHours.StatusMessage = Strings.StepSize + _stepSize;
				}
			}

			// The step error set on working hours reaches the scene through this combined status.
			_status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
		}

		public override SerializedFeatureItemData Serialize()
		{
			var data = new SerializedFeatureItemData(ReadableName, "", "");
			foreach (var value in _parameters.Values)
			{
				data.ItemValues.Add(value.Serialize());
			}

			return data;
		}

		/// <summary>
		/// Dictionary.Add throws on a duplicate key, so each instance may call this only once.
		/// </summary>
		private void AddData()
		{
			_parameters.Add(ParameterKeys2.SecondaryParameterKey, _workingHours);
			_parameters.Add(ParameterKeys2.TertiaryParameterKey, _dimLevel);
		}
	}
}
