/*
 * Reports whether a URL can be opened by starting a read through a WebClient whose requests carry
 * a timeout, optionally routed through a proxy. Any failure while connecting yields false.
 */
using System;
using System.Net;

namespace Utility
{
    public static class Connectivity
    {
        public static bool CheckForActiveInternetConnection(string url, bool proxyEnabled, string proxyAddress,
            ushort? proxyPort, int timeout = 0xA)
        {
            // This check runs outside the try, so invalid proxy settings throw ArgumentException
            // instead of returning false.
            if (proxyPort == null && proxyEnabled)
                throw new ArgumentException(Strings.ConnectionCheckInvalidProxySettings);

            try
            {
                // The timeout is in seconds and is multiplied by 1000 to give the milliseconds
                // that WebRequest.Timeout expects; the default of 10 becomes 10000 ms.
                using (var client = new WebClientWithTimeout(timeout * 0x3E8))
                {
                    if (proxyEnabled)
                    {
                        var proxy = new WebProxy(proxyAddress, proxyPort.Value);
                        client.Proxy = proxy;
                    }

                    // Bypassing the cache keeps a stored response from making an unreachable URL
                    // look reachable.
                    client.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);
                    // Only opening the stream matters; it is disposed at once without reading the
                    // body.
                    using (var stream = client.OpenRead(url))
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    internal class WebClientWithTimeout : WebClient
    {
        private readonly int _timeout;

        internal WebClientWithTimeout(int timeout)
        {
            _timeout = timeout;
        }

        /// <summary>
        /// Applies the stored timeout to every request the client creates, skipping it when the
        /// base returns null.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = base.GetWebRequest(address);
            if (request != null)
                request.Timeout = _timeout;
            return request;
        }
    }
}
