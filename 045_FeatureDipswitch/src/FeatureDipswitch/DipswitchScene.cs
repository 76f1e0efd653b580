/*
 * Groups sixteen integer dipswitch settings into one composite parameter that is validated,
 * compared, copied and serialized as a unit. Each setting is a Parameter<int> field exposed
 * through a read-only property, and every constructor ends by calling INIT, which registers all
 * sixteen fields in a name-keyed dictionary. IsValid, Validate, Clip, Equals and Serialize work
 * through that dictionary, while Copy and the copy constructor address the fields directly, so the
 * dictionary must hold the same objects the fields refer to. Two constructors apply a shared
 * Min/Max range and per-setting start values; the third builds a scene from clones of another
 * scene's settings.
 */
using System.Collections.Generic;
using System.Linq;
using FeatureGenerics.ViewModel;

namespace FeatureDipswitch
{
    public class DipswitchScene : Parameter
    {
        /// <summary>
        /// Name-keyed registry of the settings, filled only by INIT. The collection-wide members
        /// read through it, so a new setting must be both declared as a field and added in INIT, or
        /// validation, comparison and serialization will skip it.
        /// </summary>
        private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();

        #region Properties

        #region Fields

        /// <summary>
        /// Each field is created with its DipswitchParameters key as its name, and INIT uses the
        /// same key, which keeps field, name and dictionary entry paired. Being readonly still lets
        /// the copy constructor replace these initializer-created objects.
        /// </summary>
        private readonly Parameter<int> _current_Dipswitch_Setting_0 = new Parameter<int>(DipswitchParameters.Current_Dipswitch_Setting_0);
        private readonly Parameter<int> _current_Dipswitch_Setting_1 = new Parameter<int>(DipswitchParameters.Current_Dipswitch_Setting_1);
        private readonly Parameter<int> _current_Dipswitch_Setting_2 = new Parameter<int>(DipswitchParameters.Current_Dipswitch_Setting_2);
        private readonly Parameter<int> _current_Dipswitch_Setting_3 = new Parameter<int>(DipswitchParameters.Current_Dipswitch_Setting_3);
        private readonly Parameter<int> _current_Dipswitch_Setting_4 = new Parameter<int>(DipswitchParameters.Current_Dipswitch_Setting_4);
        private readonly Parameter<int> _current_Dipswitch_Setting_5 = new Parameter<int>(DipswitchParameters.Current_Dipswitch_Setting_5);
        private readonly Parameter<int> _current_Dipswitch_Setting_6 = new Parameter<int>(DipswitchParameters.Current_Dipswitch_Setting_6);
        private readonly Parameter<int> _current_Dipswitch_Setting_7 = new Parameter<int>(DipswitchParameters.Current_Dipswitch_Setting_7);
        private readonly Parameter<int> _current_Dipswitch_Setting_8 = new Parameter<int>(DipswitchParameters.Current_Dipswitch_Setting_8);

        private readonly Parameter<int> _current_Dipswitch_Setting_9 = new Parameter<int>(DipswitchParameters.Current_Dipswitch_Setting_9);
        private readonly Parameter<int> _current_Dipswitch_Setting_10 = new Parameter<int>(DipswitchParameters.Current_Dipswitch_Setting_10);
        private readonly Parameter<int> _current_Dipswitch_Setting_11 = new Parameter<int>(DipswitchParameters.Current_Dipswitch_Setting_11);
        private readonly Parameter<int> _current_Dipswitch_Setting_12 = new Parameter<int>(DipswitchParameters.Current_Dipswitch_Setting_12);
        private readonly Parameter<int> _current_Dipswitch_Setting_13 = new Parameter<int>(DipswitchParameters.Current_Dipswitch_Setting_13);
        private readonly Parameter<int> _current_Dipswitch_Setting_14 = new Parameter<int>(DipswitchParameters.Current_Dipswitch_Setting_14);
        private readonly Parameter<int> _current_Dipswitch_Setting_15 = new Parameter<int>(DipswitchParameters.Current_Dipswitch_Setting_15);

        #endregion Fields

        #region Accessors

        /// <summary>
        /// The accessors return the live field objects, so a caller that changes a setting through
        /// one changes what this scene validates, compares and serializes.
        /// </summary>
        public Parameter<int> Current_Dipswitch_Setting_0 => _current_Dipswitch_Setting_0;
        public Parameter<int> Current_Dipswitch_Setting_1 => _current_Dipswitch_Setting_1;
        public Parameter<int> Current_Dipswitch_Setting_2 => _current_Dipswitch_Setting_2;
        public Parameter<int> Current_Dipswitch_Setting_3 => _current_Dipswitch_Setting_3;
        public Parameter<int> Current_Dipswitch_Setting_4 => _current_Dipswitch_Setting_4;
        public Parameter<int> Current_Dipswitch_Setting_5 => _current_Dipswitch_Setting_5;
        public Parameter<int> Current_Dipswitch_Setting_6 => _current_Dipswitch_Setting_6;
        public Parameter<int> Current_Dipswitch_Setting_7 => _current_Dipswitch_Setting_7;
        public Parameter<int> Current_Dipswitch_Setting_8 => _current_Dipswitch_Setting_8;

        public Parameter<int> Current_Dipswitch_Setting_9 => _current_Dipswitch_Setting_9;
        public Parameter<int> Current_Dipswitch_Setting_10 => _current_Dipswitch_Setting_10;
        public Parameter<int> Current_Dipswitch_Setting_11 => _current_Dipswitch_Setting_11;
        public Parameter<int> Current_Dipswitch_Setting_12 => _current_Dipswitch_Setting_12;
        public Parameter<int> Current_Dipswitch_Setting_13 => _current_Dipswitch_Setting_13;
        public Parameter<int> Current_Dipswitch_Setting_14 => _current_Dipswitch_Setting_14;
        public Parameter<int> Current_Dipswitch_Setting_15 => _current_Dipswitch_Setting_15;

        #endregion Accessors

        #endregion Properties

        /// <summary>
        /// Applies one shared range to all sixteen settings and gives each its own start value; for
        /// example MinValue 0, MaxValue 1 and defCurSet5 1 make setting 5 start at 1 within 0..1.
        /// This constructor does not compare the defaults against the range itself; any
        /// out-of-range value is left for the settings' own IsValid and Validate to report.
        /// </summary>
        public DipswitchScene(int MinValue,
                              int MaxValue,
                              int defCurSet0,
                              int defCurSet1,
                              int defCurSet2,
                              int defCurSet3,
                              int defCurSet4,
                              int defCurSet5,
                              int defCurSet6,
                              int defCurSet7,
                              int defCurSet8,
                              int defCurSet9,
                              int defCurSet10,
                              int defCurSet11,
                              int defCurSet12,
                              int defCurSet13,
                              int defCurSet14,
                              int defCurSet15) : base(Strings.LocalizedText01, "")
        {
            _current_Dipswitch_Setting_0.Min = MinValue;
            _current_Dipswitch_Setting_0.Max = MaxValue;
            _current_Dipswitch_Setting_0.Value = defCurSet0;

            _current_Dipswitch_Setting_1.Min = MinValue;
            _current_Dipswitch_Setting_1.Max = MaxValue;
            _current_Dipswitch_Setting_1.Value = defCurSet1;

            _current_Dipswitch_Setting_2.Min = MinValue;
            _current_Dipswitch_Setting_2.Max = MaxValue;
            _current_Dipswitch_Setting_2.Value = defCurSet2;

            _current_Dipswitch_Setting_3.Min = MinValue;
            _current_Dipswitch_Setting_3.Max = MaxValue;
            _current_Dipswitch_Setting_3.Value = defCurSet3;

            _current_Dipswitch_Setting_4.Min = MinValue;
            _current_Dipswitch_Setting_4.Max = MaxValue;
            _current_Dipswitch_Setting_4.Value = defCurSet4;

            _current_Dipswitch_Setting_5.Min = MinValue;
            _current_Dipswitch_Setting_5.Max = MaxValue;
            _current_Dipswitch_Setting_5.Value = defCurSet5;

            _current_Dipswitch_Setting_6.Min = MinValue;
            _current_Dipswitch_Setting_6.Max = MaxValue;
            _current_Dipswitch_Setting_6.Value = defCurSet6;

            _current_Dipswitch_Setting_7.Min = MinValue;
            _current_Dipswitch_Setting_7.Max = MaxValue;
            _current_Dipswitch_Setting_7.Value = defCurSet7;

            _current_Dipswitch_Setting_8.Min = MinValue;
            _current_Dipswitch_Setting_8.Max = MaxValue;
            _current_Dipswitch_Setting_8.Value = defCurSet8;

            _current_Dipswitch_Setting_9.Min = MinValue;
            _current_Dipswitch_Setting_9.Max = MaxValue;
            _current_Dipswitch_Setting_9.Value = defCurSet9;

            _current_Dipswitch_Setting_10.Min = MinValue;
            _current_Dipswitch_Setting_10.Max = MaxValue;
            _current_Dipswitch_Setting_10.Value = defCurSet10;

            _current_Dipswitch_Setting_11.Min = MinValue;
            _current_Dipswitch_Setting_11.Max = MaxValue;
            _current_Dipswitch_Setting_11.Value = defCurSet11;

            _current_Dipswitch_Setting_12.Min = MinValue;
            _current_Dipswitch_Setting_12.Max = MaxValue;
            _current_Dipswitch_Setting_12.Value = defCurSet12;

            _current_Dipswitch_Setting_13.Min = MinValue;
            _current_Dipswitch_Setting_13.Max = MaxValue;
            _current_Dipswitch_Setting_13.Value = defCurSet13;

            _current_Dipswitch_Setting_14.Min = MinValue;
            _current_Dipswitch_Setting_14.Max = MaxValue;
            _current_Dipswitch_Setting_14.Value = defCurSet14;

            _current_Dipswitch_Setting_15.Min = MinValue;
            _current_Dipswitch_Setting_15.Max = MaxValue;
            _current_Dipswitch_Setting_15.Value = defCurSet15;
            // INIT runs last, after all sixteen fields are configured, and must run only once per
            // instance, since a second call would hit the repeated keys in Dictionary.Add.
            INIT();

        }

        /// <summary>
        /// Eight-value form: only settings 0 to 7 receive MinValue, MaxValue and a start value,
        /// while settings 8 to 15 keep whatever their field initializers gave them. INIT still
        /// registers all sixteen, so those eight also take part in IsValid, Validate, Equals and
        /// Serialize.
        /// </summary>
        public DipswitchScene(int MinValue,
                              int MaxValue,
                              int defCurSet0,
                              int defCurSet1,
                              int defCurSet2,
                              int defCurSet3,
                              int defCurSet4,
                              int defCurSet5,
                              int defCurSet6,
                              int defCurSet7) : base(Strings.LocalizedText01, "")
        {
            _current_Dipswitch_Setting_0.Min = MinValue;
            _current_Dipswitch_Setting_0.Max = MaxValue;
            _current_Dipswitch_Setting_0.Value = defCurSet0;

            _current_Dipswitch_Setting_1.Min = MinValue;
            _current_Dipswitch_Setting_1.Max = MaxValue;
            _current_Dipswitch_Setting_1.Value = defCurSet1;

            _current_Dipswitch_Setting_2.Min = MinValue;
            _current_Dipswitch_Setting_2.Max = MaxValue;
            _current_Dipswitch_Setting_2.Value = defCurSet2;

            _current_Dipswitch_Setting_3.Min = MinValue;
            _current_Dipswitch_Setting_3.Max = MaxValue;
            _current_Dipswitch_Setting_3.Value = defCurSet3;

            _current_Dipswitch_Setting_4.Min = MinValue;
            _current_Dipswitch_Setting_4.Max = MaxValue;
            _current_Dipswitch_Setting_4.Value = defCurSet4;

            _current_Dipswitch_Setting_5.Min = MinValue;
            _current_Dipswitch_Setting_5.Max = MaxValue;
            _current_Dipswitch_Setting_5.Value = defCurSet5;

            _current_Dipswitch_Setting_6.Min = MinValue;
            _current_Dipswitch_Setting_6.Max = MaxValue;
            _current_Dipswitch_Setting_6.Value = defCurSet6;

            _current_Dipswitch_Setting_7.Min = MinValue;
            _current_Dipswitch_Setting_7.Max = MaxValue;
            _current_Dipswitch_Setting_7.Value = defCurSet7;
            INIT();
        }

        /// <summary>
        /// Builds a scene from another one by replacing each initializer-created field with the
        /// object returned by the source setting's Clone, so this scene refers to those returned
        /// objects rather than to the source's fields. A null setting fails at the first property
        /// access.
        /// </summary>
        public DipswitchScene(DipswitchScene setting) :
            base(Strings.LocalizedText01, "")
        {
            _current_Dipswitch_Setting_0 = (Parameter<int>) setting.Current_Dipswitch_Setting_0.Clone();
            _current_Dipswitch_Setting_1 = (Parameter<int>) setting.Current_Dipswitch_Setting_1.Clone();
            _current_Dipswitch_Setting_2 = (Parameter<int>) setting.Current_Dipswitch_Setting_2.Clone();
            _current_Dipswitch_Setting_3 = (Parameter<int>) setting.Current_Dipswitch_Setting_3.Clone();
            _current_Dipswitch_Setting_4 = (Parameter<int>) setting.Current_Dipswitch_Setting_4.Clone();
            _current_Dipswitch_Setting_5 = (Parameter<int>) setting.Current_Dipswitch_Setting_5.Clone();
            _current_Dipswitch_Setting_6 = (Parameter<int>) setting.Current_Dipswitch_Setting_6.Clone();
            _current_Dipswitch_Setting_7 = (Parameter<int>) setting.Current_Dipswitch_Setting_7.Clone();
            _current_Dipswitch_Setting_8 = (Parameter<int>) setting.Current_Dipswitch_Setting_8.Clone();

            _current_Dipswitch_Setting_9 = (Parameter<int>) setting.Current_Dipswitch_Setting_9.Clone();
            _current_Dipswitch_Setting_10 = (Parameter<int>) setting.Current_Dipswitch_Setting_10.Clone();
            _current_Dipswitch_Setting_11 = (Parameter<int>) setting.Current_Dipswitch_Setting_11.Clone();
            _current_Dipswitch_Setting_12 = (Parameter<int>) setting.Current_Dipswitch_Setting_12.Clone();
            _current_Dipswitch_Setting_13 = (Parameter<int>) setting.Current_Dipswitch_Setting_13.Clone();
            _current_Dipswitch_Setting_14 = (Parameter<int>) setting.Current_Dipswitch_Setting_14.Clone();
            _current_Dipswitch_Setting_15 = (Parameter<int>) setting.Current_Dipswitch_Setting_15.Clone();
            // INIT must follow the sixteen assignments; if it ran before them, the dictionary
            // would register the discarded initializer objects, and the collection-wide members
            // would no longer see the fields that Copy and the accessors use.
            INIT();
        }

        /// <summary>
        /// True only when every registered setting reports IsValid. Because &amp;= does not
        /// short-circuit, each setting's IsValid is still read after one has failed; an empty
        /// dictionary would give true.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                var valid = true;
                foreach (var _param in _parameters.Values)
                {
                    valid &= _param.IsValid;
                }

                return valid;
            }
        }

        /// <summary>
        /// Exposed internally so that Equals can look up another scene's settings by key.
        /// </summary>
        internal Dictionary<string, Parameter> Parameters { get { return _parameters; } }

        /// <summary>
        /// Copies setting by setting into the existing field objects instead of swapping them, so
        /// the dictionary entries built by INIT keep pointing at the same instances. The cast
        /// throws InvalidCastException when other is a different Parameter type.
        /// </summary>
        public override void Copy(Parameter other)
        {
            var otherScene = (DipswitchScene) other;
            _current_Dipswitch_Setting_0.Copy(otherScene.Current_Dipswitch_Setting_0);
            _current_Dipswitch_Setting_1.Copy(otherScene.Current_Dipswitch_Setting_1);
            _current_Dipswitch_Setting_2.Copy(otherScene.Current_Dipswitch_Setting_2);
            _current_Dipswitch_Setting_3.Copy(otherScene.Current_Dipswitch_Setting_3);
            _current_Dipswitch_Setting_4.Copy(otherScene.Current_Dipswitch_Setting_4);
            _current_Dipswitch_Setting_5.Copy(otherScene.Current_Dipswitch_Setting_5);
            _current_Dipswitch_Setting_6.Copy(otherScene.Current_Dipswitch_Setting_6);
            _current_Dipswitch_Setting_7.Copy(otherScene.Current_Dipswitch_Setting_7);
            _current_Dipswitch_Setting_8.Copy(otherScene.Current_Dipswitch_Setting_8);

            _current_Dipswitch_Setting_9.Copy(otherScene.Current_Dipswitch_Setting_9);
            _current_Dipswitch_Setting_10.Copy(otherScene.Current_Dipswitch_Setting_10);
            _current_Dipswitch_Setting_11.Copy(otherScene.Current_Dipswitch_Setting_11);
            _current_Dipswitch_Setting_12.Copy(otherScene.Current_Dipswitch_Setting_12);
            _current_Dipswitch_Setting_13.Copy(otherScene.Current_Dipswitch_Setting_13);
            _current_Dipswitch_Setting_14.Copy(otherScene.Current_Dipswitch_Setting_14);
            _current_Dipswitch_Setting_15.Copy(otherScene.Current_Dipswitch_Setting_15);
        }

        /// <summary>
        /// Goes through the copy constructor, so the result holds cloned settings and a dictionary
        /// of its own.
        /// </summary>
        public override object Clone()
        {
            return new DipswitchScene(this);
        }

        /// <summary>
        /// The type pattern returns false for null or for any non-scene argument. Otherwise each of
        /// this scene's settings is compared with the other scene's setting under the same key; if
        /// only setting 3 differs, areEquals turns false at that key and stays false. The lookup
        /// relies on every constructor giving both scenes the same sixteen keys through INIT, since
        /// a missing key would throw KeyNotFoundException.
        /// </summary>
        public override bool Equals(Parameter other)
        {
            if (other is DipswitchScene otherScene == false) return false;
            var areEquals = true;
            foreach (var param in _parameters)
            {
                areEquals &= param.Value.Equals(otherScene.Parameters[param.Key]);
            }

            return areEquals;
        }

        /// <summary>
        /// Runs Validate on every setting, then folds their statuses into this scene's _status,
        /// with the combined message written back into _message through the ref argument. Its body
        /// matches Validate's step for step.
        /// </summary>
        public override void Clip()
        {
            foreach (var param in _parameters.Values)
            {
                param.Validate();
            }

            // The settings are turned into a list so that GetCombinedStatus receives the full set
            // of sixteen after all of them have been validated in the loop above.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        /// <summary>
        /// Validates every setting first, so that the combining step reads each setting after its
        /// own Validate has run; the scene's status and message are then replaced by the combined
        /// result.
        /// </summary>
        public override void Validate()
        {
            foreach (var param in _parameters.Values)
            {
                param.Validate();
            }

            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        /// <summary>
        /// Produces one serialized item under ReadableName, appending one entry per registered
        /// setting to ItemValues in the dictionary's enumeration order.
        /// </summary>
        public override SerializedFeatureItemData Serialize()
        {
            var serialized = new SerializedFeatureItemData(ReadableName, "", "");

            foreach (var parameter in _parameters.Values)
            {
                serialized.ItemValues.Add(parameter.Serialize());
            }
            return serialized;
        }

        /// <summary>
        /// Registers the sixteen fields under their DipswitchParameters keys. Dictionary.Add throws
        /// ArgumentException on a repeated key, so two equal key constants, or a second INIT call
        /// on the same instance, stop construction with an exception.
        /// </summary>
        private void INIT()
        {
            _parameters.Add(DipswitchParameters.Current_Dipswitch_Setting_0,
                            _current_Dipswitch_Setting_0);
            _parameters.Add(DipswitchParameters.Current_Dipswitch_Setting_1,
                            _current_Dipswitch_Setting_1);
            _parameters.Add(DipswitchParameters.Current_Dipswitch_Setting_2,
                            _current_Dipswitch_Setting_2);
            _parameters.Add(DipswitchParameters.Current_Dipswitch_Setting_3,
                            _current_Dipswitch_Setting_3);
            _parameters.Add(DipswitchParameters.Current_Dipswitch_Setting_4,
                            _current_Dipswitch_Setting_4);
            _parameters.Add(DipswitchParameters.Current_Dipswitch_Setting_5,
                            _current_Dipswitch_Setting_5);
            _parameters.Add(DipswitchParameters.Current_Dipswitch_Setting_6,
              _current_Dipswitch_Setting_6);
            _parameters.Add(DipswitchParameters.Current_Dipswitch_Setting_7,
                             _current_Dipswitch_Setting_7);

            _parameters.Add(DipswitchParameters.Current_Dipswitch_Setting_8,
              _current_Dipswitch_Setting_8);

            _parameters.Add(DipswitchParameters.Current_Dipswitch_Setting_9,
                           _current_Dipswitch_Setting_9);
            _parameters.Add(DipswitchParameters.Current_Dipswitch_Setting_10,
                            _current_Dipswitch_Setting_10);
            _parameters.Add(DipswitchParameters.Current_Dipswitch_Setting_11,
                            _current_Dipswitch_Setting_11);
            _parameters.Add(DipswitchParameters.Current_Dipswitch_Setting_12,
                            _current_Dipswitch_Setting_12);
            _parameters.Add(DipswitchParameters.Current_Dipswitch_Setting_13,
                            _current_Dipswitch_Setting_13);
            _parameters.Add(DipswitchParameters.Current_Dipswitch_Setting_14,
                            _current_Dipswitch_Setting_14);
            _parameters.Add(DipswitchParameters.Current_Dipswitch_Setting_15,
              _current_Dipswitch_Setting_15);
        }
    }
}
