using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CapabilitiesModule;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using Utility;

/// <summary>
/// Class is responsible for loading device capabilities and determining supported features
/// </summary>
internal class CapabilitiesLoader
{
    #region Member Variables

    private const string PLACEHOLDER_TOKEN = "placeholder";
    private readonly LayoutLoader _capabilitiesReader;
    private readonly SubCapabilityVersionReader _subCapabilitiesVersionReader;
    private readonly ModeReader _actiLumeModeReader;

    /// <summary>
    /// Left unset, this is the default token, which never reports cancellation.
    /// </summary>
    private CancellationToken _cancellationToken;
    #endregion

    #region Constructor

    internal CapabilitiesLoader(NetworkNode node, ICommunicationManager commManager, Dictionary<MemoryBank, int> memoryBankVersions,
        CancellationToken cancellationToken, List<DeviceFeature> capabilitiesToFilter = null)
    {
        _capabilitiesReader = new LayoutLoader(node, commManager, memoryBankVersions, cancellationToken, capabilitiesToFilter);
        _subCapabilitiesVersionReader = new SubCapabilityVersionReader(node, commManager, cancellationToken);
        _actiLumeModeReader = new ModeReader(node, commManager);
        CancellationSignal = cancellationToken;
    }

    #endregion

    #region Events         

    /// <summary>
    /// Event to signal the features were determined and features details can be queryed.
    /// </summary>
    internal event EventHandler<EventArgs> CapabilitiesInitDone;

    #endregion

    #region Properties

    internal CancellationToken CancellationSignal
    {
        private get => _cancellationToken;
        set
        {
            _cancellationToken = value;
            OnCancellationTokenSet();
        }
    }

    /// <summary>
    /// Returns list of supported sub capabilities with their versions
    /// </summary>
    internal List<VersionedSubCapability> VersionedSubCapabilities
    {
        get;
        private set;
    }
    
    /// <summary>
    /// Returns list of features built from the versioned sub capabilities
    /// </summary>
    internal List<FeatureResult> FeatureResults
    {
        get;
        private set;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Entry point - loads prerequisites for capabilities
    /// </summary>
    internal void ReadSubCapabilities()
    {
        // A cancelled load still raises CapabilitiesInitDone so listeners are not left waiting. In that
        // case FeatureResults keeps its earlier value, which is null on a first load.
        if (CancellationSignal.IsCancellationRequested)
        {
            HandleLoadComplete();
            return;
        }

        // Subscribes before queuing reads so a completion raised during the call is not missed.
        _capabilitiesReader.CapabilitiesReadCompleted += OnCapabilitiesCacheRead;
        _capabilitiesReader.QueueMemoryBankReads();
    }

    /// <summary>
    /// Maps the read capabilities to sub capabilities and starts reading 
    /// their versions
    /// </summary>
    /// <param name="sender">Sender - Capabilities Reader instance</param>
    /// <param name="eventArgs">EventArgs</param>
    private void OnCapabilitiesCacheRead(object sender, EventArgs eventArgs)
    {
        // Unsubscribes first so the handler runs once per Load and is not attached twice when Load
        // is called again.
        _capabilitiesReader.CapabilitiesReadCompleted -= OnCapabilitiesCacheRead;

        if (CancellationSignal.IsCancellationRequested)
        {
            HandleLoadComplete();
            return;
        }

        List<SubCapability> subCapabilities
            = SubCapabilityMapper.MapSubCapabilities(_capabilitiesReader.Capabilities);
        
        _subCapabilitiesVersionReader.SubCapabilitiesVersionsRead += OnVersionSubCapabilitiesMapped;
        _subCapabilitiesVersionReader.StartReading(subCapabilities);
    }

    /// <summary>
    /// Stores the versioned sub capabilities and builds the feature list from them
    /// </summary>
    /// <param name="sender">Sender - SubCapabilityVersionReader instance</param>
    /// <param name="eventArgs">EventArgs</param>
    private void OnVersionSubCapabilitiesMapped(object sender, EventArgs eventArgs)
    {
        // Unsubscribes first so the handler runs once per Load and is not attached twice when Load
        // is called again.
        _subCapabilitiesVersionReader.SubCapabilitiesVersionsRead -= OnVersionSubCapabilitiesMapped;

        if (CancellationSignal.IsCancellationRequested)
        {
            HandleLoadComplete();
            return; 
        }
        // Clones the reader's items so this list keeps its own copies.
        VersionedSubCapabilities
            = _subCapabilitiesVersionReader.VersionedSubCapabilities.Select(cap => (VersionedSubCapability) cap.Clone())
            .ToList();

        FeatureResults
            = SubCapabilityRegistry.BuildFeatures(_subCapabilitiesVersionReader.VersionedSubCapabilities);

        // Mode data is read only when a mode placeholder is present. Otherwise the features are
        // ready as built.
        if (FeatureResults.Any(f => f.FeatureSettings.FeatureId == FeatureSet.ActiLumeWirelessMode.FeatureId + PLACEHOLDER_TOKEN)
            || FeatureResults.Any(f => f.FeatureSettings.FeatureId == FeatureSet.ActiLumeWiredMode.FeatureId + PLACEHOLDER_TOKEN))
        {
            // Subscribes before resetting reads so a completion raised during the call is not
            // missed.
            _actiLumeModeReader.ModesRead += OnDrawModeDataRead;
            _actiLumeModeReader.ResetReads();
        }
        else
        {
            HandleLoadComplete();
        }
    }

    /// <summary>
    /// Replaces placeholder features with features for the available modes and scenes
    /// </summary>
    /// <param name="sender">Sender - ModeReader instance</param>
    /// <param name="eventArgs">EventArgs</param>
    private void OnDrawModeDataRead(object sender, EventArgs eventArgs)
    {
        // Unsubscribes first so the handler runs once per Load and is not attached twice when Load
        // is called again.
        _actiLumeModeReader.ModesRead -= OnDrawModeDataRead;

        if (CancellationSignal.IsCancellationRequested)
        {
            HandleLoadComplete();
            return;
        }
        SetPlaceholders(FeatureSet.ActiLumeWirelessMode.FeatureId);
        SetPlaceholders(FeatureSet.ActiLumeWiredMode.FeatureId);
        SetScenePlaceholders(FeatureSet.ActiLumeWiredScene.FeatureId);

        HandleLoadComplete();
    }

    /// <summary>
    /// Updates FeatureResults according to ActiLume draw modes
    /// 
    /// Draw mode data is used to replicate placeholder features to actual populated draw modes 
    /// </summary>
    /// <param name="featureId">Feature id</param>
    private void SetPlaceholders(string featureId)
    {
        // SingleOrDefault throws if more than one placeholder shares this id. A missing one means
        // there is nothing to expand.
        FeatureResult template
            = FeatureResults.SingleOrDefault(f => f.FeatureSettings.FeatureId == $"{featureId}{PLACEHOLDER_TOKEN}");

        if (template == null)
        {
            return;
        }

        // Remove placeholders now that they'll be replaced with
        // a number of features (1 per draw mode)
        FeatureResults.Remove(template);

        // Replicate each valid draw mode as a unique feature
        foreach (int id in _actiLumeModeReader.AvailableModes)
        {
            // Matching pair of version and script for this draw mode
            FeatureResults.Add(new FeatureResult(
                new FeatureSettings(featureId,
                                    template.FeatureSettings.FeatureVersion,
                                    id),
                template.FeatureScript));
        }
    }

    private void SetScenePlaceholders(string featureId)
    {
        FeatureResult template
            = FeatureResults.SingleOrDefault(f => f.FeatureSettings.FeatureId == $"{featureId}{PLACEHOLDER_TOKEN}");

        if (template == null)
        {
            return;
        }

        // Remove placeholders now that they'll be replaced with
        // a number of features (1 per scene slot)
        FeatureResults.Remove(template);

        int startingContainerValue = StringResources.GetInt(5);
        int endingContainerValue = StringResources.GetInt(10);
        
        // Slots run from the start value up to and including the end value, stepping by the start
        // value; for example, start 2 and end 8 give slots 2, 4, 6 and 8. The start value must be
        // above zero for the loop to end.
        for (int i = startingContainerValue; i <= endingContainerValue; i += startingContainerValue)
        {
            FeatureResults.Add(new FeatureResult(new FeatureSettings(featureId, template.FeatureSettings.FeatureVersion, i), template.FeatureScript));
        }
    }

    /// <summary>
    /// Invokes CapabilitiesInitDone
    /// </summary>
    private void HandleLoadComplete()
    {
        // Every path of a load ends here exactly once, whether it completes or is cancelled.
        CapabilitiesInitDone?.Invoke(this, new EventArgs());
    }

    /// <summary>
    /// Passes the cancellation token to the readers if not null
    /// </summary>
    private void OnCancellationTokenSet()
    {
        if (_capabilitiesReader != null)
        {
            _capabilitiesReader.StopToken = CancellationSignal;
        }

        if (_subCapabilitiesVersionReader != null)
        {
            _subCapabilitiesVersionReader.CancelToken = CancellationSignal;
        }
    }

    #endregion
}
