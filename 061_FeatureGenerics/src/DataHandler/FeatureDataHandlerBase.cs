/*
 * Provides a shared base for feature data handlers that connect a feature view model to a feature
 * script. Assigning Script forwards the script's received, written and reset notifications to this
 * handler's events, with subclass hooks before and after the swap. The read, write and reset
 * operations are empty virtuals for subclasses to fill, and ExecuteReadWriteFunction records each
 * item name as pending before it runs the work. Result flags, a status message and an error event
 * report outcomes.
 */
using System;
using System.Collections.Generic;
using CommLayerInterface;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureGenerics.DataHandler
{
    public abstract class FeatureDataHandlerBase : IFeatureDataHandler
    {
        private IFeatureScript _script;
        /// <summary>
        /// Shared with callers of ExecuteReadWriteFunction, so it is locked for every add;
        /// duplicate names are kept.
        /// </summary>
        public List<string> FeaturesPending { get; } = new List<string>();
        public string StatusMessage { get; set; } = string.Empty;

        protected FeatureDataHandlerBase(FeatureViewModel viewModel, IFeatures feature)
        {
            Model = viewModel;
            // Validate runs on construction, so a null view model fails here.
            Model.Validate();
            // A null feature leaves FeatureId and FeatureLongName null.
            if (feature != null)
            {
                FeatureId = feature.FeatureId;
                FeatureLongName = feature.LongName;
            }
        }

        public event EventHandler<ResultEventArgs> ErrorMessage;

        public event EventHandler<FeatureEventArgs> FeatureDataReceived;
        public event EventHandler<FeatureEventArgs> FeatureDataReset;
        public event EventHandler<FeatureEventArgs> FeatureDataWritten;

        public string FeatureId { get; }
        public string FeatureLongName { get; }
        public NetworkNode ReadNode { get; set; }
        public NetworkNode WriteNode { get; set; }
        public bool RecoverableErrorDetectedDuringRead { get; set; }
        public FeatureViewModel Model { get; }

        public List<ushort> FeatureMemoryBanks
        {
            // Recomputed on every read, not cached.
            get { return UsedMemoryBanks(); }
        }

        public IFeatureScript Script
        {
            get
            {
                return _script;
            }
            set
            {
                var oldscript = _script;
                if (oldscript != null)
                {
                    // Uses the current delegates of this handler's events, so subscribers should
                    // be attached to those events before a script is assigned.
                    _script.FeatureReceived -= FeatureDataReceived;
                    _script.FeatureWritten -= FeatureDataWritten;
                    _script.FeatureReset -= FeatureDataReset;
                }
                if (value != null)
                {
                    // Runs while _script still holds the old script, before the new one is stored.
                    BeforeDataHandlerSciptChange();
                    _script = value;
                    _script.FeatureReceived += FeatureDataReceived;
                    _script.FeatureWritten += FeatureDataWritten;
                    _script.FeatureReset += FeatureDataReset;
                    // Runs only after the new script's events are connected.
                    SetAdditionalScriptRequirements();
                }
                else
                {
                    // Clearing the script skips both hooks.
                    _script = null;
                }
            }
        }

        public ReadWriteStatus State { get; set; }
        public FeatureViewModel TempModel { get; set; }
        public bool ActionResult { get; set; }
        public bool ReadWriteResult { get; set; }

        public abstract void HandleFeatureDataReceived(string featureName);

        public virtual void ReadEnabled()
        {
        }

        public virtual void ReadConfiguration()
        {
        }

        public virtual void WriteEnabled()
        {
        }

        public virtual void WriteConfiguration()
        {
        }

        public virtual void ResetConfiguration()
        {
        }

        public void SetActionResultStatus(bool result, string message)
        {
            ActionResult = result;
            StatusMessage = message;
        }

        public void InvokeErrorMessage(string message, string title = null)
        {
            // Always reports a failure while sending settings; a null or empty title falls back to
            // the localized default.
            ErrorMessage?.Invoke(this, new ResultEventArgs(FeatureId, Success.Fail, message, CommunicationAction.SendingSettingsToDevice, string.IsNullOrEmpty(title) ? Strings.LocalizedString1 : title));
        }

        protected void ExecuteReadWriteFunction(Action functionToExecute, string featureItemName)
        {
            lock (FeaturesPending)
            {
                // The name is added before the work runs, so it stays recorded even if
                // functionToExecute throws.
                FeaturesPending.Add(featureItemName);
            }
            functionToExecute();
        }

        protected virtual List<ushort> UsedMemoryBanks()
        {
            // Gives an empty list when no script is assigned.
            return Script != null ? Script.UsedMemoryBanks() : new List<ushort>();
        }

        protected virtual void SetAdditionalScriptRequirements()
        {
        }

        protected virtual void BeforeDataHandlerSciptChange()
        {
        }
    }
}
