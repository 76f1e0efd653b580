using System.Collections.Generic;
using FeatureGenerics.ViewModel;

namespace FeatureActiLume.ViewModel
{
    /// <summary>
    /// Sample ViewModel that is a bare bones implementation of a feature.
    /// </summary>
    public sealed class ActiLumeWiredGeneralViewModel : ActiLumeWiredGeneralViewModelData
    {
        #region Public Constructors

        /// <summary>
        /// Constructor for the feature view model.
        /// The base defines the Parameter, where the Parameter names and methods are defined.
        /// </summary>
        public ActiLumeWiredGeneralViewModel(string featureId, string readableName,
            List<int> availableModes, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, availableModes, featureVersion, featureIdExtension)
        {
            // The base constructor finishes before this runs, so event wiring always sees fully
            // built base data.
            SubscribeEvents();
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Copy handler for the Feature viewmodel.
        /// Only data that changes between two copies must be copied.
        /// </summary>
        /// <param name="model"></param>
        public override void Copy(FeatureViewModel model)
        {
            // Events stay detached while the base copies its data, so one ViewModelChanged follows
            // the copy instead of one per field.
            UnsubscribeEvents();
            // Always call the base Copy.
            base.Copy(model);

            // Subscribe the events again.
            SubscribeEvents();
            InvokeViewModelChanged(false);
        }

        #endregion Public Methods
    }
}
