/*
 * Supplies the scene setting codes, each paired with a string, that Lcu2071ViewModelData uses for
 * the Min, Max and starting Value of its four scene parameters.
 */
namespace FeatureLcu2071
{
    using System.Collections.Generic;

    public static class Lcu2071ViewModelDefaults
    {
        public static Dictionary<byte, string> SceneSettings
        {
            get
            {
                // Every read builds and returns a new dictionary of 16 entries, so changes a
                // caller makes stay local; the keys are not contiguous, with 4, 5, 6 and 8 absent
                // and 7 added last.
                Dictionary<byte, string> dictionary1 = new Dictionary<byte, string>();
                dictionary1.Add(0, TextLookup.kx(7269));
                dictionary1.Add(1, TextLookup.kx(7261));
                dictionary1.Add(2, TextLookup.kx(7253));
                dictionary1.Add(9, TextLookup.kx(7245));
                dictionary1.Add(3, TextLookup.kx(7237));
                dictionary1.Add(10, TextLookup.kx(7357));
                dictionary1.Add(11, TextLookup.kx(7349));
                dictionary1.Add(12, TextLookup.kx(7341));
                dictionary1.Add(13, TextLookup.kx(7333));
                dictionary1.Add(14, TextLookup.kx(7325));
                dictionary1.Add(15, TextLookup.kx(7316));
                dictionary1.Add(0x10, TextLookup.kx(7311));
                dictionary1.Add(0x11, TextLookup.kx(7302));
                dictionary1.Add(0x12, TextLookup.kx(7409));
                dictionary1.Add(0x13, TextLookup.kx(7400));
                dictionary1.Add(7, TextLookup.kx(7395));
                return dictionary1;
            }
        }
    }
}
