using Utility;

// Read by AssemblyInfo.GetTimeBomb: this program is a time-limited (trial) build.
[assembly: AssemblyInfoAttributes.TimeBomb(true)]

// Read by AssemblyInfo.GetApplicationVersionSimple (the programmer version a traceability session records); the
// same version as the assembly's 1.0.0.0.
[assembly: AssemblyInfoAttributes.SimpleVersionMajor(1)]
[assembly: AssemblyInfoAttributes.SimpleVersionMinor(0)]
[assembly: AssemblyInfoAttributes.SimpleVersionMicro(0)]
[assembly: AssemblyInfoAttributes.SimpleVersionUpdate(0)]
