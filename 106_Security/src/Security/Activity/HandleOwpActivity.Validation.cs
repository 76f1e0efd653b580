using System.Linq;
using FeatureOwp;

namespace Security.Activity
{
    public partial class HandleOwpActivity
    {
        /// <summary>
        /// From version 4 the protection is kept per feature: after the write no feature may be
        /// left protected.
        /// </summary>
        private bool IsOwpNotValid()
        {
            return !(_owpFeatureInfo.ViewModel is OwpViewModelData owpViewModel)
                || owpViewModel.Features.Any(feature => feature.Selected);
        }
    }
}
