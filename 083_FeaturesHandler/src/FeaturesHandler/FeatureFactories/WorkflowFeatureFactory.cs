/*
 * Builds expert features under the Workflow application profile instead of the base profile.
 */
using Utility;

namespace FeaturesHandler.FeatureFactories
{
    public class WorkflowFeatureFactory : ExpertFeatureFactory
    {
        protected override ApplicationProfile GetApplicationProfile()
        {
            return ApplicationProfile.Workflow;
        }
    }
}
