using System;
using System.Collections.Generic;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;

namespace FeatureGenerics.Interfaces
{
    public interface IFeatureDataHandler
    {
        event EventHandler<ResultEventArgs> ErrorMessage;
        event EventHandler<FeatureEventArgs> FeatureDataReceived;
        event EventHandler<FeatureEventArgs> FeatureDataReset;
        event EventHandler<FeatureEventArgs> FeatureDataWritten;

        string FeatureId { get; }
        string FeatureLongName { get; }
        FeatureViewModel Model { get; }
        FeatureViewModel TempModel { get; set; }
        IFeatureScript Script { get; set; }
        NetworkNode ReadNode { get; set; }
        NetworkNode WriteNode { get; set; }
        ReadWriteStatus State { get; set; }
        bool ReadWriteResult { get; set; }
        bool ActionResult { get; set; }
        string StatusMessage { get; set; }
        bool RecoverableErrorDetectedDuringRead { get; set; }
        List<string> FeaturesPending { get; }
        List<ushort> FeatureMemoryBanks { get; }

        void ReadEnabled();
        void ReadConfiguration();
        void WriteEnabled();
        void WriteConfiguration();
        void ResetConfiguration();
        void HandleFeatureDataReceived(string featureName);
        void SetActionResultStatus(bool result, string message);
        void InvokeErrorMessage(string message, string title = null);
    }
}
