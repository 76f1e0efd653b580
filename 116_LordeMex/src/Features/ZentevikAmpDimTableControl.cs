namespace LordeMex.Features
{
    /// <summary>
    /// Table editor of the AmpDim values (start and stop voltage and level) with the feature-enable
    /// check box; one status and message cover the four values.
    /// </summary>
    public class ZentevikAmpDimTableControl : ZentevikFeatureFieldsControl
    {
        private static readonly string[] Names = { nameof(AmpDimValues.StartVoltage), nameof(AmpDimValues.StartLevel), nameof(AmpDimValues.StopVoltage), nameof(AmpDimValues.StopLevel) };

        public ZentevikAmpDimTableControl()
        {
            foreach (string name in Names)
            {
                AddNumeric(name, 0, 65535);
            }
        }

        public AmpDimValues Values
        {
            get
            {
                return new AmpDimValues
                {
                    StartVoltage = Get<int>(nameof(AmpDimValues.StartVoltage)),
                    StartLevel = Get<int>(nameof(AmpDimValues.StartLevel)),
                    StopVoltage = Get<int>(nameof(AmpDimValues.StopVoltage)),
                    StopLevel = Get<int>(nameof(AmpDimValues.StopLevel))
                };
            }
            set
            {
                Set(nameof(AmpDimValues.StartVoltage), value.StartVoltage);
                Set(nameof(AmpDimValues.StartLevel), value.StartLevel);
                Set(nameof(AmpDimValues.StopVoltage), value.StopVoltage);
                Set(nameof(AmpDimValues.StopLevel), value.StopLevel);
            }
        }

        public BorderStatus ValuesStatus
        {
            get { return GetStatus(Names[0]); }
            set { foreach (string name in Names) { SetStatus(name, value); } }
        }

        public string ValuesStatusMessage
        {
            get { return GetMessage(Names[0]); }
            set { foreach (string name in Names) { SetMessage(name, value); } }
        }
    }
}
