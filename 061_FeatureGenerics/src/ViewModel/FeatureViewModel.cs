/*
 * Base view model for a configurable feature: it holds named Parameter objects, an enable flag and
 * identifying metadata, and supports comparing, copying, serializing and validating them.
 * SubscribeEvents hooks ParameterChanged to every parameter. Value changes then run the validator
 * and re-raise PropertyChanged under the parameter's name. EqualsWithParams narrows what Equals
 * compares by setting two instance flags for one call. Derived classes implement Clone,
 * InitializeParameterDictionary and device comparison, and plug validation in through the
 * protected delegate setters.
 */
namespace FeatureGenerics.ViewModel
{
#region

    using Feature;
    using Validator;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;

#endregion

    public abstract class FeatureViewModel : INotifyPropertyChanged, IEquatable<FeatureViewModel>, ICloneable, IFeatureModel
    {
    #region Fields

        protected bool _enabled;
        /// <summary>
        /// One validator per instance; it can only check this model after a derived class has
        /// supplied its delegates.
        /// </summary>
        private readonly ViewModelValidator _validator = new ViewModelValidator();
        /// <summary>
        /// Equals reads these two flags; only EqualsWithParams changes them, and it resets both to
        /// true afterwards.
        /// </summary>
        private bool _compareConfiguration = true;
        private bool _compareEnable = true;

    #endregion Fields

    #region Properties

        /// <summary>
        /// Static, so every feature view model shares this one dictionary.
        /// </summary>
        public static Dictionary<string, object> ExchangeTags = new Dictionary<string, object>();

        public event EventHandler FeatureEnabledChanged;

        public event EventHandler ViewModelReplaced;

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual bool FeatureEnabled
        {
            get => this._enabled;
            set
            {
                // Assignments are ignored when the feature has no enable switch, and the event
                // fires only on a real change. For example, with HasEnabled true and _enabled
                // false, setting true raises FeatureEnabledChanged once; setting true again raises
                // nothing.
                if (this.HasEnabled
                    && value != this._enabled)
                {
                    this._enabled = value;
                    this.InvokeFeatureEnabledChanged();
                }
            }
        }

        /// <summary>
        /// Only ViewModelReplaced checks this flag; FeatureEnabledChanged and PropertyChanged fire
        /// regardless.
        /// </summary>
        public bool FireEvents { get; private set; } = true;

        public string ReadableName { get; }

        public string FeatureId { get; private set; }

        public int FeatureVersion { get; private set; }

        public int? FeatureIdExtension { get; }

        public bool HasEnabled { get; set; }

        public bool Startstopdimhasvalue { get; set; }

        public bool LFITEnabled { get; set; }

        public bool MinimumLampDetectionDimLevelEnabled { get; set; }

        /// <summary>
        /// An empty Parameters dictionary counts as valid.
        /// </summary>
        public virtual bool IsValid => this.Parameters.All(p => p.Value.IsValid);

        public Dictionary<string, Parameter> Parameters { get; set; } = new Dictionary<string, Parameter>();

        // ReSharper disable RedundantNameQualifier
        protected ViewModelValidator.ValidateModel ValidateModelDelegate
        {
            set => this._validator.SetValidateModelDelegate(value);
        }

        // ReSharper restore RedundantNameQualifier

        // ReSharper disable RedundantNameQualifier
        protected ViewModelValidator.CorrectModel CorrectModelDelegate
        {
            set => this._validator.SetCorrectModelDelegate(value);
        }

        // ReSharper restore RedundantNameQualifier

        protected ViewModelValidator Validator => this._validator;

    #endregion Properties

    #region Public methods and operators

        public bool EqualsWithParams(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var equals = false;

            // Both flags are set before the call and forced back to true afterwards, whatever was
            // passed, so a later plain Equals compares everything again.
            this._compareEnable = compareEnable;

            this._compareConfiguration = compareConfiguration;

            equals = this.Equals(other);

            this._compareEnable = true;

            this._compareConfiguration = true;

            return equals;
        }

        #endregion Public methods and operators

        public bool Equals(FeatureViewModel other)
        {
            if (other == null)
            {
                return false;
            }

            var otherCount = other.Parameters.Count;
            var count = this.Parameters.Count;

            // Checking counts first means that a key missing in the loop below already proves the
            // key sets differ.
            if (otherCount != count)
            {
                return false;
            }

            var equal = true;

            // HasEnabled and FeatureVersion are compared even when both compare flags are off.
            equal &= this.HasEnabled == other.HasEnabled;

            equal &= this.FeatureVersion == other.FeatureVersion;

            if (this._compareEnable)
            {
                // Compares the backing fields directly, bypassing any FeatureEnabled override.
                equal &= this._enabled == other._enabled;
            }

            if (this._compareConfiguration)
            {
                foreach (var parameter in this.Parameters)
                {
                    var paramName = parameter.Key;
                    var param = parameter.Value;

                    if (!other.Parameters.ContainsKey(paramName))
                    {
                        return false;
                    }

                    var otherParam = other.Parameters[paramName];

                    // Mismatches are accumulated instead of returned, so the loop visits every
                    // parameter once the key sets match.
                    equal &= otherParam.Equals(param);
                }
            }

            // Because of the short-circuit, ExtendedEquals runs only when every base comparison
            // already matched.
            return equal
                   && this.ExtendedEquals(other);
        }
        
        public virtual List<SerializedFeatureItemData> Serialize()
        {
            if ( ! string.IsNullOrEmpty(this.ReadableName))
            {
                var featureIdExtension = this.FeatureIdExtension;
                
                // ReadableName is used as a format string when an extension is present, e.g.
                // "Output {0}" with extension 2 gives "Output 2".
                var name = featureIdExtension != null
                               ? string.Format(this.ReadableName, featureIdExtension.Value)
                               : this.ReadableName;

                // A single root item; the enable state and the parameters become its children, in
                // dictionary enumeration order.
                var sfi = new SerializedFeatureItemData(name, "", "", null);

                if (this.HasEnabled)
                {
                    sfi.ItemValues.Add(new SerializedFeatureItemData(Strings.LocalizedString2, this.FeatureEnabled.ToString(), "", null));
                }

                foreach (var featureParam in this.Parameters)
                {
                    sfi.ItemValues.Add(featureParam.Value.Serialize());
                }

                return new List<SerializedFeatureItemData> { sfi };
            }
            else
            {
                // Without a readable name, only a placeholder item is returned, holding no
                // parameter data.
                return new List<SerializedFeatureItemData> { new SerializedFeatureItemData(Strings.LocalizedString8, "","",null) };
            }
        }

        public void SuspendEvents()
        {
            this.FireEvents = false;
        }

        public void ResumeEvents()
        {
            this.FireEvents = true;
        }

        public void InvokeViewModelChanged(bool forceFireEvent = false)
        {
            var handler = this.ViewModelReplaced;
            // forceFireEvent bypasses SuspendEvents.
            if ((this.FireEvents || forceFireEvent)
                && handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Copies values into parameters that already exist here; a key in model that is missing
        /// from this.Parameters throws KeyNotFoundException, and keys only present here keep their
        /// values. ReadableName, FeatureId and FeatureIdExtension are not copied.
        /// </summary>
        public virtual void Copy(FeatureViewModel model)
        {
            this.HasEnabled = model.HasEnabled;
            this.MinimumLampDetectionDimLevelEnabled = model.MinimumLampDetectionDimLevelEnabled;
            this.LFITEnabled = model.LFITEnabled;
            this.FeatureVersion = model.FeatureVersion;
            // Writing the field instead of the property raises no FeatureEnabledChanged and skips
            // the HasEnabled check.
            this._enabled = model.FeatureEnabled;
            this.FireEvents = model.FireEvents;

            foreach (var parameter in model.Parameters)
            {
                var parameterName = parameter.Key;
                var fromModelParameter = parameter.Value;

                this.Parameters[parameterName].Copy(fromModelParameter);
            }
        }

        public void Validate()
        {
            this._validator.Validate(this);
        }

        public void ValidateAndCorrect()
        {
            this._validator.ValidateAndCorrect(this);
        }

        public abstract object Clone();

        /// <summary>
        /// The count check includes skipped names, so both sides need the same number of
        /// parameters. For example, skipping "A" with this {A, B} and other {A, B'} compares only B
        /// against B'.
        /// </summary>
        public bool ParametersAreEqualExcept(List<string> parameterNamesToSkip, FeatureViewModel other)
        {
            if (this.Parameters.Count != other.Parameters.Count)
            {
                return false;
            }

            var equal = true;

            foreach (var parameter in this.Parameters)
            {
                if (parameterNamesToSkip.Contains(parameter.Key))
                {
                    continue;
                }

                if (!other.Parameters.ContainsKey(parameter.Key))
                {
                    return false;
                }

                var paramValue = parameter.Value;
                var otherParamValue = other.Parameters[parameter.Key];

                equal &= paramValue.Equals(otherParamValue);
            }

            return equal;
        }

        /// <summary>
        /// Hook for derived classes to add checks beyond parameters; the default adds none.
        /// </summary>
        public virtual bool ExtendedEquals(FeatureViewModel other)
        {
            return true;
        }

        /// <summary>
        /// Each call adds another handler, so subscribing twice makes ParameterChanged run twice
        /// per change; parameters added after this call are not hooked.
        /// </summary>
        public virtual void SubscribeEvents()
        {
            foreach (var parameter in this.Parameters.Values)
            {
                // ReSharper disable once RedundantNameQualifier
                parameter.ParameterChanged += this.ParameterChanged;
            }
        }

        public virtual void UnsubscribeEvents()
        {
            foreach (var parameter in this.Parameters.Values)
            {
                // ReSharper disable once RedundantNameQualifier
                parameter.ParameterChanged -= this.ParameterChanged;
            }
        }

        public abstract bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration);

        public abstract void InitializeParameterDictionary();

        protected FeatureViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
        {
            // A new instance starts with its feature switch available but disabled (_enabled
            // defaults to false) and with events firing.
            this.HasEnabled = true;
            this.FeatureId = featureId;
            this.LFITEnabled = true;
            this.MinimumLampDetectionDimLevelEnabled = true;
            this.FeatureVersion = featureVersion;
            this.ReadableName = readableName;
            this.FeatureIdExtension = featureIdExtension;
        }

        protected void InvokeFeatureEnabledChanged()
        {
            // Copying the delegate locally keeps a concurrent unsubscribe from nulling it between
            // the check and the call.
            var handler = this.FeatureEnabledChanged;
            if (handler == null)
            {
                return;
            }

            handler(this, new EventArgs());
        }

        protected void InvokePropertyChanged(string paramName)
        {
            var handler = this.PropertyChanged;
            if (handler == null)
            {
                return;
            }

            handler(this, new PropertyChangedEventArgs(paramName));
        }

        protected virtual void ParameterChanged(object sender, ParameterChangedEventArgs eventArgs)
        {
            // Only real value changes trigger validation; AbsoluteValueChanged, None and the status
            // that validation itself sets just pass the notification on.
            if (eventArgs.PropertyThatChanged != ParameterChangedEventArgs.PropertyName.AbsoluteValueChanged
                && eventArgs.PropertyThatChanged != ParameterChangedEventArgs.PropertyName.None
                && eventArgs.PropertyThatChanged != ParameterChangedEventArgs.PropertyName.Status
                && eventArgs.PropertyThatChanged != ParameterChangedEventArgs.PropertyName.StatusMessage)
            {
                // CanClip picks ValidateAndCorrect, letting the validator adjust values, over
                // plain Validate.
                if (eventArgs.CanClip)
                {
                    this.ValidateAndCorrect();
                }
                else
                {
                    this.Validate();
                }
            }

            // The sender must be a Parameter or the cast throws; PropertyChanged is raised for
            // every notification, including the ones filtered out above.
            var parameter = (Parameter)sender;

            this.InvokePropertyChanged(parameter.Name);
        }
    }
}
