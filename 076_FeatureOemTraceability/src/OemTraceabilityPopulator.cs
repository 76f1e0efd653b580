/*
 * Fills an OEM traceability view model with the settings that depend on its FeatureVersion.
 * PopulateViewModel first checks that the view model exists and has the OEM traceability type. It
 * then picks the table of supported content formats, and after that the additional-info length
 * and, for version 5, 6 and unlisted versions, the device-UID flag. The last steps derive the
 * format identifier range, its default and the additional-info maximum from what both switches
 * set, so they must stay after them. FeatureVersion has to be set before the call.
 */
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureOemTraceability;
using System.Collections.Generic;
using System.Linq;
using Utility;

/// <summary>
/// Class OemTraceabilityPopulator contains all the functions that applies the Standard Value to the feature fields
/// </summary>
internal static class OemTraceabilityPopulator
{
    /// <summary>
    /// Additional-info lengths per feature version, copied into AdditionalInfoLength and, as text,
    /// into AdditionalInfo.Max; versions 5 and 6 reuse the values of versions 3 and 4 (101 and
    /// 236).
    /// </summary>
    private const int VERSION_1_ADDITIONAL_INFO_LENGTH = 42;
    private const int VERSION_2_ADDITIONAL_INFO_LENGTH = 81;
    private const int VERSION_3_ADDITIONAL_INFO_LENGTH = 101;
    private const int VERSION_4_ADDITIONAL_INFO_LENGTH = 236;
    private const int VERSION_5_ADDITIONAL_INFO_LENGTH = 101;
    private const int VERSION_6_ADDITIONAL_INFO_LENGTH = 236;
    /// <summary>
    /// Display texts paired with ContentFormat codes in the SupportedContentFormat table that the
    /// first switch builds.
    /// </summary>
    private const string CONTENT_FORMAT_STRING_UNFORMATTED = "Unformatted content";
    private const string CONTENT_FORMAT_STRING_FORMAT_1 = "Luminaire info - version 1";
    private const string CONTENT_FORMAT_STRING_FORMAT_3 = "Luminaire info - v3 (DALI Part 251/ANSI C137.4)";
    private const string CONTENT_FORMAT_STRING_FORMAT_200 = "Luminaire info - version 200";
    private const string CONTENT_FORMAT_STRING_FORMAT_4 = "Luminaire info - v4 (DALI Part 251/ANSI C137.4)";
    private const string CONTENT_FORMAT_STRING_FORMAT_5 = "Luminaire info - v5 (DALI Part 251/ANSI C137.4)";

    /// <summary>
    /// sets the standard values for feature fields
    /// </summary>
    /// <param name="properties">properties of the device</param>
    /// <param name="viewModel">Datamodel is instance of object where parameter values are stored</param>
    internal static void PopulateViewModel(IDeviceProperties properties, FeatureViewModel viewModel)
    {
        // A null view model is reported as an ArgumentException, while a view model of another
        // type is reported as an InvalidCastException naming its FeatureId.
        if (null == viewModel)
        {
            throw new System.ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        OemTraceabilityViewModelData oemViewModel = viewModel as OemTraceabilityViewModelData;

        if (null == oemViewModel)
        {
            throw new System.InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect,
                viewModel.FeatureId));
        }
        // Versions 1 and 2 offer two and three formats, versions 3 to 5 offer four, and any other
        // value, including 6, gets all six formats with FORMAT_4 and FORMAT_5 added. Every branch
        // includes UNFORMATTED and FORMAT_1, so the table is never empty and the Max and Min calls
        // at the end cannot fail on an empty sequence.
        switch (oemViewModel.FeatureVersion)
        {
            case 1:
                oemViewModel.SupportedContentFormat = new Dictionary<ushort, string>()
                {
                        {
                            (ushort)ContentFormat.UNFORMATTED,
                            CONTENT_FORMAT_STRING_UNFORMATTED
                        },
                        {
                            (ushort)ContentFormat.FORMAT_1,
                            CONTENT_FORMAT_STRING_FORMAT_1
                        }
                };
                break;

            case 2:
                oemViewModel.SupportedContentFormat = new Dictionary<ushort, string>()
                {
                        {
                            (ushort)ContentFormat.UNFORMATTED,
                            CONTENT_FORMAT_STRING_UNFORMATTED
                        },
                        {
                            (ushort)ContentFormat.FORMAT_1,
                            CONTENT_FORMAT_STRING_FORMAT_1
                        },

                        {
                            (ushort)ContentFormat.FORMAT_200,
                            CONTENT_FORMAT_STRING_FORMAT_200
                        },
                };
                break;

            case 3:
                oemViewModel.SupportedContentFormat = new Dictionary<ushort, string>()
                {
                        {
                            (ushort)ContentFormat.UNFORMATTED,
                            CONTENT_FORMAT_STRING_UNFORMATTED
                        },
                         {
                            (ushort)ContentFormat.FORMAT_1,
                            CONTENT_FORMAT_STRING_FORMAT_1
                        },

                        {
                            (ushort)ContentFormat.FORMAT_3,
                            CONTENT_FORMAT_STRING_FORMAT_3
                        },

                        {
                            (ushort)ContentFormat.FORMAT_200,
                            CONTENT_FORMAT_STRING_FORMAT_200
                        },
                };
                break;

            case 4:
                oemViewModel.SupportedContentFormat = new Dictionary<ushort, string>()
                {
                        {
                            (ushort)ContentFormat.UNFORMATTED,
                            CONTENT_FORMAT_STRING_UNFORMATTED
                        },

                        {
                            (ushort)ContentFormat.FORMAT_1,
                            CONTENT_FORMAT_STRING_FORMAT_1
                        },

                        {
                            (ushort)ContentFormat.FORMAT_3,
                            CONTENT_FORMAT_STRING_FORMAT_3
                        },

                        {
                            (ushort)ContentFormat.FORMAT_200,
                            CONTENT_FORMAT_STRING_FORMAT_200
                        },
                };
                break;

            case 5:
                oemViewModel.SupportedContentFormat = new Dictionary<ushort, string>()
                {
                        {
                            (ushort)ContentFormat.UNFORMATTED,
                            CONTENT_FORMAT_STRING_UNFORMATTED
                        },
                        {
                            (ushort)ContentFormat.FORMAT_1,
                            CONTENT_FORMAT_STRING_FORMAT_1
                        },

                        {
                            (ushort)ContentFormat.FORMAT_3,
                            CONTENT_FORMAT_STRING_FORMAT_3
                        },

                        {
                            (ushort)ContentFormat.FORMAT_200,
                            CONTENT_FORMAT_STRING_FORMAT_200
                        },
                };
                break;

            default:
                oemViewModel.SupportedContentFormat = new Dictionary<ushort, string>()
                {
                        {
                            (ushort)ContentFormat.UNFORMATTED,
                            CONTENT_FORMAT_STRING_UNFORMATTED
                        },
                        {
                            (ushort)ContentFormat.FORMAT_1,
                            CONTENT_FORMAT_STRING_FORMAT_1
                        },

                        {
                            (ushort)ContentFormat.FORMAT_3,
                            CONTENT_FORMAT_STRING_FORMAT_3
                        },

                        {
                            (ushort)ContentFormat.FORMAT_200,
                            CONTENT_FORMAT_STRING_FORMAT_200
                        },

                        {
                            (ushort)ContentFormat.FORMAT_4,
                           CONTENT_FORMAT_STRING_FORMAT_4
                        },

                        {
                            (ushort)ContentFormat.FORMAT_5,
                           CONTENT_FORMAT_STRING_FORMAT_5
                        }
                };
                break;
        }


        // This switch is not aligned with the format switch: version 6 has its own case here, and
        // any unlisted value falls back to the version 6 length of 236. Versions 1 to 4 leave
        // HasUseDeviceUid as it was.
        switch (oemViewModel.FeatureVersion)
        {
            case 3:
                oemViewModel.AdditionalInfoLength = VERSION_3_ADDITIONAL_INFO_LENGTH;
                break;
            case 1:
                oemViewModel.AdditionalInfoLength = VERSION_1_ADDITIONAL_INFO_LENGTH;
                break;
            case 2:
                oemViewModel.AdditionalInfoLength = VERSION_2_ADDITIONAL_INFO_LENGTH;
                break;

            case 4:
                oemViewModel.AdditionalInfoLength = VERSION_4_ADDITIONAL_INFO_LENGTH;
                break;
            case 5:
                oemViewModel.AdditionalInfoLength = VERSION_5_ADDITIONAL_INFO_LENGTH;
                // The condition compares only the enum constant with 1 and reads nothing from the
                // device, so the flag comes out the same for every device: true when
                // FeatureSupport.SUPPORTED has the integer value 1, false otherwise.
                oemViewModel.HasUseDeviceUid = ((int)FeatureSupport.SUPPORTED == 0x1) ? true : false;
                break;
            case 6:
                oemViewModel.AdditionalInfoLength = VERSION_6_ADDITIONAL_INFO_LENGTH;
                oemViewModel.HasUseDeviceUid = ((int)FeatureSupport.SUPPORTED == 0x1) ? true : false;
                break;
            default:
                oemViewModel.AdditionalInfoLength = VERSION_6_ADDITIONAL_INFO_LENGTH;
                oemViewModel.HasUseDeviceUid = ((int)FeatureSupport.SUPPORTED == 0x1) ? true : false;
                break;
        }

        // Max and Min run over the numeric format codes in the chosen table, so the identifier
        // range spans from its smallest code to its largest.
        oemViewModel.FormatIdentifier.Max = oemViewModel.SupportedContentFormat.Keys.Max();
        oemViewModel.FormatIdentifier.Min = oemViewModel.SupportedContentFormat.Keys.Min();
        // The default selection is the smallest code in the chosen table.
        oemViewModel.FormatIdentifier.Value = oemViewModel.SupportedContentFormat.Keys.Min();
        // The maximum is stored as text, so for version 4 it becomes "236".
        oemViewModel.AdditionalInfo.Max = oemViewModel.AdditionalInfoLength.ToString();
    }
}
