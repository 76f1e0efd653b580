/*
 * Checks and corrects the order of a fan schedule on an active cooling view model. Both threshold
 * resistances are turned into temperatures using the model's beta and resistance values.
 * ValidateFanLevels only marks out-of-order pairs with a warning status and a shared message.
 * ApplyIfValid instead clamps the fan levels and thresholds through ApplyFanLevels. Both entry
 * points throw ArgumentException for any other model type, and they do nothing unless
 * model.IsValid holds.
 */
using FeatureActiveCooling;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;
using System.Linq;
using Utility;

internal static class FanScheduleLogic
{
	internal static void ValidateFanLevels(FeatureGenerics.ViewModel.FeatureViewModel viewModel)
	{
		var model = viewModel as ActiveCoolingViewModelData;
		// The pattern test is also false when viewModel is null, so a null argument throws here
		// too.
		if (!(model is ActiveCoolingViewModelData))
		{
			throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, LocalizedTextLookup.my(17104)));
		}
		if (model.IsValid)
		{
			var Beta = model.BetaValue.Value;
			var Resistance = model.ResistanceValue.Value;

			//temprature low is greater than temprature high (calculated with beta value and resistance at start and max resistance)
			var startTemp = Calculation.ResistanceToTemperature(model.Schedule.RFanStartTemperature.Value, Beta, Resistance, 0);
			var maxTemp = Calculation.ResistanceToTemperature(model.Schedule.RFanMaxTemperature.Value, Beta, Resistance, 0);
			// The comparison is made on the converted temperatures rather than on the raw
			// resistances, so ordering follows the beta/resistance conversion.
			if (startTemp > maxTemp)
			{
				model.Schedule.RFanStartTemperature.StatusMessage = Strings.LocalizedTextSeven;
				model.Schedule.RFanMaxTemperature.Status = ParameterStatus.Warn;
				model.Schedule.RFanStartTemperature.Status = ParameterStatus.Warn;
				model.Schedule.RFanMaxTemperature.StatusMessage = model.Schedule.RFanStartTemperature.StatusMessage;
			}

			//minPWM is greater than startPWM
			var minPWM = model.Schedule.FanMinLevel.Value;
			var startPWM = model.Schedule.FanStartLevel.Value;
			var maxPWM = model.Schedule.FanMaxLevel.Value;
			// Because of the else-if, when min exceeds start the start/max pair is not checked in
			// the same pass, so only one pair is flagged at a time.
			if (minPWM > startPWM)
			{
				model.Schedule.FanMinLevel.Status = ParameterStatus.Warn;
				model.Schedule.FanStartLevel.Status = ParameterStatus.Warn;
				model.Schedule.FanMinLevel.StatusMessage = Strings.LocalizedTextSix;
				model.Schedule.FanStartLevel.StatusMessage = model.Schedule.FanMinLevel.StatusMessage;
			}
			else if (startPWM > maxPWM)
			{
				model.Schedule.FanStartLevel.Status = ParameterStatus.Warn;
				model.Schedule.FanStartLevel.StatusMessage = Strings.LocalizedTextEight;
				model.Schedule.FanMaxLevel.Status = ParameterStatus.Warn;
				model.Schedule.FanMaxLevel.StatusMessage = model.Schedule.FanStartLevel.StatusMessage;
			}
		}
	}

	internal static void ApplyIfValid(FeatureGenerics.ViewModel.FeatureViewModel viewModel)
	{
		var model = viewModel as ActiveCoolingViewModelData;
		if (!(model is ActiveCoolingViewModelData))
		{
			throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, LocalizedTextLookup.my(17213)));
		}
		if (model.IsValid)
		{
			ApplyFanLevels(model);
		}
	}

	/// <summary>
	/// clamps the fan levels and the start threshold into ascending order and applies them to the model
	/// </summary>
	/// <param name="model">model to adjust</param>
	internal static void ApplyFanLevels(ActiveCoolingViewModelData model)
	{
		// All changes go to the clone, and the model is only touched through Copy once something
		// has actually been clamped.
		var clone = (ActiveCoolingViewModelData)model.Clone();
		var Beta = model.BetaValue.Value;
		var Resistance = model.ResistanceValue.Value;
		var data = new[]
		{
			Calculation.ResistanceToTemperature(model.Schedule.RFanStartTemperature.Value, Beta, Resistance, 0),
			Calculation.ResistanceToTemperature(model.Schedule.RFanMaxTemperature.Value, Beta, Resistance, 0),
			model.Schedule.FanMinLevel.Value,
			model.Schedule.FanStartLevel.Value,
			model.Schedule.FanMaxLevel.Value
		};
		// If any value is negative, including a converted temperature, the method returns and
		// leaves the model unchanged.
		if (data.Any(x => x < 0))
		{
			return;
		}
		var sorting = false;
		if (data[3] > data[4])
		{
			// A start level above max is lowered to max.
			clone.Schedule.FanStartLevel.Value = data[3] = data[4];

			sorting = true;
		}
		// This compares against the clamped start level in data[3]. With min 90, start 80 and
		// max 60, min and start both become 60.
		if (data[2] > data[3])
		{
			clone.Schedule.FanMinLevel.Value = data[3];
			sorting = true;
		}
		if (data[0] > data[1])
		{
			// The start threshold takes the max threshold's resistance, so both convert to the
			// same temperature.
			clone.Schedule.RFanStartTemperature.Value = model.Schedule.RFanMaxTemperature.Value;
			sorting = true;
		}
		if (sorting)
		{
			// The copy happens only when at least one of the three clamps above fired.
			model.Copy(clone);
		}
	}
}
