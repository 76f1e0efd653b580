/*
 * Coordinates one or more script data handlers and file data handlers behind a single object that
 * reads, writes, resets, verifies and checks privileges for a feature. At construction, each
 * feature id is resolved to a privilege code, and the facade subscribes to every script handler's
 * events. A private state machine, held in _state, decides how those events are routed. A plain
 * read or write is forwarded as ReadDone or WriteDone. WriteAndVerify chains the steps: it writes,
 * reads back after a successful write, then hands the read result to VerifyReadData. Each public
 * operation sets _state before starting work, because the event handlers branch on it.
 */
#region using directives
using System;
using System.Collections.Generic;
using System.Linq;
using FeaturesHandler.DataHandler;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
#endregion

namespace FeaturesHandler
{
    /// <summary>
    /// Handles all what it can. In general it follows the facade design pattern.
    /// </summary>
	public partial class FeatureDataHandlerFacade : IFeatureDataHandlerFacade
    {
        #region private fields

        /// <summary>
        /// Source of the privilege checks; it is queried per resolved feature code by the CheckCan*
        /// methods.
        /// </summary>
        private readonly IProductActivator _privileges;
        private readonly string _featureId;
        /// <summary>
        /// Current step of a chained operation. It is read by the event handlers to decide whether
        /// a result is forwarded directly or continues the write–read–verify chain.
        /// </summary>
        private FacadeState _state;
        private readonly List<IScriptDataHandler> _scriptHandlers = new List<IScriptDataHandler>();
        private readonly List<IFileDataHandler> _fileHandlers = new List<IFileDataHandler>();
        /// <summary>
        /// Privilege codes resolved in the constructor, either one per script handler or one for
        /// the facade's own feature id. While this list is empty, every CheckCan* method returns
        /// false.
        /// </summary>
        private readonly List<FeatureCode> _privilegesFeatures = new List<FeatureCode>();
        /// <summary>
        /// Clones of each script handler's model, stored in handler order just before a write or
        /// verify starts, so later reads can be compared against what was sent.
        /// </summary>
        private readonly List<FeatureViewModel> _writtenViewModels = new List<FeatureViewModel>();

        #endregion

        #region constructor(s)

        /// <summary>
        /// Convenience overload that wraps a single script handler and a single file handler into
        /// one-element lists.
        /// </summary>
        internal FeatureDataHandlerFacade(string featureId, IScriptDataHandler scriptHandler, IFileDataHandler fileHandler, IProductActivator privileges)
            : this(featureId, new List<IScriptDataHandler>{scriptHandler}, new List<IFileDataHandler>{fileHandler}, privileges)
        {
        }

        /// <summary>
        /// Resolves privilege codes, stores the handlers and wires up their events. Throws
        /// InvalidOperationException if any feature id cannot be resolved, so a facade is never
        /// built with a partial privilege list.
        /// </summary>
        internal FeatureDataHandlerFacade(string featureId, IEnumerable<IScriptDataHandler> scriptHandlers, IEnumerable<IFileDataHandler> fileHandlers, IProductActivator privileges)
        {
            _featureId = featureId;
            // cast and convert
            var handlers = scriptHandlers as IScriptDataHandler[] ?? scriptHandlers.ToArray();
            _privileges = privileges;
            _scriptHandlers.AddRange(handlers);
            // With two or more handlers, each handler's own FeatureId is resolved. With one
            // handler, or none, only the facade's featureId is resolved; so a single handler whose
            // FeatureId differs from featureId is checked against the facade id.
            if (handlers.Count() > 1)
            {
                foreach (var scriptHandler in handlers)
                {
                    GetPrivilegesFeature(scriptHandler.FeatureId);
                }
            }
            else
            {
                GetPrivilegesFeature(_featureId);
            }
            _fileHandlers.AddRange(fileHandlers);
            foreach (var scriptHandler in _scriptHandlers)
            {
                // Every handler event is routed through the facade, so subscribers of the facade
                // see results only after the state logic has been applied.
                scriptHandler.ReadDone += HandleReadAfterWrite;
                scriptHandler.WriteDone += HandleWriteDone;
                scriptHandler.HighLevelLogging += HandleHighLevelLogging;
                scriptHandler.ErrorMessage += HandleErrorMessage;
            }
            _state = FacadeState.Other;
        }

        #endregion

        #region public events

        public event EventHandler<ResultEventArgs> ReadDone;
        
        public event EventHandler<ResultEventArgs> WriteDone;

        public event EventHandler<ResultEventArgs> VerifyDone;

        public event EventHandler<HighLevelLoggingEventArgs> HighLevelLogging;

        public event EventHandler<ResultEventArgs> ErrorMessage;

        #endregion

        #region public properties

        /// <summary>
        /// The explicit zero-count check matters: Enumerable.All returns true on an empty list, so
        /// without it a facade with no script handlers would report that it can read.
        /// </summary>
        public bool CanRead
        {
            get
            {
                return _scriptHandlers.Count == 0
                           ? false
                           : _scriptHandlers.All(scriptHandler => scriptHandler.CanRead());
            }
        }

        public bool CanWrite
        {
            get
            {
                return _scriptHandlers.Count == 0
                           ? false
                           : _scriptHandlers.All(scriptHandler => scriptHandler.CanWrite());
            }
        }

        public bool CanSave
        {
            get
            {
                return CheckCanSave();
            }
        }

        public bool CanLoad
        {
            get
            {
                return CheckCanLoad();
            }
        }

        /// <summary>
        /// Like CanRead and CanWrite, this is true only if at least one handler exists and every
        /// handler agrees.
        /// </summary>
        public bool CanReset
        {
            get
            {
                return _scriptHandlers.Count == 0
                           ? false
                           : _scriptHandlers.All(scriptHandler => scriptHandler.CanReset());
            }
        }

        /// <summary>
        /// Returns the internal list itself, not a copy, so callers that add or remove handlers
        /// change what every operation iterates.
        /// </summary>
        public List<IScriptDataHandler> ScriptHandlers
        {
            get { return _scriptHandlers; }
        }

        #endregion

        #region public methods

		public void Read()
		{
            _state = FacadeState.Other;
		    ExecuteRead();
		}

        /// <summary>
        /// Snapshots the current models before writing, with _state at Other, so each handler's
        /// WriteDone is forwarded unchanged.
        /// </summary>
        public void Write()
        {
            _state = FacadeState.Other;
            _writtenViewModels.Clear();
            foreach (var scriptHandler in _scriptHandlers)
            {
                _writtenViewModels.Add((FeatureViewModel) scriptHandler.Model.Clone());
            }
            ExecuteWrite();
        }

        public void Reset()
        {
            _state = FacadeState.Other;
            ExecuteReset();
        }

        /// <summary>
        /// Starts the chain: write, then read back, then verify. The WritingBeforeVerify state
        /// makes HandleWriteDone continue with a read instead of just reporting.
        /// </summary>
        public void WriteAndVerify()
        {
            _state = FacadeState.WritingBeforeVerify;
            _writtenViewModels.Clear();
            foreach (var scriptHandler in _scriptHandlers)
            {
                _writtenViewModels.Add((FeatureViewModel)scriptHandler.Model.Clone());
            }
            ExecuteWrite();
        }

	    /// <summary>
	    /// Verifies without writing first: it snapshots the current models as the reference, then
	    /// reads, and ExecuteVerify switches the state to ReadingBeforeVerify.
	    /// </summary>
	    public void Verify()
	    {
	        _state = FacadeState.Other;
	        StoreCurrentViewModels();
	        ExecuteVerify();
	    }

		/// <summary>
		/// Returns true when there are no file handlers, because All is vacuously true on an empty
		/// list.
		/// </summary>
		public bool IsDataValidForSaving()
        {
            return _fileHandlers.All(
                    fileHandler => fileHandler.IsDataValidForSaving());
        }

        #endregion

        #region private methods

        private void StoreCurrentViewModels()
        {
            _writtenViewModels.Clear();
            foreach (var scriptHandler in _scriptHandlers)
            {
                _writtenViewModels.Add((FeatureViewModel)scriptHandler.Model.Clone());
            }
        }

        /// <summary>
        /// FeatureCodeResolver returns a nullable code; a null result aborts construction instead
        /// of adding a gap to _privilegesFeatures.
        /// </summary>
        private void GetPrivilegesFeature(string featureId)
        {
            var privilegesFeature = FeatureCodeResolver.ResolveFeatureCode(featureId);
            if (privilegesFeature == null)
            {
                throw new InvalidOperationException(DataHandlerStrings.LocalizedText09);
            }
            _privilegesFeatures.Add(privilegesFeature.Value);
        }

        /// <summary>
        /// If any handler cannot read, no handler is read at all, and a single failure result is
        /// raised instead. During the read-back that follows a write, that failure goes out as
        /// WriteDone with CommunicationStart; otherwise it goes out as ReadDone with
        /// CommunicationStop.
        /// </summary>
        private void ExecuteRead()
        {
            if (CanRead)
            {
                foreach (var scriptHandler in _scriptHandlers)
                {
                    scriptHandler.Read();
                }
            }
            else
            {
                var e = new ResultEventArgs();
                e.CommunicationAction = _state == FacadeState.ReadingBeforeVerifyAfterWriting ? CommunicationAction.CommunicationStart : CommunicationAction.CommunicationStop;
                e.Success = Success.False;
                e.FeatureName = _featureId;
                e.Message = string.Format(_state == FacadeState.ReadingBeforeVerifyAfterWriting ? DataHandlerStrings.LocalizedText13 : DataHandlerStrings.LocalizedText11, GetCombinedScriptHandlersFeatureId());
                if (_state == FacadeState.ReadingBeforeVerifyAfterWriting)
                {
                    OnWriteDone(e);
                }
                else
                {
                    OnReadDone(e);
                }
            }
        }

        /// <summary>
        /// The failure result is reported as CommunicationStart when it belongs to a WriteAndVerify
        /// chain, and as CommunicationCommit for a plain write. The message lists the long names of
        /// the handlers that refused.
        /// </summary>
        private void ExecuteWrite()
        {
            if (CanWrite)
            {
                foreach (var scriptHandler in _scriptHandlers)
                {
                    scriptHandler.Write();
                }
            }
            else
            {
                var e = new ResultEventArgs();
                e.CommunicationAction = _state == FacadeState.WritingBeforeVerify ? CommunicationAction.CommunicationStart : CommunicationAction.CommunicationCommit;
                e.Success = Success.False;
                e.FeatureName = _featureId;
                e.Message = string.Format(DataHandlerStrings.LocalizedText14, GetCombinedScriptHandlersFeatureLongName());
                OnWriteDone(e);
            }
        }

        /// <summary>
        /// A refused reset is reported through WriteDone, not through a separate event.
        /// </summary>
        private void ExecuteReset()
        {
            if (CanReset)
            {
                foreach (var scriptHandler in _scriptHandlers)
                {
                    scriptHandler.Reset();
                }
            }
            else
            {
                var e = new ResultEventArgs();
                e.CommunicationAction = CommunicationAction.CommunicationStart;
                e.Success = Success.False;
                e.FeatureName = _featureId;
                e.Message = string.Format(DataHandlerStrings.LocalizedText12, GetWriteError());
                OnWriteDone(e);
            }
        }

		/// <summary>
		/// The state is set before reading, so each handler's ReadDone is picked up by
		/// HandleReadAfterWrite and continues to VerifyReadData.
		/// </summary>
		private void ExecuteVerify()
		{
            _state = FacadeState.ReadingBeforeVerify;
            if (CanRead)
            {
                foreach (var scriptHandler in _scriptHandlers)
                {
                    scriptHandler.Read();
                }
            }
            else
            {
                var e = new ResultEventArgs();
                e.CommunicationAction = CommunicationAction.CommunicationStop;
                e.Success = Success.False;
                e.FeatureName = _featureId;
                e.Message = string.Format(DataHandlerStrings.LocalizedText13, GetCombinedScriptHandlersFeatureId());
                OnReadDone(e);
            }
		}

        /// <summary>
        /// Joins, one per line, the FeatureLongName of each handler whose CanWrite() is false. For
        /// example, handlers "A" (writable) and "B" (not writable) give just "B".
        /// </summary>
        private string GetCombinedScriptHandlersFeatureLongName()
        {
            return string.Join(Environment.NewLine, _scriptHandlers.FindAll((l => l.CanWrite() == false)).Select(l => l.FeatureLongName).ToArray());
        }

        /// <summary>
        /// Despite the name, it joins FeatureLongName values, selecting the handlers whose
        /// CanRead() is false.
        /// </summary>
        private string GetCombinedScriptHandlersFeatureId()
        {
            return string.Join(Environment.NewLine, _scriptHandlers.FindAll((l => l.CanRead() == false)).Select(l => l.FeatureLongName).ToArray());
        }

        private string GetWriteError()
        {
            return string.Join(Environment.NewLine, _scriptHandlers.FindAll((l => l.CanReset() == false)).Select(l => l.FeatureLongName).ToArray());
        }

        /// <summary>
        /// Entered after a successful or warning write in WriteAndVerify. On success it reads back,
        /// and the state makes read results continue to verification. On any other outcome it
        /// returns to Other and reports the write result as is.
        /// </summary>
        private void ReadBackAfterWrite(ResultEventArgs resultEventArgs)
        {
            _state = FacadeState.ReadingBeforeVerifyAfterWriting;
            if (resultEventArgs.Success == Success.True || resultEventArgs.Success == Success.Warning)
            {
                ExecuteRead();
                return;
            }
            _state = FacadeState.Other;
            OnWriteDone(resultEventArgs);
        }

        /// <summary>
        /// Receives every handler's ReadDone. Outside a verify chain the result is forwarded
        /// unchanged. Inside the chain, True or Warning results go on to VerifyReadData. Any other
        /// result is rewritten as a failure and raised as WriteDone, even when the chain was
        /// started by Verify alone.
        /// </summary>
        private void HandleReadAfterWrite(object sender, ResultEventArgs resultEventArgs)
        {
            if (_state == FacadeState.ReadingBeforeVerifyAfterWriting || _state == FacadeState.ReadingBeforeVerify)
            {
                // Read-back after a write keeps the communication open (Start); a verify-only read
                // closes it (Stop).
                resultEventArgs.CommunicationAction = _state != FacadeState.ReadingBeforeVerifyAfterWriting
                                                            ? CommunicationAction.CommunicationStop
                                                            : CommunicationAction.CommunicationStart;
                if (resultEventArgs.Success == Success.True || resultEventArgs.Success == Success.Warning)
                {
                    VerifyReadData(resultEventArgs);
                    return;
                }
                resultEventArgs.Message = DataHandlerStrings.LocalizedText05;
                resultEventArgs.Success = Success.False;
                OnWriteDone(resultEventArgs);
            }
            else
            {
                OnReadDone(resultEventArgs);
            }
        }

        /// <summary>
        /// Receives every handler's WriteDone. Only in the WritingBeforeVerify state is a True or
        /// Warning result passed on to the read-back step. A failed write in that state is given
        /// LocalizedText06 and forced to Success.False.
        /// </summary>
        private void HandleWriteDone(object sender, ResultEventArgs resultEventArgs)
        {
            if (_state == FacadeState.WritingBeforeVerify)
            {
                resultEventArgs.CommunicationAction = CommunicationAction.CommunicationStart;
                if (resultEventArgs.Success == Success.True || resultEventArgs.Success == Success.Warning)
                {
                    ReadBackAfterWrite(resultEventArgs);
                    return;
                }
                resultEventArgs.Message = DataHandlerStrings.LocalizedText06;
                resultEventArgs.Success = Success.False;
                OnWriteDone(resultEventArgs);
            }
            else
            {
                OnWriteDone(resultEventArgs);
            }
        }

        private void HandleErrorMessage(object sender, ResultEventArgs resultEventArgs)
        {
            OnErrorMessage(resultEventArgs);
        }

        private void HandleHighLevelLogging(object sender, HighLevelLoggingEventArgs highLevelLoggingEventArgs)
        {
            OnHighLevelLogging(highLevelLoggingEventArgs);
        }

        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe between the null check and the
        /// call cannot cause a NullReferenceException. The other On* methods follow the same
        /// pattern.
        /// </summary>
        private void OnReadDone(ResultEventArgs e)
        {
            var readDone = ReadDone;
            if (readDone == null)
            {
                return;
            }
            readDone(this, e);
        }

        private void OnWriteDone(ResultEventArgs e)
        {
            var writeDone = WriteDone;
            if (writeDone == null)
            {
                return;
            }
            writeDone(this, e);
        }

        private void OnVerifyDone(ResultEventArgs e)
        {
            var verifyDone = VerifyDone;
            if (verifyDone == null)
            {
                return;
            }
            verifyDone(this, e);
        }

        private void OnHighLevelLogging(HighLevelLoggingEventArgs e)
        {
            var eventHandler = HighLevelLogging;
            if (eventHandler == null)
            {
                return;
            }
            eventHandler(this, e);
        }

        private void OnErrorMessage(ResultEventArgs e)
        {
            var eventHandler = ErrorMessage;
            if (eventHandler == null)
            {
                return;
            }
            eventHandler(this, e);
        }

        private bool CheckCanRead()
        {
            return _privilegesFeatures.Count > 0 && _privilegesFeatures.All(privilegesFeature => _privileges.AllowsFeatureOperation(privilegesFeature, PrivilegeKind.EnabledRead));
        }

        private bool CheckCanWrite()
        {
            return _privilegesFeatures.Count > 0 && _privilegesFeatures.All(privilegesFeature => _privileges.AllowsFeatureOperation(privilegesFeature, PrivilegeKind.EnabledWrite));
        }

        private bool CheckCanVerify()
        {
            return _privilegesFeatures.Count > 0 && _privilegesFeatures.All(privilegesFeature => _privileges.AllowsFeatureOperation(privilegesFeature, PrivilegeKind.EnabledRead));
        }

        private bool CheckCanReset()
        {
            return _privilegesFeatures.Count > 0 && _privilegesFeatures.All(privilegesFeature => _privileges.AllowsFeatureOperation(privilegesFeature, PrivilegeKind.EnabledWrite));
        }

        /// <summary>
        /// Loading is allowed if every feature grants EnabledLoad. Failing that, it is still
        /// allowed if every feature grants EnabledRead. For example, if feature A grants Load and
        /// Read but B grants only Read, the first test fails and the second passes.
        /// </summary>
        private bool CheckCanLoad()
        {
            if (_privilegesFeatures.Count > 0 &&
                _privilegesFeatures.All(privilegesFeature => _privileges.AllowsFeatureOperation(privilegesFeature, PrivilegeKind.EnabledLoad)))
            {
                return true;
            }
            return _privilegesFeatures.Count > 0 && _privilegesFeatures.All(privilegesFeature => _privileges.AllowsFeatureOperation(privilegesFeature, PrivilegeKind.EnabledRead));
        }

        private bool CheckCanSave()
        {
            return _privilegesFeatures.Count > 0 && _privilegesFeatures.All(privilegesFeature => _privileges.AllowsFeatureOperation(privilegesFeature, PrivilegeKind.Save));
        }

        #endregion

        #region private types

        /// <summary>
        /// Steps of the read, write and verify chains; Other means results are forwarded without
        /// chaining.
        /// </summary>
        private enum FacadeState
        {
            Other = 0,
            ReadingBeforeVerifyAfterWriting = 1,
            WritingBeforeVerify = 2,
            ReadingBeforeVerify = 3,
        }

        #endregion
    }
}
