using NetworkLayout;
using System;

namespace FeatureGenerics.Scripts
{
    /// Event arguments class for Feature events
    public class FeatureEventArgs : EventArgs
    {
        /// Constructor
        public FeatureEventArgs(string featureName, bool result, NetworkNode node)
        {
            // Stores the values as given; the properties have private setters, so a handler cannot
            // change the payload.
            FeatureName = featureName;
            Result = result;
            Node = node;
        }

        /// Name of the Feature that triggered the event and for see which Features are used
        public string FeatureName { get; private set; }
        /// The result of the work that were done in the OEM Feature
        public bool Result { get; private set; }
        /// Targeted node for operation
        public NetworkNode Node { get; private set; }
    }
}
