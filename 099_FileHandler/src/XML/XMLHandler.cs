/*
 * Serializes objects to XML files or strings and deserializes XML text back into objects of a
 * given type. File loading reads the full text and reuses the string deserializer, which parses
 * with DTDs prohibited and no resolver. Saving looks up or creates a cached serializer per
 * declared and runtime type pair under a lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace FileHandler.XML
{
    public static class XMLHandler
    {
        // A serializer built with extra types is a new generated assembly each time; one is kept per
        // declared and runtime type pair.
        private static readonly Dictionary<Tuple<Type, Type>, XmlSerializer> SaveSerializers = new Dictionary<Tuple<Type, Type>, XmlSerializer>();

        public static void SaveObjectToXml(string fileName, object objSave, Type type)
        {
            XmlSerializer xmlSer;
            // The lock is needed because Dictionary is not safe for concurrent writes;
            // serialization itself runs outside it.
            lock (SaveSerializers)
            {
                // For a Base declared type holding a Derived object the key is (Base, Derived),
                // and the serializer knows both types.
                var key = Tuple.Create(type, objSave.GetType());
                if (!SaveSerializers.TryGetValue(key, out xmlSer))
                    SaveSerializers[key] = xmlSer = new XmlSerializer(type, new Type[] { type, objSave.GetType() });
            }
            // XmlWriter.Create overwrites any existing file at this path.
            using (var sw = XmlWriter.Create(fileName))
            {
                xmlSer.Serialize(sw, objSave);
            }
        }

        public static object Load(string filename, Type type)
        {
            using (var theReader = new StreamReader(filename))
            {
                return DeserializeBlob(theReader.ReadToEnd(), type);
            }
        }

        public static object DeserializeBlob(string blob, Type type)
        {
            var xmlSer = new System.Xml.Serialization.XmlSerializer(type);
            using (var sr = new XmlTextReader(new StringReader(blob)))
            {
                // Prohibiting DTDs and clearing the resolver means no external entities are
                // fetched, and input containing a DOCTYPE throws.
                sr.DtdProcessing = DtdProcessing.Prohibit;
                sr.XmlResolver = null;
                return xmlSer.Deserialize(sr);
            }
        }

        public static String SerializeObject(object myObject)
        {
            // A StringWriter reports UTF-16, so the XML declaration in the returned string names
            // that encoding.
            var stringwriter = new System.IO.StringWriter();
            var serializer = new System.Xml.Serialization.XmlSerializer(myObject.GetType());
            serializer.Serialize(stringwriter, myObject);
            return stringwriter.ToString();
        }
    }
}
