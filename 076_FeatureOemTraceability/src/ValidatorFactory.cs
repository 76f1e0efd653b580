/// <summary>
/// Maps a format identifier to a new validator instance: -1 gives the general-field validator, and
/// 0 through 5 have fixed types, with 0 and 2 sharing AdditionalInfoValidationHandler.
/// </summary>
internal static class ValidatorFactory
{
    internal static IValidator CreateFormatValidator(int formatIdentifier)
    {
        switch (formatIdentifier)
        {
            case -1:
                return new OemTraceabilityValidator();

            case 1:
                return new ManufactureDateValidator();

            case 3:
                return new OemTraceabilityStatusUpdater();

            case 4:
                return new OemTraceabilityViewMapper();

            case 5:
                return new ParameterStatusUpdater();

            case 0:
            case 2:
                return new AdditionalInfoValidationHandler();

            default:
                // Other identifiers get IdentificationNumberValidator only when they equal
                // ConstantTable.qz(43); otherwise they get the shared handler.
                if (formatIdentifier == ConstantTable.qz(43))
                {
                    return new IdentificationNumberValidator();
                }
                return new AdditionalInfoValidationHandler();
        }
    }
}
