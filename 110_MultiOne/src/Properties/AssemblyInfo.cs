using Utility;

// Read by Utility.AssemblyInfo: this program is a time-limited (trial) build without a user software key, and it
// has no automatic updater.
[assembly: AssemblyInfoAttributes.TimeBomb(true)]
[assembly: AssemblyInfoAttributes.UserSoftwareKey(false)]
[assembly: AssemblyInfoAttributes.Updater(false)]

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("EVDARIA.Tests")]
