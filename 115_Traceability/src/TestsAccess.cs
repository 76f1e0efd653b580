using System.Runtime.CompilerServices;

// The tests start behind the licence gate: they drive the licence wrapper (internal) and the
// traceability handlers directly.
[assembly: InternalsVisibleTo("EVDARIA.Tests")]
