using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using DeviceLayerInterface;
using NetworkLayout;
using Utility;

/// <summary>
/// NodeFeatureScript partial class containing functions to set aoc parameters
/// </summary>
internal abstract partial class NodeFeatureScript
{
    /// <summary>
    /// Function to reset the aoc enable status
    /// </summary>
    /// <param name="node">node for which the action will be called</param>
    internal void ResetEnabledFeature(NetworkNode node)
    {
        // Stale enable readings are dropped before the read is queued, so the table only holds
        // what the node reports back.
        FeatureData[FeatureSet.Aoc.Enabled].Clear();

        // The same status code as the other Reset methods marks this as a read request, unlike the
        // Set methods.
        QueueAction(
            () => ReadEnabledState(node), 
            FeatureSet.Aoc.Enabled, 
            (ReadWriteStatus)ConstantLookup.ol(3), 
            node
            );
    }

    /// <summary>
    /// Function to read the AOC enable status
    /// </summary>
    /// <param name="node">node for which the action will be called</param>
    protected abstract void ReadEnabledState(NetworkNode node);


    /// <summary>
    /// Function to set AOC enable status
    /// </summary>
    /// <param name="enabled">bool variable signifying enable/disable</param>
    /// <param name="node">node for which the action will be called</param>
    internal void SetEnabledFeature(bool enabled, NetworkNode node)
    {
        // Nothing is cleared here, because this write only pushes a value and existing readings
        // stay until a reset.
        QueueAction(
            () => ApplyEnabled(enabled, node),
            FeatureSet.Aoc.Enabled,
            (ReadWriteStatus)ConstantLookup.ol(5),
            node
            );
    }

    /// <summary>
    /// Function to write AOC enable status
    /// </summary>
    /// <param name="enabled">bool variable signifying enable/disable</param>
    /// <param name="node">Node for which the action is performed</param>
    protected abstract void ApplyEnabled(bool enabled, NetworkNode node);


    /// <summary>
    /// Function to reset AOC value
    /// </summary>
    /// <param name="node">node for which the action will be called</param>
    internal void ResetValueFeature(NetworkNode node)
    {
        // Old values are cleared first so a failed or pending read leaves the table empty, with no
        // outdated number.
        FeatureData[FeatureSet.Aoc.Value].Clear();

        // The action is keyed by the feature name, matching the table cleared just above.
        QueueAction(
            () => ReadValueState(node),
            FeatureSet.Aoc.Value,
            (ReadWriteStatus)ConstantLookup.ol(3),
            node
            );
    }

    /// <summary>
    /// Function to read the AOC value state
    /// </summary>
    /// <param name="node">Node for which the action is performed</param>
    protected abstract void ReadValueState(NetworkNode node);

    /// <summary>
    /// Function to set AOC value
    /// </summary>
    /// <param name="value">AOC value</param>
    /// <param name="node">Node for which the action is performed</param>
    internal void SetValueFeature(int value, NetworkNode node)
    {
        // The value goes to ApplyValue unchanged; no range check is made at this level.
        QueueAction(
            () => ApplyValue(value, node),
            FeatureSet.Aoc.Value,
            (ReadWriteStatus)ConstantLookup.ol(5),
            node
            );
    }

    /// <summary>
    /// Function to write AOC value
    /// </summary>
    /// <param name="value">AOC value</param>
    /// <param name="node">Node for which the action is performed</param>
    protected abstract void ApplyValue(int value, NetworkNode node);

    #region PWM Feature
    /// <summary>
    /// Function to write PWM control through the communication interface
    /// </summary>
    /// <param name="featureEnabled">boolean variable to enable/disable feature</param>
    /// <param name="pwmWidthValue">pwm pulse width value</param>
    /// <param name="node">Node for which the action is performed</param>
    protected abstract void ApplyPwmFeature(bool featureEnabled, int pwmWidthValue, NetworkNode node);

    /// <summary>
    /// Function to read the PWM control state through the communication interface
    /// </summary>
    /// <param name="node">Node for which the action is performed</param>
    protected abstract void ReadPwmControl(NetworkNode node);

    /// <summary>
    /// Function that prepares and queue action for setting pwm ctrl
    /// </summary>
    /// <param name="featureEnabled">boolean variable to enable/disable feature</param>
    /// <param name="pwmWidthValue">pwm pulse width value</param>
    /// <param name="node">Node for which the action is performed</param>
    internal void SetPwmFeature(bool featureEnabled, int pwmWidthValue, NetworkNode node)
    {
        // Enable flag and pulse width are sent together as one PwmCtrl action, not as separate
        // table keys.
        QueueAction(
            () => ApplyPwmFeature(featureEnabled, pwmWidthValue, node),
            FeatureSet.Aoc.PwmCtrl,
            (ReadWriteStatus)ConstantLookup.ol(5),
            node
            );
    }

    /// <summary>
    /// Clears the PWM readings and queues a read of the full PWM control state for the node.
    /// </summary>
    internal void ResetPwmFeature(NetworkNode node)
    {
        // All three PWM tables are cleared because a single PwmCtrl read refreshes period, pulse
        // width and enable together.
        FeatureData[FeatureSet.Aoc.PwmPeriod].Clear();
        FeatureData[FeatureSet.Aoc.PwmPulseWidth].Clear();
        FeatureData[FeatureSet.Aoc.PwmEnabled].Clear();

        // Queued under PwmCtrl, the same key SetPwmFeature uses, rather than under any single
        // table name.
        QueueAction(
            () => ReadPwmControl(node),
            FeatureSet.Aoc.PwmCtrl,
            (ReadWriteStatus)ConstantLookup.ol(3),
            node
            );
    }
    #endregion

    /// <summary>
    /// Handles a command message
    /// </summary>
    /// <param name="message">received message</param>
    protected abstract void OnCommandMessage(CommunicationMessage message);

    /// <summary>
    /// Handles a reply message
    /// </summary>
    /// <param name="message">received message</param>
    protected abstract void OnReplyMessage(CommunicationMessage message);

    /// <summary>
    /// Handles a status message
    /// </summary>
    /// <param name="message">received message</param>
    protected abstract void OnStatusMessage(CommunicationMessage message);
}
