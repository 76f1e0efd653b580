/*
 * Plain holder of eight integer values for light control actions and queries, with no logic. Each
 * value stays zero until it is set.
 */
namespace CommLayerInterface
{
    public class LightControl
    {
        public int Up { get; set; }
        public int Down { get; set; }

        public int Max { get; set; }
        public int Min { get; set; }

        public int On { get; set; }
        public int Off { get; set; }

        public int DirectArcPower { get; set; }
        public int QueryActualLevel { get; set; }
    }
}
