/*
 * Holds one duty-cycle and mirek pair as a composite parameter. Init registers the DutyCycle and
 * Mirek sub-parameters in a dictionary, and validity, clipping, validation, equality and
 * serialization all loop over that dictionary. The value constructor sets ranges and values before
 * registering. The copy constructor registers clones of the source's sub-parameters instead. After
 * registration, every change event from a sub-parameter runs Validate, which folds their statuses
 * into this object's status and message.
 */
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Utility;

namespace FeatureTunableWhite
{
    public class DutyCyclesParameter : Parameter, IComparable
    {
        /// <summary>
        /// Keyed by the FeatureSet ids. Dictionary.Add throws on a duplicate key, so Init() may run
        /// only once per instance.
        /// </summary>
        private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();

        public DutyCyclesParameter(byte dutyCycle, ushort mirek, int flexTuneProperties)
            : base(Strings.LocalizedText10, "")
        {
            Init(dutyCycle, mirek, flexTuneProperties);
        }

        public DutyCyclesParameter(DutyCyclesParameter parameter)
            : base(parameter.Name, "")
        {
            // These assignments replace the instances created by the property initializers, so the
            // copy registers the objects returned by Clone rather than the source's own.
            DutyCycle = (Parameter<byte>)parameter.DutyCycle.Clone();
            Mirek = (Parameter<ushort>)parameter.Mirek.Clone();

            Init();
        }

        public Parameter<byte> DutyCycle { get; } = new Parameter<byte>(FeatureSet.TunableWhite.DutyCycle, Strings.LocalizedText09)
        {
            Unit = FeatureGenericStrings.ViewModel_Percentage
        };

        public Parameter<ushort> Mirek { get; } = new Parameter<ushort>(FeatureSet.TunableWhite.Mirek, Strings.LocalizedText15);

        public override bool IsValid
        {
            // Starts from true and ANDs each child's IsValid, so an empty dictionary reports valid
            // and any single invalid child makes the result false.
            get { return _parameters.Values.Aggregate(true, (current, parameter) => current && parameter.IsValid); }
        }

        internal static byte DefaultDutyCycle => 0;

        internal static ushort DefaultMirek => TunableWhiteDefaults.MIREK_MIN;

        internal Dictionary<string, Parameter> Parameters => _parameters;

        /// <summary>
        /// Emits one "Name:value" line per child, using invariant culture; for example, duty cycle
        /// 50 and mirek 250 give the DutyCycle name with ":50", a newline, then the Mirek name with
        /// ":250" and a newline.
        /// </summary>
        public override string ToString()
        {
            string serialized = string.Empty;
            serialized = serialized + string.Format(
                                      DutyCycle.Name + ":" + DutyCycle.Value.ToString(CultureInfo.InvariantCulture) +
                                      Environment.NewLine);
            serialized = serialized + string.Format(
                                      Mirek.Name + ":" + Mirek.Value.ToString(CultureInfo.InvariantCulture) +
                                      Environment.NewLine);
            return serialized;
        }

        public override void Copy(Parameter other)
        {
            // The cast throws if other is not a DutyCyclesParameter. Only the two child values are
            // copied, and the dictionary and event subscriptions stay as they are.
            DutyCyclesParameter parameter = (DutyCyclesParameter)other;
            DutyCycle.Copy(parameter.DutyCycle);
            Mirek.Copy(parameter.Mirek);
        }
        
        public override object Clone()
        {
            return new DutyCyclesParameter(this);
        }

        /// <summary>
        /// obj's value is tested against this one, which gives ascending order by duty cycle with
        /// ties broken by ascending mirek. For example, this=80 and obj=50 gives 50 &lt; 80, so the
        /// result is 1 and the 50 entry sorts first.
        /// </summary>
        public int CompareTo(object obj)
        {
            DutyCyclesParameter dutyCyclesParameter = (DutyCyclesParameter) obj;
            var dutyCycleFirst = dutyCyclesParameter.DutyCycle.Value;
            var dutyCycleSecond = DutyCycle.Value;

            if (dutyCycleFirst > dutyCycleSecond)
                return -1;

            if (dutyCycleFirst < dutyCycleSecond)
                return 1;

            if (dutyCyclesParameter.Mirek.Value > Mirek.Value)
                return -1;

            if (dutyCyclesParameter.Mirek.Value < Mirek.Value)
                return 1;

            return 0;
        }

        public override bool Equals(Parameter other)
        {
            var parameters = other as DutyCyclesParameter;
            // A null argument or any other Parameter type is never equal.
            if (parameters == null)
            {
                return false;
            }

            bool equals = true;
            foreach (KeyValuePair<string, Parameter> entry in _parameters)
            {
                // Looks up each key in the other instance's dictionary. Both dictionaries are
                // filled by Init with the same two keys, so the indexer finds a match.
                equals &= entry.Value.Equals(parameters._parameters[entry.Key]);
            }
            return equals;
        }

        public override void Clip()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.Clip();
            }
            // After every child is clipped, their statuses are combined into this parameter's
            // _status and _message.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        public override void Validate()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.Validate();
            }
            _status = ViewModelUtility.GetCombinedUniqueStatus(_parameters.Values.ToList(), ref _message);
        }
        
        public override SerializedFeatureItemData Serialize()
        {
            SerializedFeatureItemData serializedFeatureItemData = new SerializedFeatureItemData(ReadableName, "", "");

            foreach (Parameter parameter in _parameters.Values)
            {
                // Children are added in the dictionary's enumeration order.
                serializedFeatureItemData.ItemValues.Add(parameter.Serialize());
            }

            return serializedFeatureItemData;
        }

        private void Init(byte dutyCycle, ushort mirek, int flexTuneProperties)
        {
            // Ranges and values are set here, before Init() attaches the change handlers, so these
            // assignments do not trigger Validate.
            DutyCycle.Min = 0;
            DutyCycle.Max = TunableWhiteDefaults.DUTY_CYCLE_MAX;

            DutyCycle.Value = dutyCycle;
            Mirek.Min = TunableWhiteDefaults.MIREK_MIN;
            // A value of exactly 1 selects the version-2 mirek upper limit; any other value uses
            // the standard MIREK_MAX.
            if (flexTuneProperties == 1)
            {
                Mirek.Max = TunableWhiteDefaultsVersion2.TUNABLE_WHITE_MIREK_MAX;
            }
            else
            {
                Mirek.Max = TunableWhiteDefaults.MIREK_MAX;
            }

            Mirek.Value = mirek;

            Init();
        }

        private void Init()
        {
            _parameters.Add(FeatureSet.TunableWhite.DutyCycle, DutyCycle);
            _parameters.Add(FeatureSet.TunableWhite.Mirek, Mirek);

            // Handlers are attached only after both children are in the dictionary, so the
            // Validate they trigger always sees both.
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.ParameterChanged += OnValueChanged;
            }
        }

        private void OnValueChanged(object sender, ParameterChangedEventArgs parameterChangedEventArgs)
        {
            Validate();
        }
    }
}
