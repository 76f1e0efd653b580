using System;
using Utility.EventArgs;

namespace Cpp
{
    /// <summary>
    /// Starts the CPP client and downloads the luminaire types in pages, each page in chunks.
    /// </summary>
    public interface ILuminaireApiDownloadHandler
    {
        event EventHandler<ResultEventArgs> InitializeDone;

        event EventHandler<LuminairesDownloadEventArgs> LuminairesDownloadDone;

        void Initialize();

        void DownloadLuminairesData(uint numberOfItems, uint chunkSize, int startIndex = 0);

        void SetProxyPreference(bool enabled, string address, UInt16? port);
    }
}
