/*
 * Lists three tool identifiers, numbered 0 to 2 in declaration order.
 */
namespace FeaturesHandler.FileHandler
{
    #region Namespaces

    #endregion

    public enum ToolName
    {
        MultiOneEngineering,
        MultiOneExpert,
        MultiOneBackend,
    }
}
