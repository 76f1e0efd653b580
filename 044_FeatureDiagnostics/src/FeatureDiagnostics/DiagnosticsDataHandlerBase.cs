namespace FeatureDiagnostics
{
    using System;

    using FeatureGenerics.DataHandler;
    using FeatureGenerics.ViewModel;

    using Utility;

    /// <summary>
    /// Base class that contains method's handling diagnostics tool updates.
    /// </summary>
    public abstract class DiagnosticsDataHandlerBase : FeatureDataHandlerBase, IDiagnosticsDataHandler
    {
        /// <summary>
        /// The view model must be a DiagnosticsViewModel, or the cast throws InvalidCastException
        /// at construction.
        /// </summary>
        protected DiagnosticsDataHandlerBase(FeatureViewModel viewModel, IFeatures feature, int scriptVersion)
            : base(viewModel, feature)
        {
            this.ScriptVersion = scriptVersion;
            this.DiagnosticsViewModel = (DiagnosticsViewModel)viewModel;
        }

        /// <summary>
        /// An event raised when the network read operation is completed.
        /// </summary>
        public event EventHandler<FeatureGenerics.ResultEventArgs> ReadDone
        {
            // Handlers added here are dropped, so subscribers to ReadDone are never called through
            // this event.
            add
            {
            }

            remove
            {
            }
        }

        /// <summary>
        /// Gets the <see cref="DiagnosticsViewModel"/>.
        /// </summary>
        public DiagnosticsViewModel DiagnosticsViewModel { get; private set; }

        /// <summary>
        /// Gets diagnostics script version
        /// </summary>
        public int ScriptVersion { get; private set; }
    }
}
