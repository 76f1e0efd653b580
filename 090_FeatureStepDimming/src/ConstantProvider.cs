// Stands in for the hidden-value lookup ConstantProvider that StepDimmingFeature reads and the first commit
// lacks: a neutral pass-through (number -> its key unchanged), per CONVENTIONS "Hidden strings and values".
internal static class ConstantProvider
{
    internal static int lq(int key) => key;
}
