/*
 * Exposes a feature with four byte-sized scene settings (red, purple, green and yellow) and hands
 * out its script, view model and data handler. SceneDataHandler moves those values along three
 * paths. FeatureData item tables are loaded into a cloned model or built from the model for
 * saving. A queued device read finishes in HandleFeatureDataReceived, which copies the script's
 * tables into TempModel. Writes pack the four values into two bytes, one setting per nibble. Reads
 * and writes both run through ExecuteReadWriteFunction under the SceneValues name, which the
 * receive handler checks for.
 */
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using System.Data;
using FeatureLcu2071;
using CommLayer;
using DeviceLayerInterface;
using Utility;


namespace FeatureLcu2071
{
    public class FeatureLcu2071 : IFeaturePlugin
    {

        // public members
        public string FeatureId { get { return FeatureSet.Lcu2071.FeatureId; } }
        /// <summary>
        /// A script is built only for the unitFeatureData_s id; any other id returns null.
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            if (scriptId == FeatureSet.Lcu2071.unitFeatureData_s)
            {
                return new PbuSettingsScript(commManager);
            }
            return null;
        }

        /// <summary>
        /// The featureId, readableName and specialParametersObject arguments are ignored; the id
        /// and short name always come from FeatureSet.Lcu2071.
        /// </summary>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new Lcu2071ViewModel(FeatureSet.Lcu2071.FeatureId, FeatureSet.Lcu2071.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        /// <summary>
        /// The 'as' cast passes null to the handler when the view model is of another type.
        /// </summary>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new SceneDataHandler(viewModel as Lcu2071ViewModel);
        }

    } // end of class FeatureLcu2071

} // end of namespace FeatureLcu2071


internal class SceneDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    // consts
    private const int SECOND_NIBBLE_SHIFT = 4;



    // c'tors
    public SceneDataHandler(FeatureViewModel viewModel) : base(viewModel, FeatureSet.Lcu2071) { }

    /// <summary>
    /// Typed views over the base Model and TempModel; each access throws InvalidCastException if
    /// the stored model is of another type.
    /// </summary>
    private Lcu2071ViewModelData lcu2071Model        { get { return (Lcu2071ViewModelData)Model;     } }
    private Lcu2071ViewModelData lcu2071TempModel    { get { return (Lcu2071ViewModelData)TempModel; } }


    // public methods

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // All four items must be present. If any one is missing, an error is raised and null is
        // returned, so nothing is partly loaded.
        if (!data.ItemData.ContainsKey(FeatureSet.Lcu2071.RedSceneSettings) ||
            !data.ItemData.ContainsKey(FeatureSet.Lcu2071.PurpleSceneSettings) ||
            !data.ItemData.ContainsKey(FeatureSet.Lcu2071.GreenSceneSettings) ||
            !data.ItemData.ContainsKey(FeatureSet.Lcu2071.YellowSceneSettings))
        {
            string msg = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            string logMsg = null;
            InvokeErrorMessage(msg, logMsg);
            return null;
        }

        // Values are applied to a clone, so the live model stays unchanged and the caller receives
        // the new object.
        Lcu2071ViewModelData viewModel = (Lcu2071ViewModelData)lcu2071Model.Clone();

        // When loading the configuration is not allowed, the clone keeps the current values and is
        // only validated.
        if (allowLoadingConfiguration)
        {
            viewModel.SuspendEvents();

            FeatureItemData itemData = data.ItemData[FeatureSet.Lcu2071.RedSceneSettings];
            // Only row 0 is read. The unboxing cast needs the cell to hold an actual byte; a boxed
            // int or other type throws InvalidCastException.
            viewModel.RedSceneSettings.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.Lcu2071.RedSceneSettings];

            itemData = data.ItemData[FeatureSet.Lcu2071.PurpleSceneSettings];
            viewModel.PurpleSceneSettings.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.Lcu2071.PurpleSceneSettings];

            itemData = data.ItemData[FeatureSet.Lcu2071.GreenSceneSettings];
            viewModel.GreenSceneSettings.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.Lcu2071.GreenSceneSettings];

            itemData = data.ItemData[FeatureSet.Lcu2071.YellowSceneSettings];
            viewModel.YellowSceneSettings.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.Lcu2071.YellowSceneSettings];

            viewModel.ResumeEvents();
        }

        viewModel.Validate();

        return viewModel;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData dataHandler = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // An invalid model yields a FeatureData with an id and version but no items, after the
        // error is raised, rather than null.
        if (!lcu2071Model.IsValid)
        {
            string msg = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            string logMsg = null;
            InvokeErrorMessage(msg, logMsg);
            return dataHandler;
        }

        // When saving is not allowed, the same empty container is returned without an error.
        if (allowSaving)
        {
            {
                // Each item is a one-column, one-row table named after the item, the layout that
                // SetFeatureData reads back from row 0.
                DataTable data = new DataTable(FeatureSet.Lcu2071.RedSceneSettings);
                data.Columns.Add(FeatureSet.Lcu2071.RedSceneSettings, typeof(byte));
                data.Rows.Add(lcu2071Model.RedSceneSettings.Value);
                FeatureItemData itemData = new FeatureItemData
                {
                    ItemName = FeatureSet.Lcu2071.RedSceneSettings,
                    FeatureData = data
                };
                dataHandler.ItemData.Add(itemData.ItemName, itemData);
            }

            {
                DataTable data = new DataTable(FeatureSet.Lcu2071.PurpleSceneSettings);
                data.Columns.Add(FeatureSet.Lcu2071.PurpleSceneSettings, typeof(byte));
                data.Rows.Add(lcu2071Model.PurpleSceneSettings.Value);
                FeatureItemData itemData = new FeatureItemData
                {
                    ItemName = FeatureSet.Lcu2071.PurpleSceneSettings,
                    FeatureData = data
                };
                dataHandler.ItemData.Add(itemData.ItemName, itemData);
            }

            {
                DataTable data = new DataTable(FeatureSet.Lcu2071.GreenSceneSettings);
                data.Columns.Add(FeatureSet.Lcu2071.GreenSceneSettings, typeof(byte));
                data.Rows.Add(lcu2071Model.GreenSceneSettings.Value);
                FeatureItemData itemData = new FeatureItemData
                {
                    ItemName = FeatureSet.Lcu2071.GreenSceneSettings,
                    FeatureData = data
                };
                dataHandler.ItemData.Add(itemData.ItemName, itemData);
            }

            {
                DataTable data = new DataTable(FeatureSet.Lcu2071.YellowSceneSettings);
                data.Columns.Add(FeatureSet.Lcu2071.YellowSceneSettings, typeof(byte));
                data.Rows.Add(lcu2071Model.YellowSceneSettings.Value);
                FeatureItemData itemData = new FeatureItemData
                {
                    ItemName = FeatureSet.Lcu2071.YellowSceneSettings,
                    FeatureData = data
                };
                dataHandler.ItemData.Add(itemData.ItemName, itemData);
            }
        }

        return dataHandler;
    }

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        // Only the SceneValues notification is handled. The values land in TempModel, not Model.
        if (featureName == FeatureSet.Lcu2071.SceneValues)
        {
            DataTable dataSet = Script.GetData(FeatureSet.Lcu2071.RedSceneSettings);
            // Field<byte> on row 0 throws if the script's table has no rows.
            lcu2071TempModel.RedSceneSettings.Value = dataSet.Rows[0].Field<byte>(FeatureSet.Lcu2071.RedSceneSettings);

            dataSet = Script.GetData(FeatureSet.Lcu2071.PurpleSceneSettings);
            lcu2071TempModel.PurpleSceneSettings.Value = dataSet.Rows[0].Field<byte>(FeatureSet.Lcu2071.PurpleSceneSettings);

            dataSet = Script.GetData(FeatureSet.Lcu2071.GreenSceneSettings);
            lcu2071TempModel.GreenSceneSettings.Value = dataSet.Rows[0].Field<byte>(FeatureSet.Lcu2071.GreenSceneSettings);

            dataSet = Script.GetData(FeatureSet.Lcu2071.YellowSceneSettings);
            lcu2071TempModel.YellowSceneSettings.Value = dataSet.Rows[0].Field<byte>(FeatureSet.Lcu2071.YellowSceneSettings);

        }
    }




    public override void ReadConfiguration()
    {
        // The cast throws InvalidCastException if the current script is not a SceneFeatureScript.
        SceneFeatureScript lcu2071Script = (SceneFeatureScript)Script;
        base.ExecuteReadWriteFunction(() => lcu2071Script.QueueRead ( ReadNode ),
            FeatureSet.Lcu2071.SceneValues);
    }



    public override void WriteConfiguration()
    {
        SceneFeatureScript lcu2071Script = (SceneFeatureScript)Script;
        // Byte 0 holds purple in the high nibble and red in the low nibble. Byte 1 holds yellow
        // over green. For example, purple 0x3 and red 0x5 give 0x35, and yellow 0x1 and green 0xA
        // give 0x1A. Nothing is masked, so a low value above 0x0F ORs into the high nibble, and
        // the byte cast drops high bits shifted past bit 7.
        byte[] data = { (byte) (lcu2071Model.PurpleSceneSettings.Value << SECOND_NIBBLE_SHIFT | lcu2071Model.RedSceneSettings.Value),
            (byte) (lcu2071Model.YellowSceneSettings.Value << SECOND_NIBBLE_SHIFT | lcu2071Model.GreenSceneSettings.Value) };

        // The write is tagged with the SceneValues name, the same one used by ReadConfiguration.
        base.ExecuteReadWriteFunction(() => lcu2071Script.QueueWrite(data, WriteNode),
            FeatureSet.Lcu2071.SceneValues);
    }

} // end of class SceneDataHandler
