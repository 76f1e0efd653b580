/*
 * Provides text-file, CSV and XML persistence helpers, including encrypted variants that run
 * content through Encrypt and Decrypt around the plain file routines. Encrypted loading reads the
 * whole file with LoadFile, decrypts it, then hands the text to XMLHandler; encrypted saving
 * serializes first, encrypts, then writes the result line by line with WriteToFile. CSV files use
 * semicolon-separated fields, one record per line, with no quoting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Serialization;
using FileHandler.XML;

namespace FileHandler
{
    public static partial class FileAccessor
    {
        private static readonly string _iv = "ENCRYPTION_IV_PLACEHOLDER";
        private static readonly string _key = "ENCRYPTION_KEY_PLACEHOLDER";

        public static string LoadFile(string filePath)
        {
            // FileMode.Open throws if the file does not exist rather than returning empty text.
            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                using (var textReader = new StreamReader(stream))
                {
                    return textReader.ReadToEnd();
                }
            }
        }

        public static void WriteToFile(string filePath, List<string> lines)
        {
            // FileMode.Create overwrites an existing file, so any earlier content is lost.
            using (var stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                using (var textReader = new StreamWriter(stream))
                {
                    foreach (var line in lines)
                    {
                        // WriteLine adds a line terminator after every entry, including the last
                        // one, and an empty list leaves an empty file.
                        textReader.WriteLine(line);
                    }
                }
            }
        }

        private const string VERSION_TAG_OPEN = "<VERSION>";
        private const string VERSION_TAG_CLOSE = "</VERSION>";

        /// <summary>
        /// Decrypt receives the whole file text, including the line breaks WriteToFile added after
        /// each encrypted line.
        /// </summary>
        public static string LoadEncryptedFile(string filePath) => Decrypt(LoadFile(filePath));

        public static void SaveAndEncrypt(string filePath, string content) => WriteToFile(filePath, Encrypt(content));

        public static object DeserializeXMLFile(string filePath, Type type) => XMLHandler.Load(filePath, type);

        public static object DeserializeEncryptedXMLFile(string filePath, Type type) => DeserializeXmlBlob(LoadEncryptedFile(filePath), type);

        public static object DeserializeXmlBlob(string blob, Type type) => XMLHandler.DeserializeBlob(blob, type);

        public static void SerializeObjectAndEncrypt<T>(T theObject, string filePath)
        {
            // SerializeObject uses the runtime type of the object, so T only shapes the call at
            // compile time.
            var xmlString = XMLHandler.SerializeObject(theObject);
            SaveAndEncrypt(filePath, xmlString);
        }

        public static void WriteCSVfile(string path, List<List<String>> completeStructure, bool append)
        {
            if (!File.Exists(path))
            {
                var myFile = File.Create(path);
                myFile.Close();
            }
            using (StreamWriter outputFile = new StreamWriter(path, append))
            {
                foreach (var line in completeStructure)
                {
                    // Semicolons inside a field become underscores so a field cannot add a
                    // separator, e.g. ["a;b","c"] is written as "a_b;c".
                    var escapedFields = line.Select(x => x.Replace(';', '_')).ToList();
                    var csvLine = string.Join(";", escapedFields);
                    outputFile.WriteLine(csvLine);
                }
            }
        }

        public static List<List<String>> ReadCSVfile(string path)
        {
            var result = new List<List<string>>();
            // A missing file returns an empty list instead of throwing.
            if (File.Exists(path))
            {
                using (var reader = new StreamReader(path))
                {
                    while (!reader.EndOfStream)
                    {
                        var line = reader.ReadLine();
                        // Replaced semicolons are not restored: "a_b;c" reads back as ["a_b","c"],
                        // and an empty line gives a list holding one empty string.
                        var splitted = line.Split(';');
                        result.Add(splitted.ToList());
                    }
                }
            }
            return result;
        }
    }
}
