using System.Collections.Generic;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureLpt
{
    /// <summary>
    /// Sets the test ids the device offers from its test id mask (one bit per test).
    /// </summary>
    internal static class ViewModelInitializer
    {
        internal static void InitializeViewModel_Core(IDeviceProperties properties, FeatureViewModel viewModel)
        {
            var model = viewModel as LptViewModelData;
            var lptProperties = properties as IPropertiesLpt;
            if (model == null || lptProperties?.LptTestIdMask == null)
            {
                return;
            }

            var testIds = new List<byte>();
            for (int byteIdx = 0; byteIdx < lptProperties.LptTestIdMask.Count; byteIdx++)
            {
                for (int bit = 0; bit < LptConstants.NumberOfTests; bit++)
                {
                    if (Calculation.IsBitSet(bit, lptProperties.LptTestIdMask[byteIdx]))
                    {
                        testIds.Add((byte)(byteIdx * LptConstants.NumberOfTests + bit));
                    }
                }
            }
            model.AvailableTestId = testIds;
        }
    }
}
