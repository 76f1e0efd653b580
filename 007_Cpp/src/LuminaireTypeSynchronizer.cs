/*
 * Downloads luminaire type data page by page through the download handler and stores the combined
 * result via the cloud database handler. A download first initializes the handler, and paging
 * starts only in the InitializeDone callback. Byte chunks of one page build up in a buffer until
 * the handler marks the page finished. The page is then decoded, deserialized and added to the
 * collected types. Either another page is requested, or everything is saved and DownloadCompleted
 * is raised.
 */
using DatabaseHandler.EcoFactoryLink;
using Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Utility;
using Utility.EventArgs;

namespace Cpp;

[Obsolete]
public class LuminaireTypeSynchronizer
{
    /// <summary>
    /// Both constants are passed unchanged as the first two arguments of every page request.
    /// </summary>
    private const uint NUMBER_OF_ITEMS = 1000;
    private const uint CHUNK_SIZE = 1024;

    private readonly ILogging _logger;
#pragma warning disable CS0618
    private readonly ICloudDatabaseHandler _cloudDatabaseHandler;
#pragma warning restore CS0618
    private readonly ILuminaireApiDownloadHandler _luminaireApiDownloadHandler;

    /// <summary>
    /// Holds the parsed types from all pages of one run. It is cleared only when a new download's
    /// initialization succeeds.
    /// </summary>
    private readonly List<LuminaireType> _luminaireTypes = new();

    /// <summary>
    /// Raw bytes of the page currently arriving, appended chunk by chunk. It is replaced with a new
    /// list before each page request, so pages are never concatenated.
    /// </summary>
    private List<byte> _luminaireTypesSubset = new();

    public LuminaireTypeSynchronizer(ILuminaireApiDownloadHandler luminaireApiDownloadHandler, ICloudDatabaseHandler cloudDatabaseHandler, ILogging logger)
    {
        _logger = logger;
        _luminaireApiDownloadHandler = luminaireApiDownloadHandler;
        _cloudDatabaseHandler = cloudDatabaseHandler;
    }

    public event EventHandler<ResultEventArgs>? CheckConnectionDone;
    public event EventHandler<ResultEventArgs>? DownloadCompleted;

    public void DownloadLuminairesData()
    {
        // The local handler removes itself on its first call, so each call reacts to one
        // initialization. Removing LuminairesDownloadDone before adding it keeps a single
        // subscription when this method runs repeatedly.
        _luminaireApiDownloadHandler.InitializeDone += OnInitializeDone;
        _luminaireApiDownloadHandler.LuminairesDownloadDone -= HandleLuminairesDownloaded;
        _luminaireApiDownloadHandler.LuminairesDownloadDone += HandleLuminairesDownloaded;
        _luminaireApiDownloadHandler.Initialize();

        void OnInitializeDone(object? sender, ResultEventArgs e)
        {
            _luminaireApiDownloadHandler.InitializeDone -= OnInitializeDone;
            if (!e.Result)
            {
                LogError(e.Message, e.Exception);
                DownloadCompleted?.Invoke(this, new ResultEventArgs(false));
                return;
            }

            // Resetting both buffers here keeps data from an earlier run out of this one; paging
            // starts at index 0.
            _luminaireTypesSubset = new List<byte>();
            _luminaireTypes.Clear();
            _luminaireApiDownloadHandler.DownloadLuminairesData(NUMBER_OF_ITEMS, CHUNK_SIZE, 0);
        }
    }

    internal void HandleLuminairesDownloaded(object? sender, LuminairesDownloadEventArgs e)
    {
        // A failed chunk is logged here and DownloadCompleted is raised with failure.
        if (e.Success)
            OnLuminairesDownload(e);
        else
        {
            LogError(e.Message, e.Exception);
            DownloadCompleted?.Invoke(this, new ResultEventArgs(false));
        }
    }

    public void CheckConnection()
    {
        // Only initializes the handler and forwards its result unchanged through
        // CheckConnectionDone; no data is requested.
        _luminaireApiDownloadHandler.InitializeDone += OnInitializeDone;
        _luminaireApiDownloadHandler.Initialize();

        void OnInitializeDone(object? sender, ResultEventArgs e)
        {
            _luminaireApiDownloadHandler.InitializeDone -= OnInitializeDone;
            CheckConnectionDone?.Invoke(this, e);
        }
    }

    public void SetProxyPreference(bool enabled, string address, ushort? port)
    {
        _luminaireApiDownloadHandler.SetProxyPreference(enabled, address, port);
    }

    private void OnLuminairesDownload(LuminairesDownloadEventArgs response)
    {
        if (response.Data is not null)
        {
            ProcessAndSaveDataReceived(response.Data, response.DownloadIsFinished);
        }
        else
        {
            // With null data only an error is logged: no page is requested and no
            // DownloadCompleted is raised.
            LogError(CppStrings.EmptyResponseMessage);
        }
    }

    private void ProcessAndSaveDataReceived(IEnumerable<byte> data, bool downloadIsFinished)
    {
        var response = data.ToList();

        _luminaireTypesSubset.AddRange(response);

        // we will transfer the whole json file in chunks
        if (!downloadIsFinished)
        {
            return;
        }

        var bytes = _luminaireTypesSubset.ToArray();
        // The UTF-8 bytes are decoded and re-encoded as UTF-16 (Encoding.Unicode), so the stream
        // passed to Deserialize holds UTF-16 text. For example, a three-byte UTF-8 character
        // becomes two bytes.
        var unicodeString = Encoding.UTF8.GetString(bytes, 0, _luminaireTypesSubset.Count);
        var unicodeBytes = Encoding.Unicode.GetBytes(unicodeString);
        var memStream = new MemoryStream(unicodeBytes);
        var luminaireTypesCollection = Deserialize(memStream);
        // Null means deserialization threw and Deserialize has already logged the exception.
        if (luminaireTypesCollection == null)
        {
            LogError(CppStrings.ParseFailedMessage);
            DownloadCompleted?.Invoke(this, new ResultEventArgs(false));
            return;
        }

        _luminaireTypes.AddRange(luminaireTypesCollection.LuminaireTypes);
        var totalItems = luminaireTypesCollection.TotalItems;
        var lastItemIndex = luminaireTypesCollection.LastItemIndex;
        // This compares the total with everything gathered in _luminaireTypes; a further page is
        // requested from lastItemIndex while fewer types than the total have arrived and the
        // latest page was not empty.
        if (totalItems > _luminaireTypes.Count && luminaireTypesCollection.LuminaireTypes.Count > 0)
        {
            _luminaireTypesSubset = new List<byte>();
            // Example: with TotalItems 2500, the first page leaves 1000 collected types, and 1000
            // < 2500, so the next page starts at that page's LastItemIndex.
            _luminaireApiDownloadHandler.DownloadLuminairesData(NUMBER_OF_ITEMS, CHUNK_SIZE, lastItemIndex);
        }
        else
        {
            // Saves everything collected, also when the total was not reached but the last page
            // came back empty.
            _cloudDatabaseHandler.SaveLuminaireTypes(_luminaireTypes);

            // This event fires once, after the last page has been parsed and the types saved.
            DownloadCompleted?.Invoke(this, new ResultEventArgs(true));
        }
    }

    /// <summary>
    /// Returns null instead of throwing, after logging the exception message through the format
    /// string.
    /// </summary>
    private LuminaireTypesCollection? Deserialize(MemoryStream memStream)
    {
        try
        {
            var luminaireTypesCollection = Json.Deserialize<LuminaireTypesCollection>(memStream);
            return luminaireTypesCollection;
        }
        catch (Exception ex)
        {
            LogError(string.Format(CppStrings.DeserializeErrorFormat, ex.Message), ex);
            return null;
        }
    }

    private void LogError(string message, Exception? ex = null)
    {
        // When no logger was supplied, errors are silently dropped.
        if (_logger != null) _logger.Error(message, ex);
    }
}
