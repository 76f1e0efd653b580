using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

/// <summary>
/// Lets the runtime find the given libraries in a folder of the program (relative to the given
/// assembly) when they are not beside it.
/// </summary>
internal static class AssemblyLoading
{
    internal static void EnableDynamicLoadingForDlls(Assembly assembly, List<string> dllNames, string relativeFolder)
    {
        string baseFolder = Path.GetDirectoryName(new Uri(assembly.CodeBase).LocalPath);
        AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
        {
            string fileName = new AssemblyName(args.Name).Name + ".dll";
            if (!dllNames.Contains(fileName))
            {
                return null;
            }
            string path = Path.Combine(baseFolder, relativeFolder, fileName);
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        };
    }
}
