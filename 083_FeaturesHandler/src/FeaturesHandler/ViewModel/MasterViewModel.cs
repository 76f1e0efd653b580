/*
 * Groups child feature view models under one master feature. The master is valid only when every
 * child and the base are valid. Serialization emits one item per child, and copying and device
 * comparison pair children by index. The master listens to ParameterChanged on every child
 * parameter. On a relevant change it detaches, validates and corrects each child and then itself,
 * and reattaches, so corrections made during that pass do not re-enter the handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FeatureGenerics.ViewModel;

namespace FeaturesHandler.ViewModel
{
    public class MasterViewModel : FeatureViewModel
    {
        /// <summary>
        /// Raw PropertyThatChanged values, compared after an int cast, whose changes skip the
        /// validate-and-correct pass.
        /// </summary>
        private const int FirstIgnoredProperty = 79;
        private const int SecondIgnoredProperty = 24;

        public List<FeatureViewModel> ViewModels { get; } = new List<FeatureViewModel>();

        /// <summary>
        /// The new master holds the same child view model instances as the source, not copies, so
        /// edits made through either one reach both.
        /// </summary>
        internal MasterViewModel(MasterViewModel model) : base(model.FeatureId, model.ReadableName,
            model.FeatureVersion, model.FeatureIdExtension)
        {
            ViewModels.AddRange(model.ViewModels);
        }

        protected MasterViewModel(List<FeatureViewModel> viewModels, string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = default)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            ViewModels.AddRange(viewModels);
        }

        public override bool IsValid => ViewModels.All(viewModel => viewModel.IsValid) &&
                                        base.IsValid;

        public override List<SerializedFeatureItemData> Serialize()
        {
            // A master with no readable name serializes to an empty list, whatever its children
            // hold.
            if (string.IsNullOrEmpty(ReadableName)) return new List<SerializedFeatureItemData>();

            var serializedFeatures = new List<SerializedFeatureItemData>();

            foreach (var viewModel in ViewModels)
            {
                // ReadableName serves as a format string when an extension is set: a name "Out
                // {0}" with extension 2 becomes "Out 2".
                var extension = viewModel.FeatureIdExtension.HasValue
                    ? string.Format(viewModel.ReadableName, viewModel.FeatureIdExtension.Value)
                    : viewModel.ReadableName;

                var featureData = new SerializedFeatureItemData(extension, "", "", null);

                foreach (var parameter in viewModel.Parameters)
                {
                    featureData.ItemValues.Add(parameter.Value.Serialize());
                }

                // This uses the master's own FeatureEnabled, so every child with HasEnabled
                // reports the same value.
                if (viewModel.HasEnabled)
                {
                    featureData.ItemValues.Add(new SerializedFeatureItemData(StringsViewModel.EnabledLabel,
                        FeatureEnabled.ToString(), "", null));
                }

                serializedFeatures.Add(featureData);
            }

            return serializedFeatures;
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable,
            bool compareConfiguration)
        {
            var castModel = other as MasterViewModel;

            if (castModel == null)
            {
                throw new ArgumentException("An attempt was made to compare incompatible FeatureViewModels." +
                                            " Please contact Support.");
            }

            // Children are compared by position. A count mismatch, a false result from a child, or
            // any exception from a child counts as unequal rather than propagating.
            if (ViewModels.Count != castModel.ViewModels.Count) return false;
            for (var i = 0; i < castModel.ViewModels.Count; i++)
            {
                var deviceViewModel = castModel.ViewModels[i];
                var viewModel = ViewModels[i];

                try
                {
                    if (!viewModel.EqualsViewModelFromDevice(deviceViewModel, compareEnable, compareConfiguration))
                        return false;
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }

        public override void Copy(FeatureViewModel model)
        {
            if (!(model is MasterViewModel castModel))
            {
                throw new ArgumentException("An attempt was made to copy from incompatible FeatureViewModels." +
                                            " Please contact Support.");
            }

            // Handlers are detached so that each child update does not start a validation pass; a
            // single change notification is raised at the end.
            UnsubscribeEvents();

            base.Copy(model);

            // This indexes this master's list by the source's count, so the source must not have
            // more children than this master.
            for (var i = 0; i < castModel.ViewModels.Count; i++)
            {
                ViewModels[i].Copy(castModel.ViewModels[i]);
            }

            SubscribeEvents();

            InvokeViewModelChanged(false);
        }

        public override object Clone()
        {
            return new MasterViewModel(this);
        }

        public override void InitializeParameterDictionary()
        {
        }

        public override void SubscribeEvents()
        {
            // Detaching first keeps repeated calls from attaching the handler twice.
            UnsubscribeEvents();

            foreach (var viewModel in ViewModels)
            {
                foreach (var parameter in viewModel.Parameters)
                {
                    parameter.Value.ParameterChanged += ParameterChanged;
                }
            }
        }

        public override void UnsubscribeEvents()
        {
            foreach (var viewModel in ViewModels)
            {
                foreach (var parameter in viewModel.Parameters)
                    parameter.Value.ParameterChanged -= ParameterChanged;
            }
        }

        protected override void ParameterChanged(object sender, ParameterChangedEventArgs eventArgs)
        {
            // All other changes validate the children first and then the master, so the master's
            // checks see corrected child values.
            if ((int)eventArgs.PropertyThatChanged != FirstIgnoredProperty &&
                (int)eventArgs.PropertyThatChanged != SecondIgnoredProperty)
            {
                UnsubscribeEvents();

                foreach (var viewModel in ViewModels)
                {
                    viewModel.ValidateAndCorrect();
                }

                ValidateAndCorrect();

                SubscribeEvents();
            }
        }
    }
}
