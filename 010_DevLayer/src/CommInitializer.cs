/*
 * Runs a node's communication setup and teardown as a chain of asynchronous steps, each continuing
 * from an event callback. Setup calls the proxy's initialization only when the node needs it, then
 * may set an access level, then passes memory bank lists to the dirty-bytes proxy if supported,
 * and reports one combined result through CommunicationInitializeDone. Teardown mirrors this: it
 * may reset the access level, then finalizes through the proxy when needed, and reports through
 * CommunicationFinalizeDone. Each callback unsubscribes itself on its first call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using NetworkLayout;

internal class CommInitializer
{
	private readonly NetworkNode _node;
	private readonly CommInitializationProxy _proxy;
	private readonly DirtyBytesProxy _dirtyProxy;
	private readonly CommLayer.ICommunicationManager _commManager;
	private bool _setAccessLevel;
	/// <summary>
	/// Holds the proxy's initialization result so later steps can AND their outcome into it.
	/// </summary>
	private StatusEventArgs _initializationEventArgs;
	private List<ushort> _initializeMemoryBanksToWrite;
	private List<ushort> _initializeWritableMemoryBanks;

	internal CommInitializer(NetworkNode node, CommLayer.ICommunicationManager commManager)
	{
		_node = node;
		_proxy = new CommInitializationProxy(commManager);
		_dirtyProxy = new DirtyBytesProxy(commManager);
		_commManager = commManager;
	}

	internal event EventHandler<StatusEventArgs> CommunicationInitializeDone;

	internal event EventHandler<StatusEventArgs> CommunicationFinalizeDone;

	internal bool CanAbortInitialization => _proxy.AbortInitializationSupported(_node);

	internal bool TryGetInitializationUserAction(out string header, out string text)
	{
		return _proxy.InitializationRequiresUserAction(_node, out header, out text);
	}

	internal bool IsInitializationRequired()
	{
		return _proxy.InitializationRequired(_node);
	}

	internal void AbortInitialization()
	{
		_proxy.AbortInitialization(_commManager.CurrentCommType);
	}

	/// <summary>
	/// The arguments go into fields because the later steps run from callbacks, not from this call.
	/// </summary>
	internal void BeginInitialization(bool setAccessLevel, ReadWriteStatus status, List<ushort> membanksToWrite, List<ushort> writableMemoryBanks = null)
	{
		_setAccessLevel = setAccessLevel;
		_initializeMemoryBanksToWrite = membanksToWrite;
		_initializeWritableMemoryBanks = writableMemoryBanks;
		// Cleared so a result from an earlier run is not reused.
		_initializationEventArgs = null;

		if (IsInitializationRequired())
		{
			_proxy.CommInitializationDone += OnCommunicationInitialized;
			_proxy.InitializeCommunication(_node, status, ValueSource.rk(0) != 0);
			return;
		}

		SetAccessLevelOrWriteMemoryBanks();
	}

	internal void BeginFinalization(bool resetAccessLevel)
	{
		if (resetAccessLevel && CapabilitiesModule.AccessControl.Levels.Any())
		{
			CapabilitiesModule.AccessControl.AccessLevelSet += OnAccessLevelReset;
			CapabilitiesModule.AccessControl.ResetAccessLevel(_node);
			return;
		}

		FinalizeCommunication();
	}

	private void OnCommunicationInitialized(object sender, StatusEventArgs e)
	{
		_initializationEventArgs = e;
		_proxy.CommInitializationDone -= OnCommunicationInitialized;

		// On failure the access level and memory bank steps are skipped, and the stored args keep
		// Result false after the AND.
		if (!e.Result)
		{
			CompleteInitialization(ValueSource.rk(1) != 0);
			return;
		}

		SetAccessLevelOrWriteMemoryBanks();
	}

	private void SetAccessLevelOrWriteMemoryBanks()
	{
		if (_setAccessLevel && CapabilitiesModule.AccessControl.Levels.Any())
		{
			CapabilitiesModule.AccessControl.AccessLevelSet += OnAccessLevelSet;
			CapabilitiesModule.AccessControl.SetAccessLevel(StringTable.GetString(18888), _node);
			return;
		}

		WriteMemoryBanks();
	}

	private void WriteMemoryBanks()
	{
		var success = ValueSource.rk(0) != 0;

		if (_dirtyProxy.DirtyBytesSupported(_node))
		{
			// The proxy's return value is cast to int, and only a match with rk(0) counts as
			// success.
			success = (int) _dirtyProxy.SetMemorybanksToWrite(_node, _initializeMemoryBanksToWrite, _initializeWritableMemoryBanks) == ValueSource.rk(0);
		}

		CompleteInitialization(success);
	}

	private void OnAccessLevelSet(object sender, CapabilitiesModule.AccessLevelSetEventArgs e)
	{
		CapabilitiesModule.AccessControl.AccessLevelSet -= OnAccessLevelSet;
		WriteMemoryBanks();
	}

	/// <summary>
	/// With no subscriber nothing is built or raised. The proxy's args are reused when
	/// initialization ran; otherwise new args are made. Example: proxy Result true and success
	/// false gives Result false.
	/// </summary>
	private void CompleteInitialization(bool success)
	{
		// Copying the delegate to a local keeps the null check and the call on the same handler if
		// it is unsubscribed in between.
		var handler = CommunicationInitializeDone;

		if (handler == null)
		{
			return;
		}

		if (_initializationEventArgs == null)
		{
			_initializationEventArgs = new StatusEventArgs(success, ValueSource.rk(1) != 0);
		}

		_initializationEventArgs.Result &= success;
		handler(this, _initializationEventArgs);
	}

	private void OnAccessLevelReset(object sender, EventArgs e)
	{
		CapabilitiesModule.AccessControl.AccessLevelSet -= OnAccessLevelReset;
		FinalizeCommunication();
	}

	private void FinalizeCommunication()
	{
		// Without a required initialization there is nothing to undo, so a result is raised at
		// once with no proxy call.
		if (!IsInitializationRequired())
		{
			RaiseCommunicationFinalizeDone(new StatusEventArgs(ValueSource.rk(0) != 0, ValueSource.rk(1) != 0));
			return;
		}

		_proxy.CommFinalizationDone += OnCommunicationFinalized;
		_proxy.FinalizeCommunication(_node);
	}

	private void OnCommunicationFinalized(object sender, StatusEventArgs e)
	{
		_proxy.CommFinalizationDone -= OnCommunicationFinalized;
		RaiseCommunicationFinalizeDone(e);
	}

	private void RaiseCommunicationFinalizeDone(StatusEventArgs e)
	{
		var handler = CommunicationFinalizeDone;

		if (handler == null)
		{
			return;
		}

		handler(this, e);
	}
}
