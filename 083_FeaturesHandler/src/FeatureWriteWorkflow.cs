using System.Collections.Generic;
using System.Linq;
using DeviceLayerInterface;
using FeaturesHandler;
using FeaturesHandler.FeatureFactories;
using FeaturesHandler.MasterFeatureHandler;
using Utility;

/// <summary>
/// Helper methods used when preparing features to write in write settings.
/// </summary>
internal static class FeatureWriteWorkflow
{
    /// <summary>
    /// A method used to initialize the features chosen to write. Is done to get current versions of the features
    /// and then update the features so they have the value selected by user in combination as written in PM949.
    /// </summary>
    /// <param name="featuresToWrite">The features to initialize to be used in write settings.</param>
    /// <param name="readDevice">The last read device from database.</param>
    /// <returns>A combination of the read PM949 devices features and the features to be used in write settings.</returns>
    public static LinkedList<IMasterFeatureHandler> BuildMasterHandlers(List<IFeatureSettings> featuresToWrite, IDevice readDevice)
    {
        IFeatureFactory workflowFeatureFactory = FeatureFactoryFactory.GetWorkflowFeatureFactory();

        // ToList makes the read features concrete once, so the Union below does not run the
        // factory again.
        var featuresInReadDevice = workflowFeatureFactory.InitializeFeatures(readDevice.Features, readDevice).ToList();

        var featuresInWriteDevice = workflowFeatureFactory.InitializeFeatures(featuresToWrite, readDevice);
        // This runs after the write features are initialized, so any FttOsdh entry it adds is
        // absent from featuresInWriteDevice and the filter below drops it.
        AdjustFeatureSettings(featuresToWrite);
        // Keeps only the write features whose settings are still in the list, so features removed
        // by AdjustFeatureSettings are not written.
        var featuresOfWriteType = featuresInWriteDevice.Where(f => featuresToWrite.Contains(f.FeatureSettings)).ToList();

        // Union keeps the first match, so when a feature is both read and written, the read
        // instance is kept and the write instance is dropped.
        List<IFeatureInfo> featureHandlers = featuresInReadDevice.Union(
            featuresOfWriteType, new FeatureInfoComparer()).ToList();

        LinkedList<IMasterFeatureHandler> masterFeatureHandlers = new LinkedList<IMasterFeatureHandler>();
        foreach (var feature in featureHandlers)
        {
            // Matches on FeatureId alone, so a read feature is also selected when a feature with
            // the same id but a different extension is written.
            feature.Selected = featuresOfWriteType.Any(f => f.Feature.FeatureId == feature.Feature.FeatureId);

            IMasterFeatureHandler fh =
                MasterFeatureHandlerFactory.CreateMasterFeatureHandler(
                    new List<IFeatureInfo> { feature },
                    featureHandlers);

            // The factory can return null for a feature; that feature then gets no handler and is
            // skipped.
            if (fh != null)
            {
                masterFeatureHandlers.AddLast(fh);
            }
        }

        return masterFeatureHandlers;
    }

    /// <summary>
    /// A method used to remove an feature with invalid version and/or not same version as defined in PM layer which
    /// means they will not be written to device.
    /// </summary>
    /// <param name="features">The features which will be used in writing settings.</param>
    public static void AdjustFeatureSettings(List<IFeatureSettings> features)
    {
        // A version below 1 counts as outdated for occupancy/daylight; for field task tuning the
        // limit is below 2.
        var activeOccDayFeature = features.FirstOrDefault(f => f.FeatureId == FeatureSet.OccupancyDaylight.FeatureId && (f.FeatureVersion < 1));
        var activeFieldFeature = features.FirstOrDefault(f => f.FeatureId == FeatureSet.FieldTaskTuning.FeatureId && (f.FeatureVersion < 2));
        // Both outdated features must be present; with only one, the list is left unchanged.
        if (activeOccDayFeature != null && activeFieldFeature != null)
        {
            // The two outdated features are replaced by one FttOsdh at version 2, so the list
            // shrinks by one.
            features.Add(new FeatureSettings(FeatureSet.FttOsdh.FeatureId, 2));
            features.Remove(activeOccDayFeature);
            features.Remove(activeFieldFeature);
        }
    }

    /// <summary>
    /// Class used to compare if a feature is unique by comparing FeatureId and FeatureIdExtension.
    /// </summary>
    private class FeatureInfoComparer : IEqualityComparer<IFeatureInfo>
    {
        /// <summary>
        /// A metod used to compare equallity of two features.
        /// </summary>
        /// <param name="x">first feature to comapare.</param>
        /// <param name="y">second feature to comapare.</param>
        /// <returns>True if features has same identity.</returns>
        public bool Equals(IFeatureInfo x, IFeatureInfo y)
        {
            if (x.FeatureSettings.FeatureId == y.FeatureSettings.FeatureId)
            {
                int? xIdExtension = x.FeatureSettings.FeatureIdExtension;
                int? yIdExtension = y.FeatureSettings.FeatureIdExtension;

                // Two null extensions count as equal, so features with no extension match on
                // FeatureId alone.
                return xIdExtension == yIdExtension;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A metod to create a hashcode for a feature.
        /// </summary>
        /// <param name="obj">The feature to create hashcode of.</param>
        /// <returns>A hashocde for the feature.</returns>
        public int GetHashCode(IFeatureInfo obj)
        {
            // Concatenation turns a null extension into an empty string, so id 1 with extension 23
            // and id 12 with extension 3 both give "123" and share a hash; Equals still tells them
            // apart.
            string uniqueIdentifier = string.Concat(obj.FeatureSettings.FeatureId, obj.FeatureSettings.FeatureIdExtension);
            return uniqueIdentifier.GetHashCode();
        }
    }
}
