using CommLayer;
using FeatureGenerics.Scripts;
using NetworkLayout;

/// <summary>
/// Base class for the lamp selection scripts.
/// </summary>
internal abstract class LampSelectionScriptBase : FeatureScript
{
    /// <summary>
    /// Method to set the lamp info of a node.
    /// </summary>
    internal abstract void AvailableLampParameters(NetworkNode node);

    /// <summary>
    /// Handles the selection of a lamp.
    /// </summary>
    /// <param name="selectedLampId">
    /// selected LampId
    /// </param>
    /// <param name="selectedLampVersion">
    /// selectedLampVersion
    /// </param>
    /// <param name="node">
    /// Network node
    /// </param>
    internal abstract void OnLampSelected(int selectedLampId, int selectedLampVersion, NetworkNode node);

    /// <summary>
    /// Handles a node that was added.
    /// </summary>
    /// <param name="node">
    /// Network node.
    /// </param>
    internal abstract void OnNodeAdded(NetworkNode node);

    /// <summary>
    /// Handles a lamp that was added.
    /// </summary>
    /// <param name="lampNumber">
    /// the lamp number
    /// </param>
    /// <param name="lampType">
    /// lamp type
    /// </param> 
    /// <param name="lampVersion">
    /// lamp version
    /// </param>
    protected abstract void OnLampAdded(int lampNumber, string lampType, int lampVersion);

    /// <summary>
    /// Handles a lamp that was chosen.
    /// </summary>
    /// <param name="selectedLampId">
    /// selected lamp id
    /// </param>
    /// <param name="selectedLampVersion">
    /// selected lamp version
    /// </param>
    protected abstract void OnLampChosen(int selectedLampId, int selectedLampVersion);

    /// <summary>
    /// Handles a node that was connected.
    /// </summary>
    protected abstract void OnNodeConnected(NetworkNode node);

    /// <summary>
    /// Handles a node that was removed.
    /// </summary>
    protected abstract void OnNodeRemoved(NetworkNode node);

    /// <summary>
    /// Includes the lamp info for a node.
    /// </summary>
    protected abstract void Include(int lampId, int lampVersion, NetworkNode node);

    /// <summary>
    /// The communication manager is only passed on to FeatureScript; derived scripts must supply
    /// one to be built.
    /// </summary>
    internal LampSelectionScriptBase(ICommunicationManager commManager) : base(commManager)
    {
    }
}
