// The view model data gives its parameters ReadWriteAccessType.RWL as mask value; RWL (read, write,
// lock) is the parameters' default mask.
namespace FeatureResetModulesValuesCommand
{
    internal enum ReadWriteAccessType : ulong
    {
        RWL = 0xFFFF
    }
}
