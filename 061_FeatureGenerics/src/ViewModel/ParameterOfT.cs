using System;
using System.Collections.Generic;

using DeviceLayerInterface;

namespace FeatureGenerics.ViewModel
{
    /// <summary>
    /// Parameter class to hold generic parameters
    /// </summary>
    /// <typeparam name="T">Generic type variable</typeparam>
    public class Parameter<T> : Parameter where T : IComparable, IEquatable<T>
    {
        /// <summary>
        /// Value of T
        /// </summary>
        private T _value;

        /// <summary>
        /// Minimum value of T
        /// </summary>
        private T _min;

        /// <summary>
        /// Maximum value of T
        /// </summary>
        private T _max;

        /// <summary>
        /// Hex mask comparison value
        /// </summary>
        private ulong _mask;

        /// <summary>
        /// Choose wether to check mask-1
        /// </summary>
        private bool _checkMaskMinus1;

        /// <summary>
        /// Construct of a parameter
        /// </summary>
        /// <param name="valueName">Value name</param>
        /// <param name="readableValueName">Readable value name</param>
        /// <param name="canClip">Boolean to define if parameter gets clipped or gets out of bounds</param>
        /// <param name="maskValue">UInt64 mask value to compare to min and max properties</param>
        /// <param name="checkMaskMinus1">Boolean to define if the max value param is smaller/greater than/equal to mask-1</param>
        public Parameter(string valueName, string readableValueName = "", bool canClip = true, ulong maskValue = 0xFFFF, bool checkMaskMinus1 = false) : base(valueName, readableValueName)
        {
            _canClip = canClip;
            _mask = maskValue;
            _checkMaskMinus1 = checkMaskMinus1;
        }

        /// <summary>
        /// The values the parameter may take, with their display texts
        /// </summary>
        public Dictionary<T, string> ValueRestrictions { get; set; }

        /// <summary>
        /// Parameter clone constructor
        /// </summary>
        /// <param name="param">Parameter to clone from</param>
        private Parameter(Parameter<T> param) : base(param.Name, param.ReadableName)
        {
            // The clone copies the bounds, value, status, clipping and mask settings. It does not
            // copy the UpdateBoundaries callback.
            _canClip = param._canClip;
            _mask = param._mask;
            _checkMaskMinus1 = param._checkMaskMinus1;
            _min = param.Min;
            _max = param.Max;
            _value = param.Value;
            _status = param.Status;
            _message = param.StatusMessage;
            Unit = param.Unit;
        }

        /// <summary>
        /// Updates the boundaries for another Parameter
        /// </summary>
        public UpdateBoundariesForOtherParameter UpdateBoundaries { get; set; }

        /// <summary>
        /// Value property of the Parameter class
        /// </summary>
        public virtual T Value
        {
            get => _value;
            set
            {
                bool changed = false;

                // A null current value always counts as a change. The comparison runs on the old
                // value, so the new value may be null.
                if (IsNull(_value) || _value.CompareTo(value) != 0)
                {
                    _value = value;
                    // Any real change invalidates the previous validation result until Validate or
                    // Clip runs again.
                    _status = ParameterStatus.Unknown;
                    changed = true;
                }

                // The boundary callback runs on every assignment, even when the value is
                // unchanged, so dependent parameters are refreshed. The change event fires only
                // after the callback.
                UpdateBoundaries?.Invoke();

                if (changed)
                {
                    InvokeParameterChanged(ParameterChangedEventArgs.PropertyName.Value);
                }
            }
        }

        /// <summary>
        /// Min property of the Parameter class
        /// </summary>
        public T Min
        {
            get => _min;
            set
            {
                // Setting an equal Min is ignored, so no event fires and the status is not reset.
                if (!IsNull(_min) && _min.CompareTo(value) == 0)
                {
                    return;
                }

                _min = value;

                if (IsOfType(Min, typeof(string)))
                {
                    // For string parameters the bounds are lengths, so they are compared as parsed
                    // integers. A null Max is set to Min so that both lengths are defined.
                    if (IsNull(_max) || int.Parse(_max.ToString()) < int.Parse(_min.ToString()))
                    {
                        _max = _min;
                    }
                }
                else if (IsLessThan(Max, _min))
                {
                    // Raising Min above Max drags Max up, which keeps Min <= Max without raising a
                    // separate Max event.
                    _max = Min;
                }

                _status = ParameterStatus.Unknown;

                InvokeParameterChanged(ParameterChangedEventArgs.PropertyName.Min);
            }
        }

        /// <summary>
        /// Max property of the Parameter class
        /// </summary>
        public T Max
        {
            get => _max;
            set
            {
                // Setting an equal Max is ignored, so no event fires and the status is not reset.
                if (!IsNull(_max) && _max.CompareTo(value) == 0)
                {
                    return;
                }

                _max = value;

                if (IsOfType(Max, typeof(string)))
                {
                    // Only Min is pulled down to the new Max length. A null Min is left as it is,
                    // unlike the Min setter, which fills a null Max.
                    if (!IsNull(_min) && int.Parse(_min.ToString()) > int.Parse(_max.ToString()))
                    {
                        _min = _max;
                    }
                }
                else if (IsLessThan(Max, Min))
                {
                    // Lowering Max below Min drags Min down to keep Min <= Max.
                    _min = _max;
                }

                _status = ParameterStatus.Unknown;

                InvokeParameterChanged(ParameterChangedEventArgs.PropertyName.Max);
            }
        }

        /// <summary>
        /// Checks if the parameter is valid
        /// </summary>
        public override bool IsValid => (int)_status == (int)ParameterStatus.Success;

        /// <summary>
        /// Checks if a value is above another
        /// </summary>
        /// <typeparam name="T0">IComparable generic type variable</typeparam>
        /// <param name="value">Value to check</param>
        /// <param name="other">Other value to compare to</param>
        /// <returns>True if value is above other value</returns>
        private static bool IsGreaterThan<T0>(T0 value, T0 other) where T0 : IComparable
        {
            return value.CompareTo(other) > 0;
        }

        /// <summary>
        /// Checks if a value is above another and does not match the mask (or mask-1)
        /// </summary>
        /// <typeparam name="T0">IComparable generic type variable</typeparam>
        /// <param name="value">Value to check</param>
        /// <param name="other">Other value to compare to</param>
        /// <param name="maskValue">Mask value that is allowed to exceed the other value</param>
        /// <param name="checkMaskMinus1">Boolean to define if mask-1 is allowed as well</param>
        /// <returns>True if value is above other value</returns>
        private static bool IsGreaterThanWithMask<T0>(T0 value, T0 other, ulong maskValue, bool checkMaskMinus1) where T0 : IComparable
        {
            // Converted to decimal, which holds every integer type, so 64-bit and unsigned values
            // beyond the int range compare with the mask as well.
            decimal intValue = Convert.ToDecimal(value);

            if (value.CompareTo(other) <= 0)
            {
                return false;
            }

            if (checkMaskMinus1)
            {
                // A non-clipping parameter may exceed Max only when it equals the mask, or mask-1
                // if enabled. With the default mask 0xFFFF, a Max of 100 accepts 65535 (and 65534
                // with the flag) but rejects 200.
                return intValue != (decimal)maskValue && intValue != (decimal)maskValue - 1;
            }

            return intValue != (decimal)maskValue;
        }

        /// <summary>
        /// Checks if a value is below another
        /// </summary>
        /// <typeparam name="T0">IComparable generic type variable</typeparam>
        /// <param name="value">Value to check</param>
        /// <param name="other">Other value to compare to</param>
        /// <returns>True if value is below other value</returns>
        private static bool IsLessThan<T0>(T0 value, T0 other) where T0 : IComparable
        {
            return value.CompareTo(other) < 0;
        }

        /// <summary>
        /// Checks if above another value using string comparison
        /// </summary>
        /// <param name="value">Value to compare</param>
        /// <param name="other">Other value to compare to</param>
        /// <returns>True if above</returns>
        private static bool IsLongerThan(T value, T other)
        {
            // For string parameters, Max and Min hold a length limit as text, not a value. For
            // example, "hello" against a Max of "3" is longer, because 5 > 3. A non-numeric bound
            // makes int.Parse throw.
            return !IsNull(value) && !IsNull(other) && value.ToString().Length > int.Parse(other.ToString());
        }

        /// <summary>
        /// Checks if below another value using string comparison
        /// </summary>
        /// <param name="value">Value to compare</param>
        /// <param name="other">Other value to compare to</param>
        /// <returns>True if below</returns>
        private static bool IsShorterThan(T value, T other)
        {
            return !IsNull(value) && !IsNull(other) && value.ToString().Length < int.Parse(other.ToString());
        }

        /// <summary>
        /// Checks for a null value
        /// </summary>
        /// <param name="type">Value to check</param>
        /// <returns>True if null</returns>
        private static bool IsNull(T type)
        {
            return type is null;
        }

        /// <summary>
        /// Checks for default type using Type comparison
        /// </summary>
        /// <param name="value">Type to check</param>
        /// <param name="type">Type to compare to</param>
        /// <returns>True if same</returns>
        private static bool IsOfType(T value, Type type)
        {
            return value.GetType() == type;
        }

        /// <summary>
        /// Converts a string to type T
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <returns>Converted type</returns>
        private static T ConvertFromString(string value)
        {
            // The target type is T, so for non-string T the conversion of an empty string throws.
            return (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>
        /// Copies a parameter
        /// </summary>
        /// <param name="other">Parameter to copy</param>
        public override void Copy(Parameter other)
        {
            // The cast throws InvalidCastException if other has a different type argument. Fields
            // are written directly, so no change events fire and the UpdateBoundaries callback is
            // not invoked.
            Parameter<T> otherParameter = (Parameter<T>)other;
            _min = otherParameter.Min;
            _max = otherParameter.Max;
            _value = otherParameter.Value;
            _status = otherParameter.Status;
            _message = otherParameter.StatusMessage;
            Unit = other.Unit;
            Name = other.Name;
            ReadableName = other.ReadableName;
        }

        /// <summary>
        /// Two parameters are equal when they are of the same type and hold the same value
        /// </summary>
        /// <param name="other">Parameter to compare to</param>
        /// <returns>True if equal</returns>
        public override bool Equals(Parameter other)
        {
            if (!(other is Parameter<T> otherParameter))
            {
                return false;
            }

            return IsNull(_value) ? IsNull(otherParameter.Value) : !IsNull(otherParameter.Value) && _value.CompareTo(otherParameter.Value) == 0;
        }

        /// <summary>
        /// Clones a parameter
        /// </summary>
        /// <returns>Cloned parameter (abstract object)</returns>
        public override object Clone()
        {
            return new Parameter<T>(this);
        }

        /// <summary>
        /// String representation of the Parameter
        /// </summary>
        /// <returns>String representation of the value</returns>
        public override string ToString()
        {
            // This throws if Value is null.
            return Value.ToString();
        }

        /// <summary>
        /// Clips the parameter if needed
        /// </summary>
        public override void Clip()
        {
            // Clip assumes success and resets the message. Only a string shorter than Min turns
            // the status back to Failed.
            _status = ParameterStatus.Success;
            _message = string.Empty;

            // Boolean values have no range, so they are never clipped.
            if (Value.GetType().Equals(typeof(bool)))
            {
                return;
            }

            if (Value.GetType().Equals(typeof(string)))
            {
                // A string equal to the mask's decimal text (for example "65535" for 0xFFFF) is a
                // special marker. It is cleared to an empty string and skips the length checks.
                if (_mask.ToString().CompareTo(Value) == 0)
                {
                    _value = ConvertFromString(string.Empty);
                    return;
                }

                // Overlong strings are cut to exactly Max characters, so the length check that
                // follows sees the truncated value.
                if (IsLongerThan(Value, Max))
                {
                    T temp = Value;
                    string truncated = temp.ToString().Substring(0, int.Parse(Max.ToString()));
                    _value = ConvertFromString(truncated);
                }

                // A string that is too short cannot be clipped, so Clip reports a failure instead
                // of changing the value.
                if (IsShorterThan(Value, Min))
                {
                    _status = ParameterStatus.Failed;
                    _message = string.Format(Strings.LocalizedString6, Name, Min);
                }

                // Whitespace-only text is normalized to an empty string, after the Min check has
                // already run on the original length.
                if (string.IsNullOrWhiteSpace(Convert.ToString(Value)))
                {
                    _value = (T)Convert.ChangeType(string.Empty, typeof(T));
                }

                return;
            }

            // The lower bound is always clipped. Only the upper bound depends on _canClip and the
            // mask rules.
            if (IsLessThan(Value, Min))
            {
                _value = Min;
            }

            // With clipping enabled, any value above Max is reduced. Without it, only non-mask
            // values are reduced, so the mask sentinel survives.
            if (_canClip)
            {
                if (IsGreaterThan(Value, Max))
                {
                    _value = Max;
                }
            }
            else if (IsGreaterThanWithMask(Value, Max, _mask, _checkMaskMinus1))
            {
                _value = Max;
            }
        }

        /// <summary>
        /// Validates the parameter
        /// </summary>
        public override void Validate()
        {
            // Boolean values are always valid.
            if (Value.GetType().Equals(typeof(bool)))
            {
                _status = ParameterStatus.Success;
                _message = string.Empty;
                return;
            }

            if (Value.GetType().Equals(typeof(string)))
            {
                // The mask marker string counts as allowed. The status and message from the
                // previous check are left unchanged.
                if (_mask.ToString().CompareTo(Value) == 0)
                {
                    return;
                }

                if (IsLongerThan(Value, Max))
                {
                    _status = ParameterStatus.Failed;
                    _message = string.Format(Strings.LocalizedString5, Name, Max);
                    return;
                }

                if (IsShorterThan(Value, Min))
                {
                    _status = ParameterStatus.Failed;
                    _message = string.Format(Strings.LocalizedString6, Name, Min);
                    return;
                }

                _status = ParameterStatus.Success;
                _message = string.Empty;
                return;
            }

            // Start from Unknown so that only a failure found below leaves the status Failed. Any
            // other path ends as Success.
            _status = ParameterStatus.Unknown;

            // Inverted bounds are reported before the value checks, because comparing against them
            // would be meaningless.
            if (IsLessThan(Max, Min))
            {
                _status = ParameterStatus.Failed;
                _message = string.Format(Strings.LocalizedString7, Name, Max, Min);
            }
            else if (IsLessThan(Value, Min))
            {
                _status = ParameterStatus.Failed;
                _message = string.Format(Strings.LocalizedString4, Name, Min);
            }
            else if (_canClip)
            {
                if (IsGreaterThan(Value, Max))
                {
                    _status = ParameterStatus.Failed;
                    _message = string.Format(Strings.LocalizedString3, Name, Max);
                }
            }
            else if (IsGreaterThanWithMask(Value, Max, _mask, _checkMaskMinus1))
            {
                _status = ParameterStatus.Failed;
                _message = string.Format(Strings.LocalizedString3, Name, Max);
            }

            if (_status != ParameterStatus.Failed)
            {
                _status = ParameterStatus.Success;
                _message = string.Empty;
            }
        }

        /// <summary>
        /// Serializes the parameter
        /// </summary>
        /// <returns>Serialized Parameter</returns>
        public override SerializedFeatureItemData Serialize()
        {
            return new SerializedFeatureItemData(ReadableName, Value.ToString(), Unit, null);
        }

        /// <summary>
        /// Updates boundaries of parameter
        /// </summary>
        public delegate void UpdateBoundariesForOtherParameter();
    }
}
