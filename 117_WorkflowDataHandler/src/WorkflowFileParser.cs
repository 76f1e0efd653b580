/*
 * Reads a workflow settings file of key=value lines into a dictionary, then applies each
 * recognised key to a property on the base class. Parse clears the dictionary and fills it line by
 * line through ParseSettingLine. It then runs ValidateWorkflowFileSettings with the comm type.
 * Finally DefaultParse consumes the known keys, removing each one as it is applied. Any key still
 * left after that is an error, so every key a file may contain has to be handled and removed in
 * DefaultParse.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using CommLayerInterface;
using Languages.Resources;
using Languages;
using System.Globalization;

namespace WorkflowDataHandler
{
    public partial class WorkflowFileParser : WorkflowFileParserBase
    {
        #region Member Declarations

        /// <summary>
        /// Holds lowercased, trimmed key/value pairs from the current file; keys are unique because
        /// Add throws on a repeated key.
        /// </summary>
        private readonly Dictionary<string, string> _settings = new Dictionary<string, string>();

        #endregion

        #region Constructors

        public WorkflowFileParser()
        {
        }
        #endregion

        #region Constants

        /// <summary>
        /// These keys are compared against lowercased file text, so the constants must stay
        /// lowercase or they never match.
        /// </summary>
        private const string VERIFY                         = "daliverify";
        private const string IDENTIFY_ALWAYS                = "daliidentifyalways";
        private const string MULTIPLE_DEVICE_CONFIGURING    = "dalimultidevice";
        private const string COMMISSION_ALL                 = "dalicommissionall";
        private const string CHECK_DEVICE_MODEL             = "checkdevicemodel";
        private const string DALI_FACTORY_NEW               = "dalifactorynew";
        private const string ECO_FACTORYLINK_OUTPUT_LOCATION = "ecofactorylinkoutputlocation";
        private const string CHECK_DEVICE_PRESENT = "dalicheckdevicepresent";

        private const string TRUE                           = "true";
        private const string FALSE                          = "false";
        private const string VERSION                        = "fileversion";

        private const char LINE_DIVIDER                     = '=';
        private const char COMMENT                          = '#';

        #endregion

        #region Private Methods

        protected override void Parse(string fileLocation, CommType commType)
        {
            // A null or empty path skips parsing entirely, which leaves the defaults set by
            // ResetParserFields in place.
            if(!String.IsNullOrEmpty(fileLocation))
            {
                // Clearing first stops keys from an earlier file from showing up as leftovers or
                // causing duplicate-key errors.
                _settings.Clear();
                ParseWorkflowFileSettings(fileLocation);
                ValidateWorkflowFileSettings(commType);
                DefaultParse();
            }
        }

        private void DefaultParse()
        {
            // The version key is accepted but only discarded, so it does not trip the leftover
            // check at the end.
            if(_settings.ContainsKey(VERSION))
            {
                _settings.Remove(VERSION);
            }

            // Each block below applies one key and removes it; a key missing from the file leaves
            // the base-class default untouched.
            if(_settings.ContainsKey(VERIFY))
            {
                WriteAndVerify = ConvertToBoolean(_settings[VERIFY]);
                _settings.Remove(VERIFY);
            }

            if(_settings.ContainsKey(CHECK_DEVICE_PRESENT))
            {
                CheckDevicePresent = ConvertToBoolean(_settings[CHECK_DEVICE_PRESENT]);
                _settings.Remove(CHECK_DEVICE_PRESENT);
            }

            if(_settings.ContainsKey(IDENTIFY_ALWAYS))
            {
                IdentifyAlways = ConvertToBoolean(_settings[IDENTIFY_ALWAYS]);
                _settings.Remove(IDENTIFY_ALWAYS);
            }

            if (_settings.ContainsKey(MULTIPLE_DEVICE_CONFIGURING))
            {
                MultipleDeviceConfiguring = ConvertToBoolean(_settings[MULTIPLE_DEVICE_CONFIGURING]);
                _settings.Remove(MULTIPLE_DEVICE_CONFIGURING);
            }

            if (_settings.ContainsKey(COMMISSION_ALL))
            {
                CommissionAll = ConvertToBoolean(_settings[COMMISSION_ALL]);
                _settings.Remove(COMMISSION_ALL);
            }

            if (_settings.ContainsKey(CHECK_DEVICE_MODEL))
            {
                CheckDeviceModel = ConvertToBoolean(_settings[CHECK_DEVICE_MODEL]);
                _settings.Remove(CHECK_DEVICE_MODEL);
            }

            if(_settings.ContainsKey(DALI_FACTORY_NEW))
            {
                DaliFactoryNew = ConvertToBoolean(_settings[DALI_FACTORY_NEW]);
                _settings.Remove(DALI_FACTORY_NEW);
            }

            if(_settings.ContainsKey(ECO_FACTORYLINK_OUTPUT_LOCATION))
            {
                // Any value enables the output, because ParseSettingLine already rejects empty
                // values; the path arrives lowercased, so C:\Out is stored as c:\out.
                EcoFactoryLinkOutputLocation   = _settings[ECO_FACTORYLINK_OUTPUT_LOCATION];
                EcoFactoryLinkEnabled          = true;
                _settings.Remove(ECO_FACTORYLINK_OUTPUT_LOCATION);
            }

            // Example: a file holding dalifactorynew=true and foo=1 sets DaliFactoryNew, then
            // throws with foo=1 in the message, while properties applied above stay set.
            if (_settings.Count > 0)
            {
                // .. print out all leftovers
                var sb = new StringBuilder(String.Empty);
                foreach (var setting in _settings)
                {
                    sb.Append(String.Format("{0}={1}{2}", setting.Key, setting.Value, Environment.NewLine));
                }

                // .. Then throw an exception
                throw new ArgumentException(String.Format(WorkflowStrings.WorkflowFileParser_TooManyFieldsInFile, sb));
            }
        }

        /// <summary>
        /// Convert the string into boolean
        /// </summary>
        private bool ConvertToBoolean(string boolean)
        {
            // This is an exact, case-sensitive match that works because lines are lowercased
            // first, so True in the file becomes true, while yes or 1 throws.
            if(boolean == TRUE)
            {
                return true;
            }
            else if(boolean == FALSE)
            {
                return false;
            }
            else
            {
                throw new ArgumentException(String.Format(WorkflowStrings.WorkflowFileParser_InvalidArguments, boolean));
            }
        }

        //------------------------------------------------------------------------------
        // Name: ParseWorkflowFileSettings
        // @params: The fileLocation of the workflow file to be parsed.
        // Description: Parse the WorkflowFile Settings. This function does not care
        // about the order of the lines.
        // Lines that start with a comment character are discarded.
        //------------------------------------------------------------------------------
        private void ParseWorkflowFileSettings(String fileLocation)
        {
            StreamReader file = null;
            try
            {
                file = new StreamReader(fileLocation);
                String line;

                while ((line = file.ReadLine()) != null)
                {
                    // An ArgumentException from a bad line is not caught by the handlers below and
                    // reaches the caller unwrapped, though finally still closes the reader.
                    ParseSettingLine(line);
                }
            }
            catch (FileNotFoundException e)
            {
                throw new WorkflowFileParserException(String.Format(Languages.Languages.PrefixWithErrorNumber(WorkflowStrings.WorkflowFileParser_WorkflowFileNotFound), fileLocation), e);
            }
            catch (DirectoryNotFoundException e)
            {
                throw new WorkflowFileParserException(String.Format(Languages.Languages.PrefixWithErrorNumber(WorkflowStrings.WorkflowFileParser_WorkflowFilePathNotFound), fileLocation), e);
            }
            catch (IOException e)
            {
                // FileNotFoundException and DirectoryNotFoundException derive from IOException, so
                // they must be caught above this handler to get their own messages.
                throw new WorkflowFileParserException(String.Format(Languages.Languages.PrefixWithErrorNumber(WorkflowStrings.WorkflowCore_WorkflowFileCouldNotBeParsed), fileLocation), e);
            }
            finally
            {
                if (file != null)
                {
                    // Close the file
                    file.Close();
                }
            }
        }

        private void ParseSettingLine(string line)
        {
            // Lowercasing the whole line, values included, makes both the key lookup and the
            // true/false check case-insensitive.
            var is_config_block = line.ToLower(CultureInfo.InvariantCulture);

            // Only spaces are stripped here, so a line counts as a comment when # is its first
            // character after any leading spaces.
            is_config_block = is_config_block.TrimStart(new[] { ' ' });

            if (String.IsNullOrEmpty(is_config_block)) return;
            
            if (is_config_block[0] == COMMENT) return;

            string[] splitLine = is_config_block.Split(new[] { LINE_DIVIDER });
            // Exactly one = is allowed: a=b=c splits into three parts and throws, and so does a
            // line with no = at all.
            if (splitLine.Length != 2)
            {
                throw new ArgumentException(String.Format(WorkflowStrings.WorkflowFileParser_InvalidLineInFile,is_config_block));
            }
            string field = splitLine[0].Trim();
            string parameter = splitLine[1].Trim();
            
            // Example: dalimultidevice = trims to an empty parameter and throws.
            if (String.IsNullOrEmpty(field) || String.IsNullOrEmpty(parameter))
            {
                throw new ArgumentException(String.Format(WorkflowStrings.WorkflowFileParser_InvalidParameterInFile, is_config_block));
            }

            // Add throws ArgumentException if the same key appears twice in one file.
            _settings.Add(field, parameter);
        }
        #endregion
    }
}
