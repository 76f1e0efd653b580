using CommLayerInterface;

namespace CapabilitiesModule
{
    public partial class CapabilitiesFacade
    {
        /// <summary>
        /// End of the communication finalization started by FinalizeCommunication: the run is reported done.
        /// </summary>
        private void OnCommFinalizationDone(object sender, StatusEventArgs eventArgs)
        {
            _commInitializationProxy.CommFinalizationDone -= OnCommFinalizationDone;

            RaiseInitializationDone(false);
        }
    }
}
