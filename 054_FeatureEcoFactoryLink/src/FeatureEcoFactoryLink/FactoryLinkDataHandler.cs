/*
 * Converts the factory link settings between the view model and a FeatureData container, and back.
 * GetFeatureData builds one single-row, single-column DataTable for Luminaire and another for
 * LuminaireVersion from the current model. SetFeatureData reads those two tables back into the
 * result of cloning the current model and validates it. HandleFeatureDataReceived fills the
 * TempModel one item at a time from data fetched through Script. The ViewModel and TempViewModel
 * properties cast Model and TempModel to the concrete data type.
 */
using System.Data;
using FeatureGenerics.DataHandler;

using Utility;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureEcoFactoryLink
{
    internal class FactoryLinkDataHandler : FeatureDataHandlerBase, IFileDataHandler
    {
        public FactoryLinkDataHandler(FactoryLinkViewModel model)
            : base(model, FeatureSet.EcoFactoryLink)
        {
        }

        private FactoryLinkViewModelData ViewModel
        {
            get { return (FactoryLinkViewModelData)this.Model; }
        }

        private FactoryLinkViewModelData TempViewModel
        {
            get { return (FactoryLinkViewModelData)this.TempModel; }
        }

        public bool IsDataValidForSaving()
        {
            return this.Model.IsValid;
        }

        public FeatureData GetFeatureData(bool allowSaving)
        {
            var data = new FeatureData(this.FeatureId, this.Model.FeatureIdExtension, this.Model.FeatureVersion);

            // An invalid model still yields a container with its id and version but no items,
            // after an error message is raised.
            if (!this.Model.IsValid)
            {
                this.InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, this.FeatureId));
                return data;
            }

            // When saving is not allowed, the same item-less container is returned, this time
            // without an error.
            if (!allowSaving)
            {
                return data;
            }

            // The table name, its only column and the item key all use the same constant, and
            // SetFeatureData looks the values up by those names.
            var luminaireTable = new DataTable(FeatureSet.EcoFactoryLink.Luminaire);

            var luminaireItemData = new FeatureItemData();
            luminaireTable.Columns.Add(FeatureSet.EcoFactoryLink.Luminaire, typeof(string));
            luminaireTable.Rows.Add(this.ViewModel.Luminaire.Value);

            luminaireItemData.FeatureData = luminaireTable;
            luminaireItemData.ItemName = FeatureSet.EcoFactoryLink.Luminaire;

            data.ItemData.Add(luminaireItemData.ItemName, luminaireItemData);

            var luminaireVersionTable = new DataTable(FeatureSet.EcoFactoryLink.LuminaireVersion);
            var luminaireVersionItemData = new FeatureItemData();
            luminaireVersionTable.Columns.Add(FeatureSet.EcoFactoryLink.LuminaireVersion, typeof(string));
            luminaireVersionTable.Rows.Add(this.ViewModel.LuminaireVersion.Value);

            luminaireVersionItemData.FeatureData = luminaireVersionTable;
            luminaireVersionItemData.ItemName = FeatureSet.EcoFactoryLink.LuminaireVersion;

            data.ItemData.Add(luminaireVersionItemData.ItemName, luminaireVersionItemData);

            return data;
        }

        public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
        {
            // Both items must be present: one missing raises an error and gives null instead of a
            // half-loaded model.
            if(!data.ItemData.ContainsKey(FeatureSet.EcoFactoryLink.Luminaire) || 
                !data.ItemData.ContainsKey(FeatureSet.EcoFactoryLink.LuminaireVersion))
            {
                this.InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, this.FeatureId));
                return null;
            }
            // Values are written into the result of Clone, not into this.ViewModel.
            var viewModel = (FactoryLinkViewModelData)this.ViewModel.Clone();

            // With allowLoadingConfiguration false the returned model keeps its existing values
            // but is still validated; allowLoadingEnabled is never read here.
            if (allowLoadingConfiguration)
            {
                var luminaireData = data.ItemData[FeatureSet.EcoFactoryLink.Luminaire];
                // Each table must have at least one row, and only row 0 is read.
                viewModel.Luminaire.Value = (string)luminaireData.FeatureData.Rows[0][FeatureSet.EcoFactoryLink.Luminaire];

                var luminaireVersionData = data.ItemData[FeatureSet.EcoFactoryLink.LuminaireVersion];
                viewModel.LuminaireVersion.Value = (string)luminaireVersionData.FeatureData.Rows[0][FeatureSet.EcoFactoryLink.LuminaireVersion];
            }

            viewModel.Validate();

            return viewModel;
        }

        public override void ReadConfiguration() { }

        public override void WriteConfiguration() { }

        /// <summary>
        /// GetData is called for any name, but only the two known item names update TempModel.
        /// Field&lt;string&gt; gives null when the cell holds DBNull.
        /// </summary>
        public override void HandleFeatureDataReceived(string featureName)
        {
            var data = this.Script.GetData(featureName);

            if (featureName == FeatureSet.EcoFactoryLink.Luminaire)
            {
                this.TempViewModel.Luminaire.Value = data.Rows[0].Field<string>(FeatureSet.EcoFactoryLink.Luminaire);
            }

            if(featureName == FeatureSet.EcoFactoryLink.LuminaireVersion)
            {
                this.TempViewModel.LuminaireVersion.Value = data.Rows[0].Field<string>(FeatureSet.EcoFactoryLink.LuminaireVersion);
            }
        }
    }
}
