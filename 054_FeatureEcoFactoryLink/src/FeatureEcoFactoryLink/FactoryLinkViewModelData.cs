/*
 * Holds the luminaire choice for the factory-link feature as two string parameters in the base
 * Parameters dictionary, next to the list of (id, version) pairs offered for selection. Validation
 * and correction go to FactoryLinkValidator through the base delegates. Clone builds its copy with
 * the private constructor, which shares the Luminaires list and fills values through base.Copy.
 * The public Copy also raises a view-model change notification.
 */
namespace FeatureEcoFactoryLink
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DatabaseHandler.EcoFactoryLink;
    using FeatureGenerics.ViewModel;

    public class FactoryLinkViewModelData : FeatureViewModel
    {
        public FactoryLinkViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            this.HasEnabled = false;

            // This must run before Luminaire and LuminaireVersion are touched, since both
            // properties read their parameter from this dictionary.
            this.InitializeParameterDictionary();
            this.Luminaire.Value = string.Empty;
            this.LuminaireVersion.Value = string.Empty;

            this.ValidateModelDelegate = FactoryLinkValidator.ValidateModel;
            this.CorrectModelDelegate = FactoryLinkValidator.Validate;

            this.Luminaires = new List<Tuple<string, string>>();
        }

        private FactoryLinkViewModelData(FactoryLinkViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // The clone refers to the same list object, so entries added or sorted through one
            // model are seen by the other.
            this.Luminaires = model.Luminaires;

            this.ValidateModelDelegate = FactoryLinkValidator.ValidateModel;
            this.CorrectModelDelegate = FactoryLinkValidator.Validate;

            this.InitializeParameterDictionary();

            // Calls the base Copy directly, so the override below and its change notification do
            // not run while cloning.
            base.Copy(model);
        }

        public Parameter<string> Luminaire => (Parameter<string>)this.Parameters[ParameterNames.LuminaireParameterName];

        public Parameter<string> LuminaireVersion => (Parameter<string>)this.Parameters[ParameterNames.LuminaireVersionParameterName];

        public List<Tuple<string, string>> Luminaires { get; set; }

        public bool DataFailure { get; set; }

        public ICloudDatabaseHandler CloudDbHandler { get; set; }

        public override object Clone()
        {
            return new FactoryLinkViewModelData(this);
        }

        public Tuple<string, string> GetLuminaireVersionByIndex(int index)
        {
            // An index outside the list throws ArgumentOutOfRangeException.
            return this.Luminaires.ElementAt(index);
        }

        public int GetSelectedLuminaireIndex()
        {
            // Both id and version must match. With no match, or an empty list, 0 is returned, and
            // on an empty list that is not a valid index for GetLuminaireVersionByIndex.
            var selectedLuminaireVersion = this.Luminaires.FirstOrDefault(x => x.Item1 == this.Luminaire.Value && x.Item2 == this.LuminaireVersion.Value);
            return selectedLuminaireVersion == null ? 0 : this.Luminaires.IndexOf(selectedLuminaireVersion);
        }

        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);

            this.InvokeViewModelChanged(false);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            // Null or a model of another type never counts as equal; the parameter comparison is
            // left to EqualsWithParams.
            var otherViewModel = other as FactoryLinkViewModelData;
            if (otherViewModel == null)
            {
                return false;
            }

            return this.EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Sealed because both constructors call it, so a derived class cannot replace the
        /// dictionary the constructors rely on.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            this.Parameters = new Dictionary<string, Parameter>()
            {
                { ParameterNames.LuminaireParameterName, new Parameter<string>(ParameterNames.LuminaireParameterName, Strings.LuminaireDisplayName, ConfigurationValues.lg(0) != 0, (ulong)ConfigurationValues.lg(5), false) },
                { ParameterNames.LuminaireVersionParameterName, new Parameter<string>(ParameterNames.LuminaireVersionParameterName, Strings.LuminaireVersionDisplayName, ConfigurationValues.lg(0) != 0, (ulong)ConfigurationValues.lg(5), false) },
            };
        }

        internal static class ParameterNames
        {
            /// <summary>
            /// The key is looked up through StringTable on every access rather than stored.
            /// </summary>
            public static string LuminaireParameterName => StringTable.Lookup(14770);

            public static string LuminaireVersionParameterName => StringTable.Lookup(14760);
        }
    }
}
