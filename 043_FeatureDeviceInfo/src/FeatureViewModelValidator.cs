/*
 * Checks a device-info view model in place: a null or wrong-typed model throws ArgumentException,
 * and when the model reports itself valid, listed text parameters failing the letter-or-digit
 * check get a data format error status and message. The order code must additionally be all
 * digits. Validate only forwards to ValidateViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FeatureDeviceInfo;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

internal static class FeatureViewModelValidator
{
	internal static void ValidateViewModel(FeatureViewModel viewModel)
	{
		if (viewModel == null)
		{
			throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
		}
		if (!(viewModel is DeviceInfoViewModelData deviceInfoViewModelData))
		{
			throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, typeof(DeviceInfoViewModelData)));
		}
		// When IsValid is false, no field is checked and existing statuses stay untouched.
		if (deviceInfoViewModelData.IsValid)
		{
			List<Parameter<string>> list = new List<Parameter<string>> { deviceInfoViewModelData.DeviceModel, deviceInfoViewModelData.DeviceLabel, deviceInfoViewModelData.LedRefBinCode, deviceInfoViewModelData.LedColorCode, deviceInfoViewModelData.LedBinCode };
			// Status is set only on failure, so a passing value keeps whatever status it already
			// had.
			list.ForEach(delegate(Parameter<string> x)
			{
				if (!FeatureViewModelValidator.IsValidAlphaNumeric(x.Value))
				{
					x.Status = ParameterStatus.DUT_DataFormat_Error;
					x.StatusMessage = FeatureGenericStrings.Validator_InvalidInputCharacter;
				}
			});
			if (!IsValidAlphaNumeric(deviceInfoViewModelData.OrderCode.Value))
			{
				deviceInfoViewModelData.OrderCode.Status = ParameterStatus.DUT_DataFormat_Error;
				deviceInfoViewModelData.OrderCode.StatusMessage = FeatureGenericStrings.Validator_InvalidInputCharacter;
			}
			else if (!deviceInfoViewModelData.OrderCode.Value.All(char.IsDigit))
			{
				// Reached for a value such as "AB12", which passes the letter-or-digit check but
				// holds letters; "0042" passes both checks.
				deviceInfoViewModelData.OrderCode.Status = ParameterStatus.DUT_DataFormat_Error;
				deviceInfoViewModelData.OrderCode.StatusMessage = Strings.DeviceNoteText;
			}
		}
	}

	internal static void Validate(FeatureViewModel viewModel)
	{
		ValidateViewModel(viewModel);
	}

	private static bool IsValidAlphaNumeric(string inputStr)
	{
		// Accepts only 'a' through 'z', 'A' through 'Z' and '0' through '9'. An empty string passes because All is true on an empty
		// sequence, and a null string throws.
		return inputStr.All((char c) => (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'));
	}
}
