using System;
using System.Linq;
using System.Windows.Forms;
using LordeMex;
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
                            && t.IsPublic && t.GetConstructor(Type.EmptyTypes) != null
                            // its parameterless constructor is the designer's: it leaves the graph out, as its comment says
                            && t != typeof(LordeMex.Features.ZentevikCloGraphControl))
                .ToList();
            Assert.NotEmpty(editors);

            var failures = editors.Select(t =>
            {
                try
                {
                    using (var form = new Form())
                    {
                        var editor = (Control)Activator.CreateInstance(t);
                        form.Controls.Add(editor);
                        form.Show();
                        Application.DoEvents();
                        form.Close();
                    }
                    return null;
                }
                catch (Exception e)
                {
                    return t.Name + ": " + (e.InnerException ?? e).GetType().Name + " " + (e.InnerException ?? e).Message;
                }
            }).Where(f => f != null).ToList();

            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }
    }
}
