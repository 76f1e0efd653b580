/*
 * Pairs a fixed feature identifier with a changeable selection flag; Clone uses the copy
 * constructor to produce a separate instance, and equality compares both values.
 */
using FeatureGenerics;

namespace FeatureOwp
{
    public class OwpFeature
    {
        public OwpFeature(string featureId, bool selected = false)
        {
            FeatureId = featureId;
            Selected = selected;
        }

        public OwpFeature(OwpFeature feature)
        {
            FeatureId = feature.FeatureId;
            Selected = feature.Selected;
        }

        /// <summary>
        /// The setter is private, so the identifier is set only by the constructors; only Selected
        /// changes afterwards.
        /// </summary>
        public string FeatureId { get; private set; }
        public bool Selected { get; set; }

        public OwpFeature Clone()
        {
            return new OwpFeature(this);
        }

        public override bool Equals(object obj)
        {
            OwpFeature of = (OwpFeature)obj;
            if (of == null)
            {
                return false;
            }
            // Matching identifiers alone are not enough: "A" selected and "A" unselected compare
            // unequal.
            return FeatureId.Equals(of.FeatureId) && Selected.Equals(of.Selected);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
