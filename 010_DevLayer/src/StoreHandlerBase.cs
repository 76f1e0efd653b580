using System;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using Utility;

/// <summary>
/// Base for store handlers; each implementation must eventually call RaiseStoreDone so listeners on
/// StoreDone learn the store finished.
/// </summary>
abstract class StoreHandlerBase {
    internal abstract void BeginWriteSubmb(NetworkNode node);
    protected void RaiseStoreDone() {
        // Copies the delegate first so an unsubscribe between the null check and the call cannot
        // cause a null invocation.
        EventHandler handler = StoreDone;
        if (handler != null) {
            handler(this, new EventArgs());
        }
    }
    /// <summary>
    /// Raised after all blocks were stored in Nvram
    /// </summary>
    internal event EventHandler StoreDone;
}
