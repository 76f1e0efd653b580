/*
 * Holds a feature view model with four byte scene settings (red, purple, green and yellow), kept
 * as Parameter<byte> entries in the base Parameters dictionary and read through typed properties
 * that look each one up by its FeatureSet key. The public constructor builds the dictionary and
 * then applies defaults drawn from Lcu2071ViewModelDefaults. Clone instead goes through a private
 * constructor that builds the dictionary and then copies from the source. Parameters must exist
 * before any property, default or copy touches them.
 */
namespace FeatureLcu2071
{
    using FeatureGenerics.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class Lcu2071ViewModelData : FeatureViewModel
    {
        /// <summary>
        /// Each of the four properties indexes Parameters by its key and casts the entry to
        /// Parameter&lt;byte&gt;, so it works only after InitializeParameterDictionary has run, and
        /// it relies on that method storing byte parameters under these keys.
        /// </summary>
        public FeatureGenerics.ViewModel.Parameter<byte> RedSceneSettings => 
            (FeatureGenerics.ViewModel.Parameter<byte>) base.Parameters[Utility.FeatureSet.Lcu2071.RedSceneSettings];

        public FeatureGenerics.ViewModel.Parameter<byte> PurpleSceneSettings => 
            (FeatureGenerics.ViewModel.Parameter<byte>) base.Parameters[Utility.FeatureSet.Lcu2071.PurpleSceneSettings];

        public FeatureGenerics.ViewModel.Parameter<byte> GreenSceneSettings => 
            (FeatureGenerics.ViewModel.Parameter<byte>) base.Parameters[Utility.FeatureSet.Lcu2071.GreenSceneSettings];

        public FeatureGenerics.ViewModel.Parameter<byte> YellowSceneSettings => 
            (FeatureGenerics.ViewModel.Parameter<byte>) base.Parameters[Utility.FeatureSet.Lcu2071.YellowSceneSettings];

        public Lcu2071ViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = new int?()) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            this.InitializeParameterDictionary();
            this.InitializeDefaults();
        }

        /// <summary>
        /// Builds fresh Parameter objects and then fills them with base.Copy rather than this
        /// class's Copy, so no type check runs and InvokeViewModelChanged is not called;
        /// InitializeDefaults is not applied here.
        /// </summary>
        private Lcu2071ViewModelData(Lcu2071ViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            this.InitializeParameterDictionary();
            base.Copy(model);
        }

        public override object Clone() => 
            new Lcu2071ViewModelData(this);

        /// <summary>
        /// A null other, or one of another view model type, gives false without comparing
        /// parameters; only models of this same type reach EqualsWithParams.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration) => 
            (other as Lcu2071ViewModelData) != null ? base.EqualsWithParams(other, compareEnable, compareConfiguration) : false;

        public override void Copy(FeatureViewModel model)
        {
            // Rejects any other view model type before base.Copy runs, so the notification at the
            // end follows only a copy from a matching model.
            if ((model as Lcu2071ViewModelData) == null)
            {
                throw new ArgumentException($"Parameter of type {typeof(Lcu2071ViewModelData)} expected, but {model.GetType()} was given.");
            }
            base.Copy(model);
            base.InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Replaces Parameters with a new dictionary holding four Parameter&lt;byte&gt;, each keyed
        /// by the same FeatureSet name passed to it; both constructors call this first, and because
        /// it is sealed a subclass cannot change what they rely on.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            base.Parameters = new Dictionary<string, FeatureGenerics.ViewModel.Parameter> { 
                { 
                    Utility.FeatureSet.Lcu2071.RedSceneSettings,
                    new FeatureGenerics.ViewModel.Parameter<byte>(Utility.FeatureSet.Lcu2071.RedSceneSettings, Strings.RedSceneSettingsLabel, true, 8L, false)
                },
                { 
                    Utility.FeatureSet.Lcu2071.PurpleSceneSettings,
                    new FeatureGenerics.ViewModel.Parameter<byte>(Utility.FeatureSet.Lcu2071.PurpleSceneSettings, Strings.PurpleSceneSettingsLabel, true, 8L, false)
                },
                { 
                    Utility.FeatureSet.Lcu2071.GreenSceneSettings,
                    new FeatureGenerics.ViewModel.Parameter<byte>(Utility.FeatureSet.Lcu2071.GreenSceneSettings, Strings.GreenSceneSettingsLabel, true, 8L, false)
                },
                { 
                    Utility.FeatureSet.Lcu2071.YellowSceneSettings,
                    new FeatureGenerics.ViewModel.Parameter<byte>(Utility.FeatureSet.Lcu2071.YellowSceneSettings, Strings.YellowSceneSettingsLabel, true, 8L, false)
                }
            };
        }

        /// <summary>
        /// Turns HasEnabled off and gives all four settings the same range and start value from the
        /// SceneSettings keys: Min 0 and Max 0x13 (19), since the keys run from 0 to 19, and Value
        /// the first key the dictionary yields. Each SceneSettings read builds a new dictionary, so
        /// this method builds twelve.
        /// </summary>
        private void InitializeDefaults()
        {
            base.HasEnabled = false;
            this.RedSceneSettings.Min = Lcu2071ViewModelDefaults.SceneSettings.Keys.Min();
            this.RedSceneSettings.Max = Lcu2071ViewModelDefaults.SceneSettings.Keys.Max();
            this.RedSceneSettings.Value = Lcu2071ViewModelDefaults.SceneSettings.Keys.First();
            this.PurpleSceneSettings.Min = Lcu2071ViewModelDefaults.SceneSettings.Keys.Min();
            this.PurpleSceneSettings.Max = Lcu2071ViewModelDefaults.SceneSettings.Keys.Max();
            this.PurpleSceneSettings.Value = Lcu2071ViewModelDefaults.SceneSettings.Keys.First();
            this.GreenSceneSettings.Min = Lcu2071ViewModelDefaults.SceneSettings.Keys.Min();
            this.GreenSceneSettings.Max = Lcu2071ViewModelDefaults.SceneSettings.Keys.Max();
            this.GreenSceneSettings.Value = Lcu2071ViewModelDefaults.SceneSettings.Keys.First();
            this.YellowSceneSettings.Min = Lcu2071ViewModelDefaults.SceneSettings.Keys.Min();
            this.YellowSceneSettings.Max = Lcu2071ViewModelDefaults.SceneSettings.Keys.Max();
            this.YellowSceneSettings.Value = Lcu2071ViewModelDefaults.SceneSettings.Keys.First();
        }
    }
}
