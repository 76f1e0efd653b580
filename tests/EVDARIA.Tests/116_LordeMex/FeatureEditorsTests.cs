using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using LordeMex;
using LordeMex.Features;
using Xunit;

namespace EVDARIA.Tests.Widgets
{
    public class FeatureEditorsTests
    {
        [Fact]
        public void EveryFeatureEditorCanBeCreatedAndShownInAForm()
        {
            var editors = typeof(ZentevikSlider).Assembly.GetTypes()
                .Where(t => t.Namespace == "LordeMex.Features" && typeof(UserControl).IsAssignableFrom(t) && !t.IsAbstract
                            && t.IsPublic && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (t.Name, Create: (Func<Control>)(() => (Control)Activator.CreateInstance(t))))
                // the editors whose constructors take what their views know (the graph: its maxima)
                .Concat(new (string Name, Func<Control> Create)[]
                {
                    ("ActiLumeMode", () => new ZentevikActiLumeModeControl(true)),
                    ("ActiLumeWiredMode", () => new ZentevikActiLumeWiredModeControl(new List<string> { "Mode 1" }, true)),
                    ("ActiLumeWirelessMode", () => new ZentevikActiLumeWirelessModeControl(true)),
                    ("ActiLumeGeneral", () => new ZentevikActiLumeGeneralControl(true)),
                    ("ActiLumeScene", () => new ZentevikActiLumeSceneControl(true)),
                    ("ActiLumeWiredScene", () => new ZentevikActiLumeWiredSceneControl(true)),
                    ("CloGraph", () => new ZentevikCloGraphControl(100, 50000, 1, false)),
                    ("DynadimmerGraph", () => new ZentevikDynadimmerGraphControl(true)),
                    ("Fcc", () => new ZentevikFccControl(new Dictionary<int, string> { { 1, "Test 1" } }, new Dictionary<int, string> { { 11, "11" } })),
                    ("FttOsDh", () => new ZentevikFttOsDh(new Dictionary<byte, string> { { 0, "Auto on" } })),
                    ("Owp", () => new ZentevikOwpControl(new List<ZentevikOwpControlFeature>()))
                })
                .ToList();
            Assert.NotEmpty(editors);

            var failures = editors.Select(entry =>
            {
                try
                {
                    using (var form = new Form())
                    {
                        var editor = entry.Create();
                        form.Controls.Add(editor);
                        form.Show();
                        Application.DoEvents();
                        // a painting error closes the form under Mono instead of throwing
                        Assert.True(form.Visible, "closed its form");
                        form.Close();
                    }
                    return null;
                }
                catch (Exception e)
                {
                    return entry.Name + ": " + (e.InnerException ?? e).GetType().Name + " " + (e.InnerException ?? e).Message;
                }
            }).Where(f => f != null).ToList();

            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }
    }
}
