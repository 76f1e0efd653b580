using System;
using System.IO;
using Utility;

namespace EVDARIA.Tests.ComponentCloud
{
    /// <summary>
    /// Runs a cloud job in a domain whose entry program is a probe with a product name and profile, since the
    /// cloud database (and the CPP client's NVM path) lie in the entry program's application data folder.
    /// The stand-ins' data folders are set to fresh folders under Folder.
    /// </summary>
    internal sealed class CloudProbe : IDisposable
    {
        private static readonly Lazy<string> Exe = new Lazy<string>(CompileProbe);
        private readonly string _previousHome;

        internal CloudProbe()
        {
            Folder = Path.Combine(Path.GetTempPath(), "evdaria-cloudjob-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            _previousHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Folder, "home"));
            Environment.SetEnvironmentVariable("EVDARIA_COMPONENTCLOUD_DIR", Path.Combine(Folder, "componentcloud"));
            Environment.SetEnvironmentVariable("EVDARIA_CPP_DIR", Path.Combine(Folder, "cpp"));
            string bin = Path.GetDirectoryName(new Uri(typeof(CloudProbe).Assembly.CodeBase).LocalPath);
            Domain = AppDomain.CreateDomain("cloudjob", null, new AppDomainSetup { ApplicationBase = bin });
            Domain.ExecuteAssembly(Exe.Value);
            Domain.SetData("folder", Folder);
        }

        internal string Folder { get; }

        internal AppDomain Domain { get; }

        internal object Run(CrossAppDomainDelegate job)
        {
            Domain.DoCallBack(job);
            return Domain.GetData("result");
        }

        public void Dispose()
        {
            AppDomain.Unload(Domain);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _previousHome);
            Environment.SetEnvironmentVariable("EVDARIA_COMPONENTCLOUD_DIR", null);
            Environment.SetEnvironmentVariable("EVDARIA_CPP_DIR", null);
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }

        private static string CompileProbe()
        {
            string exe = Path.Combine(Path.GetTempPath(), "CloudJobProbe" + Guid.NewGuid().ToString("N") + ".exe");
            var options = new System.CodeDom.Compiler.CompilerParameters(new[] { typeof(AssemblyInfo).Assembly.Location }, exe) { GenerateExecutable = true };
            var compiled = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options,
                "[assembly: System.Reflection.AssemblyProduct(\"CloudJobProbe\")] [assembly: Utility.AssemblyInfoAttributes.Profile(\"Test\")] static class P { static void Main() { } }");
            if (compiled.Errors.HasErrors)
                throw new InvalidOperationException(compiled.Errors[0].ToString());
            return exe;
        }
    }
}
