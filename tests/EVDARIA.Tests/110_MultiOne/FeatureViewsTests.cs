using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FeatureClo;
using FeatureDiagnostics;
using FeatureDiagnostics.DiiA;
using global::MultiOne.Features.View;
using LordeMex;
using LordeMex.Features;
using Xunit;

namespace EVDARIA.Tests.MultiOne
{
    /// <summary>
    /// Feature views and their dialogs whose designer code reads the form's own resources, built as FeatureViewFactory
    /// builds a page's view, with the licence stand-in's adapter.
    /// </summary>
    public class FeatureViewsTests
    {
        private const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic;

        [Fact]
        public void CloNewScheduleDialogShowsItsHelpAndSetsTheDefaultSchedule()
        {
            var model = (CLOViewModel)new global::FeatureClo.FeatureClo().GetViewModel(1, null, null);
            model.Schedule.Parameters.Clear();
            string help = null;
            var asked = false;
            using (var view = new CLOView(model, new PrivilegesNative()))
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    var helpForm = Application.OpenForms.OfType<ZentevikCloSelectScheduleHelp>().FirstOrDefault();
                    if (helpForm != null)
                    {
                        help = helpForm.Controls.Find("scheduleHelpLabel", true).Single().Text;
                        helpForm.Close();
                        return;
                    }
                    var dialog = Application.OpenForms.OfType<ZentevikCloSelectSchedule>().FirstOrDefault();
                    if (dialog == null) return;
                    if (!asked)
                    {
                        // "How does this work?": its help opens from the dialog's message loop and a later tick closes it
                        asked = true;
                        dialog.BeginInvoke((Action)(() => typeof(ZentevikCloSelectSchedule).GetMethod("LblHelpLinkClicked", Own).Invoke(dialog, new object[] { dialog, null })));
                        return;
                    }
                    if (help == null) return;
                    timer.Stop();
                    ((RadioButton)dialog.Controls.Find("radDefault", true).Single()).Checked = true;
                    typeof(ZentevikCloSelectSchedule).GetMethod("BtnNextClick", Own).Invoke(dialog, new object[] { dialog, EventArgs.Empty });
                };
                timer.Start();
                typeof(CLOView).GetMethod("TableOnNewScheduleEvent", Own).Invoke(view, new object[] { view, EventArgs.Empty });
            }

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
                var changed = typeof(DiiADiagnosticsLuminaireMaintenanceView).GetMethod("RatedLuminaireChanged", Own);
                control.RatedMedianUsefulLifeOfLuminaire = (12 * model.RatedMedianUsefulLifeOfLuminaireMultiplyFactor).ToString();
                changed.Invoke(view, new object[] { control, EventArgs.Empty });
                Assert.Equal(12, model.RatedMedianUsefulLifeOfLuminaire.Value);
                Assert.Equal(BorderStatus.Valid, control.RatedMedianUsefulLifeOfLuminaireStatus);
            }
        }
    }
}
