using Languages.Resources;
using Xunit;

namespace EVDARIA.Tests.Languages
{
    public class LanguagesTests
    {
        [Fact]
        public void PrefixesResourceTextWithItsErrorNumber()
        {
            // WorkflowStrings.ReadErrorView_ReadFailed = ErrorCode.WorkflowReadErrorViewReadFailed (231);
            // component keys drop their leading segments (ComponentsIdentifyDeviceActivityNoDeviceFound = 160).
            Assert.Equal("E231: " + WorkflowStrings.ReadErrorView_ReadFailed, global::Languages.Languages.PrefixWithErrorNumber(WorkflowStrings.ReadErrorView_ReadFailed));
            Assert.StartsWith("E160: ", global::Languages.Languages.PrefixWithErrorNumber(ComponentStrings.DeviceLayer_Activity_IdentifyDeviceActivity_NoDeviceFound));
            Assert.StartsWith("E148: ", global::Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_HandleOWPActivity_OWP_Is_Not_Enabled_In_Connected_Device));
        }

        [Fact]
        public void TextWithoutErrorNumberStaysAsItIs()
        {
            Assert.Equal("9999", global::Languages.Languages.PrefixWithErrorNumber("9999"));
            Assert.Equal(ComponentStrings.Generic_Button_Ok, global::Languages.Languages.PrefixWithErrorNumber(ComponentStrings.Generic_Button_Ok));
            Assert.Null(global::Languages.Languages.PrefixWithErrorNumber(null));
        }

        [Fact]
        public void EnglishTextFromKeyOrText()
        {
            Assert.Equal("The feature file does not exist.", global::Languages.Languages.GetEnglishResourceTextFromResource(nameof(ComponentStrings.FeaturesHandler_Activity_SelectFeatureFileActivity_FeatureFileDoesNotExist)));
            Assert.Equal("Reading failed.", global::Languages.Languages.GetEnglishResourceTextFromResource(WorkflowStrings.ReadErrorView_ReadFailed));
            Assert.Equal("OnCommInitializationDone() set ExitCode", global::Languages.Languages.GetEnglishResourceTextFromResource("OnCommInitializationDone() set ExitCode"));
        }
    }
}
