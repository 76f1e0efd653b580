using System.Runtime.CompilerServices;

// The tests start behind the licence gate: they drive the licence wrapper (internal) and the
// traceability handlers directly.
[assembly: InternalsVisibleTo("EVDARIA.Tests")]
// 110 reaches the licence wrapper (its PrivilegesInterfaceWrapper) here.
[assembly: InternalsVisibleTo("MultiOne")]
