/*
 * Implements IComponentCloud without any network or database work. Sign-in, sign-out and
 * connection checks report success, and the download and upload methods raise their completion
 * events at once with a successful result. Only ConvertData does real work, passing straight
 * through to the conversion wrapper.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ConversionWrapper;
using DatabaseHandler.EcoFactoryLink;
using Utility.EventArgs;

namespace ComponentCloud
{
    public class ComponentCloudMock : IComponentCloud
    {
        public event EventHandler<ResultEventArgs> DownloadCompleted;
        public event EventHandler<ResultEventArgs> UploadCompleted;

        public Task<KeyValuePair<bool, string>> SignIn(string username, string password)
        {
            return Task.Run(() => new KeyValuePair<bool, string>(true, "1234567890"));
        }

        public bool SignOut()
        {
            return true;
        }

        public string ConvertData(string data, bool convert)
        {
            return ConversionDllWrapper.Convert(data, convert);
        }

        public void DownloadFixtureTypes()
        {
            // The event is raised synchronously, before this method returns, so handlers must be
            // attached before the call or they miss the result.
            DownloadCompleted?.Invoke(this, new ResultEventArgs(true, null, null));
        }

        public void UploadFixtureDriverCombinations(DevicePayload devicePayload, FixturePayload fixturePayload)
        {
            // Both payloads are ignored, and the result carries no extra data.
            UploadCompleted?.Invoke(this, new ResultEventArgs(true, null, null));
        }

        public Task<bool> CheckConnection()
        {
            return Task.Run(() => true);
        }

        public bool SetProxyPreference(bool enabled, string address, ushort? port)
        {
            throw new NotSupportedException();
        }
    }
}
