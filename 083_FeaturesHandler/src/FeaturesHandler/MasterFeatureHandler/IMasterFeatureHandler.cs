/*
 * Declares a handler that owns a list of feature infos, looks them up by feature id, wires or
 * unwires their facade logging and error handlers, processes them for a read or write status, and
 * reports through ActionDone.
 */
using System;
using System.Collections.Generic;
using CommLayerInterface;
using FeatureGenerics;

namespace FeaturesHandler.MasterFeatureHandler
{
    public interface IMasterFeatureHandler
    {
        event EventHandler<MasterFeatureHandlerResultEventArgs> ActionDone;
        List<IFeatureInfo> FeatureInfos { get; }
        void AddFeatureInfo(IFeatureInfo featureInfo);
        IFeatureInfo GetFeatureInfo(string featureId);
        void SetDataHandlerFacadeEvents(IFeatureInfo featureInfo, EventHandler<HighLevelLoggingEventArgs> highLevelLoggingHandler = null, EventHandler<ResultEventArgs> errorMessageHandler = null);
        /// <summary>
        /// This method has the same parameter list as SetDataHandlerFacadeEvents, and both default
        /// the two handlers to null.
        /// </summary>
        void RemoveDataHandlerFacadeEvents(IFeatureInfo featureInfo, EventHandler<HighLevelLoggingEventArgs> highLevelLoggingHandler = null, EventHandler<ResultEventArgs> errorMessageHandler = null);
        /// <summary>
        /// Both ignore flags default to false, so a caller must pass true to have written or
        /// software-only features ignored.
        /// </summary>
        void HandleFeatureInfos(ReadWriteStatus status, bool recoveryExecuting, bool writeAndVerify, bool ignoreWrittenFeatures = false, bool ignoreSoftwareOnlyFeatures = false);
        bool CanRead();
        bool CanWrite();
        bool CanReset();
        bool CanLoad();
        bool CanSave();
    }
}
