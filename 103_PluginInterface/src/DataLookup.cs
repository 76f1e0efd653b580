/*
 * Serves numeric constants from four tables that are read once from an embedded assembly resource,
 * and turns a byte array back into an Array. The getters go through the DataTableSet singleton.
 * Its static constructor builds the resource name with DecodeText, opens that resource through
 * ResourceStreamWrapper.lj, and reads the int, long, float and double tables in that fixed order.
 * The first call to any getter triggers the whole load.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.Windows.Forms;

internal class DataLookup
{
    /// <summary>
    /// Indexes straight into the loaded table, so an index outside it throws. A table whose stored
    /// count was zero or negative stays null.
    /// </summary>
    public static int GetInt(int index) => DataTableSet.Instance.IntValues[index];

    public static long GetLong(int index) => DataTableSet.Instance.LongValues[index];

    public static float GetFloat(int index) => DataTableSet.Instance.FloatValues[index];

    public static double GetDouble(int index) => DataTableSet.Instance.DoubleValues[index];

    public static Array DeserializeArray(byte[] data) => DataTableSet.DeserializeBytes(data);

    public static string DecodeText()
    {
        char[] identifier = "?,\r\u001F\u0010".ToCharArray();
        // Each character is XORed with 101. The loop runs backwards, but each step touches only
        // its own character, so the order does not change the result.
        for (int i = identifier.Length - 1; i >= 0; i--)
        {
            identifier[i] = (char)(identifier[i] ^ 101);
        }
        return new string(identifier);
    }

    private delegate string ResourceNameGetter();

    // Singleton holding the constant tables loaded from the embedded resource
    private class DataTableSet
    {
        private static readonly ResourceNameGetter resourceNameGetter;
        internal static readonly DataTableSet Instance;
        internal int[] IntValues;
        internal long[] LongValues;
        internal float[] FloatValues;
        internal double[] DoubleValues;

        static DataTableSet()
        {
            // This must be assigned before Instance is created, because the private constructor
            // calls it to get the resource name.
            resourceNameGetter = new ResourceNameGetter(DecodeText);
            Instance = new DataTableSet();
        }

        private DataTableSet()
        {
            Stream stream = ResourceStreamWrapper.lj(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceNameGetter()));
            LoadTables(stream);
        }

        private void LoadTables(Stream source)
        {
            BinaryReader binaryReader = new BinaryReader(source);

            // Each section starts with an XOR-masked count. Int and long values are masked too,
            // while floats and doubles are read raw.
            int count = binaryReader.ReadInt32() ^ 1960948545;
            if (count > 0)
            {
                IntValues = new int[count];
                // The predecrement fills the table from the end: with a count of 3, the first
                // value read goes to index 2, then 1, then 0.
                while ((count = count - 1) >= 0)
                {
                    IntValues[count] = binaryReader.ReadInt32() ^ 480056078;
                }
            }

            count = binaryReader.ReadInt32() ^ 437238297;
            if (count > 0)
            {
                LongValues = new long[count];
                while ((count = count - 1) >= 0)
                {
                    LongValues[count] = binaryReader.ReadInt64() ^ 0x26AFEE9CL;
                }
            }

            count = binaryReader.ReadInt32() ^ 1250466968;
            if (count > 0)
            {
                FloatValues = new float[count];
                while ((count = count - 1) >= 0)
                {
                    FloatValues[count] = binaryReader.ReadSingle();
                }
            }

            count = binaryReader.ReadInt32() ^ 1735055275;
            if (count > 0)
            {
                DoubleValues = new double[count];
                while ((count = count - 1) >= 0)
                {
                    DoubleValues[count] = binaryReader.ReadDouble();
                }
            }
        }

        /// <summary>
        /// Wraps the bytes with ResourceStreamWrapper.lj and casts the BinaryFormatter result to
        /// Array, so a payload that is not an array throws InvalidCastException.
        /// </summary>
        internal static Array DeserializeBytes(byte[] ks)
        {
            MemoryStream serializationStream = new MemoryStream(ks);
            IFormatter formatter = new BinaryFormatter();
            using (Stream stream = ResourceStreamWrapper.lj(serializationStream))
            {
                return (Array)formatter.Deserialize(stream);
            }
        }
    }
}
