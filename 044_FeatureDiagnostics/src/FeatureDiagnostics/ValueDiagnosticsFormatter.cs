/*
 * Turns raw diagnostic readings into display text. Each of the three overrides first checks the
 * width-specific sentinels: all bits set for the value's width together with the NotImplemented
 * flag gives LocalizedText07, and all bits set except the lowest together with the Temporarily
 * flag gives LocalizedText08. Otherwise single values get offset, scaling, decimals and unit
 * applied, bit values show their lowest bit, and time values show hours, minutes and seconds.
 */
using System;
using System.Collections;
using System.Globalization;


namespace FeatureDiagnostics
{
    class ValueDiagnosticsFormatter : DiagnosticsValueTextFormatter
    {
        const byte   BYTE_TEMPORARY_UNAVAILABLE_MASK       = 0xFE;
        const byte   BYTE_UNAVAILABLE_MASK                 = 0xFF;

        const long   BYTE_TEMPORARY_UNAVAILABLE_MASK_BYTE2 = 0xFFFE;
        const long   BYTE_UNAVAILABLE_MASK_BYTE2           = 0xFFFF;

        const long   BYTE_TEMPORARY_UNAVAILABLE_MASK_BYTE3 = 0xFFFFFE;
        const long   BYTE_UNAVAILABLE_MASK_BYTE3           = 0xFFFFFF;

        const uint   BYTE_TEMPORARY_UNAVAILABLE_MASK_BYTE4 = 0xFFFFFFFE;
        const uint   BYTE_UNAVAILABLE_MASK_BYTE4           = 0xFFFFFFFF;

        internal override string FormatSingleValue(SingleDiagnosticsValue value)
        {
            switch (value.NumberOfBytes)
            {
                // One-byte values are read through the wrapper. A value that is not a wrapper
                // breaks out to the generic formatting at the end of the method.
                case 1:  DiagnosticsValueWrapper wrapper = value as DiagnosticsValueWrapper;
                         if (wrapper == null)
                            break;
                         if (wrapper.GetValueType() != typeof(byte))
                            return Strings.LocalizedText01;
                         // The dynamic Equals compares the boxed raw value against the byte
                         // constant, so only an exact byte match hits the sentinel.
                         if (value.Availability.HasFlag(ValueAvailability.NotImplemented) && ((dynamic)wrapper.GetRawValue()).Equals(BYTE_UNAVAILABLE_MASK))
                            return Strings.LocalizedText07;
                         if (value.Availability.HasFlag(ValueAvailability.Temporarily)    && ((dynamic)wrapper.GetRawValue()).Equals(BYTE_TEMPORARY_UNAVAILABLE_MASK))
                            return Strings.LocalizedText08;
                         // wrapper came from value, so this refers to the same object. The raw
                         // byte is copied into DriverValue so that the shared formatter sees it.
                         SingleDiagnosticsValue wrappedValue = wrapper as SingleDiagnosticsValue;
                         if (wrappedValue != null)
                         {
                            wrappedValue.DriverValue = (dynamic)wrapper.GetRawValue();
                            return GetSingleDiagnosticsProcessedString(wrappedValue);
                         }
                         break;

                // DriverValue.Equals takes an object. Because the constant is a long, it matches
                // only a non-null DriverValue with the same value.
                case 2:  if (value.Availability.HasFlag(ValueAvailability.NotImplemented) && value.DriverValue.Equals(BYTE_UNAVAILABLE_MASK_BYTE2))
                            return Strings.LocalizedText07;
                         if (value.Availability.HasFlag(ValueAvailability.Temporarily)    && value.DriverValue.Equals(BYTE_TEMPORARY_UNAVAILABLE_MASK_BYTE2))
                             return Strings.LocalizedText08;
                         break;

                case 3:  if (value.Availability.HasFlag(ValueAvailability.NotImplemented) && value.DriverValue.Equals(BYTE_UNAVAILABLE_MASK_BYTE3))
                            return Strings.LocalizedText07;
                         if (value.Availability.HasFlag(ValueAvailability.Temporarily)    && value.DriverValue.Equals(BYTE_TEMPORARY_UNAVAILABLE_MASK_BYTE3))
                             return Strings.LocalizedText08;
                         break;

                // The uint constants are cast to long so that the boxed types match. A boxed uint
                // never equals a long, so without the cast this check could not succeed.
                case 4:  if (value.Availability.HasFlag(ValueAvailability.NotImplemented) && value.DriverValue.Equals((long)BYTE_UNAVAILABLE_MASK_BYTE4))
                            return Strings.LocalizedText07;
                         if (value.Availability.HasFlag(ValueAvailability.Temporarily)    && value.DriverValue.Equals((long)BYTE_TEMPORARY_UNAVAILABLE_MASK_BYTE4))
                             return Strings.LocalizedText08;
                         break;
            }

            return GetSingleDiagnosticsProcessedString(value);
        }


        internal override string FormatBitValue(BitDiagnosticsValue value)
        { 
            DiagnosticsValueWrapper wrapper = value as DiagnosticsValueWrapper;
            if (wrapper == null)
                return base.FormatBitValue(value);
            if (wrapper.GetValueType() != typeof(byte))
                return Strings.LocalizedText01;
            if (value.Availability.HasFlag(ValueAvailability.NotImplemented) && ((dynamic)wrapper.GetRawValue()).Equals(BYTE_UNAVAILABLE_MASK))
                return Strings.LocalizedText07;
            if (value.Availability.HasFlag(ValueAvailability.Temporarily)    && ((dynamic)wrapper.GetRawValue()).Equals(BYTE_TEMPORARY_UNAVAILABLE_MASK))
                return Strings.LocalizedText08;

            // BitArray index 0 is the least significant bit of the byte. For example, raw 0x03
            // gives LocalizedText10 and 0x02 gives LocalizedText06.
            byte[] bytes = { (byte)((dynamic)wrapper.GetRawValue()) };
            BitArray bits = new BitArray(bytes);

            if (!bits[0])               { return Strings.LocalizedText06; }
            else                        { return Strings.LocalizedText10; }
        }


        internal override string FormatTimeValue(TimeDiagnosticsValue value)
        {
            switch (value.NumberOfBytes)
            {
                case 4:  if (value.Availability.HasFlag(ValueAvailability.NotImplemented) && value.DriverValue.Equals(BYTE_UNAVAILABLE_MASK_BYTE4))
                            return Strings.LocalizedText07;
                         if (value.Availability.HasFlag(ValueAvailability.Temporarily)    && value.DriverValue.Equals(BYTE_TEMPORARY_UNAVAILABLE_MASK_BYTE4))
                             return Strings.LocalizedText08;
                         break;
            }

            // Overload resolution picks the TimeDiagnosticsValue overload here, because the
            // argument's type matches that parameter exactly.
            return GetSingleDiagnosticsProcessedString(value);
        }


        string GetSingleDiagnosticsProcessedString(SingleDiagnosticsValue value)
        {
            string valueText;

            // A missing reading gives the same text as the NotImplemented sentinel.
            if (value.DriverValue is null)
            {
                return Strings.LocalizedText07;
            }
            else
            {
                long valueToDisplay = value.DriverValue.Value;

                if (value.DisplayValueOffset.HasValue)
                {
                    // The offset is subtracted before any scaling. For example, 250 with offset 40
                    // becomes 210.
                    valueToDisplay -= value.DisplayValueOffset.Value;
                }


                // Scaling applies only when both the factor and the decimal digit count are set;
                // if either is missing, the integer path is used. Continuing the example, 210 with
                // factor 10 gives 21, which is formatted with the given digit count through
                // FormatDoubleStr.
                if (!(value.DisplayValueScalingFactor is null) && !(value.DisplayNumberOfDecimalDigits is null))
                {
                    double displayValueScaled = valueToDisplay / (double)value.DisplayValueScalingFactor;
                    // The scaled text uses the current culture, so its decimal separator follows
                    // the user's locale. The unscaled integer below is culture-invariant.
                    valueText = displayValueScaled.ToString(String.Format(ValueTextBuilderConst.FormatDoubleStr, value.DisplayNumberOfDecimalDigits.Value), CultureInfo.CurrentCulture);
                }
                else
                {
                    valueText = valueToDisplay.ToString(CultureInfo.InvariantCulture);
                }

                if (!String.IsNullOrEmpty(value.DisplayUnit))
                {
                    // The unit is appended after a blank only when it is non-empty.
                    valueText += ValueTextBuilderConst.Blank + value.DisplayUnit;
                }
            }

            return valueText;
        }


        string GetSingleDiagnosticsProcessedString(TimeDiagnosticsValue value)
        {
            if (value.DriverValue is null)
            {
                return Strings.LocalizedText07;
            }
            else
            {
                // DriverValue is taken as a count of seconds.
                TimeSpan ts = TimeSpan.FromSeconds(value.DriverValue.Value);

                // TotalHours is cast to int, so hours are truncated and not wrapped at 24. For
                // example, 3725 s gives 1, 2, 5, and 90000 s gives 25, 0, 0.
                return String.Format(Strings.LocalizedText09, (int)ts.TotalHours, ts.Minutes, ts.Seconds);
            }
        }
    }
}
