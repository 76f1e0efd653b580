/*
 * Holds the outcome of converting one feature's configuration into view models: a success flag,
 * the feature id, and either view models or an error message. Every other constructor chains to
 * the two-argument one, which creates the list before they add to it.
 */
using System.Collections.Generic;
using FeatureGenerics.ViewModel;

namespace FeaturesHandler
{
    public class ViewableConfigConverterResult
    {
        /// <summary>
        /// The items are copied into this result's own list, and a null list makes AddRange throw.
        /// </summary>
        public ViewableConfigConverterResult(string featureId, bool succeeded, List<FeatureViewModel> viewModels) : this(featureId, succeeded)
        {
            FeatureViewModels.AddRange(viewModels);
        }

        /// <summary>
        /// FeatureViewModels is left as an empty list here, not null.
        /// </summary>
        public ViewableConfigConverterResult(string featureId, bool succeeded, string errorMessage) : this(featureId, succeeded)
        {
            ErrorMessage = errorMessage;
        }

        internal ViewableConfigConverterResult(string featureId, bool succeeded)
        {
            FeatureId = featureId;
            Succeeded = succeeded;
            FeatureViewModels = new List<FeatureViewModel>();
        }

        /// <summary>
        /// Wraps a single view model in a one-item list.
        /// </summary>
        internal ViewableConfigConverterResult(string featureId, bool succeeded, FeatureViewModel viewModel) : this(featureId, succeeded)
        {
            FeatureViewModels.Add(viewModel);
        }

        public bool Succeeded { get; internal set; }
        public string ErrorMessage { get; internal set; }
        public string FeatureId { get; internal set; }
        public List<FeatureViewModel> FeatureViewModels { get; internal set; }
    }
}
