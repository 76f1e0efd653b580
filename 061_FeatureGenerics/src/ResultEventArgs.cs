using System;
namespace FeatureGenerics {

    /// <summary>
    /// Generic result event args.
    /// </summary>
    public class ResultEventArgs : EventArgs {
        #region CONSTRUCTOR
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="featureName">Feature name.</param>
        /// <param name="success">Success value.</param>
        /// <param name="message">Message.</param>
        /// <param name="action">Communication action</param>
        public ResultEventArgs(string featureName,Success success, string message,CommunicationAction action) {
            // The parameterless constructor leaves every property at its default, so FeatureName,
            // Message and Title are null and Success and CommunicationAction hold their enum
            // defaults until set.
            FeatureName = featureName;
            Success = success;
            Message = message;
            CommunicationAction = action;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="featureName">Feature name.</param>
        /// <param name="success">Success value.</param>
        /// <param name="message">Message.</param>
        /// <param name="action">Communication action</param>
        /// <param name="title">Title.</param>
        public ResultEventArgs(string featureName, Success success, string message, CommunicationAction action,string title)
            : this(featureName, success, message, action) {
            // The base constructor runs first, so Title is the only value this overload adds; the
            // four-argument form leaves Title null.
            Title = title;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ResultEventArgs() {
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Gets or sets the name of the feature.
        /// </summary>
        public string FeatureName {
            // All properties stay settable after construction, so a handler may reuse or amend one
            // instance before raising the event.
            get;
            set;
        }
      
        /// <summary>
        /// Gets or sets success attribute
        /// </summary>
        public Success Success {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the message attribute
        /// </summary>
        public string Message {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the title
        /// </summary>
        public string Title {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the communication action done by the DataHandler.
        /// </summary>
        public CommunicationAction CommunicationAction {
            // Records which action produced this result, letting one handler tell read, write and
            // load results apart.
            get;
            set;
        }
        #endregion
    }
}
