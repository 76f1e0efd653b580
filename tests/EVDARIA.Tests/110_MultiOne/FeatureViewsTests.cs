using System;
using System.Linq;
using System.Windows.Forms;
using FeatureClo;
using FeatureDiagnostics;
using FeatureDiagnostics.DiiA;
using FeatureGenerics.ViewModel;
using global::MultiOne.Features.View;
using LordeMex;
using LordeMex.Features;
using Xunit;
using FeatureSet = global::Utility.FeatureSet;

namespace EVDARIA.Tests.MultiOne
{
    /// <summary>
    /// Feature views and their dialogs whose designer code reads the form's own resources, built as FeatureViewFactory
    /// builds a page's view, with the licence stand-in's adapter.
    /// </summary>
    public class FeatureViewsTests
    {
        [Fact]
        public void CloNewScheduleDialogShowsItsHelpAndSetsTheDefaultSchedule()
        {
            var model = (CLOViewModel)new global::FeatureClo.FeatureClo().GetViewModel(1, null, null);
            model.Schedule.Parameters.Clear();
            string help = null;
            Exception failure = null;
            using (var view = new CLOView(model, new PrivilegesNative()))
            {
                FeaturesTests.Run(() => FeaturesTests.Call(view, "TableOnNewScheduleEvent", view, EventArgs.Empty), () => true,
                    (nameof(ZentevikCloSelectScheduleHelp), form =>
                    {
                        help = form.Controls.Find("scheduleHelpLabel", true).Single().Text;
                        form.Close();
                    }),
                    // "How does this work?", then the default schedule and Finish, from the dialog's own message loop
                    (nameof(ZentevikCloSelectSchedule), form => form.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            FeaturesTests.Call(form, "LblHelpLinkClicked", form, null);
                            ((RadioButton)form.Controls.Find("radDefault", true).Single()).Checked = true;
                            FeaturesTests.Call(form, "BtnNextClick", form, EventArgs.Empty);
                        }
                        catch (Exception error)
                        {
                            failure = error;
                            form.Close();
                        }
                    }))));
            }

            Assert.Null(failure);

            Assert.Contains("Default schedule", help);
            Assert.NotEmpty(model.Schedule.Parameters);
        }

        [Fact]
        public void DiiALuminaireMaintenanceViewTakesAnEntryInStoredUnits()
        {
            var model = (DiiADiagnosticsLuminaireMaintenanceViewModel)new FeatureDiiADiagnosticsLuminaireMaintenance().GetViewModel(1);
            model.ValidateAndCorrect();
            using (var view = new DiiADiagnosticsLuminaireMaintenanceView(model, new PrivilegesNative()))
            {
                var control = view.Controls.OfType<ZentevikDiiADiagnosticsLuminaireMaintenanceControl>().Single();
                control.RatedMedianUsefulLifeOfLuminaire = (12 * model.RatedMedianUsefulLifeOfLuminaireMultiplyFactor).ToString();
                FeaturesTests.Call(view, "RatedLuminaireChanged", control, EventArgs.Empty);
                Assert.Equal(12, model.RatedMedianUsefulLifeOfLuminaire.Value);
                Assert.Equal(BorderStatus.Valid, control.RatedMedianUsefulLifeOfLuminaireStatus);
            }
        }

        [Fact]
        public void InterfaceSelectionViewMapsAChoiceToItsPlaceInANewInterfaceList()
        {
            var model = (global::FeatureControlsInterfaceSelection.ControlsInterfaceSelectionViewModel)new global::FeatureControlsInterfaceSelection.FeatureControlsInterfaceSelectionPlugin().GetViewModel(1);
            Action<string> add = id => model.AvailableInterfaces.Parameters.Add(new Parameter<string>(id) { Value = id });
            add(FeatureSet.Dynadim.FeatureId);
            add(FeatureSet.CodedMains.FeatureId);
            model.SetSelectedInterface(0, null);
            using (var form = new Form())
            using (var view = new ControlsInterfaceSelectionView(model, new PrivilegesNative()))
            {
                form.Controls.Add(view);
                form.Show();
                // The list changes while the page is shown: the same interfaces in another order.
                model.AvailableInterfaces.Parameters.Clear();
                add(FeatureSet.CodedMains.FeatureId);
                add(FeatureSet.Dynadim.FeatureId);

                var codedMains = FeatureSet.GetLongNameByFeatureId(FeatureSet.CodedMains.FeatureId);
                var combo = (ComboBox)view.Controls.Find("comboBox1", true).Single();
                combo.SelectedIndex = combo.Items.Cast<object>().ToList().FindIndex(item => item.ToString().Contains(codedMains));
                Assert.Equal(FeatureSet.CodedMains.FeatureId, model.AvailableInterfaces.Parameters[model.SelectedInterface.Value].Name);
            }
        }

        [Fact]
        public void BurnInViewLeavesTheStoredValuesAsTheyAreWhenItOpens()
        {
            var model = (global::FeatureBurnIn.BurnInViewModel)new global::FeatureBurnIn.FeatureBurnIn().GetViewModel(1);
            model.BurnInLevel.Max = 254;
            model.BurnInTime.Max = 65535;
            model.BurnInLevel.Value = 200;
            model.BurnInTime.Value = 600;
            using (new BurnInView(model, new PrivilegesNative()))
            {
                Assert.Equal(200, model.BurnInLevel.Value);
                Assert.Equal(600, model.BurnInTime.Value);
            }
        }

        [Fact]
        public void LineSwitchViewLeavesAStoredLevelTwoAsItIsWhenItOpens()
        {
            var model = (global::FeatureLineSwitch.LineSwitchViewModel)new global::FeatureLineSwitch.FeatureLineSwitch().GetViewModel(1, null, null);
            model.LevelTwo.Value = 5050;
            using (new LineSwitchView(model, new PrivilegesNative()))
            {
                Assert.Equal(5050, model.LevelTwo.Value);
            }
        }

        [Fact]
        public void MtpOutdoorViewShowsTheScheduleOfANamedResistance()
        {
            var model = (global::FeatureMtpIndoor.Outdoor.MTPOutdoorViewModel)new global::FeatureMtpIndoor.FeatureMtpOutdoor().GetViewModel(1, null, null);
            model.HasMTPExtend = true;
            var schedule = model.Schedule;
            schedule.TempStartDim.Value = schedule.TempStartDim.Min + 1;
            schedule.TempStopDim.Value = schedule.TempStopDim.Max - 1;
            schedule.DimLevel.Value = 42;
            // Detached, so the model's revalidation does not overwrite the status the view shows.
            model.UnsubscribeEvents();
            schedule.Status = ParameterStatus.Ok;
            Assert.NotEqual(2, model.SelectedResistance.Value);
            using (var view = new MTPOutdoorView(model, new PrivilegesNative()))
            {
                var values = view.Controls.OfType<ZentevikMtpControl>().Single().Values;
                Assert.Equal(schedule.TempStartDim.Value, values.StartDim);
                Assert.Equal(schedule.TempStopDim.Value, values.StopDim);
                Assert.Equal(schedule.DimLevel.Value, values.DimLevel);
            }
        }
    }
}
