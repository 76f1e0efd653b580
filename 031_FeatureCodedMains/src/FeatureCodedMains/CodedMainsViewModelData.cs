/*
 * Holds the settings of a coded mains feature as a keyed dictionary of eighteen typed parameters:
 * an override flag, fade, fast-fade, fallback-detection and power-on values, and thirteen scene
 * bytes. The public constructor builds the dictionary, attaches the scene validator delegates and
 * then applies default ranges and values. Cloning goes through a private constructor that rebuilds
 * the dictionary and hands the source to the base copy. Typed properties look parameters up by
 * their FeatureSet keys, and two status helpers scan parameters by name to report read failures.
 * Copying and device comparison add the HasOverride flag to the base class's parameter handling.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using FeatureGenerics.ViewModel;
using Utility;
using FeatureGenerics.Validator;
using System.Linq;
using Strings = FeatureCodedMains.Properties.Resources;

namespace FeatureCodedMains
{
    /// <summary>
    /// Every typed property below indexes Parameters directly, so an instance is usable only after
    /// one of the two constructors has filled the dictionary. Adding a new scene means touching
    /// three places in step: a property, an entry in InitializeParameterDictionary and its defaults
    /// in SetDefaultParameterValues.
    /// </summary>
    public class CodedMainsViewModelData : FeatureViewModel
    {
        /// <summary>
        /// Passed unchanged to every one of the eighteen parameters built in
        /// InitializeParameterDictionary, so changing it affects all of them at once.
        /// </summary>
        private const ulong InputCapabilities = 26;

        /// <summary>
        /// featureVersion defaults to 1 and featureIdExtension to null, and both are forwarded to
        /// the base constructor unchanged.
        /// </summary>
        public CodedMainsViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Must run first: SetDefaultParameterValues indexes the dictionary by key and would
            // fail if the entries did not exist yet.
            InitializeParameterDictionary();
            
            // Both delegates point at static methods of CodedMainsModelValidator and are assigned
            // identically in the private constructor, so a clone keeps the same validation and
            // correction behaviour.
            ValidateModelDelegate = CodedMainsModelValidator.ValidateSceneParameter;
            CorrectModelDelegate = CodedMainsModelValidator.ResetSceneParameter;

            // Runs last, so the ranges and values it sets replace the initial state of the freshly
            // created parameters, and the feature starts disabled.
            SetDefaultParameterValues();
        }

        /// <summary>
        /// Used only by Clone. Unlike the public constructor it does not call
        /// SetDefaultParameterValues, so the new instance starts from a fresh dictionary and then
        /// receives what base.Copy takes from the source.
        /// </summary>
        private CodedMainsViewModelData(CodedMainsViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = CodedMainsModelValidator.ValidateSceneParameter;
            CorrectModelDelegate = CodedMainsModelValidator.ResetSceneParameter;

            // These two flags are plain properties outside the parameter dictionary, so they are
            // copied by hand here.
            HasOverride = model.HasOverride;
            OverrideHandledByInterfaceSelection = model.OverrideHandledByInterfaceSelection;

            // Creates this instance's own parameter objects before base.Copy is called, so the
            // clone never shares the source's dictionary instance.
            InitializeParameterDictionary();

            // Calls the base implementation directly, so the type check and the
            // InvokeViewModelChanged call in this class's Copy override are skipped while cloning.
            base.Copy(model);
        }

        /// <summary>
        /// Each accessor looks up its FeatureSet key and casts to the type created in
        /// InitializeParameterDictionary. A missing key throws KeyNotFoundException, and a type
        /// mismatch throws InvalidCastException.
        /// </summary>
        public Parameter<bool> Override
        {
            get { return (Parameter<bool>)Parameters[Utility.FeatureSet.CodedMains.Override]; }
        }
        
        /// <summary>
        /// Default range is 0 to 15, starting at 0.
        /// </summary>
        public Parameter<byte> FadeTime
        {
            get { return (Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.FadeTime]; }
        }

        /// <summary>
        /// Default range is 0 to 27, starting at the maximum of 27.
        /// </summary>
        public Parameter<byte> FastFadeTime
        {
            get { return (Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.FastFadeTime]; }
        }
        
        /// <summary>
        /// The only parameter whose default minimum is not 0: the range is 1 to 3, starting at 3.
        /// </summary>
        public Parameter<byte> FallbackDetectionTime
        {
            get { return (Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.FallbackDetectionTime]; }
        }

        /// <summary>
        /// Default range is 0 to 2, starting at 2.
        /// </summary>
        public Parameter<byte> PowerOnLevel
        {
            get { return (Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.PowerOnLevel]; }
        }

        /// <summary>
        /// Scene0 is the only scene whose default maximum is 3. Its value starts at 2.
        /// </summary>
        public Parameter<byte> Scene0
        {
            get { return (Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene0]; }
        }

        /// <summary>
        /// Starts at 0, unlike most scenes.
        /// </summary>
        public Parameter<byte> Scene1
        {
            get { return (Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene1]; }
        }

        /// <summary>
        /// Starts at 1, unlike most scenes.
        /// </summary>
        public Parameter<byte> Scene2
        {
            get { return (Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene2]; }
        }

        /// <summary>
        /// Scene3 through Scene12 share the default range 0 to 2 and start at 2.
        /// </summary>
        public Parameter<byte> Scene3
        {
            get { return (Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene3]; }
        }

        public Parameter<byte> Scene4
        {
            get { return (Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene4]; }
        }

        public Parameter<byte> Scene5
        {
            get { return (Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene5]; }
        }

        public Parameter<byte> Scene6
        {
            get { return (Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene6]; }
        }

        public Parameter<byte> Scene7
        {
            get { return (Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene7]; }
        }

        public Parameter<byte> Scene8
        {
            get { return (Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene8]; }
        }

        public Parameter<byte> Scene9
        {
            get { return (Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene9]; }
        }

        public Parameter<byte> Scene10
        {
            get { return (Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene10]; }
        }

        public Parameter<byte> Scene11
        {
            get { return (Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene11]; }
        }

        public Parameter<byte> Scene12
        {
            get { return (Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene12]; }
        }

        /// <summary>
        /// Has a Scene Override been defined for the coded mains input?
        /// </summary>
        public bool HasOverride { get; set; }

        /// <summary>
        /// Is the Override status handled automatically by the interface selection
        /// </summary>
        public bool OverrideHandledByInterfaceSelection { get; set; }

        /// <summary>
        /// This function return the Parameter status for the Override
        /// </summary>
        /// <returns></returns>
        public ParameterStatus SceneParameterStatus()
        {
            // Filters on each parameter's Name with a case-sensitive substring test, not on the
            // dictionary key. Any stops at the first match that failed to read. If no parameter
            // matches, or none of the matches failed, the result is Ok.
            if (Parameters.Where(keyValuePair => keyValuePair.Value.Name.Contains("Override")).Any(keyValuePair => keyValuePair.Value.Status == ParameterStatus.UnableToRead))
                return ParameterStatus.UnableToRead;
            return ParameterStatus.Ok;
        }

        /// <summary>
        /// This function return the status messages of the Scenes that could not be read
        /// </summary>
        public string SceneStatusMessage()
        {
            // Each message is prefixed with Environment.NewLine, so the text begins with a line
            // break. For example, two failing scenes with messages A and B give
            // NewLine+A+NewLine+B, while no failures give string.Empty. Messages follow the
            // dictionary's enumeration order.
            return Parameters.Where(keyValuePair => keyValuePair.Value.Name.Contains("Scene"))
                             .Where(keyValuePair => keyValuePair.Value.Status == ParameterStatus.UnableToRead)
                             .Aggregate<KeyValuePair<string, Parameter>, string>(string.Empty, (current, keyValuePair) => current + Environment.NewLine + keyValuePair.Value.StatusMessage);
        }

        /// <summary>
        /// Callers receive object and must cast it back. The copy is made by the private
        /// constructor, not by this class's Copy override.
        /// </summary>
        public override object Clone()
        {
            return new CodedMainsViewModelData(this);
        }

        public override void Copy(FeatureViewModel model)
        {
            // as yields null both for a null argument and for any other FeatureViewModel type, so
            // both cases lead to the ArgumentException below.
            CodedMainsViewModelData anotherModel = model as CodedMainsViewModelData;

            if (anotherModel == null)
            {
                throw new ArgumentException(Strings.ArgumentExceptionAnotherModelIsNotOfType_CodedMainsViewModelData_);
            }
            
            // Only HasOverride is taken from the other model on this path.
            // OverrideHandledByInterfaceSelection keeps its current value.
            this.HasOverride = anotherModel.HasOverride;

            base.Copy(model);
           
            // Fires only after both the flag and the base state have been copied, so listeners see
            // the finished state.
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Returns false for null or any other type. Otherwise HasOverride and EqualsWithParams
        /// must both agree. compareEnable and compareConfiguration are passed through untouched.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            CodedMainsViewModelData another = other as CodedMainsViewModelData;
            if (another == null) return false;

            // HasOverride is compared separately because it lives outside the parameter
            // dictionary.
            bool result = (HasOverride == another.HasOverride);

            // &= is not short-circuiting, so EqualsWithParams still runs when the flags already
            // differ.
            result &= EqualsWithParams(another, compareEnable, compareConfiguration);

            return result;
        }

        /// <summary>
        /// Both constructors call this method. Being sealed, it cannot be replaced by a subclass
        /// override that would run before that subclass's own constructor body.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // Assigns a new dictionary on every call and discards any earlier parameter objects.
            // Each entry uses its FeatureSet key both as the dictionary key and as the first
            // constructor argument, with the same true, InputCapabilities, false arguments.
            // Override is a bool parameter and the other seventeen are byte parameters. A
            // duplicate key would make the collection initializer throw ArgumentException.
            Parameters =

            new Dictionary<string, Parameter>
            {
                {Utility.FeatureSet.CodedMains.Override, new Parameter<bool>(Utility.FeatureSet.CodedMains.Override,
                                                                             Strings.LabelOverride,
                                                                             true, InputCapabilities,
                                                                             false)},

                {Utility.FeatureSet.CodedMains.FadeTime, new Parameter<byte>(Utility.FeatureSet.CodedMains.FadeTime,
                                                                             Strings.LabelFadeTime,
                                                                             true, InputCapabilities,
                                                                             false)},

                {Utility.FeatureSet.CodedMains.FastFadeTime, new Parameter<byte>(Utility.FeatureSet.CodedMains.FastFadeTime,
                                                                             Strings.LabelFastFadeTime,
                                                                             true, InputCapabilities,
                                                                             false)},

                {Utility.FeatureSet.CodedMains.FallbackDetectionTime, new Parameter<byte>(Utility.FeatureSet.CodedMains.FallbackDetectionTime,
                                                                                          Strings.LabelFallbackDetectionTime,
                                                                                          true, InputCapabilities,
                                                                                          false)},

                {Utility.FeatureSet.CodedMains.PowerOnLevel, new Parameter<byte>(Utility.FeatureSet.CodedMains.PowerOnLevel,
                                                                                 Strings.LabelPowerOnLevel,
                                                                                 true, InputCapabilities,
                                                                                 false)},

                {Utility.FeatureSet.CodedMains.Scene0, new Parameter<byte>(Utility.FeatureSet.CodedMains.Scene0, 
                                                                           Strings.LabelScene0, 
                                                                           true, InputCapabilities,
                                                                           false)},

                {Utility.FeatureSet.CodedMains.Scene1, new Parameter<byte>(Utility.FeatureSet.CodedMains.Scene1,
                                                                           Strings.LabelScene1,
                                                                           true, InputCapabilities,
                                                                           false)},

                {Utility.FeatureSet.CodedMains.Scene2, new Parameter<byte>(Utility.FeatureSet.CodedMains.Scene2,
                                                                           Strings.LabelScene2,
                                                                           true, InputCapabilities,
                                                                           false)},

                {Utility.FeatureSet.CodedMains.Scene3, new Parameter<byte>(Utility.FeatureSet.CodedMains.Scene3,
                                                                           Strings.LabelScene3,
                                                                           true, InputCapabilities,
                                                                           false)},

                {Utility.FeatureSet.CodedMains.Scene4, new Parameter<byte>(Utility.FeatureSet.CodedMains.Scene4,
                                                                           Strings.LabelScene4,
                                                                           true, InputCapabilities,
                                                                           false)},

                {Utility.FeatureSet.CodedMains.Scene5, new Parameter<byte>(Utility.FeatureSet.CodedMains.Scene5,
                                                                           Strings.LabelScene5,
                                                                           true, InputCapabilities,
                                                                           false)},

                {Utility.FeatureSet.CodedMains.Scene6, new Parameter<byte>(Utility.FeatureSet.CodedMains.Scene6,
                                                                           Strings.LabelScene6,
                                                                           true, InputCapabilities,
                                                                           false)},

                {Utility.FeatureSet.CodedMains.Scene7, new Parameter<byte>(Utility.FeatureSet.CodedMains.Scene7,
                                                                           Strings.LabelScene7,
                                                                           true, InputCapabilities,
                                                                           false)},

                {Utility.FeatureSet.CodedMains.Scene8, new Parameter<byte>(Utility.FeatureSet.CodedMains.Scene8,
                                                                           Strings.LabelScene8,
                                                                           true, InputCapabilities,
                                                                           false)},

                {Utility.FeatureSet.CodedMains.Scene9, new Parameter<byte>(Utility.FeatureSet.CodedMains.Scene9,
                                                                           Strings.LabelScene9,
                                                                           true, InputCapabilities,
                                                                           false)},

                {Utility.FeatureSet.CodedMains.Scene10, new Parameter<byte>(Utility.FeatureSet.CodedMains.Scene10,
                                                                            Strings.LabelScene10,
                                                                            true, InputCapabilities,
                                                                            false)},

                {Utility.FeatureSet.CodedMains.Scene11, new Parameter<byte>(Utility.FeatureSet.CodedMains.Scene11,
                                                                            Strings.LabelScene11,
                                                                            true, InputCapabilities,
                                                                            false)},

                {Utility.FeatureSet.CodedMains.Scene12, new Parameter<byte>(Utility.FeatureSet.CodedMains.Scene12,
                                                                            Strings.LabelScene12,
                                                                            true, InputCapabilities,
                                                                            false)},
            };
        }

        /// <summary>
        /// Called only from the public constructor, after the dictionary exists. It writes the
        /// bounds and starting values that the typed properties expose.
        /// </summary>
        private void SetDefaultParameterValues()
        {
            // The feature starts disabled, and the interface selection does not handle the
            // override flag. The override parameter itself starts true.
            _enabled = false;
            // Each byte parameter then gets Max, Min and Value in that order: fade time 0 to 15 at
            // 0, fast fade 0 to 27 at 27, fallback detection 1 to 3 at 3, power-on level 0 to 2 at
            // 2, Scene0 0 to 3 at 2, Scene1 0 to 2 at 0, Scene2 0 to 2 at 1, and Scene3 to Scene12
            // 0 to 2 at 2. Every default lies inside its own range.
            OverrideHandledByInterfaceSelection = false;
            ((Parameter<bool>) Parameters[Utility.FeatureSet.CodedMains.Override]).Value = true;

            // Fade Time: [0 - 15]
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.FadeTime]).Max = 15;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.FadeTime]).Min = 0;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.FadeTime]).Value = 0;

            // Fast Fade Time: [0 - 27]
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.FastFadeTime]).Max = 27;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.FastFadeTime]).Min = 0;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.FastFadeTime]).Value = 27;

            // Fallback Detection Time = 1 - 3
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.FallbackDetectionTime]).Max = 3;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.FallbackDetectionTime]).Min = 1;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.FallbackDetectionTime]).Value = 3;

            // Power ON Level = 0 - 2
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.PowerOnLevel]).Max = 2;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.PowerOnLevel]).Min = 0;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.PowerOnLevel]).Value = 2;

            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene0]).Max = 3;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene0]).Min = 0;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene0]).Value = 2;

            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene1]).Max = 2;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene1]).Min = 0;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene1]).Value = 0;

            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene2]).Max = 2;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene2]).Min = 0;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene2]).Value = 1;

            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene3]).Max = 2;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene3]).Min = 0;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene3]).Value = 2;

            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene4]).Max = 2;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene4]).Min = 0;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene4]).Value = 2;

            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene5]).Max = 2;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene5]).Min = 0;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene5]).Value = 2;

            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene6]).Max = 2;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene6]).Min = 0;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene6]).Value = 2;

            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene7]).Max = 2;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene7]).Min = 0;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene7]).Value = 2;

            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene8]).Max = 2;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene8]).Min = 0;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene8]).Value = 2;

            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene9]).Max = 2;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene9]).Min = 0;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene9]).Value = 2;

            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene10]).Max = 2;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene10]).Min = 0;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene10]).Value = 2;

            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene11]).Max = 2;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene11]).Min = 0;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene11]).Value = 2;

            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene12]).Max = 2;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene12]).Min = 0;
            ((Parameter<byte>)Parameters[Utility.FeatureSet.CodedMains.Scene12]).Value = 2;
        }
    }
}
