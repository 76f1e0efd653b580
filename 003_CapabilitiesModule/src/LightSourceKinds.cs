/*
 * Four light source bit flags; All and DEVICE combine them all.
 */
using System;

[Flags]
internal enum LightSourceKinds
{
    None = 0,
    Led = 1,
    Hid = 2,
    Fluo = 4,
    Control = 8,
    All = 15,
    DEVICE = All,
}
