/*
 * Models one schedule entry of a two-channel dimmer as a composite parameter made of a time, a dim
 * level and a fade time. The three typed parameters are also held in a name-keyed dictionary.
 * Validity, equality, clipping, validation and serialization all run over that dictionary. Scenes
 * order by their time value, so sorting them gives schedule order. Clipping and validation store a
 * combined status and message on the scene itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeviceLayerInterface;
using FeatureGenerics.ViewModel;

namespace FeatureDynadimmerDualChannel
{
    public class DynadimmerDualChannelScene : Parameter, IComparable
    {
        /// <summary>
        /// Name-keyed view of the same three objects held by the typed fields below, filled only by
        /// InitializeParameters.
        /// </summary>
        private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();
        private readonly Parameter<DateTime> _time;
        private readonly Parameter<int> _dimLevel;
        private readonly Parameter<int> _fadeTime;

        #region Constructors

        /// <summary>
        /// Constructor with the extended fade time option.
        /// </summary>
        public DynadimmerDualChannelScene(DynadimExtendedFadeTime exFadeTime = default(DynadimExtendedFadeTime)) : base(Strings.ResourceString4, "")
        {
            this._time = new Parameter<DateTime>(DynadimmerDualChannelParameters.ScheduleTime, "");
            this._dimLevel = new Parameter<int>(DynadimmerDualChannelParameters.ScheduleLevel, "");
            this._fadeTime = new Parameter<int>(DynadimmerDualChannelParameters.ScheduleFade, "");
            this.InitializeParameters();

            // The dictionary holds these same objects, so limits set after registration still
            // apply there. The time range runs from midnight of one fixed date to 23:00 of the
            // next day.
            this._time.Min = new DateTime(2000, 1, 1, 0, 0, 0);
            this._time.Max = new DateTime(2000, 1, 2, 23, 0, 0);
            this._dimLevel.Min = 0;
            this._dimLevel.Max = 95;

            // Any value other than Off raises the fade maximum from 86 to 95, the same upper limit
            // as the dim level.
            if (exFadeTime == DynadimExtendedFadeTime.Off)
            {
                this._fadeTime.Min = 0;
                this._fadeTime.Max = 86;
            }
            else
            {
                this._fadeTime.Min = 0;
                this._fadeTime.Max = 95;
            }
        }

        /// <summary>
        /// Copy Constructor. 
        /// </summary>
        /// <param name="scene"></param>
        public DynadimmerDualChannelScene(DynadimmerDualChannelScene scene) : base(scene.Name, scene.ReadableName)
        {
            // Clones the source's three parameters and then registers the clones in this scene's
            // own dictionary. Status and message are carried over as they are, without
            // revalidating.
            _time = (Parameter<DateTime>)scene.Time.Clone();
            _dimLevel = (Parameter<int>)scene.DimLevel.Clone();
            _fadeTime = (Parameter<int>)scene.FadeTime.Clone();

            _status = scene.Status;
            _message = scene.StatusMessage;

            InitializeParameters();
        }
        #endregion

        #region Properties

        public Parameter<DateTime> Time => this._time;

        public Parameter<int> DimLevel => this._dimLevel;

        public Parameter<int> FadeTime => this._fadeTime;

        public override bool IsValid
        {
            get
            {
                // Every parameter is checked with no early exit, and the scene is valid only when
                // all of them are.
                bool state = true;
                foreach (Parameter parameter in this._parameters.Values)
                {
                    state &= parameter.IsValid;
                }

                return state;
            }
        }
        internal Dictionary<string, Parameter> Parameters => this._parameters;

        #endregion

        public override string ToString()
        {
            string result = string.Empty;

            // Print back in the same order we had initially
            result += $"{this.Time.Name}: {this.Time.Value}{Environment.NewLine}";
            result += $"{this.DimLevel.Name}: {this.DimLevel.Value}{Environment.NewLine}";
            result += $"{this.FadeTime.Name}: {this.FadeTime.Value}{Environment.NewLine}";

            return result;
        }

        #region Overrides

        public override void Copy(Parameter other)
        {
            // Values are copied into the existing parameter objects rather than replacing them, so
            // the dictionary references stay in step. Status and message are left unchanged.
            DynadimmerDualChannelScene scene = (DynadimmerDualChannelScene)other;

            this._time.Copy(scene.Time);
            this._dimLevel.Copy(scene.DimLevel);
            this._fadeTime.Copy(scene.FadeTime);
        }

        public override object Clone()
        {
            return new DynadimmerDualChannelScene(this);
        }

        public override bool Equals(Parameter other)
        {
            // A non-scene argument compares unequal. Otherwise each parameter is matched against
            // the other scene's parameter under the same key, and all of them must match.
            if (!(other is DynadimmerDualChannelScene scene)) return false;

            bool result = true;
            foreach (KeyValuePair<string, Parameter> parameter in this._parameters)
            {
                result &= parameter.Value.Equals(scene.Parameters[parameter.Key]);
            }

            return result;
        }

        public  int CompareTo(object obj)
        {
            // Orders by time, ascending. A scene at 08:00 compared with one at 10:00 returns -1
            // and sorts first, and equal times return 0.
            DynadimmerDualChannelScene scene = (DynadimmerDualChannelScene)obj;
            if (scene.Time.Value > this.Time.Value)
                return -1;

            if (scene.Time.Value < this.Time.Value)
                return 1;

            return 0;
        }

        public override void Clip()
        {
            List<Parameter> parameters = new List<Parameter>();
            foreach (KeyValuePair<string, Parameter> parameter in this._parameters)
            {
                switch (parameter.Key)
                {
                    // The time is only validated, not clipped, so an out-of-range time keeps its
                    // value and shows up in the status. Level and fade go through their own Clip.
                    case DynadimmerDualChannelParameters.ScheduleTime:
                        parameter.Value.Validate();
                        parameters.Add(parameter.Value);
                        break;
                    default:
                        parameter.Value.Clip();
                        parameters.Add(parameter.Value);
                        break;
                }
            }

            // Folds the collected parameter statuses into the scene's status, passing the message
            // by reference so it can be updated as well.
            this._status = ViewModelUtility.GetCombinedStatus(parameters, ref this._message);
        }

        public override void Validate()
        {
            foreach (Parameter parameter in this._parameters.Values)
            {
                parameter.Validate();
            }

            this._status = ViewModelUtility.GetCombinedStatus(this._parameters.Values.ToList(), ref this._message);
        }

        public override SerializedFeatureItemData Serialize()
        {
            // Labels the item with the readable name and appends one serialized entry per
            // registered parameter.
            SerializedFeatureItemData serialized = new SerializedFeatureItemData(base.ReadableName, "", "", null);
            foreach (Parameter parameter in this._parameters.Values)
            {
                serialized.ItemValues.Add(parameter.Serialize());
            }
            return serialized;
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Dictionary.Add throws on a repeated key, so this runs exactly once per instance, from
        /// each constructor.
        /// </summary>
        private void InitializeParameters()
        {
            this._parameters.Add(DynadimmerDualChannelParameters.ScheduleTime, this._time);
            this._parameters.Add(DynadimmerDualChannelParameters.ScheduleLevel, this._dimLevel);
            this._parameters.Add(DynadimmerDualChannelParameters.ScheduleFade, this._fadeTime);
        }
        #endregion

    }

}
