using System.Collections.Generic;
using CommLayerInterface;
using DatabaseHandler;

namespace DaliCommunicationModule
{
    /// <summary>
    /// Creates the DALI communication handler the programs register for CommType.DALI.
    /// </summary>
    public static class DaliCommunicationFactory
    {
        /// <summary>
        /// Joins the DALI bus controller with the memory bank, discovery and command parts of the
        /// communication module and returns the DALI comm layer on top of them.
        /// </summary>
        public static ICommHandler CreateDaliCommHandler()
        {
            var daliIoHandlers = new List<DaliIoHandler> { new DaliBusController() };
            var memoryBankModule = new DaliCommunicator(daliIoHandlers);
            var discoverer = new DaliDeviceDiscoverer(daliIoHandlers, memoryBankModule);
            var communication = new DaliCommunication(daliIoHandlers, memoryBankModule, discoverer, new DaliCommandRouter(daliIoHandlers));
            return new DaliCommLayer(MemoryBanksDatabaseHandler.Instance, communication);
        }
    }
}
