/*
 * Keeps ALO feature state in one-column DataTables and turns read and write requests into queued
 * actions whose device work is supplied by subclasses. The constructor registers every table in
 * the inherited FeatureData dictionary. Most public methods clear the matching table before
 * queuing work, so that table stays empty until a result is stored in it. Each internal method
 * wraps an abstract method in a lambda and passes QueueAction the FeatureData key, the read or
 * write direction and the target node. Subclasses also supply the message-processing methods.
 */
using System;


using System.Data;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;
using FeatureGenerics;

/// <summary>
/// ALO feature script base represents the shared script logic for the Alo feature
/// </summary>
internal abstract class PwmFeatureScriptBase : FeatureScript
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="commManager">ICommunicationManager reference</param>
    protected PwmFeatureScriptBase(CommLayer.ICommunicationManager commManager)
        : base(commManager)
    {
        // The Enabled and Value tables both carry the FeatureId table name and are told apart by
        // dictionary key and column; the other six tables are named after their own key.
        DataTable a = new DataTable(Utility.FeatureSet.Alo.FeatureId);
        a.Columns.Add(Utility.FeatureSet.Alo.Enabled, typeof(bool));
        FeatureData.Add(Utility.FeatureSet.Alo.Enabled, a);

        DataTable d = new DataTable(Utility.FeatureSet.Alo.FeatureId);
        d.Columns.Add(Utility.FeatureSet.Alo.Value, typeof(int));
        FeatureData.Add(Utility.FeatureSet.Alo.Value, d);

        DataTable h = new DataTable(Utility.FeatureSet.Alo.PwmPulseWidth);
        h.Columns.Add(Utility.FeatureSet.Alo.PwmPulseWidth, typeof(int));
        FeatureData.Add(Utility.FeatureSet.Alo.PwmPulseWidth, h);

        DataTable g = new DataTable(Utility.FeatureSet.Alo.PwmPeriod);
        g.Columns.Add(Utility.FeatureSet.Alo.PwmPeriod, typeof(int));
        FeatureData.Add(Utility.FeatureSet.Alo.PwmPeriod, g);

        DataTable f = new DataTable(Utility.FeatureSet.Alo.PwmEnabled);
        f.Columns.Add(Utility.FeatureSet.Alo.PwmEnabled, typeof(bool));
        FeatureData.Add(Utility.FeatureSet.Alo.PwmEnabled, f);

        DataTable e = new DataTable(Utility.FeatureSet.Alo.PwmCtrl);
        e.Columns.Add(Utility.FeatureSet.Alo.PwmCtrl, typeof(bool));
        FeatureData.Add(Utility.FeatureSet.Alo.PwmCtrl, e);

        DataTable l = new DataTable(Utility.FeatureSet.Alo.AocValue);
        l.Columns.Add(Utility.FeatureSet.Alo.AocValue, typeof(int));
        FeatureData.Add(Utility.FeatureSet.Alo.AocValue, l);

        DataTable k = new DataTable(Utility.FeatureSet.Alo.AocEnabled);
        k.Columns.Add(Utility.FeatureSet.Alo.AocEnabled, typeof(bool));
        FeatureData.Add(Utility.FeatureSet.Alo.AocEnabled, k);
    }

    /// <summary>
    /// Executes the AocEnabled and AocValue reading
    /// </summary>
    internal void ReadAocState(NetworkNode node)
    {
        // Two separate reads are queued, one per value, and each table is cleared just before its
        // own action is queued.
        FeatureData[Utility.FeatureSet.Alo.AocEnabled].Clear();
        QueueAction(() => ReadAocEnabled(node), Utility.FeatureSet.Alo.AocEnabled, ReadWriteStatus.Read, node);

        FeatureData[Utility.FeatureSet.Alo.AocValue].Clear();
        QueueAction(() => ReadAocValue(node), Utility.FeatureSet.Alo.AocValue, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Executes the PWM state reading
    /// </summary>
    internal void ReadPwmState(NetworkNode node)
    {
        // Three PWM tables are emptied, but only one PwmCtrl read is queued for them, and the
        // PwmCtrl table itself is left as it was.
        FeatureData[Utility.FeatureSet.Alo.PwmPeriod].Clear();
        FeatureData[Utility.FeatureSet.Alo.PwmPulseWidth].Clear();
        FeatureData[Utility.FeatureSet.Alo.PwmEnabled].Clear();
        QueueAction(() => ReadPwmCtrl(node), Utility.FeatureSet.Alo.PwmCtrl, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Executes the Value writing
    /// </summary>
    internal void SetValueWithRange(bool enabled, int value, NetworkNode node)
    {
        // Both bounds come from IndexHelper.nc and are inclusive, so a value equal to either bound
        // passes the check.
        if (value < IndexHelper.nc(1) || value > IndexHelper.nc(5))
        {
            // The exception is thrown before any table is cleared or any action is queued, so a
            // rejected value leaves the Value data and the queue unchanged.
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, TypeNameLookup.mz(22013), TypeNameLookup.mz(21959)));
        }

        FeatureData[Utility.FeatureSet.Alo.Value].Clear();
        QueueAction(() => SetValue(enabled, value, node), Utility.FeatureSet.Alo.Value, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Executes the PwmWidth writing
    /// </summary>
    internal void SetPwmState(bool featureEnabled, int pwmWidthValue, NetworkNode node)
    {
        // Unlike the other methods, this one clears no table and does not range-check the width
        // before queuing a write under the PwmCtrl key.
        QueueAction(() => SetPwmWidth(featureEnabled, pwmWidthValue, node), Utility.FeatureSet.Alo.PwmCtrl, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Executes the Value reading
    /// </summary>
    internal void ReadValueState(NetworkNode node)
    {
        FeatureData[Utility.FeatureSet.Alo.Value].Clear();
        QueueAction(() => ReadValue(node), Utility.FeatureSet.Alo.Value, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Executes the Enabled reading
    /// </summary>
    internal void ReadEnabledState(NetworkNode node)
    {
        FeatureData[Utility.FeatureSet.Alo.Enabled].Clear();
        QueueAction(() => ReadEnabled(node), Utility.FeatureSet.Alo.Enabled, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// This class never calls the Read and Set members below directly; they run only through the
    /// lambdas it passes to QueueAction.
    /// </summary>
    protected abstract void ReadAocEnabled(NetworkNode node);

  
    protected abstract void ReadAocValue(NetworkNode node);

  
    protected abstract void ReadPwmCtrl(NetworkNode node);

  
    protected abstract void SetValue(bool enabled, int value, NetworkNode node);

  
    protected abstract void SetPwmWidth(bool featureEnabled, int pwmWidthValue, NetworkNode node);

  
    /// <summary>
    /// This class never calls the message handlers; each subclass decides how a
    /// CommunicationMessage's content is decoded.
    /// </summary>
    protected abstract void ProcessAocMessage(CommunicationMessage message);

  
    protected abstract void ProcessPwmMessage(CommunicationMessage message);

  
    protected abstract void ProcessValueMessage(CommunicationMessage message);

  
    protected abstract void ProcessEnabledMessage(CommunicationMessage message);

  
    protected abstract void ReadValue(NetworkNode node);

  
    protected abstract void ReadEnabled(NetworkNode node);

  
    protected abstract void ProcessPwmCtrlMessage(CommunicationMessage message);

}
