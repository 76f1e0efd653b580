using FileHandler.XML;
using System;

namespace FileHandler
{
    /// <summary>
    /// Instance wrapper that passes each call straight to the static FileAccessor or XMLHandler
    /// methods, so callers can depend on the INonStaticFileAccessor interface. Load and
    /// DeserializeXmlFile end in the same XMLHandler.Load call.
    /// </summary>
    public class NonStaticFileAccessor : INonStaticFileAccessor
    {
        public object DeserializeEncryptedXmlFile(string filePath, Type type)
        {
            return FileAccessor.DeserializeEncryptedXMLFile(filePath, type);
        }

        public object DeserializeXmlFile(string filePath, Type type)
        {
            return FileAccessor.DeserializeXMLFile(filePath, type);
        }

        public object Load(String filename, Type type)
        {
            return XMLHandler.Load(filename, type);
        }

        public void SerializeObjectAndEncrypt<T>(T theObject, string filePath)
        {
            FileAccessor.SerializeObjectAndEncrypt<T>(theObject, filePath);
        }

        public void SaveObjectToXml(string fileName, object objSave, Type type)
        {
            XMLHandler.SaveObjectToXml(fileName, objSave, type);
        }
    }
}
