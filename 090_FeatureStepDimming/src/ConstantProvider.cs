// Hidden-value lookup ConstantProvider that StepDimmingFeature reads:
// a neutral pass-through (number -> its key unchanged).
internal static class ConstantProvider
{
    internal static int lq(int key) => key;
}
