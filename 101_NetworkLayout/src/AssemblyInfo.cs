using System.Reflection;

[assembly: AssemblyVersion("1.0.3855.4063")]
