using System;

namespace NetworkLayout
{
    /// <summary>
    /// Base of every node address in the network tree. Subclasses raise AddressChanged when their
    /// value changes and keep IsBroadcastAddress in step with it.
    /// </summary>
    public abstract class NetworkAddress
    {
        public event EventHandler AddressChanged;

        public bool IsBroadcastAddress { get; protected set; }

        public abstract int CompareTo(object obj);

        protected void InvokeAddressChanged()
        {
            EventHandler handler = AddressChanged;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }
    }
}
