using System;
using NetworkLayout;

namespace CommLayerInterface
{
    public interface ICommInitialization
    {
        event EventHandler<StatusEventArgs> CommInitializationDone;
        event EventHandler<StatusEventArgs> CommFinalizationDone;

        bool AbortInitializationSupported { get; }

        bool InitializationRequiresUserAction(NetworkNode node, out string header, out string text);
        bool InitializationRequired(NetworkNode node);
        void InitializeCommunication(NetworkNode node, ReadWriteStatus status, bool setFactoryMode = true);
        void FinalizeCommunication(NetworkNode node);
        void AbortInitialization();
    }
}
