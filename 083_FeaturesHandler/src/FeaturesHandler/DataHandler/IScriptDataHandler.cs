/*
 * Defines a communication state enum and the contract of a script data handler for one feature:
 * read, write and reset operations with matching capability checks, events for results, logging
 * and errors, read and write network nodes, and privilege queries.
 */
namespace FeaturesHandler.DataHandler
{
    #region Namespaces

    using System;
    using System.Collections.Generic;
    using FeatureGenerics;
    using FeatureGenerics.Interfaces;
    using FeatureGenerics.ViewModel;
    using NetworkLayout;
    #endregion

    /// <summary>
    /// The values run from 0 to 2, so default(CommunicationState) is Reading.
    /// </summary>
    public enum CommunicationState
    {
        Reading,
        Writing,
        Resetting
    }

    public interface IScriptDataHandler
    {
        event EventHandler<ResultEventArgs> ReadDone;
        event EventHandler<ResultEventArgs> WriteDone;
        event EventHandler<HighLevelLoggingEventArgs> HighLevelLogging;
        event EventHandler<ResultEventArgs> ErrorMessage;
        string FeatureId { get; }
        string FeatureLongName { get; }
        List<ushort> FeatureMemoryBanks { get; }
        IFeatureScript Script { get; set; }
        FeatureViewModel Model { get; }
        NetworkNode ReadNode { get; set; }
        NetworkNode WriteNode { get; set; }
        bool RecoverableErrorDetectedDuringRead { get; }
        void SetActionResultStatus(bool result, string message);
        /// <summary>
        /// Read, Write and Reset return void, so their outcomes can only be observed through the
        /// events above and the status members.
        /// </summary>
        void Read();
        void Write();
        void Reset();
        bool CanRead();
        bool CanWrite();
        bool CanReset();
        bool PrivilegesAllowSaving();
        bool PrivilegesAllowLoadingEnabled();
        bool PrivilegesAllowLoadingConfiguration();
        bool PrivilegesShowAllowedOnFeature();
    }
}
