using System.Linq;
using ActivitiesInterface;
using WorkflowActivities.Storage;
using WorkflowDataHandler;

namespace WorkflowActivities.MultiOneExpress
{
    /// <summary>Express read: the features to read are the ones the identified device has.</summary>
    public class DetermineFeaturesToReadActivity : WorkflowActivity
    {
        public DetermineFeaturesToReadActivity(MultiOneExpressStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.DetermineFeaturesToRead;

        protected override void RunActivity()
        {
            var features = Storage.ReadDevice?.Features;
            if (features == null || !features.Any())
            {
                Fail(Step.DetermineFeaturesToReadError, ExitCode.ThereAreNoFeaturesToRead, Languages.Resources.WorkflowStrings.ReadErrorView_ReadFailed);
                return;
            }

            Storage.ConvertedFeatureConfigFileData = features.ToList();
            Succeed();
        }
    }

    /// <summary>Express label image: the workflow's label image of the device.</summary>
    public class ExpressGenerateLabelImageActivity : WorkflowGenerateLabelImageActivity
    {
        public ExpressGenerateLabelImageActivity(MultiOneExpressStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }
    }
}
