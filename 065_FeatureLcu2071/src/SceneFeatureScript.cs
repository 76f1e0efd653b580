/*
 * Sets up four single-column byte tables for the red, purple, green and yellow scene settings and
 * registers them in FeatureData under their own names. Reads and writes go through QueueAction
 * under the SceneValues tag with a Read or Write status. Subclasses supply ReadSettings and
 * WriteSettings, which do the node access. QueueRead empties all four tables before queueing, so
 * each read starts from no rows.
 */
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System.Data;
using static Utility.FeatureSet;

internal abstract class SceneFeatureScript : FeatureScript
{
    protected SceneFeatureScript(ICommunicationManager commManager)
        : base(commManager)
    {
        // Each table's only column shares the table's name, so one constant indexes both the table
        // in FeatureData and its column.
        var redSettingsTable = new DataTable(Lcu2071.RedSceneSettings);
        redSettingsTable.Columns.Add(Lcu2071.RedSceneSettings, typeof(byte));
        FeatureData.Add(Lcu2071.RedSceneSettings, redSettingsTable);

        var purpleSettingsTable = new DataTable(Lcu2071.PurpleSceneSettings);
        purpleSettingsTable.Columns.Add(Lcu2071.PurpleSceneSettings, typeof(byte));
        FeatureData.Add(Lcu2071.PurpleSceneSettings, purpleSettingsTable);

        var greenSettingsTable = new DataTable(Lcu2071.GreenSceneSettings);
        greenSettingsTable.Columns.Add(Lcu2071.GreenSceneSettings, typeof(byte));
        FeatureData.Add(Lcu2071.GreenSceneSettings, greenSettingsTable);

        var yellowSettingsTable = new DataTable(Lcu2071.YellowSceneSettings);
        yellowSettingsTable.Columns.Add(Lcu2071.YellowSceneSettings, typeof(byte));
        FeatureData.Add(Lcu2071.YellowSceneSettings, yellowSettingsTable);
    }

    protected abstract void ReadSettings(NetworkNode node);

    internal void QueueRead(NetworkNode node)
    {
        // A read adds rows rather than replacing them, so without this clear the old values would
        // stay ahead of the new ones.
        FeatureData[Lcu2071.RedSceneSettings].Clear();
        FeatureData[Lcu2071.PurpleSceneSettings].Clear();
        FeatureData[Lcu2071.GreenSceneSettings].Clear();
        FeatureData[Lcu2071.YellowSceneSettings].Clear();

        QueueAction(() => ReadSettings(node), Lcu2071.SceneValues, ReadWriteStatus.Read, node);
    }

    protected abstract void WriteSettings(byte[] data, NetworkNode node);

    internal void QueueWrite(byte[] data, NetworkNode node)
    {
        QueueAction(() => WriteSettings(data, node), Lcu2071.SceneValues, ReadWriteStatus.Write, node);
    }
}
