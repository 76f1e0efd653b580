using System;
using System.Collections.Generic;
using System.IO;
using CommLayerInterface;
using FeatureGenerics.ViewModel;
using FeaturesHandler.Export.FileHandler;
using WorkflowDataHandler;
using Xunit;

namespace EVDARIA.Tests.WorkflowDataHandler
{
    /// <summary>The exporters the workflow writes its label data and view models with, and the workflow file's rules.</summary>
    public class WorkflowDataHandlerTests
    {
        private static List<SerializedFeatureItemData> Items()
        {
            return new List<SerializedFeatureItemData>
            {
                new SerializedFeatureItemData("Dimming", itemValues: new List<SerializedFeatureItemData>
                {
                    new SerializedFeatureItemData("Level", "80", "%"),
                    new SerializedFeatureItemData("fade time", "2")
                })
            };
        }

        [Fact]
        public void ExportersWriteCsvRowsAndXmlElements()
        {
            var folder = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                global::WorkflowDataHandler.SerializedFeatureItemDataExporterFactory.CreateExporter(FileFormat.Csv).Export(Items(), Path.Combine(folder, "label"));
                Assert.Equal(new[] { "Dimming Level,Dimming fade time,", "%,,", "80,2," }, File.ReadAllLines(Path.Combine(folder, "label.csv")));

                global::WorkflowDataHandler.SerializedFeatureItemDataExporterFactory.CreateExporter(FileFormat.Xml).Export(Items(), Path.Combine(folder, "out", "settings"));
                var xml = File.ReadAllText(Path.Combine(folder, "out", "settings.dali"));
                Assert.Contains("<Dimming>", xml);
                Assert.Contains("80", xml);
                Assert.Contains("<FadeTime", xml);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TheDaliValidatorRefusesConflictingWorkflowSettings()
        {
            var configuration = new WorkflowConfiguration { CommissionAll = true, DaliFactoryNew = true };
            WorkflowFileValidatorStrategy.GetWorkflowFileValidator(CommType.Dali).ValidateWorkflowFileForProtocol(configuration);
            Assert.False(configuration.IsValid);
            Assert.StartsWith("E207: ", configuration.ErrorMessage);

            configuration.DaliFactoryNew = false;
            WorkflowFileValidatorStrategy.GetWorkflowFileValidator(CommType.Dali).ValidateWorkflowFileForProtocol(configuration);
            Assert.True(configuration.IsValid);

            WorkflowFileValidatorStrategy.GetWorkflowFileValidator(CommType.Undefined).ValidateWorkflowFileForProtocol(configuration);
            Assert.False(configuration.IsValid);
        }
    }
}
