/*
 * Bit flags for four features; All sets every one of them.
 */
using System;

[Flags]
internal enum FeatureFlags
{
    None = 0,
    Dali = 1,
    Zigbee = 2,
    DMX = 4,
    Nfc = 8,
    All = 15,
}
