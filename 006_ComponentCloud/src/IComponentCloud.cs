using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DatabaseHandler.EcoFactoryLink;
using Utility.EventArgs;

namespace ComponentCloud
{
    /// <summary>
    /// The Component Cloud service: sign-in, fixture type download into the cloud database and upload of
    /// fixture-driver combinations. Download and upload report through their events.
    /// </summary>
    public interface IComponentCloud
    {
        event EventHandler<ResultEventArgs> DownloadCompleted;

        event EventHandler<ResultEventArgs> UploadCompleted;

        Task<KeyValuePair<bool, string>> SignIn(string username, string password);

        bool SignOut();

        string ConvertData(string data, bool convert);

        void DownloadFixtureTypes();

        void UploadFixtureDriverCombinations(DevicePayload devicePayload, FixturePayload fixturePayload);

        Task<bool> CheckConnection();

        bool SetProxyPreference(bool enabled, string address, ushort? port);
    }
}
