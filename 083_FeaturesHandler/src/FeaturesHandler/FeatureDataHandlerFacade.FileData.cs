#region using directives
using System.Collections.Generic;
using FeaturesHandler.DataHandler;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
#endregion

namespace FeaturesHandler
{
    /// <summary>
    /// Feature file data and the comparison that ends a verify.
    /// </summary>
    public partial class FeatureDataHandlerFacade
    {
        public bool GetFeatureData(out List<FeatureData> data)
        {
            data = new List<FeatureData>();
            var result = true;
            for (var i = 0; i < _fileHandlers.Count; i++)
            {
                var allowSaving = i < _scriptHandlers.Count && _scriptHandlers[i].PrivilegesAllowSaving();
                var featureData = _fileHandlers[i].GetFeatureData(allowSaving);
                result &= allowSaving && featureData != null;
                if (featureData != null)
                {
                    data.Add(featureData);
                }
            }
            return result && CanSave;
        }

        public bool SetFeatureData(FeatureData data, bool skipValidateAndCorrect)
        {
            for (var i = 0; i < _fileHandlers.Count && i < _scriptHandlers.Count; i++)
            {
                var scriptHandler = _scriptHandlers[i];
                if (scriptHandler.FeatureId != data.FeatureId ||
                    (_scriptHandlers.Count > 1 && scriptHandler.Model.FeatureIdExtension != data.FeatureIdExtension))
                {
                    continue;
                }
                var viewModel = _fileHandlers[i].SetFeatureData(data, scriptHandler.PrivilegesAllowLoadingEnabled(),
                    scriptHandler.PrivilegesAllowLoadingConfiguration());
                if (viewModel == null)
                {
                    return false;
                }
                if (!skipValidateAndCorrect)
                {
                    viewModel.ValidateAndCorrect();
                }
                scriptHandler.Model.Copy(viewModel);
                return scriptHandler.Model.IsValid;
            }
            return false;
        }

        /// <summary>
        /// Compares what the device returned with the models stored before the write or verify and
        /// reports the outcome: as WriteDone inside write-and-verify, as VerifyDone otherwise.
        /// </summary>
        private void VerifyReadData(ResultEventArgs resultEventArgs)
        {
            var equal = true;
            for (var i = 0; i < _scriptHandlers.Count && i < _writtenViewModels.Count; i++)
            {
                if (_scriptHandlers.Count > 1 && _scriptHandlers[i].FeatureId != resultEventArgs.FeatureName)
                {
                    continue;
                }
                equal &= _writtenViewModels[i].EqualsViewModelFromDevice(_scriptHandlers[i].Model, true, true);
            }
            if (!equal)
            {
                resultEventArgs.Success = Success.False;
                resultEventArgs.Message = string.Format(DataHandlerStrings.LocalizedText07, GetCombinedScriptHandlersFeatureLongNames());
            }
            if (_state == FacadeState.ReadingBeforeVerifyAfterWriting)
            {
                OnWriteDone(resultEventArgs);
            }
            else
            {
                OnVerifyDone(resultEventArgs);
            }
        }

        private string GetCombinedScriptHandlersFeatureLongNames()
        {
            var names = new List<string>();
            foreach (var scriptHandler in _scriptHandlers)
            {
                names.Add(scriptHandler.FeatureLongName);
            }
            return string.Join(System.Environment.NewLine, names.ToArray());
        }
    }
}
