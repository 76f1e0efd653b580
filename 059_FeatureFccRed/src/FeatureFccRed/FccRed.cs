/*
 * Registers the FCC red feature with MEF as an IFeature export whose metadata gives its id,
 * category, order priority, version and one allowed network type. It also acts as the factory for
 * the feature's parts: runtime and design-time view models, a fresh FccRedViewModelData, and the
 * script type to attach.
 */
using CommLayer.ViewModel;
using FeatureGenerics.DataHandler;
using FeatureGenerics.NetworkLayout;
using FeatureGenerics.NetworkLayout.Helpers;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Utility;

namespace FeatureFccRed
{
    /* Set MetadataAttribute export details for IFeature contract. */
    /// <summary>
    /// Implements FCC red feature.
    /// </summary>
    [Export(typeof(IFeature))]
    [ExportMetadata(IFeature.ID_METADATA, FeatureSet.FccRed)]
    [ExportMetadata(IFeature.NAME_METADATA, FeatureSet.FccRed)]
    [ExportMetadata(IFeature.DESCRIPTION_METADATA, FeatureSet.FccRed)]
    [ExportMetadata(IFeature.CATEGORY_METADATA, "LIGHTING TOOLS")]
    [ExportMetadata(IFeature.ORDERPRIORITY_METADATA, 100)]
    [ExportMetadata(IFeature.VERSION_METADATA, "1.0.0")]
    [ExportMetadata(IFeature.VENDOR_METADATA, "RALDAREN")]
    [ExportMetadata(IFeature.ALLOWED_NETWORKTYPE_METADATA, NetworkType.SN)]
    public sealed class FccRed : FeatureBase
    {
        /// <summary>
        /// Builds the runtime view model for one connection and device.
        /// </summary>
        public override FeatureViewModel AttachFeatureViewModel(ConnectionInfo connectionInfo,
                                                               DeviceInfo deviceInfo,
                                                               ApplicationViewModel applicationViewModel) =>
            new FccRedRuntimeViewModel(connectionInfo, deviceInfo, applicationViewModel);

        /// <summary>
        /// Builds the design-time view model from the given input data and does not need a
        /// connection.
        /// </summary>
        public override FeatureViewModel CreateDesignTimeFeatureViewModel(FeatureInputData data, ApplicationViewModel applicationViewModel) =>
            new FccRedDesignTimeViewModel(data, applicationViewModel);

        /// <summary>
        /// Script type that the base class attaches for this feature.
        /// </summary>
        protected override Type AttachedScriptType => typeof(FccRedScript);

        /// <inheritdoc/>
        public override FeatureViewModelData CreateFeatureViewModelData() => new FccRedViewModelData();

        /// <summary>
        /// Delegates to the shared helper, so this feature excludes the same device nodes that the
        /// helper returns.
        /// </summary>
        public override List<DeviceNodeInfo> GetDeviceNodeExclusionList() => FeatureUtils.GetDeviceNodeExclusionList();
    }
}
