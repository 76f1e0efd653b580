using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FeatureCodedLightPwm;
using FeatureGenerics.DataHandler;
using FeatureGenerics.FileHandler;
using FileHandler;
using FileHandler.XML;

namespace FeaturesHandler.FileHandler
{
    public static class FeatureFileHandler
    {
        /// <summary>
        /// A single shared reader instance is used for all encrypted feature files.
        /// </summary>
        private static readonly EncryptedSaveDataReader _featureFileDecryptor = new EncryptedSaveDataReader();

        /// <summary>
        /// Opens a feature file, falling back to the encrypted format when the plain XML cannot be read.
        /// </summary>
        /// <param name="path">The path to the feature file.</param>
        /// <returns>The SaveData object containing the feature data.</returns>
        public static SaveData OpenFeatureFile(string path)
        {
            try
            {
                return (SaveData)XMLHandler.Load(path, typeof(SaveData));
            }
            catch (IOException e)
            {
                throw new IOException(string.Format(StringsFileHandler.LocalizedText4, e.Message));
            }
            catch (Exception e)
            {
                // Only an XML parse failure wrapped as the inner exception counts as a sign of the
                // encrypted format; any other load failure is reported as an IO error without
                // trying decryption.
                if (e.InnerException is System.Xml.XmlException)
                {
                    try
                    {
                        return DecryptSaveDataFeatureFile(path);
                    }
                    catch (System.Xml.XmlException ex)
                    {
                        throw new IOException(string.Format(StringsFileHandler.LocalizedText4, ex.Message));
                    }
                    catch (Exception)
                    {
                        // Failures other than XML errors during decryption are reported with a
                        // message that does not include the underlying exception text.
                        throw new IOException(String.Format(StringsFileHandler.LocalizedText3));
                    }
                }
                else
                {
                    throw new IOException(string.Format(StringsFileHandler.LocalizedText4, e.Message));
                }
            }
        }


        /// <summary>
        /// Opens a coded light file and returns the coded light data.
        /// </summary>
        /// <param name="path">The path to the coded light file.</param>
        /// <returns>The coded light data, or null when the file cannot be parsed.</returns>
        /// <exception cref="IOException">Thrown when an IO error occurs.</exception>
        public static CodedLightData OpenCodedLightFile(string path)
        {
            // IO errors propagate unchanged, while any other load failure is reported to the
            // caller as a null result rather than an exception.
            try
            {
                return (CodedLightData)XMLHandler.Load(path, typeof(CodedLightData));
            }
            catch (IOException)
            {
                throw;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static ProjectFile OpenProjectFile(string path)
        {
            try
            {
                return (ProjectFile)XMLHandler.Load(path, typeof(ProjectFile));
            }
            catch (Exception e)
            {
                throw new IOException(string.Format(StringsFileHandler.LocalizedText4, e.Message));
            }
        }

        public static ProjectFile DeserializeProjectFileXmlBlob(string xmlBlob)
        {
            return (ProjectFile)FileAccessor.DeserializeXmlBlob(xmlBlob, typeof(ProjectFile));
        }

        /// <summary>
        /// Saves the feature file to the specified path.
        /// </summary>
        /// <param name="path">The path to save the feature file.</param>
        /// <param name="saveData">The data to be saved to the feature file.</param>
        public static void SaveFeatureFile(string path, SaveData saveData)
        {
            try
            {
                XMLHandler.SaveObjectToXml(path, saveData, typeof(SaveData));
            }
            catch (Exception e)
            {
                throw new IOException(string.Format(StringsFileHandler.LocalizedText5, e.Message));
            }
        }

        public static bool ContainsDuplicateFeatures(SaveData saveData)
        {
            var features = saveData.Features;
            // Features count as duplicates when both the id and the extension match, so the same
            // id with different extensions is allowed and two null extensions compare equal.
            var tuples = features
                .Select(featureData => new KeyValuePair<string, int?>(featureData.FeatureId, featureData.FeatureIdExtension))
                .ToList();
            // A count that shrinks after Distinct means at least one pair appears more than once;
            // an empty feature list yields false.
            return tuples.Count != tuples.Distinct().Count();
        }

        public static void ConvertFeatureData(SaveData saveData, bool isLedOutdoor, DeviceLayerInterface.IDevice device , out List<string> conversionWarnings)
        {
            // The version check must come before the upgrade so that an unsupported file is
            // refused before the migrator changes it.
            if (!SaveDataMigrator.IsVersionSupported(saveData))
            {
                throw new InvalidOperationException(StringsFileHandler.LocalizedText1);
            }

            // The warnings are collected in a local list and only assigned to the out parameter
            // after the upgrade returns, so a throwing upgrade leaves nothing assigned.
            var warnings = new List<string>();
            SaveDataMigrator.UpgradeSaveData(saveData, isLedOutdoor, device, warnings);
            conversionWarnings = warnings;
        }

        public static void ConvertCodedLightData(CodedLightData data, CodedLightPwmViewModel viewModel)
        {
            // A file written by a newer version than this code supports is refused before anything
            // is copied into the view model.
            if (data.FileVersion > data.Version)
            {
                throw new InvalidOperationException(StringsFileHandler.LocalizedText6);
            }
            CodedLightPwmMapper.CopyToViewModel(data, viewModel);

        }

        private static SaveData DecryptSaveDataFeatureFile(string path)
        {
            return _featureFileDecryptor.LoadSaveData(path);
        }
    }
}
