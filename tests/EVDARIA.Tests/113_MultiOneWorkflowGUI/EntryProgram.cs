using System;
using System.CodeDom.Compiler;
using System.IO;
using Microsoft.CSharp;
using Xunit;

namespace EVDARIA.Tests.MultiOneWorkflowGUI
{
    /// <summary>
    /// The GUI keeps its user settings under the entry program's data path (AssemblyInfo hashes the entry
    /// assembly's location), and the test runner's domain has no entry program: a test body that reads or saves
    /// the settings runs in a domain whose entry program is a small probe built for this run.
    /// </summary>
    internal static class EntryProgram
    {
        private static readonly Lazy<string> Probe = new Lazy<string>(() =>
        {
            var exe = Path.Combine(Path.GetTempPath(), "GuiProbe" + Guid.NewGuid().ToString("N") + ".exe");
            var compiled = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters(new string[0], exe) { GenerateExecutable = true },
                "[assembly: System.Reflection.AssemblyProduct(\"EvdariaGuiProbe\")] static class P { static void Main() { } }");
            Assert.Empty(compiled.Errors);
            AppDomain.CurrentDomain.DomainUnload += (s, e) => File.Delete(exe);
            return exe;
        });

        public static void Run(CrossAppDomainDelegate body)
        {
            var domain = AppDomain.CreateDomain("gui", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                domain.ExecuteAssembly(Probe.Value);
                domain.SetData("body", body);
                domain.DoCallBack(RunBody);
                var failure = (string)domain.GetData("failure");
                Assert.True(failure == null, failure);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>Assertion exceptions do not cross domains: a failure comes back as its text.</summary>
        private static void RunBody()
        {
            var domain = AppDomain.CurrentDomain;
            try
            {
                ((CrossAppDomainDelegate)domain.GetData("body"))();
            }
            catch (Exception e)
            {
                domain.SetData("failure", e.ToString());
            }
        }
    }
}
