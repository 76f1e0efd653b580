using System;

namespace FileHandler
{
    /// <summary>
    /// The file operations of <see cref="NonStaticFileAccessor"/>, so callers can be handed another one.
    /// </summary>
    public interface INonStaticFileAccessor
    {
        object DeserializeEncryptedXmlFile(string filePath, Type type);

        object DeserializeXmlFile(string filePath, Type type);

        object Load(String filename, Type type);

        void SerializeObjectAndEncrypt<T>(T theObject, string filePath);

        void SaveObjectToXml(string fileName, object objSave, Type type);
    }
}
