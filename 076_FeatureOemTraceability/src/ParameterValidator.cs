/*
 * Checks user-entered OEM parameters and writes the result back onto each Parameter object as a
 * Status plus a StatusMessage, so callers read the outcome from the parameter instead of a return
 * value. Integer fields are checked against their own inclusive Min..Max bounds, and some of them
 * also accept a fixed extra value. String fields are first checked for allowed characters.
 * Date-of-manufacture text then passes through IsValidDateString, which routes ASCII-format dates
 * to IsValidDateFormatAscii and handles the other format identifiers directly.
 */
using System.Linq;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureOemTraceability;

internal class ParameterValidator
{
    /// <summary>
    /// Used as extra accepted values that bypass the Min..Max check: 0xFF for the distribution
    /// type, and 0xFFFF for the AC voltages and the colour temperature.
    /// </summary>
    private const int ONE_BYTE_MASK = 0xFF;
    private const int TWO_BYTE_MASK = 0xFFFF;

    /// <summary>
    /// Default mode allows printable ASCII, space through tilde, so tabs, newlines and non-ASCII
    /// letters fail. Digit mode allows only '0' to '9'. An empty string passes in both modes
    /// because All over no characters is true.
    /// </summary>
    protected bool CheckCharacters(string inputStr, bool allDigits = false)
    {
        return allDigits
            ? inputStr.All(c => c >= '0' && c <= '9')
            : inputStr.All(c => c >= ' ' && c <= '~');
    }

    /// <summary>
    /// The character check runs before the date check, so text with a non-printable character gets
    /// the generic invalid-character message instead of a format-specific date message.
    /// </summary>
    protected void ValidateDateOfManufacture(Parameter<string> dateOfManufacture, int formatIdentifier)
    {
        var isValidInput = this.CheckCharacters(dateOfManufacture.Value);

        if (!isValidInput)
        {
            dateOfManufacture.Status = ParameterStatus.UserInputError;
            dateOfManufacture.StatusMessage = FeatureGenericStrings.Validator_InvalidInputCharacter;

            return;
        }

        if (this.IsValidDateString(dateOfManufacture.Value, formatIdentifier))
        {
            dateOfManufacture.Status = ParameterStatus.Valid;
            dateOfManufacture.StatusMessage = string.Empty;

            return;
        }

        dateOfManufacture.Status = ParameterStatus.UserInputError;
        // Only after a date-format failure does the message depend on formatIdentifier, with the
        // ASCII format getting its own text.
        dateOfManufacture.StatusMessage = formatIdentifier == RegexIdentifier.ASCII
            ? Strings.SecondMessage
            : Strings.FirstMessage;
    }

    /// <summary>
    /// Both ends are inclusive, so for Min 0 and Max 100 the values 0 and 100 pass and 101 fails.
    /// If minimum exceeds maximum, every input fails.
    /// </summary>
    protected bool IsWithinRange(int input, int minimum, int maximum)
    {
        return input >= minimum && input <= maximum;
    }

    protected void ValidateMinacVoltage(Parameter<int> minacVoltage)
    {
        // 0xFFFF passes even when it lies outside Min..Max. Any other value must fall in range.
        var isValidInput = minacVoltage.Value == TWO_BYTE_MASK
            || this.IsWithinRange(minacVoltage.Value, minacVoltage.Min, minacVoltage.Max);

        minacVoltage.Status = isValidInput
            ? ParameterStatus.Valid
            : ParameterStatus.UserInputError;

        minacVoltage.StatusMessage = isValidInput
            ? string.Empty
            : FeatureGenericStrings.Validator_InvalidInputCharacter;
    }

    protected void ValidateMaxacVoltage(Parameter<int> maxacVoltage)
    {
        var isValidInput = maxacVoltage.Value == TWO_BYTE_MASK
            || this.IsWithinRange(maxacVoltage.Value, maxacVoltage.Min, maxacVoltage.Max);

        maxacVoltage.Status = isValidInput
            ? ParameterStatus.Valid
            : ParameterStatus.UserInputError;

        maxacVoltage.StatusMessage = isValidInput
            ? string.Empty
            : FeatureGenericStrings.Validator_InvalidInputCharacter;
    }

    /// <summary>
    /// This method and the range validators below it share one pattern: inclusive Min..Max with no
    /// extra accepted value, and on failure the generic invalid-character message.
    /// </summary>
    protected void ValidateNominalInputPower(Parameter<int> nominalInputPower)
    {
        var isValidInput = this.IsWithinRange(nominalInputPower.Value, nominalInputPower.Min, nominalInputPower.Max);

        nominalInputPower.Status = isValidInput
            ? ParameterStatus.Valid
            : ParameterStatus.UserInputError;

        nominalInputPower.StatusMessage = isValidInput
            ? string.Empty
            : FeatureGenericStrings.Validator_InvalidInputCharacter;
    }

    protected void ValidateLightOutput(Parameter<int> lightOutput)
    {
        var isValidInput = this.IsWithinRange(lightOutput.Value, lightOutput.Min, lightOutput.Max);

        lightOutput.Status = isValidInput
            ? ParameterStatus.Valid
            : ParameterStatus.UserInputError;

        lightOutput.StatusMessage = isValidInput
            ? string.Empty
            : FeatureGenericStrings.Validator_InvalidInputCharacter;
    }

    protected void ValidateLuminaireLightSource(Parameter<int> luminairelightsource)
    {
        var isValidInput = this.IsWithinRange(luminairelightsource.Value, luminairelightsource.Min, luminairelightsource.Max);

        luminairelightsource.Status = isValidInput
            ? ParameterStatus.Valid
            : ParameterStatus.UserInputError;

        luminairelightsource.StatusMessage = isValidInput
            ? string.Empty
            : FeatureGenericStrings.Validator_InvalidInputCharacter;
    }

    protected void ValidateLuminaireColorCode(Parameter<int> luminairecolorcode)
    {
        var isValidInput = this.IsWithinRange(luminairecolorcode.Value, luminairecolorcode.Min, luminairecolorcode.Max);

        luminairecolorcode.Status = isValidInput
            ? ParameterStatus.Valid
            : ParameterStatus.UserInputError;

        luminairecolorcode.StatusMessage = isValidInput
            ? string.Empty
            : FeatureGenericStrings.Validator_InvalidInputCharacter;
    }

    protected void ValidateColorTemperature(Parameter<int> cct)
    {
        // Three ways to pass: the value from ConstantTable.qz(38), 0xFFFF, or a value inside
        // Min..Max.
        var isValidInput = cct.Value == ConstantTable.qz(38)
            || cct.Value == TWO_BYTE_MASK
            || this.IsWithinRange(cct.Value, cct.Min, cct.Max);

        cct.Status = isValidInput
            ? ParameterStatus.Valid
            : ParameterStatus.UserInputError;

        cct.StatusMessage = isValidInput
            ? string.Empty
            : FeatureGenericStrings.Validator_InvalidInputCharacter;
    }

    protected void ValidateDistributionType(Parameter<int> distributiontype)
    {
        // Unlike the voltage checks, the extra accepted value here is 0xFF, not 0xFFFF.
        var isValidInput = distributiontype.Value == ONE_BYTE_MASK
            || this.IsWithinRange(distributiontype.Value, distributiontype.Min, distributiontype.Max);

        distributiontype.Status = isValidInput
            ? ParameterStatus.Valid
            : ParameterStatus.UserInputError;

        distributiontype.StatusMessage = isValidInput
            ? string.Empty
            : FeatureGenericStrings.Validator_InvalidInputCharacter;
    }

    protected void ValidateInputPowerAtNominal(Parameter<int> inputpoweratnominalinputpower)
    {
        var isValidInput = this.IsWithinRange(inputpoweratnominalinputpower.Value, inputpoweratnominalinputpower.Min, inputpoweratnominalinputpower.Max);

        inputpoweratnominalinputpower.Status = isValidInput
            ? ParameterStatus.Valid
            : ParameterStatus.UserInputError;

        inputpoweratnominalinputpower.StatusMessage = isValidInput
            ? string.Empty
            : FeatureGenericStrings.Validator_InvalidInputCharacter;
    }

    protected void ValidateInputPowerAtPhysical(Parameter<int> inputpoweratphysicalinputpower)
    {
        var isValidInput = this.IsWithinRange(inputpoweratphysicalinputpower.Value, inputpoweratphysicalinputpower.Min, inputpoweratphysicalinputpower.Max);

        inputpoweratphysicalinputpower.Status = isValidInput
            ? ParameterStatus.Valid
            : ParameterStatus.UserInputError;

        inputpoweratphysicalinputpower.StatusMessage = isValidInput
            ? string.Empty
            : FeatureGenericStrings.Validator_InvalidInputCharacter;
    }

    protected void ValidateDaliDimLevelPoint9(Parameter<int> dalidimLevelpfzerodotNine)
    {
        var isValidInput = this.IsWithinRange(dalidimLevelpfzerodotNine.Value, dalidimLevelpfzerodotNine.Min, dalidimLevelpfzerodotNine.Max);

        dalidimLevelpfzerodotNine.Status = isValidInput
            ? ParameterStatus.Valid
            : ParameterStatus.UserInputError;

        dalidimLevelpfzerodotNine.StatusMessage = isValidInput
            ? string.Empty
            : FeatureGenericStrings.Validator_InvalidInputCharacter;
    }

    protected void ValidateDaliDimLevelPoint7(Parameter<int> dalidimLevelpfzerodotSeven)
    {
        var isValidInput = this.IsWithinRange(dalidimLevelpfzerodotSeven.Value, dalidimLevelpfzerodotSeven.Min, dalidimLevelpfzerodotSeven.Max);

        dalidimLevelpfzerodotSeven.Status = isValidInput
            ? ParameterStatus.Valid
            : ParameterStatus.UserInputError;

        dalidimLevelpfzerodotSeven.StatusMessage = isValidInput
            ? string.Empty
            : FeatureGenericStrings.Validator_InvalidInputCharacter;
    }

    protected void ValidateDaliDimLevelPoint8(Parameter<int> dalidimLevelpfzerodoteight)
    {
        var isValidInput = this.IsWithinRange(dalidimLevelpfzerodoteight.Value, dalidimLevelpfzerodoteight.Min, dalidimLevelpfzerodoteight.Max);

        dalidimLevelpfzerodoteight.Status = isValidInput
            ? ParameterStatus.Valid
            : ParameterStatus.UserInputError;
        dalidimLevelpfzerodoteight.StatusMessage = isValidInput
            ? string.Empty
            : FeatureGenericStrings.Validator_InvalidInputCharacter;
    }

    /// <summary>
    /// The string overload only checks characters and applies no length limit, unlike the string
    /// overload for the maximum voltage.
    /// </summary>
    protected void ValidateMinacVoltage(Parameter<string> parameter)
    {
        if (!this.CheckCharacters(parameter.Value))
        {
            parameter.Status = ParameterStatus.UserInputError;
            parameter.StatusMessage = FeatureGenericStrings.Validator_InvalidInputCharacter;

            return;
        }

        parameter.Status = ParameterStatus.Valid;

        parameter.StatusMessage = string.Empty;
    }

    protected void ValidateMaxacVoltage(Parameter<string> parameter)
    {
        if (!this.CheckCharacters(parameter.Value))
        {
            parameter.Status = ParameterStatus.UserInputError;
            parameter.StatusMessage = FeatureGenericStrings.Validator_InvalidInputCharacter;

            return;
        }

        // Max is a string here and is parsed as an integer length limit, so it must hold decimal
        // digits or int.Parse throws. With Max "5", "2305" passes and "230000" fails with
        // ThirdMessage.
        if (parameter.Value.Length > int.Parse(parameter.Max))
        {
            parameter.Status = ParameterStatus.UserInputError;
            parameter.StatusMessage = Strings.ThirdMessage;

            return;
        }

        parameter.Status = ParameterStatus.Valid;
        parameter.StatusMessage = string.Empty;
    }

    /// <summary>
    /// Null or empty counts as valid here, so a blank date is accepted. Otherwise only the digits
    /// '0' to '9' are allowed, which also rejects spaces and separators.
    /// </summary>
    private bool IsValidDateString(string completeDate)
    {
        return string.IsNullOrEmpty(completeDate) || completeDate.All(c => c >= '0' && c <= '9');
    }

    /// <summary>
    /// The all-digits check runs first for every format, so a date that fails it never reaches the
    /// format-specific checks.
    /// </summary>
    private bool IsValidDateString(string completeDate, int formatIdentifier)
    {
        var isValidDateString = this.IsValidDateString(completeDate);

        if (!isValidDateString)
        {
            return false;
        }

        if (formatIdentifier == RegexIdentifier.ASCII)
        {
            return this.IsValidDateFormatAscii(completeDate);
        }

        // Outside the ASCII format, an empty date is accepted as valid before any length or range
        // check.
        if (string.IsNullOrEmpty(completeDate))
        {
            return true;
        }

        // A short entry is rejected here, while the ASCII path pads it instead.
        if (completeDate.Length < (uint)DataLength.Date)
        {
            return false;
        }

        // The layout is day first, then month: for "1505" dayString is "15" and monthString is
        // "05", which parse to day 15 and month 5.
        string monthString = completeDate.Substring(2, 2);
        string dayString = completeDate.Substring(0, 2);

        if (!byte.TryParse(dayString, out byte day) || !byte.TryParse(monthString, out byte month))
        {
            return false;
        }

        // Format identifier 1 checks only the upper bounds, so a month below DateMax.MinMonth
        // passes here. All other non-ASCII formats also require month >= MinMonth.
        if (formatIdentifier == 1)
        {
            return day <= DateMax.MaxDay && month <= DateMax.MaxMonth;
        }

        return day <= DateMax.MaxDay && month >= DateMax.MinMonth && month <= DateMax.MaxMonth;
    }

    /// <summary>
    /// The entry is right-aligned by padding spaces on the left up to DataLength.Date, so a shorter
    /// entry moves toward the month position. byte.TryParse with its default style accepts leading
    /// whitespace, so a pair like " 5" still parses as 5.
    /// </summary>
    private bool IsValidDateFormatAscii(string completeDate)
    {
        string monthString = null;
        byte day;
        byte month;
        string completeDateWithLeadingSpaces = completeDate.PadLeft((int)DataLength.Date, ' ');

        // An entry that is still only whitespace after padding counts as a valid date.
        if (string.IsNullOrWhiteSpace(completeDateWithLeadingSpaces))
        {
            return true;
        }

        var isValidDate = false;
        // If the day pair has no digits, for example two spaces, TryParse fails and the result
        // stays false.
        var isDayValid = byte.TryParse(completeDateWithLeadingSpaces.Substring(0, 2), out day);

        if (!isDayValid)
        {
            return isValidDate;
        }

        // The day is checked on its own here, then checked again together with the month in the
        // branch below, which replaces this result.
        isValidDate = day <= DateMax.MaxDay;

        if (completeDateWithLeadingSpaces.Length > 2)
        {
            monthString = completeDateWithLeadingSpaces.Substring(2, 2);

            if (!byte.TryParse(monthString, out month))
            {
                return false;
            }

            // Unlike format identifier 1 in the other path, the ASCII path enforces the month
            // lower bound DateMax.MinMonth.
            isValidDate = day <= DateMax.MaxDay && month >= DateMax.MinMonth && month <= DateMax.MaxMonth;
        }

        return isValidDate;
    }
}
