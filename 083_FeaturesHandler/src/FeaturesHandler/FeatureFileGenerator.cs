/*
 * Checks a feature view model's parameters and reports whether every one is valid, together with
 * the joined status messages of those that are not.
 */
namespace FeaturesHandler
{
    using System;
    using System.Linq;
    using System.Text;
    using FeatureGenerics.FileHandler;
    using FeatureGenerics.ViewModel;

    /// <summary>
    /// Class that is able to generate feature file data.
    /// </summary>
    public static class FeatureFileGenerator
    {
        #region Validate

        private static Tuple<bool, string> Validate(FeatureViewModel vm)
        {
            var succeeded = true;
            var message = new StringBuilder();

            // Check parameters.
            vm.Validate();
            // Failing status messages are appended back to back with no separator; with no
            // parameters, or all valid, the result is (true, empty string).
            foreach (var parameter in vm.Parameters)
            {
                if (!parameter.Value.IsValid)
                {
                    succeeded = false;
                    message.Append(parameter.Value.StatusMessage);
                }
            }

            return new Tuple<bool, string>(succeeded, message.ToString());
        }

        #endregion
    }
}
