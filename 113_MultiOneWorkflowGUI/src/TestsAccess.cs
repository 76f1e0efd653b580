using System.Runtime.CompilerServices;

// The tests drive the view models and services the program keeps internal.
[assembly: InternalsVisibleTo("EVDARIA.Tests")]
