using System.Runtime.CompilerServices;

// The tests start behind the licence gate: they hand the feature factories and facades their own
// IProductActivator (internal).
[assembly: InternalsVisibleTo("EVDARIA.Tests")]
