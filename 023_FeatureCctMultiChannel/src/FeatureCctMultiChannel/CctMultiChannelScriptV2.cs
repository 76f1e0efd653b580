/*
 * Same layout as the V1 script but with 30 curve slots, so reads fetch 8 + 1 + 30 * 4 = 129 bytes
 * and parse 30 curve rows.
 */
using CommLayer;

namespace FeatureCctMultiChannel
{
    public class CctMultiChannelScriptV2 : CctMultiChannelScriptV1
    {
        private const int NUMBER_MAX_CURVES = 30;

        public CctMultiChannelScriptV2(ICommunicationManager commManager)
            : base(commManager)
        {
        }

        public override int NumberMaxCurves
        {
            get { return NUMBER_MAX_CURVES; }
        }
    }
}
