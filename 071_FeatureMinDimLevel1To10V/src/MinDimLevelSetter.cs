/*
 * Narrows MinDimLevelBankFeature only in the input range it accepts, reusing its scaling, queued
 * write and read handling unchanged.
 */
using System;
using FeatureGenerics;
using CommLayer;
using CommLayerInterface;
using Utility;
using DeviceLayerInterface;

internal class MinDimLevelSetter : MinDimLevelBankFeature
{
    public MinDimLevelSetter(ICommunicationManager commManager) : base(commManager) { }

    /// <summary>
    /// Matches the base method except for the lower bound, which is ConstantPool.qd(7) instead of
    /// qd(20), and the looked-up strings passed to the error message.
    /// </summary>
    internal override void ProcessNode(int minDimLevel, NetworkLayout.NetworkNode node)
    {
        if (minDimLevel < ConstantPool.qd(7) || minDimLevel > ConstantPool.qd(17))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.LookupString(32260), StringLookup.LookupString(32368)));
        }
        int minDimLevelData = (int)Math.Round(minDimLevel * ConstantPool.wy(0));
        FeatureData[Utility.FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel].Clear();
        QueueAction(() => HandleNodeWithLevel(minDimLevelData, node), Utility.FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel, (ReadWriteStatus)ConstantPool.qd(10), node);
    }
}
