/*
 * Models one scheduled dimming step: a time, a dim level, a fade time and, when tunable-white
 * support is enabled, a CCT value, each held as a typed Parameter with its own limits. The
 * constructor sets those limits, and AddInternalParameters then registers the parameters in a
 * keyed map. Validation, clipping, equality and serialization all work by walking that map. Scenes
 * order themselves by time through CompareTo, so a list of them can be sorted into schedule order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FeatureGenerics.ViewModel;
using DeviceLayerInterface;

namespace FeatureDynadimmer
{
    /// <summary>
    /// Inherits from Parameter, so a whole scene can be validated, clipped, copied and serialized
    /// like a single value.
    /// </summary>
    public class DynadimScene : Parameter, IComparable
    {
        #region FIELDS

        /// <summary>
        /// Fixed for the life of the scene; it decides whether CCT is registered, copied and
        /// printed.
        /// </summary>
        private readonly DynadimTwBased _twBased;

        /// <summary>
        /// Keyed by DynadimParameters names, and holds exactly the parameter objects stored in the
        /// fields below.
        /// </summary>
        private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();
        private readonly Parameter<DateTime> _time = new Parameter<DateTime>(Strings.scheduleTimeReadable, "");
        private readonly Parameter<int> _dimLevel = new Parameter<int>(Strings.dimLevelText, "");
        private readonly Parameter<int> _fadeTime = new Parameter<int>(Strings.transitionTimeReadable, "");
        private readonly Parameter<int> _cctPower = new Parameter<int>(Strings.cctMixReadable, "");

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// The extended-fade flag only selects the fade time maximum and is not stored.
        /// </summary>
        public DynadimScene(DynadimTwBased twBased = DynadimTwBased.Off, DynadimExtendedFadeTime exfadetime = DynadimExtendedFadeTime.Off) : base(Strings.LocalizedString04, "")
        {
            _twBased = twBased;

            _dimLevel.Min = 0;
            _dimLevel.Max = ConstantTable.vc(86);

            if (twBased == DynadimTwBased.Enabled)
            {
                _cctPower.Min = ConstantTable.vc(87);
                _cctPower.Max = ConstantTable.vc(88);
            }

            // The range runs from midnight on January 1 to an hour on January 2 of the same year,
            // so a schedule time can fall after midnight on a second day.
            _time.Min = new DateTime(ConstantTable.vc(7), 1, 1, 0, 0, 0);
            _time.Max = new DateTime(ConstantTable.vc(7), 1, 2, ConstantTable.vc(21), 0, 0);

            if (exfadetime == DynadimExtendedFadeTime.Enabled)
            {
                _fadeTime.Min = 0;
                _fadeTime.Max = ConstantTable.vc(89);
            }
            else
            {
                _fadeTime.Min = 0;
                _fadeTime.Max = ConstantTable.vc(90);
            }
            AddInternalParameters();
        }

        /// <summary>
        /// Each parameter is cloned, so edits to the new scene leave the source untouched. The
        /// cloned limits carry over, including the source's fade range, while the twBased argument
        /// alone decides whether CCT is registered.
        /// </summary>
        public DynadimScene(DynadimScene scene, DynadimTwBased twBased = DynadimTwBased.Off) : base(scene.Name, scene.ReadableName)
        {
            _twBased = twBased;
            _fadeTime = (Parameter<int>)scene.FadeTime.Clone();
            _status = scene.Status;
            _time = (Parameter<DateTime>)scene.Time.Clone();
            _message = scene.StatusMessage;
            _cctPower = (Parameter<int>)scene.CctPower.Clone();
            _dimLevel = (Parameter<int>)scene.DimLevel.Clone();
            AddInternalParameters();
        }

        #endregion


        #region PROPERTIES

        public Parameter<DateTime> Time => _time;

        public Parameter<int> DimLevel => _dimLevel;

        public Parameter<int> FadeTime => _fadeTime;

        public Parameter<int> CctPower => _cctPower;


        /// <summary>
        /// Parameters with this name are counted as valid when their value is -1 or the constant
        /// value, whatever their own IsValid reports.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                var isValid = true;

                foreach (var parameter in _parameters.Values)
                {
                    if (parameter.Name == StringTable.uz(26607))
                    {
                        var value = ((Parameter<int>)parameter).Value;
                        if (value == -1)
                        {
                            continue;
                        }
                        if (value == ConstantTable.vc(5))
                        {
                            continue;
                        }
                    }
                    isValid &= parameter.IsValid;
                }
                return isValid;
            }
        }

        /// <summary>
        /// Equals reads the other scene's parameters through this map.
        /// </summary>
        internal Dictionary<string, Parameter> ParameterMap => _parameters;

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// One "name value" line per parameter, with CCT printed only when tunable white is
        /// enabled.
        /// </summary>
        public override string ToString()
        {
            var s = string.Empty;

            s += $@"{_time.Name} {_time.Value}{System.Environment.NewLine}";
            s += $@"{_dimLevel.Name} {_dimLevel.Value}{System.Environment.NewLine}";
            s += $@"{_fadeTime.Name} {_fadeTime.Value}{System.Environment.NewLine}";
            if (_twBased == DynadimTwBased.Enabled)
            {
                s += $@"{_cctPower.Name} {_cctPower.Value}{System.Environment.NewLine}";
            }
            return s;
        }


        /// <summary>
        /// Throws InvalidCastException when other is not a DynadimScene. Values are copied into the
        /// existing parameter objects, so the map entries stay valid.
        /// </summary>
        public override void Copy(Parameter other)
        {
            var o = (DynadimScene)other;

            _time.Copy(o.Time);
            _dimLevel.Copy(o.DimLevel);
            _fadeTime.Copy(o.FadeTime);
            if (_twBased == DynadimTwBased.Enabled)
            {
                _cctPower.Copy(o.CctPower);
            }
        }

        /// <summary>
        /// Passing _twBased keeps the clone's map keys the same as this scene's.
        /// </summary>
        public override object Clone()
        {
            return new DynadimScene(this, _twBased);
        }

        /// <summary>
        /// Compares parameter by parameter over this scene's keys. The other scene must hold every
        /// one of those keys, so a scene with CCT compared against one without it throws
        /// KeyNotFoundException.
        /// </summary>
        public override bool Equals(Parameter other)
        {
            if (!((other as DynadimScene) is DynadimScene o))
            {
                return false;
            }

            var isEqual = true;
            foreach (var parameter in _parameters)
            {
                isEqual &= parameter.Value.Equals(o.ParameterMap[parameter.Key]);
            }

            return isEqual;
        }

        /// <summary>
        /// Sorts earlier times first. For example, a scene at 10:00 compared with one at 12:00
        /// returns -1.
        /// </summary>
        public int CompareTo(object obj)
        {
            var s = (DynadimScene)obj;

            if (s.Time.Value > Time.Value)
            {
                return -1;
            }

            if (s.Time.Value < Time.Value)
            {
                return +1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Builds the scene's combined status only from the parameters it actually checked.
        /// </summary>
        public override void Clip()
        {
            var status = new List<Parameter>();

            foreach (var keyPairValue in _parameters)
            {

                // The schedule time is validated but never clipped, so an out-of-range time keeps
                // its value and reports it through its status.
                if (keyPairValue.Key == DynadimParameters.ScheduleTime)
                {
                    keyPairValue.Value.Validate();
                    status.Add(keyPairValue.Value);
                    continue;
                }

                // A CCT of -1 is skipped entirely and leaves no entry in the status list.
                if (keyPairValue.Key == DynadimParameters.ScheduleCct)
                {
                    var value = ((Parameter<int>)keyPairValue.Value).Value;

                    if (value == -1)
                    {
                        continue;
                    }

                    keyPairValue.Value.Validate();
                    keyPairValue.Value.Clip();
                    status.Add(keyPairValue.Value);
                }
                else
                {
                    keyPairValue.Value.Clip();
                    status.Add(keyPairValue.Value);
                }
            }

            _status = ViewModelUtility.GetCombinedStatus(status, ref _message);
        }

        /// <summary>
        /// Matches CCT by the parameter's Name, whereas Clip matches by map key.
        /// </summary>
        public override void Validate()
        {
            foreach (var parameter in _parameters.Values)
            {
                if (parameter.Name == DynadimParameters.ScheduleCct)
                {
                    var value = ((Parameter<int>)parameter).Value;
                    if (value == -1)
                    {
                        continue;
                    }

                    parameter.Validate();
                }
                else
                {
                    parameter.Validate();
                }
            }

            // Unlike Clip, the status here is combined over every parameter in the map, including
            // a skipped CCT.
            _status = ViewModelUtility.GetCombinedStatus((_parameters.Values.ToList()), ref _message);
        }

        /// <summary>
        /// Each parameter becomes one item value under the scene's readable name.
        /// </summary>
        public override SerializedFeatureItemData Serialize()
        {
            var result = new SerializedFeatureItemData(ReadableName, "", "", null);

            foreach (var parameter in _parameters.Values)
            {
                result.ItemValues.Add(parameter.Serialize());
            }

            return result;
        }


        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Must run exactly once per instance, after the fields hold their final objects. A second
        /// call throws, because Dictionary.Add rejects duplicate keys.
        /// </summary>
        private void AddInternalParameters()
        {

            _parameters.Add(DynadimParameters.ScheduleTime, _time);
            _parameters.Add(DynadimParameters.ScheduleLevel, _dimLevel);
            _parameters.Add(DynadimParameters.ScheduleFade, _fadeTime);
            // Without tunable white, CCT stays out of the map, so every map-driven method ignores
            // it.
            if (_twBased == DynadimTwBased.Enabled)
            {
                _parameters.Add(DynadimParameters.ScheduleCct, _cctPower);
            }
        }

        #endregion
    }
}
