/*
 * Holds one feature's settings as four byte parameters, one per colour group, kept in the base
 * class's Parameters dictionary under the Utility.FeatureSet.Lcu2070 keys and read through typed
 * properties. The public constructor builds that dictionary, fills defaults from the
 * Lcu2070ViewModelDefaults table and then attaches the Lcu2070ModelValidator delegates. Clone goes
 * through a private copy constructor that builds a fresh dictionary and lets the base class copy
 * values into it. Copy and EqualsViewModelFromDevice accept only another Lcu2070ViewModelData.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace FeatureLcu2070
{
    public class Lcu2070ViewModelData : FeatureGenerics.ViewModel.FeatureViewModel
    {
        public Lcu2070ViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // SetDefaults reads the four group properties, so the dictionary has to be built first
            // or those lookups would find no entries.
            InitializeParameterDictionary();
            SetDefaults();

            // only after Parameters have been initialized
            ValidateModelDelegate = Lcu2070ModelValidator.ValidateModel;
            CorrectModelDelegate = Lcu2070ModelValidator.ValidateViewModel;
        }


        /// <summary>
        /// Used only by Clone; assigns the same validator delegates as the public constructor but
        /// skips SetDefaults, because every value comes from the source model.
        /// </summary>
        private Lcu2070ViewModelData(Lcu2070ViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = Lcu2070ModelValidator.ValidateModel;
            CorrectModelDelegate = Lcu2070ModelValidator.ValidateViewModel;

            InitializeParameterDictionary();
            // Calls base.Copy directly rather than the override, so no
            // InvokeViewModelChanged(false) is raised while cloning; the fresh dictionary built
            // just above must exist to receive the values.
            base.Copy(model);
        }


        //FG2300_ChildClassesMustImplementCopyConstructor
        //FG2310_ChildClassesMustImplementParameterlessConstructor
        //FG2311_ValidationMethodIsNotSetInParameterlessConstructor
        //InitializeParameterDictionary method must be called after FeatureViewModel constructor.  
        private void SetDefaults()
        {
            HasEnabled = false;

            // Every group shares one range taken from the table's keys: for keys 0, 1, 3, 4, 2 and
            // 9 the minimum is 0.
            RedGroupSettings.Min = Lcu2070ViewModelDefaults.GroupSettings.Keys.Min();
            PurpleGroupSettings.Min = Lcu2070ViewModelDefaults.GroupSettings.Keys.Min();
            GreenGroupSettings.Min = Lcu2070ViewModelDefaults.GroupSettings.Keys.Min();
            YellowGroupSettings.Min = Lcu2070ViewModelDefaults.GroupSettings.Keys.Min();

            // Likewise the largest key, 9 for the current table.
            RedGroupSettings.Max = Lcu2070ViewModelDefaults.GroupSettings.Keys.Max();
            PurpleGroupSettings.Max = Lcu2070ViewModelDefaults.GroupSettings.Keys.Max();
            GreenGroupSettings.Max = Lcu2070ViewModelDefaults.GroupSettings.Keys.Max();
            YellowGroupSettings.Max = Lcu2070ViewModelDefaults.GroupSettings.Keys.Max();

            // Value takes the key of whichever entry the dictionary enumerates first, which need
            // not be the smallest key.
            RedGroupSettings.Value = Lcu2070ViewModelDefaults.GroupSettings.First().Key;
            GreenGroupSettings.Value = Lcu2070ViewModelDefaults.GroupSettings.First().Key;
            PurpleGroupSettings.Value = Lcu2070ViewModelDefaults.GroupSettings.First().Key;
            YellowGroupSettings.Value = Lcu2070ViewModelDefaults.GroupSettings.First().Key;
        }

        /// <summary>
        /// Each group property casts its dictionary entry to Parameter&lt;byte&gt;; the cast holds
        /// because InitializeParameterDictionary stores Parameter&lt;byte&gt; objects under these
        /// same keys.
        /// </summary>
        public FeatureGenerics.ViewModel.Parameter<byte> RedGroupSettings//added for 2070
        {
            get { return (FeatureGenerics.ViewModel.Parameter<byte>)Parameters[Utility.FeatureSet.Lcu2070.RedGroupSettings]; }
        }

        public FeatureGenerics.ViewModel.Parameter<byte> PurpleGroupSettings//added for 2070
        {
            get { return (FeatureGenerics.ViewModel.Parameter<byte>)Parameters[Utility.FeatureSet.Lcu2070.PurpleGroupSettings]; }
        }

        public FeatureGenerics.ViewModel.Parameter<byte> GreenGroupSettings//added for 2070
        {
            get { return (FeatureGenerics.ViewModel.Parameter<byte>)Parameters[Utility.FeatureSet.Lcu2070.GreenGroupSettings]; }
        }

        public FeatureGenerics.ViewModel.Parameter<byte> YellowGroupSettings//added for 2070
        {
            get { return (FeatureGenerics.ViewModel.Parameter<byte>)Parameters[Utility.FeatureSet.Lcu2070.YellowGroupSettings]; }
        }



        /// <summary>
        /// Returns a separate model from the private copy constructor, so the clone keeps its
        /// values in its own Parameters dictionary.
        /// </summary>
        public override object Clone()
        {
            Lcu2070ViewModelData model = new Lcu2070ViewModelData(this);
            return model;
        }

        /// <summary>
        /// A model of any other type, or null, is never equal; otherwise both comparison flags are
        /// passed unchanged to EqualsWithParams.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureGenerics.ViewModel.FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            Lcu2070ViewModelData otherModel = other as Lcu2070ViewModelData;
            if (otherModel == null)
            {
                return false;
            }
            return EqualsWithParams(otherModel, compareEnable, compareConfiguration);
        }

        //FG2610_DeepCopyThisFromOtherParameterObject
        //FG2611_NameParameterCopyMethodAsCopyWithArgumentOfTypeSameAsContainingClass
        public override void Copy(FeatureGenerics.ViewModel.FeatureViewModel model)
        {
            // The type is checked before base.Copy, so a model of another feature is rejected with
            // ArgumentException and nothing is copied.
            Lcu2070ViewModelData newModel = model as Lcu2070ViewModelData;
            if (newModel == null)
            {
                throw new ArgumentException("error copying model");
            }
            base.Copy(model);
            // Disable event to set status to unsaved since we are just copying data.
            InvokeViewModelChanged(false);
        }


        /// <summary>
        /// Sealed so subclasses cannot change the key set the typed properties cast against; each
        /// call replaces Parameters with a new dictionary, discarding any earlier values.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, FeatureGenerics.ViewModel.Parameter>
            {
                  
                { Utility.FeatureSet.Lcu2070.RedGroupSettings,        new FeatureGenerics.ViewModel.Parameter<byte>(Utility.FeatureSet.Lcu2070.RedGroupSettings,       Strings.RedGroupSettingsText,  true,       8 , false) },
                { Utility.FeatureSet.Lcu2070.PurpleGroupSettings,     new FeatureGenerics.ViewModel.Parameter<byte>(Utility.FeatureSet.Lcu2070.PurpleGroupSettings,    Strings.PurpleGroupSettingsText,  true,       8 , false) },
                { Utility.FeatureSet.Lcu2070.GreenGroupSettings,      new FeatureGenerics.ViewModel.Parameter<byte>(Utility.FeatureSet.Lcu2070.GreenGroupSettings,     Strings.GreenGroupSettingsText,  true,       8 , false) },
                { Utility.FeatureSet.Lcu2070.YellowGroupSettings,     new FeatureGenerics.ViewModel.Parameter<byte>(Utility.FeatureSet.Lcu2070.YellowGroupSettings,    Strings.YellowGroupSettingsText,  true,       8 , false) },
     
        };


        }
    }
}
