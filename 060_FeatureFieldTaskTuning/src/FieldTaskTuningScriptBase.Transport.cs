/*
 * Declares the transport hook: each subclass decides how a CommunicationMessage is sent.
 */
using FeatureGenerics;
using FeatureGenerics.Scripts;

using FeatureGenerics.DataHandler;

using CommLayer;
using CommLayerInterface;
using NetworkLayout;

internal abstract partial class FieldTaskTuningScriptBase : FeatureScript
{
    protected abstract void SendMessage(CommunicationMessage message);
}
