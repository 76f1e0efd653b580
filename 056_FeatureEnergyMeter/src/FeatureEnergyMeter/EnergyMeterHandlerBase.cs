using System;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System.Runtime.CompilerServices;
using System.Linq;
using Utility;
using FeatureGenerics;

namespace FeatureEnergyMeter
{
    /// <summary>
    /// Base Data Handler for Energy Meter Features, inheriting from the FeatureDataHandlerBase and 
    /// implementing IEnergyMeterDataHandler.
    /// </summary>
    internal abstract class EnergyMeterHandlerBase : FeatureDataHandlerBase, IEnergyMeterDataHandler
    {
        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the EnergyMeterHandlerBase class.
        /// </summary>
        /// <param name="viewModel">The ViewModel Instance corresponding to this DataHandler Instance.</param>
        /// <param name="feature">The Feature Instance corresponding to this DataHandler Instance.</param>
        /// <param name="scriptVersion">The Protocol Version, for retrieving the correct protocol script.</param>
        protected EnergyMeterHandlerBase(FeatureViewModel viewModel, IFeatures feature, int scriptVersion) : base(viewModel, feature)
        {
            // Kept as given; the view model cast below does not depend on it.
            this.ScriptVersion = scriptVersion;
            // Throws InvalidCastException when the handler is built with any view model other than
            // EnergyMeterViewModel, so every subclass must be paired with that view model type.
            this.EnergyMeterViewModel = (EnergyMeterViewModel)viewModel;
        }

        #endregion

        #region Public Event(s)

        /// <summary>
        /// Inherited from IFeatureDataHandler.
        /// Not used; subscriptions are ignored.
        /// </summary>
        public event EventHandler<ResultEventArgs> ActionDone
        {
            // Empty accessors drop every subscription, so handlers attached here are never called
            // and need no removal.
            add { }
            remove { }
        }

        /// <summary>
        /// Inherited from IFeatureDataHandler.
        /// Not used; subscriptions are ignored.
        /// </summary>
        public event EventHandler<ResultEventArgs> ResultAvailable
        {
            add { }
            remove { }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The Energy Meter Feature ViewModel Instance.
        /// </summary>
        public EnergyMeterViewModel EnergyMeterViewModel { get; }

        /// <summary>
        /// The Protocol Version, for retrieving the correct protocol script.
        /// </summary>
        public int ScriptVersion { get; }

        #endregion

        #region Public Method(s)

        #region Read / Write

        /// <summary>
        /// Inherited from IEnergyMeterDataHandler.
        /// </summary>
        public void Read()
        {
        }

        /// <summary>
        /// Inherited from IEnergyMeterDataHandler.
        /// </summary>
        public void Reset()
        {
        }

        #endregion

        #endregion
    }
}
