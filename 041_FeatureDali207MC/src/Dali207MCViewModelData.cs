/*
 * Holds the configuration for a four-channel feature as twelve byte parameters: a fast fade time,
 * a dimming curve and a settings value for each channel. The public constructor fills the shared
 * Parameters dictionary, then sets bounds and starting values, and wires validation and correction
 * to Dali207MCModelValidator through the base class delegates. The typed properties read back from
 * that dictionary by key, so the dictionary must exist before any of them is used. Clone goes
 * through a private constructor that rebuilds the dictionary and then copies the source in. Copy
 * rejects any other model type, and EqualsViewModelFromDevice compares parameters only when the
 * other model is this type.
 */
using FeatureGenerics.ViewModel;
using static FeatureGenerics.Validator.ViewModelValidator;
using Utility;
using System;
using System.Collections.Generic;

namespace FeatureDali207MC
{
    /// <summary>
    /// This is your derived ViewModel. All special handling for configuration and validation goes here
    /// </summary>
    public class Dali207MCViewModelData : FeatureViewModel
    {
        /// <summary>
        /// Order matters here: InitializeParameterLimits looks up every entry in Parameters, so
        /// calling it before InitializeParameterDictionary would throw KeyNotFoundException. The
        /// validator delegates point at static methods, so every instance shares the same
        /// validation and correction logic.
        /// </summary>
        public Dali207MCViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // The flag comes from comparing a looked-up constant with zero, the same pattern this
            // class uses for every boolean it passes on.
            HasEnabled = ConstantLookup.lp(2) != 0;
            InitializeParameterDictionary();
            InitializeParameterLimits();
            ValidateModelDelegate = Dali207MCModelValidator.ValidateModel;
            CorrectModelDelegate = Dali207MCModelValidator.CorrectModel;
        }

        /// <summary>
        /// Used only by Clone. It builds its own new dictionary of Parameter objects, so the clone
        /// does not start out holding the source's dictionary, and then fills the values from
        /// model. InitializeParameterLimits is not called here, so the clone's bounds are whatever
        /// base.Copy carries over.
        /// </summary>
        private Dali207MCViewModelData(Dali207MCViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = Dali207MCModelValidator.ValidateModel;
            CorrectModelDelegate = Dali207MCModelValidator.CorrectModel;
            InitializeParameterDictionary();
            // Calls base.Copy rather than this.Copy. This skips the type check, which cannot fail
            // here, and skips InvokeViewModelChanged while the clone is still being built.
            base.Copy(model);
        }

        /// <summary>
        /// Channel 1's accessors have no number suffix, unlike channels 2 to 4. Each property casts
        /// its dictionary entry to Parameter&lt;byte&gt;. It throws KeyNotFoundException if
        /// Parameters was replaced without this key, and InvalidCastException if the entry holds
        /// another Parameter type.
        /// </summary>
        public Parameter<byte> FastFadeTime
        {
            get
            {
                return (Parameter<byte>)Parameters[FeatureSet.Dali207MC.Channel1FastFadeTimeMC];
            }
        }

        public Parameter<byte> DimmingCurve
        {
            get
            {
                return (Parameter<byte>)Parameters[FeatureSet.Dali207MC.Channel1DimmingCurveMC];
            }
        }

        public Parameter<byte> FastFadeTime2
        {
            get
            {
                return (Parameter<byte>)Parameters[FeatureSet.Dali207MC.Channel2FastFadeTimeMC];
            }
        }

        public Parameter<byte> DimmingCurve2
        {
            get
            {
                return (Parameter<byte>)Parameters[FeatureSet.Dali207MC.Channel2DimmingCurveMC];
            }
        }

        public Parameter<byte> FastFadeTime3
        {
            get
            {
                return (Parameter<byte>)Parameters[FeatureSet.Dali207MC.Channel3FastFadeTimeMC];
            }
        }

        public Parameter<byte> DimmingCurve3
        {
            get
            {
                return (Parameter<byte>)Parameters[FeatureSet.Dali207MC.Channel3DimmingCurveMC];
            }
        }

        public Parameter<byte> FastFadeTime4
        {
            get
            {
                return (Parameter<byte>)Parameters[FeatureSet.Dali207MC.Channel4FastFadeTimeMC];
            }
        }

        public Parameter<byte> DimmingCurve4
        {
            get
            {
                return (Parameter<byte>)Parameters[FeatureSet.Dali207MC.Channel4DimmingCurveMC];
            }
        }

        /// <summary>
        /// Channel1 to Channel4 read the per-channel settings entries (ChannelOneSettingsMC and so
        /// on), not the fade or curve values.
        /// </summary>
        public Parameter<byte> Channel1
        {
            get
            {
                return (Parameter<byte>)Parameters[FeatureSet.Dali207MC.ChannelOneSettingsMC];
            }
        }

        public Parameter<byte> Channel2
        {
            get
            {
                return (Parameter<byte>)Parameters[FeatureSet.Dali207MC.ChannelTwoSettingsMC];
            }
        }

        public Parameter<byte> Channel3
        {
            get
            {
                return (Parameter<byte>)Parameters[FeatureSet.Dali207MC.ChannelThreeSettingsMC];
            }
        }

        public Parameter<byte> Channel4
        {
            get
            {
                return (Parameter<byte>)Parameters[FeatureSet.Dali207MC.ChannelFourSettingsMC];
            }
        }

        /// <summary>
        /// Callers receive an object and must cast it back to Dali207MCViewModelData.
        /// </summary>
        public override object Clone()
        {
            return new Dali207MCViewModelData(this);
        }

        /// <summary>
        /// The type check runs before base.Copy. A wrong or null model therefore throws
        /// ArgumentException, with its text taken from StringTable, before any parameter is
        /// touched.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            Dali207MCViewModelData src = model as Dali207MCViewModelData;
            if (null == src)
            {
                throw new ArgumentException(StringTable.GetString(35560));
            }

            base.Copy(model);
            // Listeners are notified only after every value has been taken over. The flag is built
            // from the same lookup expression used for HasEnabled.
            InvokeViewModelChanged(ConstantLookup.lp(2) != 0);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            Dali207MCViewModelData viewModel = other as Dali207MCViewModelData;
            // A null or differently typed model returns the looked-up constant flag without
            // comparing anything. Otherwise EqualsWithParams decides, and compareEnable and
            // compareConfiguration are passed through unchanged.
            return null == viewModel ? ConstantLookup.lp(2) != 0 : EqualsWithParams(viewModel, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Sealed because both constructors call it, so no further subclass override can run before
        /// that subclass is constructed. Each call replaces Parameters with a new dictionary,
        /// discarding any earlier values and limits. Each key doubles as the parameter's
        /// identifier, and the collection initializer throws ArgumentException if two keys are
        /// equal. The fade entries share the label Strings.pa, the curve entries Strings.oz, and
        /// the four settings entries one StringTable text, so labels alone do not tell the channels
        /// apart.
        /// </summary>
        public override sealed void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>()
            { {FeatureSet.Dali207MC.Channel1FastFadeTimeMC, new Parameter<byte>(FeatureSet.Dali207MC.Channel1FastFadeTimeMC, Strings.pa, ConstantLookup.lp(3) != 0, (ulong)ConstantLookup.lp(13), ConstantLookup.lp(2) != 0) },
              {FeatureSet.Dali207MC.Channel1DimmingCurveMC, new Parameter<byte>(FeatureSet.Dali207MC.Channel1DimmingCurveMC, Strings.oz, ConstantLookup.lp(3) != 0, (ulong)ConstantLookup.lp(13), ConstantLookup.lp(2) != 0) },
              {FeatureSet.Dali207MC.Channel2FastFadeTimeMC, new Parameter<byte>(FeatureSet.Dali207MC.Channel2FastFadeTimeMC, Strings.pa, ConstantLookup.lp(3) != 0, (ulong)ConstantLookup.lp(13), ConstantLookup.lp(2) != 0) },
              {FeatureSet.Dali207MC.Channel2DimmingCurveMC, new Parameter<byte>(FeatureSet.Dali207MC.Channel2DimmingCurveMC, Strings.oz, ConstantLookup.lp(3) != 0, (ulong)ConstantLookup.lp(13), ConstantLookup.lp(2) != 0) },
              {FeatureSet.Dali207MC.Channel3FastFadeTimeMC, new Parameter<byte>(FeatureSet.Dali207MC.Channel3FastFadeTimeMC, Strings.pa, ConstantLookup.lp(3) != 0, (ulong)ConstantLookup.lp(13), ConstantLookup.lp(2) != 0) },
              {FeatureSet.Dali207MC.Channel3DimmingCurveMC, new Parameter<byte>(FeatureSet.Dali207MC.Channel3DimmingCurveMC, Strings.oz, ConstantLookup.lp(3) != 0, (ulong)ConstantLookup.lp(13), ConstantLookup.lp(2) != 0) },
              {FeatureSet.Dali207MC.Channel4FastFadeTimeMC, new Parameter<byte>(FeatureSet.Dali207MC.Channel4FastFadeTimeMC, Strings.pa, ConstantLookup.lp(3) != 0, (ulong)ConstantLookup.lp(13), ConstantLookup.lp(2) != 0) },
              {FeatureSet.Dali207MC.Channel4DimmingCurveMC, new Parameter<byte>(FeatureSet.Dali207MC.Channel4DimmingCurveMC, Strings.oz, ConstantLookup.lp(3) != 0, (ulong)ConstantLookup.lp(13), ConstantLookup.lp(2) != 0) },
              {FeatureSet.Dali207MC.ChannelOneSettingsMC, new Parameter<byte>(FeatureSet.Dali207MC.ChannelOneSettingsMC, StringTable.GetString(35355), ConstantLookup.lp(3) != 0, (ulong)ConstantLookup.lp(13), ConstantLookup.lp(2) != 0) },
              {FeatureSet.Dali207MC.ChannelTwoSettingsMC, new Parameter<byte>(FeatureSet.Dali207MC.ChannelTwoSettingsMC, StringTable.GetString(35355), ConstantLookup.lp(3) != 0, (ulong)ConstantLookup.lp(13), ConstantLookup.lp(2) != 0) },
              {FeatureSet.Dali207MC.ChannelThreeSettingsMC, new Parameter<byte>(FeatureSet.Dali207MC.ChannelThreeSettingsMC, StringTable.GetString(35355), ConstantLookup.lp(3) != 0, (ulong)ConstantLookup.lp(13), ConstantLookup.lp(2) != 0) },
              {FeatureSet.Dali207MC.ChannelFourSettingsMC, new Parameter<byte>(FeatureSet.Dali207MC.ChannelFourSettingsMC, StringTable.GetString(35355), ConstantLookup.lp(3) != 0, (ulong)ConstantLookup.lp(13), ConstantLookup.lp(2) != 0) } };
        }

        private void InitializeParameterLimits()
        {
            // Each parameter gets Max, then Min, then a starting Value equal to Min, so a fresh
            // model opens at the lower bound of every range. Each kind has its own bounds: fast
            // fade times run from lp(2) to lp(5), dimming curves from lp(2) to lp(3), and settings
            // from lp(3) to lp(4). The (byte) casts keep only the low eight bits of each looked-up
            // value.
            Parameter<byte> fastFadeTime1 = (Parameter<byte>)Parameters[FeatureSet.Dali207MC.Channel1FastFadeTimeMC];
            fastFadeTime1.Max = (byte)ConstantLookup.lp(5);
            fastFadeTime1.Min = (byte)ConstantLookup.lp(2);
            fastFadeTime1.Value = (byte)ConstantLookup.lp(2);

            Parameter<byte> dimmingCurve1 = (Parameter<byte>)Parameters[FeatureSet.Dali207MC.Channel1DimmingCurveMC];
            dimmingCurve1.Max = (byte)ConstantLookup.lp(3);
            dimmingCurve1.Min = (byte)ConstantLookup.lp(2);
            dimmingCurve1.Value = (byte)ConstantLookup.lp(2);

            Parameter<byte> fastFadeTime2 = (Parameter<byte>)Parameters[FeatureSet.Dali207MC.Channel2FastFadeTimeMC];
            fastFadeTime2.Max = (byte)ConstantLookup.lp(5);
            fastFadeTime2.Min = (byte)ConstantLookup.lp(2);
            fastFadeTime2.Value = (byte)ConstantLookup.lp(2);

            Parameter<byte> dimmingCurve2 = (Parameter<byte>)Parameters[FeatureSet.Dali207MC.Channel2DimmingCurveMC];
            dimmingCurve2.Max = (byte)ConstantLookup.lp(3);
            dimmingCurve2.Min = (byte)ConstantLookup.lp(2);
            dimmingCurve2.Value = (byte)ConstantLookup.lp(2);

            // Channel one and two settings are set before channel three's fade and curve. Each
            // block touches only its own dictionary entry.
            Parameter<byte> channelOne = (Parameter<byte>)Parameters[FeatureSet.Dali207MC.ChannelOneSettingsMC];
            channelOne.Max = (byte)ConstantLookup.lp(4);
            channelOne.Min = (byte)ConstantLookup.lp(3);
            channelOne.Value = (byte)ConstantLookup.lp(3);

            Parameter<byte> channelTwo = (Parameter<byte>)Parameters[FeatureSet.Dali207MC.ChannelTwoSettingsMC];
            channelTwo.Max = (byte)ConstantLookup.lp(4);
            channelTwo.Min = (byte)ConstantLookup.lp(3);
            channelTwo.Value = (byte)ConstantLookup.lp(3);

            Parameter<byte> fastFadeTime3 = (Parameter<byte>)Parameters[FeatureSet.Dali207MC.Channel3FastFadeTimeMC];
            fastFadeTime3.Max = (byte)ConstantLookup.lp(5);
            fastFadeTime3.Min = (byte)ConstantLookup.lp(2);
            fastFadeTime3.Value = (byte)ConstantLookup.lp(2);

            Parameter<byte> dimmingCurve3 = (Parameter<byte>)Parameters[FeatureSet.Dali207MC.Channel3DimmingCurveMC];
            dimmingCurve3.Max = (byte)ConstantLookup.lp(3);
            dimmingCurve3.Min = (byte)ConstantLookup.lp(2);
            dimmingCurve3.Value = (byte)ConstantLookup.lp(2);

            Parameter<byte> channelThree = (Parameter<byte>)Parameters[FeatureSet.Dali207MC.ChannelThreeSettingsMC];
            channelThree.Max = (byte)ConstantLookup.lp(4);
            channelThree.Min = (byte)ConstantLookup.lp(3);
            channelThree.Value = (byte)ConstantLookup.lp(3);

            // Channel 4's limits are applied only when FeatureVersion equals lp(1). For any other
            // version the method returns here. The channel-4 entries still exist in Parameters and
            // can be reached through the properties ending in 4, but they keep whatever their
            // Parameter constructor gave them.
            if (FeatureVersion != ConstantLookup.lp(1))
            {
                return;
            }

            Parameter<byte> fastFadeTime4 = (Parameter<byte>)Parameters[FeatureSet.Dali207MC.Channel4FastFadeTimeMC];
            fastFadeTime4.Max = (byte)ConstantLookup.lp(5);
            fastFadeTime4.Min = (byte)ConstantLookup.lp(2);
            fastFadeTime4.Value = (byte)ConstantLookup.lp(2);

            Parameter<byte> dimmingCurve4 = (Parameter<byte>)Parameters[FeatureSet.Dali207MC.Channel4DimmingCurveMC];
            dimmingCurve4.Max = (byte)ConstantLookup.lp(3);
            dimmingCurve4.Min = (byte)ConstantLookup.lp(2);
            dimmingCurve4.Value = (byte)ConstantLookup.lp(2);

            // Channel four's settings use the same bounds and starting value as channels one to
            // three.
            Parameter<byte> channelFour = (Parameter<byte>)Parameters[FeatureSet.Dali207MC.ChannelFourSettingsMC];
            channelFour.Max = (byte)ConstantLookup.lp(4);
            channelFour.Min = (byte)ConstantLookup.lp(3);
            channelFour.Value = (byte)ConstantLookup.lp(3);
        }

    }
}
