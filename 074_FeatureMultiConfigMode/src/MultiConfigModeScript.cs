/*
 * Base script for the multi-config-mode feature. The constructor registers one single-column byte
 * DataTable in FeatureData for the current configuration mode and one for each of nine
 * configuration flags. The public read and write methods clear the affected tables and then hand a
 * subclass's abstract memory routine to QueueAction, tagged with a key and a read or write status.
 * The subclass's completion callbacks later fill the tables, so a table stays empty between a read
 * call and its completion. The read methods index FeatureData by these keys, so each key must have
 * been registered here first.
 */
using System;
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

namespace FeatureMultiConfigMode
{
    public abstract class MultiConfigModeScript : FeatureScript
    {
        /// <summary>
        /// Subclasses implement these to reach device memory; each is called only from inside the
        /// lambdas queued below.
        /// </summary>
        protected abstract void ReadValuesData(NetworkNode node);
        protected abstract void WriteValuesData(byte[] values, NetworkNode node);
        protected abstract void ReadConfiguraionValuesData(NetworkNode node);
        public MultiConfigModeScript(ICommunicationManager commManager) : base(commManager) 
        {
            // Each table is named by, and stored under, the same FeatureSet constant, with one
            // Byte column of that name; callbacks add rows holding a single byte value.
            DataTable dtbl2 = new DataTable(FeatureSet.MultiConfigMode.ConfigurationMode);
            dtbl2.Columns.Add(FeatureSet.MultiConfigMode.ConfigurationMode, typeof(Byte));
            FeatureData.Add(FeatureSet.MultiConfigMode.ConfigurationMode, dtbl2);

            DataTable dtbl = new DataTable(FeatureSet.MultiConfigMode.OneOf207);
            dtbl.Columns.Add(FeatureSet.MultiConfigMode.OneOf207, typeof(Byte));
            FeatureData.Add(FeatureSet.MultiConfigMode.OneOf207, dtbl);

            DataTable dtbl1 = new DataTable(FeatureSet.MultiConfigMode.TwoOf207);
            dtbl1.Columns.Add(FeatureSet.MultiConfigMode.TwoOf207, typeof(Byte));
            FeatureData.Add(FeatureSet.MultiConfigMode.TwoOf207, dtbl1);

            DataTable dtbl10 = new DataTable(FeatureSet.MultiConfigMode.ThreeOf207);
            dtbl10.Columns.Add(FeatureSet.MultiConfigMode.ThreeOf207, typeof(Byte));
            FeatureData.Add(FeatureSet.MultiConfigMode.ThreeOf207, dtbl10);

            DataTable dtbl11 = new DataTable(FeatureSet.MultiConfigMode.FourOf207);
            dtbl11.Columns.Add(FeatureSet.MultiConfigMode.FourOf207, typeof(Byte));
            FeatureData.Add(FeatureSet.MultiConfigMode.FourOf207, dtbl11);

            DataTable dtbl2b = new DataTable(FeatureSet.MultiConfigMode.OneOf209TC);
            dtbl2b.Columns.Add(FeatureSet.MultiConfigMode.OneOf209TC, typeof(Byte));
            FeatureData.Add(FeatureSet.MultiConfigMode.OneOf209TC, dtbl2b);

            DataTable dtbl3 = new DataTable(FeatureSet.MultiConfigMode.TwoOf209TC);
            dtbl3.Columns.Add(FeatureSet.MultiConfigMode.TwoOf209TC, typeof(Byte));
            FeatureData.Add(FeatureSet.MultiConfigMode.TwoOf209TC, dtbl3);

            DataTable dtbl12 = new DataTable(FeatureSet.MultiConfigMode.OneOf209RGBWAF);
            dtbl12.Columns.Add(FeatureSet.MultiConfigMode.OneOf209RGBWAF, typeof(Byte));
            FeatureData.Add(FeatureSet.MultiConfigMode.OneOf209RGBWAF, dtbl12);

            DataTable dtbl13 = new DataTable(FeatureSet.MultiConfigMode.OneOf209RGBWAFPlusXY);
            dtbl13.Columns.Add(FeatureSet.MultiConfigMode.OneOf209RGBWAFPlusXY, typeof(Byte));
            FeatureData.Add(FeatureSet.MultiConfigMode.OneOf209RGBWAFPlusXY, dtbl13);

            DataTable dtbl14 = new DataTable(FeatureSet.MultiConfigMode.OneOf207PlusOneOf209TC);
            dtbl14.Columns.Add(FeatureSet.MultiConfigMode.OneOf207PlusOneOf209TC, typeof(Byte));
            FeatureData.Add(FeatureSet.MultiConfigMode.OneOf207PlusOneOf209TC, dtbl14);
        }

        /// <summary>
        /// Clearing first means that after the queued read completes the table holds only the
        /// freshly read row, not rows left from earlier reads.
        /// </summary>
        public void ReadValues(NetworkNode node)
        {
            FeatureData[FeatureSet.MultiConfigMode.ConfigurationMode].Clear();

            QueueAction(() => ReadValuesData(node), 
                        FeatureSet.MultiConfigMode.ConfigurationMode, 
                        ReadWriteStatus.FEATURE_READ, 
                        node);
        }

        /// <summary>
        /// All nine flag tables are cleared together because one queued action refills them; in
        /// ScriptV1 a single callback adds one row to each.
        /// </summary>
        public void ReadConfigurationValues(NetworkNode node)
        {
            FeatureData[FeatureSet.MultiConfigMode.OneOf207].Clear();
            FeatureData[FeatureSet.MultiConfigMode.TwoOf207].Clear();
            FeatureData[FeatureSet.MultiConfigMode.ThreeOf207].Clear();
            FeatureData[FeatureSet.MultiConfigMode.FourOf207].Clear();
            FeatureData[FeatureSet.MultiConfigMode.OneOf209TC].Clear();
            FeatureData[FeatureSet.MultiConfigMode.TwoOf209TC].Clear();
            FeatureData[FeatureSet.MultiConfigMode.OneOf209RGBWAF].Clear();
            FeatureData[FeatureSet.MultiConfigMode.OneOf209RGBWAFPlusXY].Clear();
            FeatureData[FeatureSet.MultiConfigMode.OneOf207PlusOneOf209TC].Clear();


            // The action is tagged MultiConfigValues, which is not one of the table keys
            // registered in the constructor.
            QueueAction(() => ReadConfiguraionValuesData(node), 
                        FeatureSet.MultiConfigMode.MultiConfigValues, 
                        ReadWriteStatus.FEATURE_READ,
                        node);
        }

        /// <summary>
        /// Nothing is cleared on write. The lambda captures the array reference, so the bytes
        /// written are whatever the array holds when the action runs.
        /// </summary>
        public void WriteValues(byte[] values, NetworkNode node)
        {
            QueueAction(() => WriteValuesData(values, node), 
                        FeatureSet.MultiConfigMode.ConfigurationMode,
                        ReadWriteStatus.FEATURE_WRITE,
                        node);
        }
    }
}
