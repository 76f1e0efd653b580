/*
 * Builds an error message that lists the features in Storage.UnmappedFeatures and stars each one
 * that is also found on Storage.ReadDevice, then shows the result in a retry template. The loop
 * writes a comma-separated list after an error-numbered heading. If any feature was starred, a
 * closing explanation is added and the font shrinks from 20 to 15.
 */
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Languages.Resources;
using MultiOneWorkflowGUI.ViewModels;
using Utility;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class FeatureMismatchErrorView : WizardPageBaseView
    {
        public FeatureMismatchErrorView(WorkflowStorage storage)
            : base(storage)
        {
        }

        internal override UserControl UserControl
        {
            get
            {
                var features = new StringBuilder();
                var readDeviceIsSpecial = false;
                features.AppendFormat(Languages.Languages.PrefixWithErrorNumber(WorkflowStrings.FeatureMismatchErrorView_FeatureDifferenceMessage));
                // counter only decides separators: the first feature gets none and each later one
                // is preceded by ", ", so three features read A, B, C.
                var counter = 0;
                foreach (var unmappedFeature in Storage.UnmappedFeatures)
                {
                    if (counter != 0)
                    {
                        features.Append(", ");
                    }
                    
                    // The short name is used as the format string and the extension as its
                    // argument, so the extension appears only where the short name contains a {0}
                    // placeholder.
                    features.AppendFormat(FeatureSet.GetShortNameByFeatureId(unmappedFeature.ViewModel.FeatureId), unmappedFeature.FeatureSettings.FeatureIdExtension);
                    
                    // This matches on long name plus extension joined into one string.
                    // SingleOrDefault gives null when no read feature matches and throws
                    // InvalidOperationException if two do.
                    var readFeature = Storage.ReadDevice.Features.SingleOrDefault(a => string.Format("{0}{1}", FeatureSet.GetLongNameByFeatureId(a.FeatureId), a.FeatureIdExtension) == string.Format("{0}{1}", unmappedFeature.Feature.LongName, unmappedFeature.FeatureSettings.FeatureIdExtension));
                    if (readFeature != null)
                    {
                        features.Append("*");
                        readDeviceIsSpecial = true;
                    }
                    
                    counter++;
                }

                var featureSize = 20;
                // With an empty UnmappedFeatures or no match, the text stays as heading plus list
                // at font size 20, with no closing explanation.
                if (readDeviceIsSpecial)
                {
                    features.AppendFormat(System.Environment.NewLine);
                    features.AppendFormat(WorkflowStrings.FeatureMismatchErrorView_FeatureDifferenceMessageEnd);
                    featureSize = 15;
                }

                var viewModel = new GenericViewModel(Storage, ViewFeedbackType.Negative, features.ToString(), Visibility.Visible);
                var tempView = GetErrorTemplateViewWithRetry(viewModel, viewModel.RetryCommand);
                // GetErrorTemplateViewWithRetry returns a type exposing TbStatus, and its font is
                // set after the view is built.
                tempView.TbStatus.FontSize = featureSize;

                return tempView;
            }
        }

        internal override bool CancelBatchVisible
        {
            get
            {
                return true;
            }
        }

        internal override bool FileLocationVisible
        {
            get
            {
                return true;
            }
        }

        internal override bool FinishBatchVisible
        {
            get
            {
                return false;
            }
        }
    }
}
