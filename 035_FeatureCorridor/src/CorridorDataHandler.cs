using System.Collections.Generic;
using System.Data;
using System.Linq;
using FeatureCorridor;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

/// <summary>
/// Data handler of the corridor mode feature: moves the values between the view model, the
/// corridor scripts and the saved feature data.
/// </summary>
internal class CorridorDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// The prolong time byte that means "infinite".
    /// </summary>
    private const int INFINITE_VALUE = 255;

    public CorridorDataHandler(FeatureViewModel viewModel)
        : base(viewModel, FeatureSet.CorridorMode)
    {
    }

    private new CorridorViewModelData Model => (CorridorViewModelData)base.Model;

    private new CorridorViewModelData TempModel => (CorridorViewModelData)base.TempModel;

    private bool UsesFadeDelayTime(CorridorViewModelData model) => model.HasFadeDelayTime && Script is CorridorFadeDelayControl;

    public override void ReadEnabled()
    {
        if (Model.HasEnabled && Script is CorridorModeFeature script)
        {
            ExecuteReadWriteFunction(() => script.ReadFeatureState(ReadNode), FeatureSet.CorridorMode.Enabled);
        }
    }

    public override void WriteEnabled()
    {
        if (Model.HasEnabled && Script is CorridorModeFeature script)
        {
            bool enabled = Model.FeatureEnabled;
            ExecuteReadWriteFunction(() => script.WriteFeatureState(enabled, WriteNode), FeatureSet.CorridorMode.Enabled);
        }
    }

    public override void ReadConfiguration()
    {
        var script = (CorridorModeScript)Script;
        ExecuteReadWriteFunction(() => script.QueueNormalLevelReset(ReadNode), FeatureSet.CorridorMode.NormalLevel);
        ExecuteReadWriteFunction(() => script.QueueBackgroundLevelReset(ReadNode), FeatureSet.CorridorMode.BackgroundLevel);
        ExecuteReadWriteFunction(() => script.QueueFadeTimeReset(ReadNode), FeatureSet.CorridorMode.FadeTime);
        ExecuteReadWriteFunction(() => script.QueueProlongTimeReset(ReadNode), FeatureSet.CorridorMode.ProlongTime);
        ExecuteReadWriteFunction(() => script.QueueActivationTimeReset(ReadNode), FeatureSet.CorridorMode.ActivationTime);
        if (UsesFadeDelayTime(Model))
        {
            ExecuteReadWriteFunction(() => ((CorridorFadeDelayControl)script).RequestFadeDelay(ReadNode), FeatureSet.CorridorMode.FadeDelayTime);
        }
    }

    public override void WriteConfiguration()
    {
        var script = (CorridorModeScript)Script;
        // The values are taken now, so later edits of the model do not change what is written.
        int normalLevel = Model.NormalLevel.Value;
        int backgroundLevel = Model.BackGroundLevel.Value;
        int fadeTime = Model.FadeTime.Value;
        int prolongTime = Model.ProlongTimeInfinite ? INFINITE_VALUE : Model.ProlongTime.Value;
        int activationTime = Model.ActivationTime.Value;
        int fadeDelayTime = Model.FadeDelayTime.Value;

        ExecuteReadWriteFunction(() => script.ReplaceNormalLevel(normalLevel, WriteNode), FeatureSet.CorridorMode.NormalLevel);
        ExecuteReadWriteFunction(() => script.ReplaceBackgroundLevel(backgroundLevel, WriteNode), FeatureSet.CorridorMode.BackgroundLevel);
        ExecuteReadWriteFunction(() => script.ReplaceFadeTime(fadeTime, WriteNode), FeatureSet.CorridorMode.FadeTime);
        ExecuteReadWriteFunction(() => script.ReplaceProlongTime(prolongTime, WriteNode), FeatureSet.CorridorMode.ProlongTime);
        ExecuteReadWriteFunction(() => script.ReplaceActivationTime(activationTime, WriteNode), FeatureSet.CorridorMode.ActivationTime);
        if (UsesFadeDelayTime(Model))
        {
            ExecuteReadWriteFunction(() => ((CorridorFadeDelayControl)script).WriteFadeDelay(fadeDelayTime, WriteNode), FeatureSet.CorridorMode.FadeDelayTime);
        }
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        DataTable table = Script.GetData(featureName);
        object value = table.Rows[0][featureName];

        if (featureName == FeatureSet.CorridorMode.Enabled)
        {
            TempModel.FeatureEnabled = (bool)value;
        }
        else if (featureName == FeatureSet.CorridorMode.ProlongTime)
        {
            TempModel.ProlongTimeInfinite = (int)value == INFINITE_VALUE;
            if (!TempModel.ProlongTimeInfinite)
            {
                TempModel.ProlongTime.Value = (int)value;
            }
        }
        else if (TempModel.Parameters.ContainsKey(featureName))
        {
            ((Parameter<int>)TempModel.Parameters[featureName]).Value = (int)value;
        }
    }

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        var data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        if (!Model.IsValid)
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId));
            return data;
        }

        if (allowSaving)
        {
            if (Model.HasEnabled)
            {
                AddItem(data, FeatureSet.CorridorMode.Enabled, typeof(bool), Model.FeatureEnabled);
            }

            AddItem(data, FeatureSet.CorridorMode.NormalLevel, typeof(int), Model.NormalLevel.Value);
            AddItem(data, FeatureSet.CorridorMode.BackgroundLevel, typeof(int), Model.BackGroundLevel.Value);
            AddItem(data, FeatureSet.CorridorMode.FadeTime, typeof(int), Model.FadeTime.Value);
            AddItem(data, FeatureSet.CorridorMode.ProlongTime, typeof(int), Model.ProlongTimeInfinite ? INFINITE_VALUE : Model.ProlongTime.Value);
            AddItem(data, FeatureSet.CorridorMode.ActivationTime, typeof(int), Model.ActivationTime.Value);
            if (Model.HasFadeDelayTime)
            {
                AddItem(data, FeatureSet.CorridorMode.FadeDelayTime, typeof(int), Model.FadeDelayTime.Value);
            }
        }

        return data;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        var required = new List<string>
        {
            FeatureSet.CorridorMode.NormalLevel,
            FeatureSet.CorridorMode.BackgroundLevel,
            FeatureSet.CorridorMode.FadeTime,
            FeatureSet.CorridorMode.ProlongTime,
            FeatureSet.CorridorMode.ActivationTime
        };
        if (Model.HasFadeDelayTime)
        {
            required.Add(FeatureSet.CorridorMode.FadeDelayTime);
        }

        if (!required.All(data.ItemData.ContainsKey))
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId));
            return null;
        }

        var tempModel = (CorridorViewModelData)Model.Clone();
        tempModel.SuspendEvents();

        if (allowLoadingEnabled && tempModel.HasEnabled && data.ItemData.ContainsKey(FeatureSet.CorridorMode.Enabled))
        {
            tempModel.FeatureEnabled = (bool)ReadItem(data, FeatureSet.CorridorMode.Enabled);
        }

        if (allowLoadingConfiguration)
        {
            foreach (string name in required)
            {
                int value = (int)ReadItem(data, name);
                if (name == FeatureSet.CorridorMode.ProlongTime)
                {
                    tempModel.ProlongTimeInfinite = value == INFINITE_VALUE;
                    if (tempModel.ProlongTimeInfinite)
                    {
                        continue;
                    }
                }

                ((Parameter<int>)tempModel.Parameters[name]).Value = value;
            }
        }

        tempModel.ResumeEvents();
        tempModel.Validate();
        return tempModel;
    }

    private static void AddItem(FeatureData data, string name, System.Type type, object value)
    {
        var table = new DataTable(name);
        table.Columns.Add(name, type);
        table.Rows.Add(value);
        data.ItemData.Add(name, new FeatureItemData { ItemName = name, FeatureData = table });
    }

    private static object ReadItem(FeatureData data, string name)
    {
        return data.ItemData[name].FeatureData.Rows[0][name];
    }
}
