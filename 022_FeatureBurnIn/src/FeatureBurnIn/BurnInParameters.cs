using System;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureBurnIn
{
    /// <summary>
    /// User level from which a parameter is shown and edited.
    /// </summary>
    public enum UIAccessLevel
    {
        Engineer
    }

    /// <summary>
    /// A parameter the user edits, shown from the given access level.
    /// </summary>
    public class EditableParameter<T> : Parameter<T> where T : IComparable, IEquatable<T>
    {
        public EditableParameter(string valueName, string readableValueName = "", UIAccessLevel uiAccess = UIAccessLevel.Engineer)
            : base(valueName, readableValueName)
        {
            UIAccess = uiAccess;
        }

        public UIAccessLevel UIAccess { get; }
    }

    /// <summary>
    /// A parameter shown as a label only, from the given access level.
    /// </summary>
    public class LabelParameter<T> : Parameter<T> where T : IComparable, IEquatable<T>
    {
        public LabelParameter(string valueName, string readableValueName = "", UIAccessLevel uiAccess = UIAccessLevel.Engineer)
            : base(valueName, readableValueName)
        {
            UIAccess = uiAccess;
        }

        public UIAccessLevel UIAccess { get; }
    }

    /// <summary>
    /// Parameter keys of the burn-in model: the item names FeatureSet.BurnIn gives them.
    /// </summary>
    internal static class FeatureStringKeys
    {
        internal static string BurnInTime => FeatureSet.BurnIn.BurnInTime;
        internal static string BurnInLevel => FeatureSet.BurnIn.BurnInLevel;
        internal static string DefaultBurnInLevel => FeatureSet.BurnIn.DefaultBurnInLevel;
        internal static string DefaultBurnInTimer => FeatureSet.BurnIn.DefaultBurnInTime;
    }

    /// <summary>
    /// Script ids of the burn-in feature (an opaque id holding its own name).
    /// </summary>
    internal static class FeatureScriptStrings
    {
        internal const string BurnInScriptId = "BurnInScriptId";
    }
}
