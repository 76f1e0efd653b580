/*
 * Describes a coded-light injector feature as a set of typed parameters on top of
 * FeatureViewModel. The data class first builds the Parameters dictionary and then InitInternal
 * fills in ranges and defaults by looking entries up by key, so the two must run in that order.
 * The typed properties read that same dictionary and cast each entry back to the type it was
 * registered with. Clone goes through a private copy constructor, and the sealed subclass wraps
 * Copy with event unsubscription and resubscription.
 */
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using Utility;

namespace FeatureCodedLightInjector
{
    /// <summary>
    /// Same parameters as the data class, plus event wiring around construction and Copy.
    /// </summary>
    public sealed class CodedLightInjectorViewModel : CodedLightInjectorViewModelData
    {
        public CodedLightInjectorViewModel(string featureId, string readableName, int featureVersion = 2, int? featureIdExtension = null) :base (featureId, readableName, featureVersion, featureIdExtension)
        {
            // Runs after the base constructor has built and filled Parameters, so the handlers
            // attach to a fully initialized model.
            SubscribeEvents();
        }  

        public override void Copy(FeatureViewModel model)
        {
            // Handlers are detached while base.Copy overwrites the values and reattached
            // afterwards, so they see only the final state through the notification below.
            UnsubscribeEvents();

            base.Copy(model);

            SubscribeEvents();

            // Raised after resubscribing so the reattached handlers receive it.
            base.InvokeViewModelChanged(ConfigValues.pk(2) != 0);
        }
    }

    public class CodedLightInjectorViewModelData : FeatureViewModel
    {
        public CodedLightInjectorViewModelData(string featureId, string readableName, int featureVersion = 2, int? featureIdExtension = null) :base(featureId, readableName, featureVersion, featureIdExtension)
        {
            InitializeParameterDictionary();
            InitInternal();
        }

        /// <summary>
        /// Used only by Clone: it rebuilds the parameter set and copies values with base.Copy,
        /// skipping InitInternal, while ModulationDepthMultiplyFactor sits outside Parameters and
        /// is assigned by hand.
        /// </summary>
        private CodedLightInjectorViewModelData(CodedLightInjectorViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {            
            InitializeParameterDictionary();
            base.Copy(model);
            ModulationDepthMultiplyFactor = model.ModulationDepthMultiplyFactor;
        }

        /// <summary>
        /// Plain double rather than a Parameter, set from ConfigValues.vi(0) in InitInternal.
        /// </summary>
        public double ModulationDepthMultiplyFactor { get; set; }

        /// <summary>
        /// Each accessor looks its key up on every call and casts to the type used in
        /// InitializeParameterDictionary, so a type changed there must be changed here too or the
        /// cast throws InvalidCastException.
        /// </summary>
        public Parameter<bool> UseCrc => (Parameter<bool>)Parameters[FeatureSet.CodedLightInjector.UseCrc];
        public Parameter<byte> CrcPreloadValue => (Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.CrcPreloadValue];
        public Parameter<byte> Imi => (Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.Imi];
        public Parameter<byte> Ipi => (Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.Ipi];
        public Parameter<bool> UseRandomData => (Parameter<bool>)Parameters[FeatureSet.CodedLightInjector.UseRandomData];
        public Parameter<ushort> SymbolRate => (Parameter<ushort>)Parameters[FeatureSet.CodedLightInjector.SymbolRate];
        public Parameter<byte> ModulationDepth => (Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.ModulationDepth];
        public Parameter<byte> AbsRel => (Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.AbsRel];
        public Parameter<byte> DataLength => (Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.DataLength];
        public Parameter<string> CodedLightData => (Parameter<string>)Parameters[FeatureSet.CodedLightInjector.CodedLightData];

        public override object Clone()
        {
            return new CodedLightInjectorViewModelData(this);
        }

        /// <summary>
        /// A null or differently typed model yields the flag from ConfigValues.pk(2) instead of a
        /// comparison; a matching type defers to EqualsWithParams with both compare flags.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            return other is not CodedLightInjectorViewModelData otherCLViewModel ? (ConfigValues.pk(2) != 0) : (EqualsWithParams(otherCLViewModel, compareEnable, compareConfiguration));
        }

        public override void Copy(FeatureViewModel model)
        {
            // The type check runs before any state is touched, so a wrong model or null throws
            // ArgumentException and leaves this instance unchanged.
            if (model is not CodedLightInjectorViewModelData codedLightViewModel)
            {
                throw new ArgumentException(StringLookup.ph(31745));
            }

            base.Copy(model);

            // Raised after base.Copy so listeners read the copied values.
            InvokeViewModelChanged(ConfigValues.pk(2) != 0);
        }

        /// <summary>
        /// Sealed because both constructors call it; an override in a further subclass would run
        /// before that subclass's own constructor body.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // All ten entries share the same three constructor flags from ConfigValues, and only
            // SymbolRate and ModulationDepth add a Unit.
            Dictionary<string, Parameter> parameters = new()
            {
                { FeatureSet.CodedLightInjector.UseCrc, new Parameter<bool>(FeatureSet.CodedLightInjector.UseCrc, Strings.UseCrcDescription, ConfigValues.pk(0) != 0, (ulong)ConfigValues.pk(21), ConfigValues.pk(2) != 0) },
                { FeatureSet.CodedLightInjector.CrcPreloadValue, new Parameter<byte>(FeatureSet.CodedLightInjector.CrcPreloadValue, Strings.CrcPreloadValueDescription, ConfigValues.pk(0) != 0, (ulong)ConfigValues.pk(21), ConfigValues.pk(2) != 0) },
                { FeatureSet.CodedLightInjector.Imi, new Parameter<byte>(FeatureSet.CodedLightInjector.Imi, Strings.ImiDescription, ConfigValues.pk(0) != 0, (ulong)ConfigValues.pk(21), ConfigValues.pk(2) != 0) },
                { FeatureSet.CodedLightInjector.Ipi, new Parameter<byte>(FeatureSet.CodedLightInjector.Ipi, Strings.IpiDescription, ConfigValues.pk(0) != 0, (ulong)ConfigValues.pk(21), ConfigValues.pk(2) != 0) },
                { FeatureSet.CodedLightInjector.UseRandomData, new Parameter<bool>(FeatureSet.CodedLightInjector.UseRandomData, Strings.UseRandomDataDescription, ConfigValues.pk(0) != 0, (ulong)ConfigValues.pk(21), ConfigValues.pk(2) != 0) },
                { FeatureSet.CodedLightInjector.SymbolRate, new Parameter<ushort>(FeatureSet.CodedLightInjector.SymbolRate, Strings.SymbolRateDescription, ConfigValues.pk(0) != 0, (ulong)ConfigValues.pk(21), ConfigValues.pk(2) != 0) {Unit=FeatureGenerics.FeatureGenericStrings.ViewModel_Hertz} },
                { FeatureSet.CodedLightInjector.ModulationDepth, new Parameter<byte>(FeatureSet.CodedLightInjector.ModulationDepth, Strings.ModulationDepthDescription, ConfigValues.pk(0) != 0, (ulong)ConfigValues.pk(21), ConfigValues.pk(2) != 0) {Unit=FeatureGenerics.FeatureGenericStrings.ViewModel_Percentage} },
                { FeatureSet.CodedLightInjector.AbsRel, new Parameter<byte>(FeatureSet.CodedLightInjector.AbsRel, Strings.AbsRelDescription, ConfigValues.pk(0) != 0, (ulong)ConfigValues.pk(21), ConfigValues.pk(2) != 0) },
                { FeatureSet.CodedLightInjector.DataLength, new Parameter<byte>(FeatureSet.CodedLightInjector.DataLength, Strings.DataLengthDescription, ConfigValues.pk(0) != 0, (ulong)ConfigValues.pk(21), ConfigValues.pk(2) != 0) },
                { FeatureSet.CodedLightInjector.CodedLightData, new Parameter<string>(FeatureSet.CodedLightInjector.CodedLightData, Strings.CodedLightDataDescription, ConfigValues.pk(0) != 0, (ulong)ConfigValues.pk(21), ConfigValues.pk(2) != 0) }                
            };
            // Replaces the whole dictionary, so any earlier entries and values are discarded.
            Parameters = parameters;
        }

        /// <summary>
        /// Called only from the public constructor once the dictionary exists; the private copy
        /// constructor skips it and takes values from the source model instead.
        /// </summary>
        private void InitInternal()
        {
            _enabled = ConfigValues.pk(0) != 0;

            ModulationDepthMultiplyFactor = ConfigValues.vi(0);
            // For each numeric entry Max and Min are assigned before Value, all taken from
            // ConfigValues, while bool entries get only a Value.
            UseCrc.Value = ConfigValues.pk(0) != 0;
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.CrcPreloadValue]).Max = (byte)ConfigValues.pk(22);
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.CrcPreloadValue]).Min = (byte)ConfigValues.pk(2);
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.CrcPreloadValue]).Value = (byte)ConfigValues.pk(23);
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.Imi]).Max = (byte)ConfigValues.pk(22);
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.Imi]).Min = (byte)ConfigValues.pk(2);
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.Imi]).Value = (byte)ConfigValues.pk(6);
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.Ipi]).Max = (byte)ConfigValues.pk(22);
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.Ipi]).Min = (byte)ConfigValues.pk(2);
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.Ipi]).Value = (byte)ConfigValues.pk(6);
            // CodedLightData has no range; its default at the end is sixteen space-separated
            // groups of four zeros.
            UseRandomData.Value = ConfigValues.pk(0) != 0;
            ((Parameter<ushort>)Parameters[FeatureSet.CodedLightInjector.SymbolRate]).Max = (ushort)ConfigValues.pk(13);
            ((Parameter<ushort>)Parameters[FeatureSet.CodedLightInjector.SymbolRate]).Min = (ushort)ConfigValues.pk(12);
            ((Parameter<ushort>)Parameters[FeatureSet.CodedLightInjector.SymbolRate]).Value = (ushort)ConfigValues.pk(24);
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.ModulationDepth]).Max = (byte)ConfigValues.pk(14);
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.ModulationDepth]).Min = (byte)ConfigValues.pk(11);
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.ModulationDepth]).Value = (byte)ConfigValues.pk(20);
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.AbsRel]).Max = (byte)ConfigValues.pk(0);
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.AbsRel]).Min = (byte)ConfigValues.pk(2);
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.AbsRel]).Value = (byte)ConfigValues.pk(2);
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.DataLength]).Max = (byte)ConfigValues.pk(3);
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.DataLength]).Min = (byte)ConfigValues.pk(0);
            ((Parameter<byte>)Parameters[FeatureSet.CodedLightInjector.DataLength]).Value = (byte)ConfigValues.pk(1);
            ((Parameter<string>)Parameters[FeatureSet.CodedLightInjector.CodedLightData]).Value = "0000 0000 0000 0000 0000 0000 0000 0000 0000 0000 0000 0000 0000 0000 0000 0000";            
		}
    }
}
