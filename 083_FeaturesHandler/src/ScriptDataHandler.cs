using System;
using System.Collections.Generic;
using System.Linq;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeaturesHandler;
using FeaturesHandler.DataHandler;
using NetworkLayout;
using Success = FeatureGenerics.Success;
using Utility;

internal class ScriptDataHandler : IScriptDataHandler
{
    #region Fields

    private readonly bool _isResettable;

    private readonly IProductActivator _privileges;

    private readonly FeatureCode _privilegesFeature;

    private readonly ApplicationProfile _applicationProfile;

    private readonly IFeatureDataHandler _dataHandler;

    #endregion

    #region Constructors

    /// <summary>
    /// Constructor for the <see cref="IScriptDataHandler"/>
    /// </summary>
    /// <param name="dataHandler"><see cref="IFeatureDataHandler"/> used as lower layer <see cref="IScriptDataHandler"/></param>
    /// <param name="privileges">The <see cref="IProductActivator"/></param>
    /// <param name="profile">The <see cref="ApplicationProfile"/></param>
    /// <param name="isResettable">Flag to see if the feature is resettable</param>
    internal ScriptDataHandler(IFeatureDataHandler dataHandler, IProductActivator privileges, ApplicationProfile profile, bool isResettable = false)
    {
        _dataHandler = dataHandler;
        _privileges = privileges;
        _applicationProfile = profile;
        // Fails construction when the feature id has no privilege code, so every later privilege
        // check has a valid code to use.
        FeatureCode? privilegesFeature = FeatureCodeResolver.ResolveFeatureCode(_dataHandler.FeatureId);
        if (privilegesFeature == null) throw new InvalidOperationException(DataHandlerStrings.LocalizedText09);
        _privilegesFeature = privilegesFeature.Value;

        // Subscribed in the constructor and never removed, so the lower layer keeps this instance
        // alive as long as it lives itself.
        _dataHandler.FeatureDataWritten += OnWriteReceived;

        _dataHandler.FeatureDataReceived += OnFeatureDataReceived;

        _isResettable = isResettable;

        _dataHandler.ErrorMessage += _dataHandler_ErrorMessage;

        _dataHandler.FeatureDataReset += OnFeatureDataReset;
    }

    #endregion

    #region Events

    /// <summary>
    /// Event that triggers when write is done
    /// </summary>
    public event EventHandler<FeatureGenerics.ResultEventArgs> WriteDone;

    /// <summary>
    /// Event that triggers when read is done
    /// </summary>
    public event EventHandler<FeatureGenerics.ResultEventArgs> ReadDone;

    /// <summary>
    /// Event that triggers when high level logging is done
    /// </summary>
    public event EventHandler<HighLevelLoggingEventArgs> HighLevelLogging;

    /// <summary>
    /// Event that triggers when there is an error message
    /// </summary>
    public event EventHandler<FeatureGenerics.ResultEventArgs> ErrorMessage;
    #endregion

    #region Read/Write

    /// <summary>
    /// Read from the devices
    /// </summary>
    public void Read()
    {
        // Reset for each new read or write so that the flag only describes the current operation;
        // Reset leaves it unchanged.
        _dataHandler.RecoverableErrorDetectedDuringRead = false;

        // Communicate
        _dataHandler.State = ReadWriteStatus.Reading;
        // Must run after State is set and before any early return, so a failure raised here is
        // reported under the new operation and old pending names or results do not leak into it.
        ClearStatus();
        // Check if the feature is supported by the hardware
        if (_dataHandler.Script == null)
        {
            OnReadWriteResultReceived(Success.Failed, DataHandlerStrings.LocalizedText19);
            return;
        }

        // The read works on a clone, so the shown model is only replaced after every sub-feature
        // has finished and validation has run (see OnReadWriteFinished).
        _dataHandler.TempModel = (FeatureGenerics.ViewModel.FeatureViewModel)Model.Clone();

        // Set once at least one permitted sub-operation starts; if neither privilege is granted
        // the read fails without touching the device.
        bool allowed = false;

        // Check if the user is allowed to read enabled
        if (_privileges.AllowsFeatureOperation(_privilegesFeature, PrivilegeKind.EnabledRead))
        {
            try
            {
                // An exception from the first call returns at once, so the configuration read is
                // never attempted after it.
                _dataHandler.ReadEnabled();
                allowed = true;
            }
            catch (InvalidCastException)
            {
                OnReadWriteResultReceived(Success.Failed, DataHandlerStrings.LocalizedText03);
                return;
            }
            catch (ArgumentException)
            {
                OnReadWriteResultReceived(Success.Failed, DataHandlerStrings.LocalizedText04);
                return;
            }
        }
        // Check if the user is allowed to read configuration
        if (_privileges.AllowsFeatureOperation(_privilegesFeature, PrivilegeKind.ConfigurationRead))
        {
            try
            {
                _dataHandler.ReadConfiguration();
                allowed = true;
            }
            catch (InvalidCastException)
            {
                OnReadWriteResultReceived(Success.Failed, DataHandlerStrings.LocalizedText03);
                return;
            }
            catch (ArgumentException)
            {
                OnReadWriteResultReceived(Success.Failed, DataHandlerStrings.LocalizedText04);
                return;
            }
        }

        if (!allowed)
        {
            OnReadWriteResultReceived(Success.Failed, "No privileges");
            return;
        }

        // After the requests are started, an empty pending list means no sub-feature is awaited
        // and no completion will ever arrive, so a warning is raised here instead of leaving the
        // caller waiting.
        List<string> pending = _dataHandler.FeaturesPending;
        // Locks the same list instance that the completion handlers lock, so this check cannot
        // interleave with a completion removing the last entry.
        lock (pending)
        {
            if (!_dataHandler.FeaturesPending.Any())
                OnReadWriteResultReceived(Success.Warning, "Read failed. No features should be pending yet.");
        }
    }

    /// <summary>
    /// Write to the devices
    /// </summary>
    public void Write()
    {
        _dataHandler.RecoverableErrorDetectedDuringRead = false;

        // Communicate
        _dataHandler.State = ReadWriteStatus.Writing;
        ClearStatus();
        // Check if the feature is supported by the hardware
        if (_dataHandler.Script == null)
        {
            OnReadWriteResultReceived(Success.Failed, DataHandlerStrings.LocalizedText19);
            return;
        }
        // An invalid model is rejected before the clone, so nothing is sent to the devices.
        if (!Model.IsValid)
        {
            OnReadWriteResultReceived(Success.Failed, "Feature model is not valid.");
            return;
        }

        _dataHandler.TempModel = (FeatureGenerics.ViewModel.FeatureViewModel)Model.Clone();

        bool allowed = false;

        // Check if the user is allowed to write enabled
        if (_privileges.AllowsFeatureOperation(_privilegesFeature, PrivilegeKind.EnabledWrite))
        {
            try
            {
                _dataHandler.WriteEnabled();
                allowed = true;
            }
            catch (InvalidCastException)
            {
                OnReadWriteResultReceived(Success.Failed, DataHandlerStrings.LocalizedText03);
                return;
            }
            catch (ArgumentException)
            {
                OnReadWriteResultReceived(Success.Failed, DataHandlerStrings.LocalizedText06);
                return;
            }
        }
        // Check if the user is allowed to write configuration
        if (_privileges.AllowsFeatureOperation(_privilegesFeature, PrivilegeKind.ConfigurationWrite))
        {
            try
            {
                _dataHandler.WriteConfiguration();
                allowed = true;
            }
            catch (InvalidCastException)
            {
                OnReadWriteResultReceived(Success.Failed, DataHandlerStrings.LocalizedText03);
                return;
            }
            catch (ArgumentException)
            {
                // Unlike the other argument failures, this message is formatted with the feature's
                // long name.
                OnReadWriteResultReceived(Success.Failed, string.Format(DataHandlerStrings.LocalizedText06, FeatureLongName));
                return;
            }
        }

        if (!allowed)
        {
            OnReadWriteResultReceived(Success.Failed, "No privileges");
            return;
        }

        List<string> pending = _dataHandler.FeaturesPending;
        lock (pending)
        {
            if (!_dataHandler.FeaturesPending.Any())
                OnReadWriteResultReceived(Success.Warning, "Write failed. No features should be pending yet.");
        }
    }

    /// <summary>
    /// Reset the devices
    /// </summary>
    public void Reset()
    {
        // Communicate
        _dataHandler.State = ReadWriteStatus.Resetting;

        ClearStatus();
        if (_dataHandler.Script == null)
        {
            OnReadWriteResultReceived(Success.Failed, DataHandlerStrings.LocalizedText19);
            return;
        }

        // Reset needs both write privileges, whereas Write accepts either one; CanReset, through
        // CanWrite, also accepts either one.
        if (!_privileges.AllowsFeatureOperation(_privilegesFeature, PrivilegeKind.EnabledWrite) || !_privileges.AllowsFeatureOperation(_privilegesFeature, PrivilegeKind.ConfigurationWrite))
        {
            OnReadWriteResultReceived(Success.Failed, "No privileges");
            return;
        }
        try
        {
            _dataHandler.ResetConfiguration();
        }
        catch (InvalidCastException)
        {
            OnReadWriteResultReceived(Success.Failed, DataHandlerStrings.LocalizedText03);
            return;
        }
        catch (ArgumentException)
        {
            OnReadWriteResultReceived(Success.Failed, DataHandlerStrings.LocalizedText06);
            return;
        }
        // Same empty-pending guard as in Read; the warning text says "Write" because a reset is
        // reported through WriteDone.
        List<string> pending = _dataHandler.FeaturesPending;
        lock (pending)
        {
            if (!_dataHandler.FeaturesPending.Any())
                OnReadWriteResultReceived(Success.Warning, "Write failed. No features should be pending yet.");
        }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the feature id
    /// </summary>
    public string FeatureId
    {
        get { return _dataHandler.FeatureId; }
    }

    /// <summary>
    /// Gets the feature long name
    /// </summary>
    public string FeatureLongName
    {
        get { return _dataHandler.FeatureLongName; }
    }

    /// <summary>
    /// Get/Set the feature read node
    /// </summary>
    public NetworkNode ReadNode
    {
        get { return _dataHandler.ReadNode; }
        set { _dataHandler.ReadNode = value; }
    }

    /// <summary>
    /// Get/Set the feature write node
    /// </summary>
    public NetworkNode WriteNode
    {
        get { return _dataHandler.WriteNode; }
        set { _dataHandler.WriteNode = value; }
    }

    /// <summary>
    /// Get/Set the feature script
    /// </summary>
    public IFeatureScript Script
    {
        get { return _dataHandler.Script; }
        set { _dataHandler.Script = value; }
    }

    /// <summary>
    /// Gets the feature view model
    /// </summary>
    public FeatureGenerics.ViewModel.FeatureViewModel Model
    {
        get { return _dataHandler.Model; }
    }

    /// <summary>
    /// Gets the feature data
    /// </summary>
    public List<ushort> FeatureMemoryBanks
    {
        get { return _dataHandler.FeatureMemoryBanks; }
    }

    /// <summary>
    /// Gets flag that there was a recoverable error during read
    /// </summary>
    public bool RecoverableErrorDetectedDuringRead
    {
        get { return _dataHandler.RecoverableErrorDetectedDuringRead; }
    }

    #endregion

    #region Privileges

    /// <summary>
    /// Determines whether the specified Feature is allowed to read
    /// </summary>
    public bool CanRead()
    {
        return _privileges.AllowsFeatureOperation(_privilegesFeature, PrivilegeKind.EnabledRead) ||
               _privileges.AllowsFeatureOperation(_privilegesFeature, PrivilegeKind.ConfigurationRead);
    }

    /// <summary>
    /// Determines whether the specified Feature is allowed to write
    /// </summary>
    public bool CanWrite()
    {
        return _privileges.AllowsFeatureOperation(_privilegesFeature, PrivilegeKind.EnabledWrite) ||
               _privileges.AllowsFeatureOperation(_privilegesFeature, PrivilegeKind.ConfigurationWrite);
    }

    /// <summary>
    /// Determines whether the specified Feature is allowed to reset
    /// </summary>
    public bool CanReset()
    {
        // Reset additionally needs the feature to have been built as resettable.
        return CanWrite() && _isResettable;
    }

    /// <summary>
    /// Determines whether the specified Feature is allowed to save
    /// </summary>
    public bool PrivilegesAllowSaving()
    {
        return _privileges.AllowsFeatureOperation(_privilegesFeature, PrivilegeKind.Save);
    }

    /// <summary>
    /// Determines whether the specified Feature is allowed loading Enabled
    /// </summary>
    public bool PrivilegesAllowLoadingEnabled()
    {
        return _privileges.AllowsFeatureOperation(_privilegesFeature, PrivilegeKind.EnabledLoad);
    }

    /// <summary>
    /// Determines whether the specified Feature is allowed loading Configuration
    /// </summary>
    public bool PrivilegesAllowLoadingConfiguration()
    {
        return _privileges.AllowsFeatureOperation(_privilegesFeature, PrivilegeKind.ConfigurationLoad);
    }

    /// <summary>
    /// Determines whether privileges shows allowed on the specified Feature
    /// </summary>
    public bool PrivilegesShowAllowedOnFeature()
    {
        return _privileges.IsFeatureEnabled(_privilegesFeature);
    }

    #endregion

    #region Other

    /// <summary>
    /// Sets the action result properties
    /// </summary>
    /// <param name="result">flag for the action</param>
    /// <param name="message">the message for the user</param>
    public void SetActionResultStatus(bool result, string message)
    {
        _dataHandler.SetActionResultStatus(result, message);
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Handler when the feature has finished read
    /// </summary>
    public void OnFeatureDataReceived(object sender, FeatureGenerics.Scripts.FeatureEventArgs e)
    {
        // ANDing keeps the overall result false once any sub-feature has failed; ClearStatus
        // resets it to true at the start of each operation.
        _dataHandler.ReadWriteResult &= e.Result;

        _dataHandler.HandleFeatureDataReceived(e.FeatureName);
        // Logs this single sub-feature against the read node before the completion check, so the
        // log entry always precedes any overall ReadDone it triggers.
        OnReadWriteResultReceived(e.Result, CommunicationState.Reading, FeatureSet.GetDisplayName(e.FeatureName), ReadNode.Address, DateTime.Now);

        // Check if all features are read
        OnReadWriteResultReceived(e.FeatureName);
    }

    /// <summary>
    /// Handler when the feature has received a reset result
    /// </summary>
    protected void OnFeatureDataReset(object sender, FeatureGenerics.Scripts.FeatureEventArgs e)
    {
        _dataHandler.ReadWriteResult &= e.Result;

        // Reset results are logged against the write node, as writes are.
        OnReadWriteResultReceived(e.Result, CommunicationState.Resetting, FeatureSet.GetDisplayName(e.FeatureName), WriteNode.Address, DateTime.Now);

        // Check if all features are reset
        OnReadWriteResultReceived(e.FeatureName);
    }

    /// <summary>
    /// Handler when the feature has finished write
    /// </summary>
    private void OnWriteReceived(object sender, FeatureGenerics.Scripts.FeatureEventArgs e)
    {
        _dataHandler.ReadWriteResult &= e.Result;

        OnReadWriteResultReceived(e.Result, CommunicationState.Writing, FeatureSet.GetDisplayName(e.FeatureName), WriteNode.Address, DateTime.Now);

        // Check if all features are written
        OnReadWriteResultReceived(e.FeatureName);
    }

    private void OnReadWriteResultReceived(string name)
    {
        List<string> pending = _dataHandler.FeaturesPending;
        lock (pending)
        {
            // Remove only if present: a duplicate or late completion for a name no longer pending
            // leaves the set unchanged, yet the count check below still runs and can report a
            // second result once the set is empty.
            if (_dataHandler.FeaturesPending.Contains(name))
                _dataHandler.FeaturesPending.Remove(name);

            // Check if all features are read
            if (_dataHandler.FeaturesPending.Count != 0)
                return;
            // If the state was reading, there are no pending features in that feature.
            // The values are now loaded into the model
            if (_dataHandler.State == ReadWriteStatus.Reading)
                OnReadWriteFinished();
            // If all features are read/write, check if the read/write was succesful
            if (_dataHandler.ActionResult)
                _dataHandler.StatusMessage = !_dataHandler.ReadWriteResult ? DataHandlerStrings.LocalizedText01 : DataHandlerStrings.LocalizedText18;

            // Success needs both flags: ReadWriteResult is the AND of every sub-feature result
            // since ClearStatus, so a single failed sub-feature makes the whole operation fail.
            if (_dataHandler.ActionResult && _dataHandler.ReadWriteResult)
                // Reading/writing OK
                OnReadWriteResultReceived(Success.Successful, _dataHandler.StatusMessage);
            else
                // Reading/writing was NOT OK
                OnReadWriteResultReceived(Success.Failed, _dataHandler.StatusMessage);
        }
    }

    /// <summary>
    /// Method to validate the model of the feature after reading for constraints
    /// </summary>
    private void OnReadWriteFinished()
    {
        // Validation runs on the temporary copy; the shown model only changes if CopyViewModel
        // succeeds, and a failed copy raises ErrorMessage instead.
        _dataHandler.TempModel.Validate();
        if (!FeatureViewModelCopier.CopyViewModel(_applicationProfile, _dataHandler.TempModel, Model))
            _dataHandler.InvokeErrorMessage(string.Format(DataHandlerStrings.LocalizedText02, FeatureId), null);
    }

    private void ClearStatus()
    {
        // The lock is taken on the list instance fetched once, which matches the lock in the
        // completion handlers.
        List<string> pending = _dataHandler.FeaturesPending;
        lock (pending)
        {
            _dataHandler.FeaturesPending.Clear();
        }
        // Starts true so that the AND of the sub-feature results stays true only when every result
        // is true.
        _dataHandler.ReadWriteResult = true;
        _dataHandler.ActionResult = true;
        _dataHandler.StatusMessage = string.Empty;
    }

    /// <summary>
    /// Method that only raises when all features have communicated
    /// </summary>
    /// <param name="result">The <see cref="Success"/></param>
    /// <param name="message">the message</param>
    private void OnReadWriteResultReceived(Success result, string message)
    {
        // Resetting and Writing both raise WriteDone; the action value tells them apart. Any state
        // other than Reading or Resetting counts as a write.
        EventHandler<FeatureGenerics.ResultEventArgs> resultEventHandler = null;
        CommunicationAction action = default(CommunicationAction);

        if (_dataHandler.State == ReadWriteStatus.Reading)
        {
            resultEventHandler = ReadDone;
            action = CommunicationAction.Reading;
        }
        else if (_dataHandler.State == ReadWriteStatus.Resetting)
        {
            resultEventHandler = WriteDone;
            action = CommunicationAction.Resetting;
        }
        else
        {
            resultEventHandler = WriteDone;
            action = CommunicationAction.Writing;
        }

        // Inform the UI
        if (resultEventHandler != null)
        {
            resultEventHandler(this, new FeatureGenerics.ResultEventArgs(FeatureId, result, message,
                                                         action));
        }

    }

    private void OnReadWriteResultReceived(bool succes, CommunicationState state, string feature, NetworkAddress addr, DateTime timeStamp)
    {
        HighLevelLoggingEventArgs args = new HighLevelLoggingEventArgs();
        args.Succes = succes;
        args.FeatureSet = feature;
        args.TimeStamp = timeStamp;
        args.State = state;
        args.FeatureName = FeatureLongName;
        args.Addr = addr;
        EventHandler<HighLevelLoggingEventArgs> resultHighLevelLoggingDone = HighLevelLogging;
        // The handler is copied to a local first, so an unsubscribe between the check and the call
        // cannot leave a null delegate to invoke.
        if (resultHighLevelLoggingDone == null) return;
        resultHighLevelLoggingDone(this, args);
    }

    private void _dataHandler_ErrorMessage(object sender, FeatureGenerics.ResultEventArgs e)
    {
        var resultErrorMessage = ErrorMessage;
        if (resultErrorMessage == null) return;
        // Forwards the original sender rather than this instance.
        resultErrorMessage(sender, e);
    }
    #endregion
}
