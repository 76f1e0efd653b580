// Utility.String (shown to this assembly only, for ZentevikVerticalTabControl's Utility.String.Truncate)
// would make `String` ambiguous in the files that import both System and Utility; an alias wins over both.
global using String = System.String;
