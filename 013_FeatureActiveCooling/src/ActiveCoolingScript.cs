/// <summary>
/// Defines the shared base for the active-cooling feature scripts, which keeps one int-typed
/// DataTable per setting (start point, max point, min level, resistance, beta) in the inherited
/// FeatureData dictionary. Each Read or Set call first empties the matching table and then hands
/// QueueAction a closure over the node and values, together with the table key and read/write
/// flags. The closure calls an abstract Process or Apply method, which subclasses implement along
/// with the message handlers. Subclasses fill the tables through the protected Add…Row helpers,
/// which rely on the column order set up in the constructor.
/// </summary>
internal abstract class ActiveCoolingScript : FeatureGenerics.Scripts.FeatureScript
{
    protected ActiveCoolingScript(CommLayer.ICommunicationManager commManager)
        : base(commManager)
    {
        #region Required Feature Data
        // Every table is stored under the same feature constant that names it, so later lookups by
        // that key must use the constants added here, and adding a duplicate key would make the
        // dictionary throw.
        this.FeatureData.Add(
            Utility.FeatureSet.ActiveCooling.StartPoint,
            new System.Data.DataTable(Utility.FeatureSet.ActiveCooling.StartPoint));

        // Columns are added in the order FanTemp then FanLevel; AddStartPointRow passes its values
        // positionally, so this order must stay in step with that helper.
        this.FeatureData[Utility.FeatureSet.ActiveCooling.StartPoint].Columns.Add(
            Utility.FeatureSet.ActiveCooling.FanTemp,
            typeof(int));
        this.FeatureData[Utility.FeatureSet.ActiveCooling.StartPoint].Columns.Add(
            Utility.FeatureSet.ActiveCooling.FanLevel,
            typeof(int));

        this.FeatureData.Add(
            Utility.FeatureSet.ActiveCooling.MaxPoint,
            new System.Data.DataTable(Utility.FeatureSet.ActiveCooling.MaxPoint));

        // MaxPoint uses the same two-column layout and order as StartPoint, which AddMaxPointRow
        // depends on.
        this.FeatureData[Utility.FeatureSet.ActiveCooling.MaxPoint].Columns.Add(
            Utility.FeatureSet.ActiveCooling.FanTemp,
            typeof(int));
        this.FeatureData[Utility.FeatureSet.ActiveCooling.MaxPoint].Columns.Add(
            Utility.FeatureSet.ActiveCooling.FanLevel,
            typeof(int));

        this.FeatureData.Add(
            Utility.FeatureSet.ActiveCooling.MinLevel,
            new System.Data.DataTable(Utility.FeatureSet.ActiveCooling.MinLevel));

        // The single column reuses the table's own key as its name; Resistance and Beta below
        // follow the same one-column pattern.
        this.FeatureData[Utility.FeatureSet.ActiveCooling.MinLevel].Columns.Add(
            Utility.FeatureSet.ActiveCooling.MinLevel,
            typeof(int));

        this.FeatureData.Add(
            Utility.FeatureSet.ActiveCooling.Resistance,
            new System.Data.DataTable(Utility.FeatureSet.ActiveCooling.Resistance));

        this.FeatureData[Utility.FeatureSet.ActiveCooling.Resistance].Columns.Add(
            Utility.FeatureSet.ActiveCooling.Resistance,
            typeof(int));

        this.FeatureData.Add(
            Utility.FeatureSet.ActiveCooling.Beta,
            new System.Data.DataTable(Utility.FeatureSet.ActiveCooling.Beta));

        this.FeatureData[Utility.FeatureSet.ActiveCooling.Beta].Columns.Add(
            Utility.FeatureSet.ActiveCooling.Beta,
            typeof(int));
        #endregion

    }
    #pragma warning disable 1591

    /// <summary>
    /// Emptying the table before queuing means rows added later by ProcessStartPoint are not mixed
    /// with values from an earlier read.
    /// </summary>
    internal void ReadStartPoint(NetworkLayout.NetworkNode node)
    {
        // Clear FeatureData before Read
        this.FeatureData[Utility.FeatureSet.ActiveCooling.StartPoint].Clear();

        // The action is combined with Read and Read_StoreInSubscribers; the closure captures node,
        // so the node passed here is the one ProcessStartPoint receives.
        this.QueueAction(
            () => ProcessStartPoint(node),
            Utility.FeatureSet.ActiveCooling.StartPoint,
            CommLayerInterface.ReadWriteStatus.Read | CommLayerInterface.ReadWriteStatus.Read_StoreInSubscribers,
            node);
    }
    
    /// <summary>
    /// Same clear-then-queue pattern as ReadStartPoint, targeting the MaxPoint table and
    /// ProcessMaxPoint.
    /// </summary>
    internal void ReadMaxPoint(NetworkLayout.NetworkNode node)
    {
        // Clear FeatureData before Read
        this.FeatureData[Utility.FeatureSet.ActiveCooling.MaxPoint].Clear();

        this.QueueAction(
            () => ProcessMaxPoint(node),
            Utility.FeatureSet.ActiveCooling.MaxPoint,
            CommLayerInterface.ReadWriteStatus.Read | CommLayerInterface.ReadWriteStatus.Read_StoreInSubscribers,
            node);
    }
    
    internal void ReadMinLevel(NetworkLayout.NetworkNode node)
    {
        // Clear FeatureData before Read
        this.FeatureData[Utility.FeatureSet.ActiveCooling.MinLevel].Clear();

        this.QueueAction(
            () => ProcessMinLevel(node),
            Utility.FeatureSet.ActiveCooling.MinLevel,
            CommLayerInterface.ReadWriteStatus.Read | CommLayerInterface.ReadWriteStatus.Read_StoreInSubscribers,
            node);
    }
    
    /// <summary>
    /// Clears the Beta table and queues ProcessBeta with the same read flags used by the other Read
    /// methods.
    /// </summary>
    internal void ReadBeta(NetworkLayout.NetworkNode node)
    {
        // Clear FeatureData before Read
        this.FeatureData[Utility.FeatureSet.ActiveCooling.Beta].Clear();

        this.QueueAction(
            () => ProcessBeta(node),
            Utility.FeatureSet.ActiveCooling.Beta,
            CommLayerInterface.ReadWriteStatus.Read | CommLayerInterface.ReadWriteStatus.Read_StoreInSubscribers,
            node);
    }
    
    internal void ReadResistance(NetworkLayout.NetworkNode node)
    {
        // Clear FeatureData before Read
        this.FeatureData[Utility.FeatureSet.ActiveCooling.Resistance].Clear();

        this.QueueAction(
            () => ProcessResistance(node),
            Utility.FeatureSet.ActiveCooling.Resistance,
            CommLayerInterface.ReadWriteStatus.Read | CommLayerInterface.ReadWriteStatus.Read_StoreInSubscribers,
            node);
    }
    
    /// <summary>
    /// Both arguments are checked before anything is touched. For example, (60, 7) passes, while
    /// (61, 3) throws on FanTemp and leaves the StartPoint table as it was.
    /// </summary>
    internal void SetStartPoint(int fanTemp, int fanLevel, NetworkLayout.NetworkNode node)
    {

        // Bounds are inclusive: 0 and 60 are accepted, -1 and 61 are rejected.
        if (fanTemp < 0 || fanTemp > 60)
        {
            throw new System.ArgumentException(
                string.Format(
                    FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                    "FanTemp",
                    "[0,60]"));
        }
        // Fan levels are limited to the eight values 0 through 7.
        if (fanLevel < 0 || fanLevel > 7)
        {
            throw new System.ArgumentException(
                string.Format(
                    FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                    "FanLevel",
                    "[0,7]"));
        }
        // Clear FeatureData before BulkWrite
        this.FeatureData[Utility.FeatureSet.ActiveCooling.StartPoint].Clear();

        // Write_BulkWrite is paired with Read_StoreInSubscribers; the validated fanTemp and
        // fanLevel are captured by the closure and reach ApplyStartPoint unchanged.
        this.QueueAction(
            () => ApplyStartPoint(fanTemp, fanLevel, node),
            Utility.FeatureSet.ActiveCooling.StartPoint,
            CommLayerInterface.ReadWriteStatus.Write_BulkWrite | CommLayerInterface.ReadWriteStatus.Read_StoreInSubscribers,
            node);
    }
    
    /// <summary>
    /// Applies the same [0,60] and [0,7] limits as SetStartPoint, but clears and targets the
    /// MaxPoint table.
    /// </summary>
    internal void SetMaxPoint(int fanTemp, int fanLevel, NetworkLayout.NetworkNode node)
    {

        if (fanTemp < 0 || fanTemp > 60)
        {
            throw new System.ArgumentException(
                string.Format(
                    FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                    "FanTemp",
                    "[0,60]"));
        }
        if (fanLevel < 0 || fanLevel > 7)
        {
            throw new System.ArgumentException(
                string.Format(
                    FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                    "FanLevel",
                    "[0,7]"));
        }
        // Clear FeatureData before BulkWrite
        this.FeatureData[Utility.FeatureSet.ActiveCooling.MaxPoint].Clear();

        this.QueueAction(
            () => ApplyMaxPoint(fanTemp, fanLevel, node),
            Utility.FeatureSet.ActiveCooling.MaxPoint,
            CommLayerInterface.ReadWriteStatus.Write_BulkWrite | CommLayerInterface.ReadWriteStatus.Read_StoreInSubscribers,
            node);
    }
    
    /// <summary>
    /// Only the level is checked here; 7 passes, 8 or -1 throw before the MinLevel table is
    /// cleared.
    /// </summary>
    internal void SetMinLevel(int fanLevel, NetworkLayout.NetworkNode node)
    {

        if (fanLevel > 7 || fanLevel < 0)
        {
            throw new System.ArgumentException(
                string.Format(
                    FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                    "FanLevel",
                    "[0,7]"));
        }
        // Clear FeatureData before BulkWrite
        this.FeatureData[Utility.FeatureSet.ActiveCooling.MinLevel].Clear();

        this.QueueAction(
            () => ApplyMinLevel(fanLevel, node),
            Utility.FeatureSet.ActiveCooling.MinLevel,
            CommLayerInterface.ReadWriteStatus.Write_BulkWrite | CommLayerInterface.ReadWriteStatus.Read_StoreInSubscribers,
            node);
    }
    
    /// <summary>
    /// The positional array maps fanTemp to FanTemp and fanLevel to FanLevel because of the column
    /// order set in the constructor; swapping them would store the values in the wrong columns.
    /// </summary>
    protected void AddStartPointRow(int fanTemp, int fanLevel)
    {

        this.FeatureData[Utility.FeatureSet.ActiveCooling.StartPoint].Rows.Add(new object[2] { fanTemp, fanLevel });

    }
    
    protected void AddMaxPointRow(int fanTemp, int fanLevel)
    {

        this.FeatureData[Utility.FeatureSet.ActiveCooling.MaxPoint].Rows.Add(new object[2] { fanTemp, fanLevel });

    }
    
    /// <summary>
    /// Adds a one-value row; the array length must match the table's single column.
    /// </summary>
    protected void AddMinLevelRow(int fanLevel)
    {

        this.FeatureData[Utility.FeatureSet.ActiveCooling.MinLevel].Rows.Add(new object[1] { fanLevel });

    }
    
    protected void AddBetaRow(int beta)
    {

        this.FeatureData[Utility.FeatureSet.ActiveCooling.Beta].Rows.Add(new object[1] { beta });

    }
    
    /// <summary>
    /// Adds a one-value row to the Resistance table, matching its single int column.
    /// </summary>
    protected void AddResistanceRow(int resistance)
    {

        this.FeatureData[Utility.FeatureSet.ActiveCooling.Resistance].Rows.Add(new object[1] { resistance });

    }
    
    /// <summary>
    /// Each Process method is the body queued by the matching Read method and is expected to fill
    /// its table through the Add…Row helpers.
    /// </summary>
    protected abstract void ProcessBeta(NetworkLayout.NetworkNode node);
    protected abstract void ProcessResistance(NetworkLayout.NetworkNode node);
    protected abstract void ProcessStartPoint(NetworkLayout.NetworkNode node);
    protected abstract void ProcessMaxPoint(NetworkLayout.NetworkNode node);
    protected abstract void ProcessMinLevel(NetworkLayout.NetworkNode node);
    /// <summary>
    /// Apply methods run the queued writes with arguments already range-checked by the Set methods.
    /// </summary>
    protected abstract void ApplyStartPoint(int fanTemp, int fanLevel, NetworkLayout.NetworkNode node);
    protected abstract void ApplyMaxPoint(int fanTemp, int fanLevel, NetworkLayout.NetworkNode node);
    protected abstract void ApplyMinLevel(int fanLevel, NetworkLayout.NetworkNode node);

    /// <summary>
    /// Incoming messages are routed by kind to these handlers, whose behaviour is left entirely to
    /// the subclass.
    /// </summary>
    protected abstract void HandleStatusMessage(CommLayerInterface.CommunicationMessage message);
    protected abstract void HandleResponseMessage(CommLayerInterface.CommunicationMessage message);
    protected abstract void HandleWriteMessage(CommLayerInterface.CommunicationMessage message);
}
#pragma warning restore 1591
