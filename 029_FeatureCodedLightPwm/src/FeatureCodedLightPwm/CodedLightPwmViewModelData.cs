using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureCodedLightPwm
{
    /// <summary>
    /// The viewmodel class for the coded light PWM feature containing all device parameters.
    /// </summary>
    public class CodedLightPwmViewModelData : FeatureViewModel
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CodedLightPwmViewModelData" /> class.
        /// </summary>
        /// <param name="featureId">The identifier for the device feature instance.</param>
        /// <param name="readableName">Readable name of the feature.</param>
        /// <param name="featureVersion">The version of the device feature.</param>
        /// <param name="featureIdExtension">The extension for feature ID.
        /// If it is null just the <paramref name="featureId"/> is present.</param>
        public CodedLightPwmViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Order matters here. The parameters must be in the dictionary before
            // InstantiateDummyData writes through the typed properties, or the lookups would fail.
            HasEnabled = true;
            InitializeParameterDictionary();
            // A newly built instance always holds the sample values below, not device data, until
            // Copy or a device read replaces them.
            InstantiateDummyData();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodedLightPwmViewModelData" /> class (for deep copy).
        /// </summary>
        /// <param name="model">View model to be cloned.</param>
        private CodedLightPwmViewModelData(CodedLightPwmViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // The dictionary has to exist before base.Copy runs, because the copy fills existing
            // parameters by key. InstantiateDummyData is skipped here, since every value comes
            // from the source model. HasEnabled is not set in this constructor, so the clone gets
            // it only if base.Copy copies it.
            this.InitializeParameterDictionary();
            // This calls base.Copy directly, not the override. That skips the type check and the
            // ViewModelChanged event, so cloning raises no change notification.
            base.Copy(model);
        }
        #endregion

        #region Properties

        /// <summary>Gets the parameter of duty cycle at 10%.</summary>
        /// <value>Represents a parameter of type uint16 from the feature.</value>
        public Parameter<ushort> DutyCycle10Percent => (Parameter<ushort>)this.Parameters[FeatureSet.CodedLightPwm.DutyCycle10Percent];

        /// <summary>Gets the parameter of duty cycle at 20%.</summary>
        /// <value>Represents a parameter of type uint16 from the feature.</value>
        public Parameter<ushort> DutyCycle20Percent => (Parameter<ushort>)this.Parameters[FeatureSet.CodedLightPwm.DutyCycle20Percent];

        /// <summary>Gets the parameter of duty cycle at 30%.</summary>
        /// <value>Represents a parameter of type uint16 from the feature.</value>
        public Parameter<ushort> DutyCycle30Percent => (Parameter<ushort>)this.Parameters[FeatureSet.CodedLightPwm.DutyCycle30Percent];

        /// <summary>Gets the parameter of duty cycle at 40%.</summary>
        /// <value>Represents a parameter of type uint16 from the feature.</value>
        public Parameter<ushort> DutyCycle40Percent => (Parameter<ushort>)this.Parameters[FeatureSet.CodedLightPwm.DutyCycle40Percent];

        /// <summary>Gets the parameter of duty cycle at 50%.</summary>
        /// <value>Represents a parameter of type uint16 from the feature.</value>
        public Parameter<ushort> DutyCycle50Percent => (Parameter<ushort>)this.Parameters[FeatureSet.CodedLightPwm.DutyCycle50Percent];

        /// <summary>Gets the parameter of duty cycle at 60%.</summary>
        /// <value>Represents a parameter of type uint16 from the feature.</value>
        public Parameter<ushort> DutyCycle60Percent => (Parameter<ushort>)this.Parameters[FeatureSet.CodedLightPwm.DutyCycle60Percent];

        /// <summary>Gets the parameter of duty cycle at 70%.</summary>
        /// <value>Represents a parameter of type uint16 from the feature.</value>
        public Parameter<ushort> DutyCycle70Percent => (Parameter<ushort>)this.Parameters[FeatureSet.CodedLightPwm.DutyCycle70Percent];

        /// <summary>Gets the parameter of duty cycle at 80%.</summary>
        /// <value>Represents a parameter of type uint16 from the feature.</value>
        public Parameter<ushort> DutyCycle80Percent => (Parameter<ushort>)this.Parameters[FeatureSet.CodedLightPwm.DutyCycle80Percent];

        /// <summary>Gets the parameter of duty cycle at 90%.</summary>
        /// <value>Represents a parameter of type uint16 from the feature.</value>
        public Parameter<ushort> DutyCycle90Percent => (Parameter<ushort>)this.Parameters[FeatureSet.CodedLightPwm.DutyCycle90Percent];

        /// <summary>Gets the parameter of duty cycle at 100%.</summary>
        /// <value>Represents a parameter of type uint16 from the feature.</value>
        public Parameter<ushort> DutyCycle100Percent => (Parameter<ushort>)this.Parameters[FeatureSet.CodedLightPwm.DutyCycle100Percent];

        /// <summary>Gets the parameter of the maximum value supported by the LED driver.</summary>
        /// <value>Represents a parameter of type uint16 from the feature.</value>
        public Parameter<ushort> CalibratedLedCurrent => (Parameter<ushort>)this.Parameters[FeatureSet.CodedLightPwm.CalibratedLedCurrent];

        /// <summary>Gets the parameter of the maximum tolerated highest DC reference input voltage.</summary>
        /// <value>Represents a parameter of type uint16 from the feature.</value>
        public Parameter<ushort> ReferenceVoltage => (Parameter<ushort>)this.Parameters[FeatureSet.CodedLightPwm.ReferenceVoltage];

        /// <summary>Gets the parameter container of PWM offsets for duty cycle at 10%.</summary>
        /// <value>Represents a parameter container of type offset.</value>
        public ContainerParameter<Offset> Offset10Percent => (ContainerParameter<Offset>)this.Parameters[FeatureSet.CodedLightPwm.PwmOffsets10Percent];

        /// <summary>Gets the parameter container of PWM offsets for duty cycle at 20%.</summary>
        /// <value>Represents a parameter container of type offset.</value>
        public ContainerParameter<Offset> Offset20Percent => (ContainerParameter<Offset>)this.Parameters[FeatureSet.CodedLightPwm.PwmOffsets20Percent];

        /// <summary>Gets the parameter container of PWM offsets for duty cycle at 30%.</summary>
        /// <value>Represents a parameter container of type offset.</value>
        public ContainerParameter<Offset> Offset30Percent => (ContainerParameter<Offset>)this.Parameters[FeatureSet.CodedLightPwm.PwmOffsets30Percent];

        /// <summary>Gets the parameter container of PWM offsets for duty cycle at 40%.</summary>
        /// <value>Represents a parameter container of type offset.</value>
        public ContainerParameter<Offset> Offset40Percent => (ContainerParameter<Offset>)this.Parameters[FeatureSet.CodedLightPwm.PwmOffsets40Percent];

        /// <summary>Gets the parameter container of PWM offsets for duty cycle at 50%.</summary>
        /// <value>Represents a parameter container of type offset.</value>
        public ContainerParameter<Offset> Offset50Percent => (ContainerParameter<Offset>)this.Parameters[FeatureSet.CodedLightPwm.PwmOffsets50Percent];

        /// <summary>Gets the parameter container of PWM offsets for duty cycle at 60%.</summary>
        /// <value>Represents a parameter container of type offset.</value>
        public ContainerParameter<Offset> Offset60Percent => (ContainerParameter<Offset>)this.Parameters[FeatureSet.CodedLightPwm.PwmOffsets60Percent];

        /// <summary>Gets the parameter container of PWM offsets for duty cycle at 70%.</summary>
        /// <value>Represents a parameter container of type offset.</value>
        public ContainerParameter<Offset> Offset70Percent => (ContainerParameter<Offset>)this.Parameters[FeatureSet.CodedLightPwm.PwmOffsets70Percent];

        /// <summary>Gets the parameter container of PWM offsets for duty cycle at 80%.</summary>
        /// <value>Represents a parameter container of type offset.</value>
        public ContainerParameter<Offset> Offset80Percent => (ContainerParameter<Offset>)this.Parameters[FeatureSet.CodedLightPwm.PwmOffsets80Percent];

        /// <summary>Gets the parameter container of PWM offsets for duty cycle at 90%.</summary>
        /// <value>Represents a parameter container of type offset.</value>
        public ContainerParameter<Offset> Offset90Percent => (ContainerParameter<Offset>)this.Parameters[FeatureSet.CodedLightPwm.PwmOffsets90Percent];

        /// <summary>Gets the parameter container of PWM offsets for duty cycle at 100%.</summary>
        /// <value>Represents a parameter container of type offset.</value>
        public ContainerParameter<Offset> Offset100Percent => (ContainerParameter<Offset>)this.Parameters[FeatureSet.CodedLightPwm.PwmOffsets100Percent];

        #endregion

        #region Methods

        /// <summary>
        /// Returns a deep copy of this view model.
        /// </summary>
        /// <returns>
        /// Cloned view model.
        /// </returns>
        public override object Clone()
        {
            // The deep copy goes through the private copy constructor, which builds a fresh
            // parameter dictionary and then copies values into it. The clone therefore does not
            // share Parameter objects with this instance.
            return new CodedLightPwmViewModelData(this);
        }

        /// <summary>
        /// Determines whether the specified FeatureViewModel object is equal to the current FeatureViewModel object.
        /// </summary>
        /// <param name="other">Another view model.</param>
        /// <param name="compareEnable">The value that indicates whether the enable state of the feature should be taken into account during the comparison.</param>
        /// <param name="compareConfiguration">The value that indicates whether the configuration data of the feature should be taken into account during the comparison.</param>
        /// <returns>
        /// True if the specified FeatureViewModel object is equal to the current FeatureViewModel object; otherwise, false.
        /// </returns>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            // A null, or a view model of any other feature type, compares as not equal instead of
            // throwing. This lets callers pass mixed feature lists.
            CodedLightPwmViewModelData codedLightPwmViewModelData = other as CodedLightPwmViewModelData;

            if (codedLightPwmViewModelData == null)
            {
                return false;
            }

            // EqualsWithParams decides what is compared, based on the two flags. This override
            // only supplies the type check.
            return this.EqualsWithParams(codedLightPwmViewModelData, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Copies parameters from the specified view model.
        /// </summary>
        /// <param name="model">The view model to copy from (ModelToCopy).</param>
        public override void Copy(FeatureViewModel model)
        {
            // Copying between feature types is rejected before any state changes, so a failed Copy
            // leaves this instance untouched.
            CodedLightPwmViewModelData viewModelToCopy = model as CodedLightPwmViewModelData;
            if (viewModelToCopy == null)
            {
                throw new System.ArgumentException("model type do not match");
            }

            // Parameter values are copied before the change event fires, so listeners see the new
            // values when they are notified.
            base.Copy(model);

            // The event is raised with enabled: true whatever the source model's enabled state
            // was.
            this.InvokeViewModelChanged(true);
        }

        /// <summary>
        /// Initializes the parameters dictionary.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // Every call replaces the whole dictionary. Any Parameter objects that callers got
            // from the properties before then are no longer connected to this view model. Each
            // typed property casts the entry stored under its key, so the key and the parameter
            // type here must match those properties, or the property getter throws.
            this.Parameters = new System.Collections.Generic.Dictionary<string, Parameter>
            {
                { FeatureSet.CodedLightPwm.DutyCycle10Percent, new Parameter<ushort>(FeatureSet.CodedLightPwm.DutyCycle10Percent, Strings.DutyCycle10Description, true, 1023, false) },
                { FeatureSet.CodedLightPwm.DutyCycle20Percent, new Parameter<ushort>(FeatureSet.CodedLightPwm.DutyCycle20Percent, Strings.DutyCycle20Description, true, 1023, false) },
                { FeatureSet.CodedLightPwm.DutyCycle30Percent, new Parameter<ushort>(FeatureSet.CodedLightPwm.DutyCycle30Percent, Strings.DutyCycle30Description, true, 1023, false) },
                { FeatureSet.CodedLightPwm.DutyCycle40Percent, new Parameter<ushort>(FeatureSet.CodedLightPwm.DutyCycle40Percent, Strings.DutyCycle40Description, true, 1023, false) },
                { FeatureSet.CodedLightPwm.DutyCycle50Percent, new Parameter<ushort>(FeatureSet.CodedLightPwm.DutyCycle50Percent, Strings.DutyCycle50Description, true, 1023, false) },
                { FeatureSet.CodedLightPwm.DutyCycle60Percent, new Parameter<ushort>(FeatureSet.CodedLightPwm.DutyCycle60Percent, Strings.DutyCycle60Description, true, 1023, false) },
                { FeatureSet.CodedLightPwm.DutyCycle70Percent, new Parameter<ushort>(FeatureSet.CodedLightPwm.DutyCycle70Percent, Strings.DutyCycle70Description, true, 1023, false) },
                { FeatureSet.CodedLightPwm.DutyCycle80Percent, new Parameter<ushort>(FeatureSet.CodedLightPwm.DutyCycle80Percent, Strings.DutyCycle80Description, true, 1023, false) },
                { FeatureSet.CodedLightPwm.DutyCycle90Percent, new Parameter<ushort>(FeatureSet.CodedLightPwm.DutyCycle90Percent, Strings.DutyCycle90Description, true, 1023, false) },
                { FeatureSet.CodedLightPwm.DutyCycle100Percent, new Parameter<ushort>(FeatureSet.CodedLightPwm.DutyCycle100Percent, Strings.DutyCycle100Description, true, 1023, false) },
                { FeatureSet.CodedLightPwm.CalibratedLedCurrent, new Parameter<ushort>(FeatureSet.CodedLightPwm.CalibratedLedCurrent, Strings.CalibratedLedCurrentDescription, true, 1023, false) },
                { FeatureSet.CodedLightPwm.ReferenceVoltage, new Parameter<ushort>(FeatureSet.CodedLightPwm.ReferenceVoltage, Strings.ReferenceVoltageDescription, true, 1023, false) },
                { FeatureSet.CodedLightPwm.PwmOffsets10Percent, new ContainerParameter<Offset>(FeatureSet.CodedLightPwm.PwmOffsets10Percent, Strings.Offset10) },
                { FeatureSet.CodedLightPwm.PwmOffsets20Percent, new ContainerParameter<Offset>(FeatureSet.CodedLightPwm.PwmOffsets20Percent, Strings.Offset20) },
                { FeatureSet.CodedLightPwm.PwmOffsets30Percent, new ContainerParameter<Offset>(FeatureSet.CodedLightPwm.PwmOffsets30Percent, Strings.Offset30) },
                { FeatureSet.CodedLightPwm.PwmOffsets40Percent, new ContainerParameter<Offset>(FeatureSet.CodedLightPwm.PwmOffsets40Percent, Strings.Offset40) },
                { FeatureSet.CodedLightPwm.PwmOffsets50Percent, new ContainerParameter<Offset>(FeatureSet.CodedLightPwm.PwmOffsets50Percent, Strings.Offset50) },
                { FeatureSet.CodedLightPwm.PwmOffsets60Percent, new ContainerParameter<Offset>(FeatureSet.CodedLightPwm.PwmOffsets60Percent, Strings.Offset60) },
                { FeatureSet.CodedLightPwm.PwmOffsets70Percent, new ContainerParameter<Offset>(FeatureSet.CodedLightPwm.PwmOffsets70Percent, Strings.Offset70) },
                { FeatureSet.CodedLightPwm.PwmOffsets80Percent, new ContainerParameter<Offset>(FeatureSet.CodedLightPwm.PwmOffsets80Percent, Strings.Offset80) },
                { FeatureSet.CodedLightPwm.PwmOffsets90Percent, new ContainerParameter<Offset>(FeatureSet.CodedLightPwm.PwmOffsets90Percent, Strings.Offset90) },
                { FeatureSet.CodedLightPwm.PwmOffsets100Percent, new ContainerParameter<Offset>(FeatureSet.CodedLightPwm.PwmOffsets100Percent, Strings.Offset100) },
            };
        }

        /// <summary>
        /// Instantiates the dummy data.
        /// </summary>
        private void InstantiateDummyData()
        {
            // Min and Max are set to 0 and 1023 for every scalar parameter, which matches the 1023
            // given when the parameter was created. Values set below must stay inside this range.
            DutyCycle10Percent.Min = 0;
            DutyCycle10Percent.Max = 1023;
            DutyCycle10Percent.Value = 585;

            DutyCycle20Percent.Min = 0;
            DutyCycle20Percent.Max = 1023;
            DutyCycle20Percent.Value = 683;

            DutyCycle30Percent.Min = 0;
            DutyCycle30Percent.Max = 1023;
            DutyCycle30Percent.Value = 658;

            DutyCycle40Percent.Min = 0;
            DutyCycle40Percent.Max = 1023;
            DutyCycle40Percent.Value = 731;

            DutyCycle50Percent.Min = 0;
            DutyCycle50Percent.Max = 1023;
            // The sample values do not rise with the duty cycle: 50% (658) is lower than 40%
            // (731), and 80% to 100% all share 829. They are sample values, so code should not
            // assume the calibration points are monotonic.
            DutyCycle50Percent.Value = 658;

            DutyCycle60Percent.Min = 0;
            DutyCycle60Percent.Max = 1023;
            DutyCycle60Percent.Value = 780;

            DutyCycle70Percent.Min = 0;
            DutyCycle70Percent.Max = 1023;
            DutyCycle70Percent.Value = 817;

            DutyCycle80Percent.Min = 0;
            DutyCycle80Percent.Max = 1023;
            DutyCycle80Percent.Value = 829;

            DutyCycle90Percent.Min = 0;
            DutyCycle90Percent.Max = 1023;
            DutyCycle90Percent.Value = 829;

            DutyCycle100Percent.Min = 0;
            DutyCycle100Percent.Max = 1023;
            DutyCycle100Percent.Value = 829;

            CalibratedLedCurrent.Min = 0;
            CalibratedLedCurrent.Max = 1023;
            // Zero is the lowest allowed value, at the Min just set.
            CalibratedLedCurrent.Value = 0;

            ReferenceVoltage.Min = 0;
            ReferenceVoltage.Max = 1023;
            ReferenceVoltage.Value = 10;

            // Each call builds a new list, so no two offset containers share the same Parameters
            // instance. Assigning the list replaces whatever the container held before rather than
            // appending to it.
            Offset10Percent.Parameters = CreateOffsetDummyData(585, 1, 1).Parameters;
            // The arguments are testOne, testH and testZero. Entry 0 gets PlusOne = testOne and
            // PlusH = testH, and entry 2 also gets their negatives. For (3, 4, 1) that gives entry
            // 2 the values MinusOne -3, PlusOne 3, Zero 1, MinusH -4 and PlusH 4.
            Offset20Percent.Parameters = CreateOffsetDummyData(3, 4, 1).Parameters;
            Offset30Percent.Parameters = CreateOffsetDummyData(6, 7, 1).Parameters;
            Offset40Percent.Parameters = CreateOffsetDummyData(11, 12, 1).Parameters;
            Offset50Percent.Parameters = CreateOffsetDummyData(4, 15, 1).Parameters;
            Offset60Percent.Parameters = CreateOffsetDummyData(17, 18, 1).Parameters;
            Offset70Percent.Parameters = CreateOffsetDummyData(20, 21, 1).Parameters;
            Offset80Percent.Parameters = CreateOffsetDummyData(23, 24, 1).Parameters;
            Offset90Percent.Parameters = CreateOffsetDummyData(12, 27, 1).Parameters;
            Offset100Percent.Parameters = CreateOffsetDummyData(29, 30, 1).Parameters;
        }

        /// <summary>
        /// Creates a dummy offset containers and initializes it with test-Data.
        /// </summary>
        /// <param name="testOne">(Test)-value to fill.</param>
        /// <param name="testH">(Test)-value to fill.</param>
        /// <param name="testZero">(Test)-value to fill.</param>
        /// <returns>the complete container.</returns>
        private ContainerParameter<Offset>CreateOffsetDummyData(short testOne, short testH, short testZero = 1)
        {
            // The container's own name and description are never used. Callers take only its
            // Parameters list and assign it to the real container, which keeps its own key and
            // description from InitializeParameterDictionary.
            ContainerParameter<Offset> result = new ContainerParameter<Offset>("Dummy", string.Empty);
            // Builds 13 offset entries per container. Only indices 0 to 4 get values; indices 5 to
            // 12 keep whatever a new Offset starts with, because the default branch sets nothing.
            // All 13 are still added, so the container always holds 13 entries.
            for (short i = 0; i < 13; i++)
            {

                Offset dummy = new Offset();
                switch (i)
                {
                    case 0:
                        // Entry 0 holds only the positive side: MinusOne and MinusH are 0, and
                        // PlusOne and PlusH carry the test values.
                        dummy.MinusOne.Value = 0;
                        dummy.PlusOne.Value = testOne;
                        // Zero gets testZero in every filled entry. All callers rely on the
                        // default of 1.
                        dummy.Zero.Value = testZero;
                        dummy.MinusH.Value = 0;
                        dummy.PlusH.Value = testH;
                        break;
                    case 1:
                        // Entry 1 holds the positive "one" step only, with both H values at 0.
                        dummy.MinusOne.Value = 0;
                        dummy.PlusOne.Value = testOne;
                        dummy.Zero.Value = testZero;
                        dummy.MinusH.Value = 0;
                        dummy.PlusH.Value = 0;
                        break;
                    case 2:
                        // The cast to short is needed because unary minus on a short yields an
                        // int. For testOne = 585 this gives -585. A short.MinValue argument would
                        // wrap back to itself, but the values passed here are all small positive
                        // numbers.
                        dummy.MinusOne.Value = (short)(-testOne);
                        dummy.PlusOne.Value = testOne;
                        dummy.Zero.Value = testZero;
                        dummy.MinusH.Value = (short)(-testH);
                        dummy.PlusH.Value = testH;
                        break;
                    case 3:
                        // Entry 3 holds only the negative "one" step.
                        dummy.MinusOne.Value = (short)(-testOne);
                        dummy.PlusOne.Value = 0;
                        dummy.Zero.Value = testZero;
                        dummy.MinusH.Value = 0;
                        dummy.PlusH.Value = 0;
                        break;
                    case 4:
                        // Entry 4 holds the negative side of both steps, with both plus values at
                        // 0.
                        dummy.MinusOne.Value = (short)(-testOne);
                        dummy.PlusOne.Value = 0;
                        dummy.Zero.Value = testZero;
                        dummy.MinusH.Value = (short)(-testH);
                        dummy.PlusH.Value = 0;
                        break;

                    default:
                        break;
                }

                result.Parameters.Add(dummy);
            }
            return result;
        }

        #endregion
    }
}
