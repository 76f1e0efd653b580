using System;
using CommLayerInterface;
using NetworkLayout;

/// Key class that describes the Feature, the ReadWrite mode and the targeted Device.
internal class FeatureKey
{
    /// <summary>
    /// All three fields are readonly, so Equals and GetHashCode stay stable while the key sits in a
    /// dictionary or set.
    /// </summary>
    private readonly string _featureFeatureName;
    private readonly ReadWriteStatus _readWriteStatus;
    private readonly NetworkNode _networkNode;

    /// Constructor
    public FeatureKey(string featureName, ReadWriteStatus readWriteStatus, NetworkNode node)
    {
        this._featureFeatureName = featureName;
        this._readWriteStatus = readWriteStatus;
        this._networkNode = node;
    }

    /// The name of the Feature
    internal string FeatureName
    {
        get { return this._featureFeatureName; }
    }

    /// The ReadWriteStatus of the Feature
    internal ReadWriteStatus Status
    {
        get { return this._readWriteStatus; }
    }

    /// The targeted node for the operation
    internal NetworkNode Node
    {
        get { return this._networkNode; }
    }

    /// Checks if the FeatureKey objects contain the same values
    public override bool Equals(object obj)
    {
        // Any non-FeatureKey argument, including null, compares unequal.
        FeatureKey featureKey = obj as FeatureKey;
        if (featureKey == null)
            return false;

        // Two keys are equal only when name, read/write mode and node all match; Node must be
        // non-null here.
        return (String.Equals(this.FeatureName, featureKey.FeatureName) &&
                this.Status.Equals(featureKey.Status) &&
                this.Node.Equals(featureKey.Node));
    }

    /// Returns a hashcode derived from the object members
    public override int GetHashCode()
    {
        // Node is left out of the hash. Keys that differ only by node share a hash bucket, but
        // Equals still tells them apart.
        return (FeatureName.GetHashCode() ^ Status.GetHashCode());
    }
}
