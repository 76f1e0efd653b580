using System.Collections.Generic;
using System.Linq;
using Utility;

namespace FeaturesHandler.MasterFeatureHandler
{
    /// <summary>
    ///     Class to create the right feature controller type.
    /// </summary>
    public static class MasterFeatureHandlerFactory
    {
        /// <summary>
        ///     Determines the right master feature handler based on the available feature info.
        /// </summary>
        /// <param name="featureInfo">Feature Info of all activated features.</param>
        /// <param name="featureList">List of Features from feature factory.</param>
        /// <returns>The master feature handler for all activated features.</returns>
        public static IMasterFeatureHandler CreateMasterFeatureHandler(List<IFeatureInfo> featureInfo,
                                                                       List<IFeatureInfo> featureList)
        {
            // The order of these checks is the priority: the first matching feature id wins, so a
            // set holding both Alo and Aoc gets the Alo handler and the Aoc info is never added.
            // An activated AloMin takes precedence over everything and yields null, so callers
            // must handle a null handler.
            if (featureInfo.Any(x => x.FeatureSettings.FeatureId == FeatureSet.AloMin.FeatureId))
            {
                return null;
            }

            if (featureInfo.Any(x => x.FeatureSettings.FeatureId == FeatureSet.Alo.FeatureId))
            {
                // Alo takes the combined Alo/AloMin handler, which pairs the activated Alo info
                // with the AloMin info looked up in featureList.
                return Alo_AloMin(featureInfo, featureList);
            }

            if (featureInfo.Any(x => x.FeatureSettings.FeatureId == FeatureSet.Aoc.FeatureId))
            {
                return Aoc(featureInfo, featureList);
            }

            if (featureInfo.Any(x => x.FeatureSettings.FeatureId == FeatureSet.Dali102.FeatureId))
            {
                return Dali102(featureInfo, featureList);
            }

            if (featureInfo.Any(x => x.FeatureSettings.FeatureId == FeatureSet.Dali102MC.FeatureId))
            {
                return Dali102MC(featureInfo, featureList);
            }

            if (featureInfo.Any(x => x.FeatureSettings.FeatureId == FeatureSet.Dali102DC.FeatureId))
            {
                return Dali102DC(featureInfo, featureList);
            }

            if (featureInfo.Any(x => x.FeatureSettings.FeatureId == FeatureSet.Dali207MC.FeatureId))
            {
                return Dali207MC(featureInfo, featureList);
            }

            if (featureInfo.Any(x => x.FeatureSettings.FeatureId == FeatureSet.Dali207DC.FeatureId))
            {
                return Dali207DC(featureInfo, featureList);
            }

            // When none of the listed features is active, the base handler receives every
            // activated feature info, in input order; an empty featureInfo gives a base handler
            // with nothing added.
            IMasterFeatureHandler controller = new MasterFeatureHandlerBase();
            foreach (IFeatureInfo info in featureInfo)
            {
                controller.AddFeatureInfo(info);
            }

            return controller;
        }

        /// <summary>
        ///     Return the right master feature handler for feature AloAloMin
        /// </summary>
        /// <param name="featureInfo">feature info.</param>
        /// <param name="featureList">list of feature infos.</param>
        /// <returns>The master feature handler for alo alomin</returns>
        private static IMasterFeatureHandler Alo_AloMin(List<IFeatureInfo> featureInfo, List<IFeatureInfo> featureList)
        {
            IMasterFeatureHandler controller = new AloAloMinMasterFeatureHandler();
            // Find returns only the first Alo entry; any duplicate Alo infos are not added.
            controller.AddFeatureInfo(featureInfo.Find(x => x.FeatureSettings.FeatureId == FeatureSet.Alo.FeatureId));
            // AloMin comes from featureList, not from the activated set, because reaching this
            // line means AloMin is not activated; FirstOrDefault passes null to AddFeatureInfo if
            // featureList has no AloMin entry.
            controller.AddFeatureInfo(featureList.FirstOrDefault(f => f.FeatureSettings.FeatureId == FeatureSet.AloMin.FeatureId));
            return controller;
        }

        /// <summary>
        ///     Return the right master feature handler for feature Aoc
        /// </summary>
        /// <param name="featureInfo">feature info.</param>
        /// <param name="featureList">list of feature infos.</param>
        /// <returns>The master feature handler for aoc</returns>
        private static IMasterFeatureHandler Aoc(List<IFeatureInfo> featureInfo, List<IFeatureInfo> featureList)
        {
            IMasterFeatureHandler controller = new AocMasterFeatureHandler();
            // Only the Aoc info is added; any other activated features in featureInfo are not
            // passed to this handler, and featureList is not used.
            controller.AddFeatureInfo(featureInfo.Find(x => x.FeatureSettings.FeatureId == FeatureSet.Aoc.FeatureId));
            return controller;
        }

        /// <summary>
        ///     Return the right master feature handler for feature Dali102
        /// </summary>
        /// <param name="featureInfo">feature info.</param>
        /// <param name="featureList">list of feature infos.</param>
        /// <returns>The master feature handler for dali 102</returns>
        private static IMasterFeatureHandler Dali102(List<IFeatureInfo> featureInfo, List<IFeatureInfo> featureList)
        {
            IMasterFeatureHandler controller = new Dali102MasterFeatureHandler();
            controller.AddFeatureInfo(featureInfo.Find(x => x.FeatureSettings.FeatureId == FeatureSet.Dali102.FeatureId));
            return controller;
        }

        /// <summary>
        ///     Return the right master feature handler for feature Dali102 Multicast
        /// </summary>
        /// <param name="featureInfo">feature info.</param>
        /// <param name="featureList">list of feature infos.</param>
        /// <returns>The master feature handler for dali 102 Multicast</returns>
        private static IMasterFeatureHandler Dali102MC(List<IFeatureInfo> featureInfo, List<IFeatureInfo> featureList)
        {
            IMasterFeatureHandler controller = new Dali102MCMasterFeatureHandler();
            controller.AddFeatureInfo(
                featureInfo.Find(x => x.FeatureSettings.FeatureId == FeatureSet.Dali102MC.FeatureId));
            return controller;
        }

        /// <summary>
        ///     Return the right master feature handler for feature Dali102 Dual Channel
        /// </summary>
        /// <param name="featureInfo">feature info.</param>
        /// <param name="featureList">list of feature infos.</param>
        /// <returns>The master feature handler for dali 102 Dual Channel</returns>
        private static IMasterFeatureHandler Dali102DC(List<IFeatureInfo> featureInfo, List<IFeatureInfo> featureList)
        {
            IMasterFeatureHandler controller = new Dali102DCMasterFeatureHandler();
            controller.AddFeatureInfo(
                featureInfo.Find(x => x.FeatureSettings.FeatureId == FeatureSet.Dali102DC.FeatureId));
            return controller;
        }

        /// <summary>
        ///     Return the right master feature handler for feature Dali207 Dual Channel
        /// </summary>
        /// <param name="featureInfo">feature info.</param>
        /// <param name="featureList">list of feature infos.</param>
        /// <returns>The master feature handler for dali 207 Dual Channel</returns>
        private static IMasterFeatureHandler Dali207DC(List<IFeatureInfo> featureInfo, List<IFeatureInfo> featureList)
        {
            // This branch builds the same handler type as the Dali207 Multicast branch, with only
            // the Dali207DC info added.
            IMasterFeatureHandler controller = new Dali207MCMasterFeatureHandler();
            controller.AddFeatureInfo(
                featureInfo.Find(x => x.FeatureSettings.FeatureId == FeatureSet.Dali207DC.FeatureId));
            return controller;
        }

        /// <summary>
        ///     Return the right master feature handler for feature Dali207 Multicast
        /// </summary>
        /// <param name="featureInfo">feature info.</param>
        /// <param name="featureList">list of feature infos.</param>
        /// <returns>The master feature handler for dali 207 Multicast</returns>
        private static IMasterFeatureHandler Dali207MC(List<IFeatureInfo> featureInfo, List<IFeatureInfo> featureList)
        {
            IMasterFeatureHandler controller = new Dali207MCMasterFeatureHandler();
            controller.AddFeatureInfo(
                featureInfo.Find(x => x.FeatureSettings.FeatureId == FeatureSet.Dali207MC.FeatureId));
            return controller;
        }
    }
}
