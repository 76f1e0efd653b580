/*
 * Moves two boolean settings, Override and Switching, between the view model, saved feature files
 * and a network node. SetFeatureData copies loaded file items into a clone of the current model,
 * and GetFeatureData builds file items from the current model. ReadConfiguration queues a node
 * read whose result arrives through HandleFeatureDataReceived and is written into the temporary
 * model. WriteConfiguration packs the current model into two bytes for a node write.
 */
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;
using System.Data;

namespace FeatureDloDls
{
	internal class DloDlsDataHandler : FeatureDataHandlerBase, IFileDataHandler
	{
		public DloDlsDataHandler(FeatureViewModel viewModel)
			: base(viewModel, FeatureSet.DloDls)
		{
		}

		private DloDlsViewModelData DloDlsModel => (DloDlsViewModelData)Model;

		private DloDlsViewModelData DloDlsTempModel => (DloDlsViewModelData)TempModel;

		public bool IsDataValidForSaving()
		{
			return Model.IsValid;
		}

		public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
		{
			// Both items must be present before any row is read; otherwise an error is raised and
			// null is returned instead of a model.
			if (IsMissingItems(data))
			{
				InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
				return null;
			}
			// Works on a clone so the live model stays unchanged; when configuration loading is
			// off, the clone keeps the current values and is only revalidated.
			DloDlsViewModelData dloDlsViewModelData = (DloDlsViewModelData)DloDlsModel.Clone();
			if (allowLoadingConfiguration)
			{
				// Events stay suspended while both values are set, so handlers never see one value
				// updated and the other not; only row 0 of each table is read.
				dloDlsViewModelData.SuspendEvents();
				FeatureItemData featureItemData = data.ItemData[FeatureSet.DloDls.Override];
				dloDlsViewModelData.Override.Value = (bool)featureItemData.FeatureData.Rows[0][FeatureSet.DloDls.Override];
				featureItemData = data.ItemData[FeatureSet.DloDls.Switching];
				dloDlsViewModelData.Switching.Value = (bool)featureItemData.FeatureData.Rows[0][FeatureSet.DloDls.Switching];
				dloDlsViewModelData.ResumeEvents();
			}
			dloDlsViewModelData.Validate();
			return dloDlsViewModelData;
		}

		public FeatureData GetFeatureData(bool allowSaving)
		{
			FeatureItemData featureItemData = null;
			DataTable dataTable = null;
			FeatureItemData featureItemData2 = null;
			FeatureData featureData = new FeatureData(FeatureId, base.Model.FeatureIdExtension, base.Model.FeatureVersion);
			// An invalid model yields a FeatureData with no items rather than null.
			if (!DloDlsModel.IsValid)
			{
				InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId), null);
				return featureData;
			}
			// When saving is disallowed, the result carries only the id, extension and version.
			if (allowSaving)
			{
				DataTable dataTable2 = new DataTable(FeatureSet.DloDls.Override);
				dataTable2.Columns.Add(FeatureSet.DloDls.Override, typeof(bool));
				dataTable = new DataTable(FeatureSet.DloDls.Switching);
				dataTable.Columns.Add(FeatureSet.DloDls.Switching, typeof(bool));
				dataTable.Rows.Add(DloDlsModel.Switching.Value);
				dataTable2.Rows.Add(DloDlsModel.Override.Value);
				featureItemData = new FeatureItemData
				{
					ItemName = FeatureSet.DloDls.Override,
					FeatureData = dataTable2
				};
				featureData.ItemData.Add(featureItemData.ItemName, featureItemData);
				featureItemData2 = new FeatureItemData
				{
					ItemName = FeatureSet.DloDls.Switching,
					FeatureData = dataTable
				};
				featureData.ItemData.Add(featureItemData2.ItemName, featureItemData2);
			}
			return featureData;
		}

		public override void HandleFeatureDataReceived(string featureName)
		{
			// Only the combined Values notification is handled, and the values go into the
			// temporary model, not the live one.
			if (featureName == FeatureSet.DloDls.Values)
			{
				DataTable data = base.Script.GetData(FeatureSet.DloDls.Override);
				DataTable data2 = base.Script.GetData(FeatureSet.DloDls.Switching);
				DloDlsTempModel.Override.Value = data.Rows[0].Field<bool>(FeatureSet.DloDls.Override);
				DloDlsTempModel.Switching.Value = data2.Rows[0].Field<bool>(FeatureSet.DloDls.Switching);
			}
		}

		public override void ReadConfiguration()
		{
			DloDlsScript script = (DloDlsScript2)base.Script;
			ExecuteReadWriteFunction(() => script.RequestNodeRead(ReadNode), FeatureSet.DloDls.Values);
		}

		public override void WriteConfiguration()
		{
			DloDlsScript script = (DloDlsScript2)base.Script;
			// Override fills the first byte of the payload and Switching the second.
			byte[] data = new byte[2]
			{
				Conversion.ToByte(DloDlsModel.Override.Value),
				Conversion.ToByte(DloDlsModel.Switching.Value)
			};
			ExecuteReadWriteFunction(() => script.RequestNodeWrite(data, WriteNode), FeatureSet.DloDls.Values);
		}

		private static bool IsMissingItems(FeatureData data)
		{
			// Returns true when either key is absent; for example, Override present with Switching
			// missing gives true.
			if (data.ItemData.ContainsKey(FeatureSet.DloDls.Override))
			{
				return !data.ItemData.ContainsKey(FeatureSet.DloDls.Switching);
			}
			return true;
		}
	}
}
