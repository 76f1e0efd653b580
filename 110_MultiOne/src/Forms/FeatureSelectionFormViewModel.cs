/*
 * Builds the entries of a feature selection form for one read, write, save or reset action. The
 * view model holds the feature list and the action, and computes two protection flags across the
 * whole list. Each entry gets one feature's infos plus those shared flags. From the flags, each
 * entry decides whether it is locked and which infos go into Features and which into
 * IndentedFeatures. Only infos whose data handler supports the action are kept.
 */
using System.Collections.Generic;
using System.Linq;
using CommLayerInterface;
using FeaturesHandler;
using static CommLayerInterface.ReadWriteStatus;

namespace MultiOne.Forms
{
    internal class FeatureSelectionFormViewModel
    {
        private readonly ReadWriteStatus _action;
        private readonly LinkedList<MultiOneFeatureInfo> _features;

        internal FeatureSelectionFormViewModel(LinkedList<MultiOneFeatureInfo> features, ReadWriteStatus action)
        {
            _action = action;
            _features = features;
        }

        /// <summary>
        /// New items are built on every read, and each item receives the flags computed over all
        /// features, not only its own.
        /// </summary>
        internal List<FeatureSelectionFormItem> FormFeatures => _features
            .Select(feature => new FeatureSelectionFormItem(
                feature.MasterFeatureHandler.FeatureInfos, HasWriteProtection,
                IsReadProtected, _action, feature.LongName)
            ).ToList();

        /// <summary>
        /// True only for Reset, Save or Write when any info of any feature is OEM write
        /// protectable; it is never true together with IsReadProtected, which requires Read.
        /// </summary>
        internal bool HasWriteProtection => _features.Any(f =>
                                                f.MasterFeatureHandler.FeatureInfos.Any(x => x.IsOemWriteProtectable))
                                            && (_action == Reset || _action == Save || _action == Write);

        internal bool IsReadProtected => _features.Any(f =>
                                             f.MasterFeatureHandler.FeatureInfos.Any(x => x.IsOemReadProtected))
                                         && _action == Read;
    }

    internal class FeatureSelectionFormItem
    {
        private readonly ReadWriteStatus _action;
        private readonly bool _hasWriteProtection;
        private readonly bool _isReadProtected;
        private readonly List<IFeatureInfo> _allFeatures;
        internal FeatureSelectionFormItem(List<IFeatureInfo> allFeatures, bool hasWriteProtection,
            bool isReadProtected, ReadWriteStatus action, string displayName)
        {
            _allFeatures = allFeatures;
            _hasWriteProtection = hasWriteProtection;
            _isReadProtected = isReadProtected;
            _action = action;
            DisplayName = displayName;
        }

        internal bool HasLock
        {
            get
            {
                // With write protection on, an item is locked when every one of its infos is
                // protectable; an item with no infos also passes the All check and is locked.
                if (!_hasWriteProtection || !_allFeatures.All(f => f.IsOemWriteProtectable))
                {
                    if (_isReadProtected)
                    {
                        return _allFeatures.All(f => f.IsOemReadProtected);
                    }

                    return false;
                }

                return true;
            }
        }

        internal string DisplayName { get; }

        internal List<IFeatureInfo> Features
        {
            get
            {
                // Default when no protection flag is set: infos with a non-null facade that
                // supports the action.
                var result = _allFeatures.Where(f => f.DataHandlerFacade != null && FeatureHasCheckbox(f.DataHandlerFacade, _action)).ToList();

                if (_hasWriteProtection)
                {
                    // If only some infos are protectable, the protectable ones are dropped here
                    // and listed by IndentedFeatures instead; e.g. write-protectable A and plain
                    // B, both writable under Write, give Features [B] and IndentedFeatures [A].
                    result = _allFeatures.All(f => f.IsOemWriteProtectable)
                        ? _allFeatures.Where(f => FeatureHasCheckbox(f.DataHandlerFacade, _action)).ToList() 
                        : _allFeatures.Where(f => !f.IsOemWriteProtectable && FeatureHasCheckbox(f.DataHandlerFacade, _action)).ToList();
                }
                else if (_isReadProtected)
                {
                    result = _allFeatures.All(f => f.IsOemReadProtected)
                        ? _allFeatures.Where(f => FeatureHasCheckbox(f.DataHandlerFacade, _action)).ToList() 
                        : _allFeatures.Where(f => !f.IsOemReadProtected && FeatureHasCheckbox(f.DataHandlerFacade, _action)).ToList();
                }

                return result;
            }
        }

        internal List<IFeatureInfo> IndentedFeatures
        {
            get
            {
                // Only write protection produces indented entries; the read-protected case always
                // yields an empty list.
                if (_hasWriteProtection &&
                    _allFeatures.Any(f => f.IsOemWriteProtectable && FeatureHasCheckbox(f.DataHandlerFacade, _action)))
                {
                    if (!_allFeatures.All(f => f.IsOemWriteProtectable))
                    {
                        // Returns every protectable info, including ones whose facade lacks the
                        // action, once at least one of them supports it.
                        return _allFeatures.Where(f => f.IsOemWriteProtectable).ToList();
                    }
                }

                return new List<IFeatureInfo>();
            }
        }

        /// <summary>
        /// Maps the action to the facade's matching capability; a null facade or any action other
        /// than these four gives false.
        /// </summary>
        private static bool FeatureHasCheckbox(IFeatureDataHandlerFacade facade, ReadWriteStatus action)
        {
            if (facade == null)
            {
                return false;
            }

            switch (action)
            {
                case Write:
                    return facade.CanWrite;
                case Read:
                    return facade.CanRead;
                case Save:
                    return facade.CanSave;
                case Reset:
                    return facade.CanReset;
            }

            return false;
        }
    }
}
