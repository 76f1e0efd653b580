/*
 * Returns int, long, float and double constants by index from tables that are read once from an
 * embedded manifest resource. It also turns byte arrays back into arrays through BinaryFormatter.
 * The first use of TableCache.Instance runs its constructor, which opens the resource named by
 * GetResourceName, passes it through StreamDecoder.mb and reads the four tables in a fixed order.
 * The Get methods index the cached arrays directly, so an index outside a table throws
 * IndexOutOfRangeException.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

internal class EmbeddedData
{
    private delegate string ResourceNameProvider();

    public static int GetInt(int x)
    {
        return TableCache.Instance.Ints[x];
    }

    public static long GetLong(int x)
    {
        return TableCache.Instance.Longs[x];
    }

    public static float GetFloat(int x)
    {
        return TableCache.Instance.Floats[x];
    }

    public static double GetDouble(int x)
    {
        return TableCache.Instance.Doubles[x];
    }

    public static Array DeserializeArray(byte[] x)
    {
        return TableCache.Deserialize(x);
    }

    public static string GetResourceName()
    {
        // The name is stored masked: each character is XORed with 0x60, walking from the last
        // index to the first.
        char[] array = "2#)\u0016\u0016".ToCharArray();
        int num = array.Length;
        while (--num >= 0)
        {
            array[num] = (char)(array[num] ^ 0x60u);
        }
        return new string(array);
    }

    private sealed class TableCache
    {
        /// <summary>
        /// This is declared before Instance because static initializers run in text order and the
        /// Instance constructor calls this delegate; if the two were swapped, it would still be
        /// null then.
        /// </summary>
        private static readonly ResourceNameProvider resourceName = GetResourceName;

        internal static readonly TableCache Instance = new TableCache();

        internal int[] Ints;

        internal long[] Longs;

        internal float[] Floats;

        internal double[] Doubles;

        private TableCache()
        {
            Stream x = StreamDecoder.mb(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName()));
            Deserialize(x);
        }

        private void Deserialize(Stream x)
        {
            BinaryReader binaryReader = new BinaryReader(x);
            // Each of the four sections is a masked count followed by that many values, filled
            // from the last index to the first. A count of zero or less leaves that array null, so
            // the matching Get method then throws NullReferenceException.
            int num = binaryReader.ReadInt32() ^ 0x354A15C9;
            if (num > 0)
            {
                Ints = new int[num];
                while (--num >= 0)
                {
                    Ints[num] = (binaryReader.ReadInt32() ^ 0x2AE53A49);
                }
            }
            num = (binaryReader.ReadInt32() ^ 0x4A9872EF);
            if (num > 0)
            {
                Longs = new long[num];
                while (--num >= 0)
                {
                    // The mask fits in 32 bits, so only the low half of each long is changed;
                    // floats and doubles below are read without a mask.
                    Longs[num] = (binaryReader.ReadInt64() ^ 0x66C9D108L);
                }
            }
            num = (binaryReader.ReadInt32() ^ 0x1B14D509);
            if (num > 0)
            {
                Floats = new float[num];
                while (--num >= 0)
                {
                    Floats[num] = binaryReader.ReadSingle();
                }
            }
            num = (binaryReader.ReadInt32() ^ 0x07A56560);
            if (num > 0)
            {
                Doubles = new double[num];
                while (--num >= 0)
                {
                    Doubles[num] = binaryReader.ReadDouble();
                }
            }
        }

        internal static Array Deserialize(byte[] x)
        {
            MemoryStream memoryStream = new MemoryStream(x);
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            binaryFormatter.Binder = new KnownTypesBinder();
            using (Stream stream = StreamDecoder.mb(memoryStream))
            {
                return (Array)binaryFormatter.Deserialize(stream);
            }
        }

        private sealed class KnownTypesBinder : SerializationBinder
        {
            /// <summary>
            /// Only types from this exact assembly, or from an assembly whose name starts with
            /// mscorlib, are resolved. Any other assembly name, including null, throws
            /// SerializationException, and an unknown type name throws from GetType.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Assembly current = Assembly.GetExecutingAssembly();
                if (string.Equals(assemblyName, current.FullName, StringComparison.Ordinal))
                {
                    return current.GetType(typeName, true);
                }
                if (assemblyName != null && assemblyName.StartsWith("mscorlib", StringComparison.Ordinal))
                {
                    return Type.GetType(typeName + ", " + assemblyName, true);
                }
                throw new SerializationException("Type not allowed: " + typeName);
            }
        }
    }
}
