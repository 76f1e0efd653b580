/*
 * Fills an FCC RED view model from properties read from a device. The internal entry point checks
 * the view model and casts both arguments. The private overload then works out three things: the
 * wireless interface list, the selected interface and its channels, all from an interface bit
 * field; and the test id list from a byte mask. When device data is missing or empty, the matching
 * parameter is marked Corrupted with a status message rather than an exception being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeviceLayerInterface;
using FeatureGenerics.ViewModel;
using FeatureFccRed;
using FeatureGenerics;
using DeviceLayerInterface.FeatureProperties;
using Utility;

internal static class FeatureInitializer
{
    internal static void InitializeFeature(IDeviceProperties properties, FeatureViewModel model)
    {
        // A null model throws ArgumentException, and a model of any other type throws
        // InvalidCastException, so callers must pass an FccRedViewModelData.
        if (model == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull); 
        }

        FccRedViewModelData viewModel = model as FccRedViewModelData;

        if (viewModel == null)
        {
            throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }

        // Properties that are not IPropertiesFccRed arrive as null, so the overload returns early
        // and leaves the model unchanged.
        InitializeFeature(properties as IPropertiesFccRed, viewModel);
    }
    private static void InitializeFeature(IPropertiesFccRed properties, FccRedViewModelData model)
    {
        if (properties == null)
        {
            return;
        }

        if (properties.FccRedWirelessInterfaces != null)
        {
            var availableInterfaces = properties.FccRedWirelessInterfaces.Value;

            model.SupportedWirelessInterfaces = availableInterfaces;
            // Only the entries of FccRedDefaults.WirelessInterfaces whose key bit is set in the
            // byte are kept.
            model.WirelessInterfacesList = GetInterfacesFromBitField(model.SupportedWirelessInterfaces);

            if (model.WirelessInterfacesList != null && model.WirelessInterfacesList.Count > 0)
            {
                // The first kept interface becomes the selection and its channels are loaded, so
                // the order of the defaults table decides which interface is the default.
                model.WirelessInterface.Value = (byte)model.WirelessInterfacesList.First().Key;
                model.ChannelList = FccRedDefaults.GetInterfaceChannels(model.WirelessInterface.Value);
            }
            else
            {
                // A bit field that matches no known interface leaves an empty channel list and
                // flags the selection Corrupted.
                model.ChannelList = new Dictionary<int, string>();
                model.WirelessInterface.Status = ParameterStatus.Corrupted;
                model.WirelessInterface.StatusMessage = Strings.WirelessInterfaceStatusMessage;
            }
        }
        else
        {
            model.SupportedWirelessInterfaces = 0;
            // Without interface data, a single entry with key 0 is offered. The channel list
            // follows whatever value WirelessInterface already holds, since that value is not
            // assigned in this branch.
            model.WirelessInterfacesList = new Dictionary<int, string> { { 0, FccRedDefaults.GetCarrierPairName(0) } };
            model.WirelessInterface.Status = ParameterStatus.Corrupted;
            model.ChannelList = FccRedDefaults.GetInterfaceChannels(model.WirelessInterface.Value);
            model.WirelessInterface.StatusMessage = Strings.WirelessInterfaceStatusMessage;
        }

        if (properties.FccRedTestIdMask == null || properties.FccRedTestIdMask.Count <= 0)
        {
            // SupportedTestMaskIds keeps its prior value in this branch, and the test list is
            // built from a four-byte mask of zeros.
            model.TestIdList = GetTestsFromMask(new List<byte> { 0, 0, 0, 0 });
            model.FrtTestId.Status = ParameterStatus.Corrupted;
            model.FrtTestId.StatusMessage = Strings.FrtTestIdStatusMessage;
        }
        else
        {
            model.SupportedTestMaskIds = properties.FccRedTestIdMask;
            model.TestIdList = GetTestsFromMask(model.SupportedTestMaskIds);            
        }
    }

    private static Dictionary<int, string> GetInterfacesFromBitField(byte availableInterfaces)
    {
        return FccRedDefaults.WirelessInterfaces.
            Where(i => Calculation.IsBitSet(i.Key, availableInterfaces)).
            ToDictionary(i => i.Key, i => i.Value);
    }

    private static List<int> GetTestsFromMask(List<byte> supportedTestMaskIds)
    {
        List<int> details = new List<int>(); 
        // This will create a list of ints, one for each bit set in the mask bytes
        for (int byteIdx = 0; byteIdx < supportedTestMaskIds.Count; byteIdx++)
        {
            // Each mask byte covers MaxRedTestIdsPerByte ids, so a set bit maps to the id byteIdx
            // * MaxRedTestIdsPerByte + shifter. For example, bit 3 of the second byte gives
            // MaxRedTestIdsPerByte + 3.
            var upperBound = byteIdx * FccRedDefaults.MaxRedTestIdsPerByte;

            for (int shifter = 0; shifter < FccRedDefaults.MaxRedTestIdsPerByte; shifter += 1)
            {
                if (!Calculation.IsBitSet(shifter, supportedTestMaskIds[byteIdx]))
                {
                   // We dont want to add to indexes that dont exist
                   continue;
                }
                    
                details.Add(upperBound + shifter);
            }
        }
        return details;
    }
}
