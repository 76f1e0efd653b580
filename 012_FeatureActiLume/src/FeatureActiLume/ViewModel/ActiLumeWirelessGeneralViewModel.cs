/*
 * Wireless general view model that subscribes to change events once constructed and suspends them
 * during Copy, raising one view model change notification when the copy completes.
 */
using System.Collections.Generic;
using FeatureGenerics.ViewModel;

namespace FeatureActiLume.ViewModel
{
    public sealed class ActiLumeWirelessGeneralViewModel : ActiLumeWirelessGeneralViewModelData
    {
        public ActiLumeWirelessGeneralViewModel(string featureId, string readableName, List<int> availableModes, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, availableModes, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            // Raised once after the whole copy instead of once per copied value.
            InvokeViewModelChanged(false);
        }
    }
}
