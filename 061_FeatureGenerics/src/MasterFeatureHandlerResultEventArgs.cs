using System;
using System.Collections.Generic;

namespace FeatureGenerics {
    /// <summary>
    /// Wraps the per-feature results of one batch so a single event reports them all.
    /// </summary>
    public class MasterFeatureHandlerResultEventArgs : EventArgs {
        #region CONSTRUCTOR
        /// <summary>
        /// Constructor
        /// </summary>
        public MasterFeatureHandlerResultEventArgs(List<ResultEventArgs> resultEventArgs) {
            // Stores the caller's list reference as given, with no copy and no null check; the
            // default constructor leaves it null.
            ResultEventArgs = resultEventArgs;
        }
        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public MasterFeatureHandlerResultEventArgs() {
        }
        #region PROPERTIES
        /// <summary>
        /// Gets or sets the list containing the results of the read/load routine.
        /// </summary>
        public List<ResultEventArgs> ResultEventArgs {
            set;
            get;
        }
        #endregion
    }
}
