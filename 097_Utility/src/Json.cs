/*
 * Converts objects to and from JSON text with DataContractJsonSerializer, building a new
 * serializer for each call. Serialize writes into an in-memory stream and decodes the bytes as
 * UTF-8. The string overload of Deserialize wraps the text in a stream first, while the stream
 * overload reads the caller's stream directly.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Json;

namespace Utility
{
    /// <summary>
    /// Static utility class for serializing / deserializing JSON.
    /// </summary>
    public static class Json
    {
        /// <summary>
        /// Serialize an object to JSON string
        /// </summary>
        static public string Serialize<T>(T obj)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // The contract comes from the runtime type of obj rather than T, so a derived
                // object is written with its own members, and a null obj throws here.
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());

                serializer.WriteObject(memoryStream, obj);

                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        /// <summary>
        /// De-serialize an object from JSON string
        /// </summary>
        static public T Deserialize<T>(string json)
        {
            using (MemoryStream memoryStream = new MemoryStream(Encoding.Unicode.GetBytes(json)))
            {
                // T must have a public parameterless constructor; this instance only supplies the
                // type and is replaced by the result of ReadObject.
                T obj = Activator.CreateInstance<T>();

                DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());

                obj = (T)serializer.ReadObject(memoryStream);

                memoryStream.Close();

                return obj;
            }
        }

        /// <summary>
        /// De-serialize an object from MemoryStream
        /// </summary>
        static public T Deserialize<T>(MemoryStream memoryStrm)
        {
            T obj = Activator.CreateInstance<T>();

            DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());

            obj = (T)serializer.ReadObject(memoryStrm);

            // The caller's stream is closed, so it cannot be read again afterwards.
            memoryStrm.Close();

            return obj;
        }
    }
}
