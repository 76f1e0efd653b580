// Stand-in for Philips.CPP.Client.NVMModule and ConfigurationHandler (CPP client SDK): the device identity,
// proxy and components the client starts with, and its connection settings.
using System.Collections.Generic;

namespace Philips.CPP.Client
{
    public class NVMModule
    {
        public string eui64;
        public string productId;
        public byte[] privateKey;
        public string kpsNVMPath;
        public ProxyInfo proxyDetails;
        public List<Component> componentList;

        public class ProxyInfo
        {
            public string address;
            public ushort port;
        }

        public class Component
        {
            public string componentId;
            public int componentVersion;
        }
    }

    public class ConfigurationHandler
    {
        public int SetHttpTimeout { get; set; }
        public int SetMaxNumOfRetries { get; set; }
        public int SetPingPongTimeout { get; set; }
        public int SetPriority { get; set; }
        public int SetStackSize { get; set; }
        public string SetFilterList { get; set; }
    }
}
