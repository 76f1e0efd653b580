/*
 * A feature view model that holds a list of energy meter values for display. The public
 * constructor subscribes to events. Clone builds a copy through the private constructor.
 */
using FeatureGenerics.ViewModel;
using System.Collections.Generic;
using System.Linq;

namespace FeatureEnergyMeter.DiiA
{
    public sealed class DiiAEnergyViewModel : FeatureViewModel, global::FeatureEnergyMeter.IEnergyMeterValues
    {
        public DiiAEnergyViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            InitializeParameterDictionary();
            SubscribeEvents();
        }

        /// <summary>
        /// Creates a new view model instance by deep copying another view model
        /// </summary>
        /// <param name="model">view model instance to copy</param>
        private DiiAEnergyViewModel(DiiAEnergyViewModel model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();

            // A new list is built, so adding or removing items on the clone leaves the source list
            // alone. The elements themselves are still shared.
            _values = new List<EnergyMeterValue>(model.Values);
            base.Copy(model);
        }

        /// <summary>
        /// Backend values
        /// </summary>
        private IList<EnergyMeterValue> _values = new List<EnergyMeterValue>();

        /// <summary>
        /// Backend values
        /// </summary>
        public IList<EnergyMeterValue> Values
        {
            get { return _values; }
            internal set
            {
                _values = value;
                // Only replacing the whole list raises the change notification. Adding to or
                // removing from the current list raises nothing.
                InvokePropertyChanged(Properties.EnergyMeterValues);
            }
        }

        public override object Clone()
        {
            return new DiiAEnergyViewModel(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            // Reports a match for any input, so comparing against a device never finds a
            // difference.
            return true;
        }

        public override void Copy(FeatureViewModel model)
        {
            // Events are detached while the base state is copied and reattached afterwards. One
            // view-model change is then raised.
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged(false);
        }

        public override void InitializeParameterDictionary()
        { }

        public List<EnergyMeterValue> GetValues()
        {
            // Returns a snapshot copy, so callers can't change the backing list through it.
            return Values.ToList();
        }
    }
}
