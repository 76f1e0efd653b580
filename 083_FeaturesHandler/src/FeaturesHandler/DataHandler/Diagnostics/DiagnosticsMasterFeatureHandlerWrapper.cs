/*
 * Adapts the master feature handler to the diagnostics data handler interface. ReadConfiguration
 * attaches facade events to every feature info, subscribes to ActionDone and starts handling all
 * features. The completion handler detaches everything and merges every feature's diagnostics
 * values into one view model sorted by display name. It then raises ReadDone with a combined
 * success and message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FeatureDiagnostics;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using CommLayerInterface;

namespace FeaturesHandler.DataHandler.Diagnostics
{
    public class DiagnosticsMasterFeatureHandlerWrapper : IDiagnosticsDataHandler
    {
        private readonly MasterFeatureHandler.IMasterFeatureHandler _masterFeatureHandler;

        public DiagnosticsMasterFeatureHandlerWrapper(MasterFeatureHandler.IMasterFeatureHandler masterFeatureHandler)
        {
            _masterFeatureHandler = masterFeatureHandler;
        }

        public event EventHandler<ResultEventArgs> ReadDone;

        public DiagnosticsViewModel DiagnosticsViewModel { get; private set; }

        public int ScriptVersion { get; private set; }

        public void ReadConfiguration()
        {
            foreach (IFeatureInfo item in _masterFeatureHandler.FeatureInfos)
            {
                _masterFeatureHandler.SetDataHandlerFacadeEvents(item);
            }
            // Subscribing before HandleFeatureInfos means completion is not missed even if
            // ActionDone fires during that call.
            _masterFeatureHandler.ActionDone += OnMasterFeatureHandlerOnActionDone;
            _masterFeatureHandler.HandleFeatureInfos(ReadWriteStatus.All, false, false, false, false);
        }

        private void OnMasterFeatureHandlerOnActionDone(object sender, MasterFeatureHandlerResultEventArgs e)
        {
            // Unsubscribing first makes each read one-shot, so a later ReadConfiguration
            // subscribes anew instead of stacking handlers.
            _masterFeatureHandler.ActionDone -= OnMasterFeatureHandlerOnActionDone;
            foreach (IFeatureInfo item in _masterFeatureHandler.FeatureInfos)
            {
                _masterFeatureHandler.RemoveDataHandlerFacadeEvents(item);
            }
            // Cast throws InvalidCastException if any feature info's view model is not a
            // DiagnosticsViewModel.
            List<DiagnosticsViewModel> list = _masterFeatureHandler.FeatureInfos.Select(info => info.ViewModel).Cast<DiagnosticsViewModel>().ToList();
            DiagnosticsViewModel = new DiagnosticsViewModel(Utility.FeatureSet.DiagnosticsLed.FeatureId, Utility.FeatureSet.DiagnosticsLed.LongName, 4, null)
            {
                Values = GetDataAsSortedList(list.SelectMany(vm => vm.Values).ToList())
            };
            // All returns true on an empty list, so no results count as success; results Succeeded
            // and Failed give Failed.
            Success success = e.ResultEventArgs.All(arg => arg.Success == Success.Succeeded) ? Success.Succeeded : Success.Failed;
            // Distinct collapses repeated messages, so "A", "A", "B" become "A, B".
            string message = string.Join(", ", e.ResultEventArgs.Select(arg => arg.Message).Distinct().ToArray());
            OnReadDone(success, message);
        }

        private IList<DiagnosticsValue> GetDataAsSortedList(IEnumerable<DiagnosticsValue> values)
        {
            return (from value in values
                orderby value.DisplayName
                select value).ToList();
        }

        private void OnReadDone(Success success, string message)
        {
            // Copying the delegate before the null check keeps a subscriber leaving in between
            // from causing a null call.
            EventHandler<ResultEventArgs> handler = ReadDone;
            if (handler != null)
            {
                handler(this, new ResultEventArgs(Utility.FeatureSet.DiagnosticsLed.FeatureId, success, message, CommunicationAction.Write));
            }
        }

    }
}
