/*
 * Base script that keeps one single-column boolean table each for Override and Switching. It turns
 * read and write requests into queued actions tagged with the Values feature name, and leaves the
 * actual node access to subclasses through ReadFromNode and WriteToNode.
 */
using FeatureGenerics;
using FeatureGenerics.Scripts;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using System.Data;

namespace FeatureDloDls
{
	internal abstract class DloDlsScript : FeatureScript
	{
		protected DloDlsScript(ICommunicationManager commManager)
			: base(commManager)
		{
            DataTable dataTable = new DataTable(Utility.FeatureSet.DloDls.Override);
			dataTable.Columns.Add(Utility.FeatureSet.DloDls.Override, typeof(bool));
			DataTable dataTable2 = new DataTable(Utility.FeatureSet.DloDls.Switching);
			dataTable2.Columns.Add(Utility.FeatureSet.DloDls.Switching, typeof(bool));
			base.FeatureData.Add(Utility.FeatureSet.DloDls.Override, dataTable);
			base.FeatureData.Add(Utility.FeatureSet.DloDls.Switching, dataTable2);
		}

		protected abstract void ReadFromNode(NetworkNode node);

		protected abstract void WriteToNode(byte[] data, NetworkNode node);

		internal void RequestNodeRead(NetworkNode node)
		{
			// Both tables are emptied before the read is queued, so rows from an earlier read
			// cannot be taken for the new result.
			base.FeatureData[Utility.FeatureSet.DloDls.Override].Clear();
			base.FeatureData[Utility.FeatureSet.DloDls.Switching].Clear();
			base.QueueAction(delegate
			{
				ReadFromNode(node);
			}, Utility.FeatureSet.DloDls.Values, ReadWriteStatus.ReadWriteRequest, node);
		}

		internal void RequestNodeWrite(byte[] data, NetworkNode node)
		{
			// Writes are queued with the response status, while reads use the request status.
			base.QueueAction(delegate
			{
				WriteToNode(data, node);
			}, Utility.FeatureSet.DloDls.Values, ReadWriteStatus.ReadWriteResponse, node);
		}
	}
}
