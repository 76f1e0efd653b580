/*
 * Finishes a store at once by raising StoreDone, writing nothing.
 */
using Utility;
using Languages;

class PassThroughHandler : StoreHandlerBase
{
    internal override void BeginWriteSubmb(NetworkLayout.NetworkNode node)
    {
        RaiseStoreDone();
    }
}
