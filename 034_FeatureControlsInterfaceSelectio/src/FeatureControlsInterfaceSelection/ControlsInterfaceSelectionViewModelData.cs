/*
 * Holds the view-model state for choosing which control interface a feature uses, stored as four
 * named entries in the base Parameters dictionary: the available interfaces, the selected index
 * into them, and two parallel containers of override interfaces and their enabled flags. Every
 * property casts its entry out of that dictionary, so InitializeParameterDictionary must run
 * before any of them is read. SetSelectedInterfaces turns a list of interface feature ids into an
 * index plus override flags by way of SetSelectedInterface. The two override dictionaries pair the
 * parallel containers by position. Clone and Copy both finish through the base copy.
 */
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility;

namespace FeatureControlsInterfaceSelection
{
    public partial class ControlsInterfaceSelectionViewModelData : FeatureViewModel
    {
        /// <summary>
        /// Builds fresh parameters, then limits the selection to 0..10 and starts it at -1, which
        /// SelectedInterfaceText treats as nothing selected.
        /// </summary>
        public ControlsInterfaceSelectionViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            InitializeParameterDictionary();

            ((Parameter<int>)Parameters[ControlsInterfaceSelectionParameters.SelectedInterface]).Min = 0;
            ((Parameter<int>)Parameters[ControlsInterfaceSelectionParameters.SelectedInterface]).Max = 10;
            ((Parameter<int>)Parameters[ControlsInterfaceSelectionParameters.SelectedInterface]).Value = -1;
        }

        /// <summary>
        /// Used by Clone. Rebuilding the dictionary first gives the clone its own Parameters
        /// dictionary before base.Copy takes over the model's state. It calls base.Copy rather than
        /// the override, so no type check or ViewModelChanged notification happens here.
        /// </summary>
        private ControlsInterfaceSelectionViewModelData(ControlsInterfaceSelectionViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            HasOverrideFunctionality = model.HasOverrideFunctionality;

            InitializeParameterDictionary();
            base.Copy(model);
        }

        /// <summary>
        /// Lives outside the Parameters dictionary, so the copy constructor carries it over by
        /// hand. Copy(FeatureViewModel) does not touch it.
        /// </summary>
        public bool HasOverrideFunctionality { get; set; }

        public Parameter<int> SelectedInterface
        {
            get => (Parameter<int>)Parameters[ControlsInterfaceSelectionParameters.SelectedInterface];
            set => Parameters[ControlsInterfaceSelectionParameters.SelectedInterface] = value;
        }

        public string SelectedInterfaceText
        {
            get
            {
                if (SelectedInterface != null)
                {
                    // The index must fall inside the available list. For example, -1, or 3 with
                    // three interfaces available, both yield an empty string.
                    if (AvailableInterfaces.Parameters.Count > SelectedInterface.Value && SelectedInterface.Value >= 0)
                    {
                        var selectedInterfaceName = AvailableInterfaces.Parameters[SelectedInterface.Value].Name;
                        // Shows the feature's long name when FeatureSet knows the id, otherwise
                        // the raw name.
                        return Utility.FeatureSet.GetLongNameByFeatureId(selectedInterfaceName) ?? selectedInterfaceName;
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Container of available interfaces that are used by this control. Is filled out from a higher level
        /// Updates range of SelectedInterface numeric to available interfaces automatically
        /// </summary>
        public ContainerParameter<Parameter<string>> AvailableInterfaces
        {
            get => (ContainerParameter<Parameter<string>>)Parameters[ControlsInterfaceSelectionParameters.AvailableInterfaces];
            // Keeps the selection's Max at the last valid index of the new container. An empty
            // container gives a Max of -1.
            set
            {
                Parameters[ControlsInterfaceSelectionParameters.AvailableInterfaces] = value;
                ((Parameter<int>)Parameters[ControlsInterfaceSelectionParameters.SelectedInterface]).Max = value.Parameters.Count - 1;
            }
        }

        /// <summary>
        /// Container of interfaces that are overriden by this control. Is filled out from a higher level
        /// </summary>
        public ContainerParameter<Parameter<string>> OverrideInterfaces
        {
            get => (ContainerParameter<Parameter<string>>)Parameters[ControlsInterfaceSelectionParameters.OverrideInterfaces];
            set => Parameters[ControlsInterfaceSelectionParameters.OverrideInterfaces] = value;
        }

        /// <summary>
        /// Container of enabled flags for interfaces that are overriden by this control. Is filled out from a higher level
        /// </summary>
        public ContainerParameter<Parameter<bool>> OverrideInterfacesEnabled
        {
            get => (ContainerParameter<Parameter<bool>>)Parameters[ControlsInterfaceSelectionParameters.OverrideInterfacesEnabled];
            set => Parameters[ControlsInterfaceSelectionParameters.OverrideInterfacesEnabled] = value;
        }

        /// <summary>
        /// Function returns a dictionary with interface and enabled, what interface id is overriden with this input output interface
        /// </summary>
        public Dictionary<string, bool> OverrideInterfacesWithValues
        {
            get
            {
                var interfacesWithValues = new Dictionary<string, bool>();
                // When the two containers differ in length, the result is empty rather than partly
                // filled.
                if (OverrideInterfaces.Parameters.Count == OverrideInterfacesEnabled.Parameters.Count)
                {
                    for (var i = 0; i < OverrideInterfaces.Parameters.Count; ++i)
                    {
                        // Keyed by each override's Value; Dictionary.Add throws if two overrides
                        // share a value.
                        interfacesWithValues.Add(OverrideInterfaces.Parameters[i].Value, OverrideInterfacesEnabled.Parameters[i].Value);
                    }
                }
                return interfacesWithValues;
            }
        }

        /// <summary>
        /// Function returns a dictionary with interface feature and enabled, what interface feature is overriden with this input output interface
        /// </summary>
        public Dictionary<string, bool> OverrideInterfacesFeaturesWithValues
        {
            get
            {
                var interfacesWithValues = new Dictionary<string, bool>();
                if (OverrideInterfaces.Parameters.Count == OverrideInterfacesEnabled.Parameters.Count)
                {
                    for (var i = 0; i < OverrideInterfaces.Parameters.Count; ++i)
                    {
                        // Keyed by Name, the feature id that SetSelectedInterfaces and
                        // SetSelectedInterface match against.
                        interfacesWithValues.Add(OverrideInterfaces.Parameters[i].Name, OverrideInterfacesEnabled.Parameters[i].Value);
                    }
                }

                return interfacesWithValues;
            }
        }

        /// <summary>
        /// Returns false when the ids cannot be mapped onto a selection, true otherwise. An empty
        /// list is accepted and changes nothing.
        /// </summary>
        public bool SetSelectedInterfaces(List<string> interfaces)
        {
            if (!interfaces.Any())
            {
                return true;
            }

            // With several ids, one of them must be Dynadim, DynadimmerDualChannel or CodedMains,
            // checked in that order of priority. That one becomes the selection and the rest
            // become overrides.
            if (interfaces.Count > 1)
            {
                if (!interfaces.Contains(FeatureSet.Dynadim.FeatureId) &&
                    !interfaces.Contains(FeatureSet.DynadimmerDualChannel.FeatureId) &&
                    !interfaces.Contains(FeatureSet.CodedMains.FeatureId))
                {
                    SelectedInterface.Value = -1;
                    return false;
                }

                var featId = interfaces.Contains(FeatureSet.Dynadim.FeatureId)
                    ? FeatureSet.Dynadim.FeatureId
                    : interfaces.Contains(FeatureSet.DynadimmerDualChannel.FeatureId)
                        ? FeatureSet.DynadimmerDualChannel.FeatureId
                        : FeatureSet.CodedMains.FeatureId;

                // First throws InvalidOperationException if the chosen feature id is not among the
                // available interfaces.
                var i = AvailableInterfaces.Parameters.IndexOf(AvailableInterfaces.Parameters.First(s => s.Name == featId));
                SetSelectedInterface(i, interfaces.Where(inter => inter != featId).ToList());

                // Runs after the flags have already been written. For example, with [CodedMains,
                // X], CodedMains is selected and X's flag is enabled. If X is not an override
                // name, the selection is reset and both override containers are emptied before
                // returning false.
                if (interfaces.Any(inter => OverrideInterfaces.Parameters.FindIndex(p => p.Name == inter) == -1 && inter != featId))
                {
                    SelectedInterface.Value = -1;
                    OverrideInterfacesEnabled.Parameters.Clear();
                    OverrideInterfaces.Parameters.Clear();
                    return false;
                }

                return true;
            }

            // Handles a single id. It is selected directly unless it is LineSwitch and LineSwitch
            // is not available.
            var currInterface = AvailableInterfaces.Parameters.FirstOrDefault(s => s.Name == Utility.FeatureSet.LineSwitch.FeatureId);
            if (interfaces.First() != Utility.FeatureSet.LineSwitch.FeatureId || currInterface != null)
            {
                // First throws if the id is not among the available interfaces.
                var indx = AvailableInterfaces.Parameters.IndexOf(AvailableInterfaces.Parameters.First(s => s.Name == interfaces.First()));
                SetSelectedInterface(indx, null);
                return true;
            }

            {
                // When LineSwitch is requested but not available, CodedMains is selected instead.
                // First throws if CodedMains is not available either.
                var indx = AvailableInterfaces.Parameters.IndexOf(AvailableInterfaces.Parameters.First(p => p.Name == Utility.FeatureSet.CodedMains.FeatureId));
                SetSelectedInterface(indx, null);
                return true;
            }
        }

        /// <summary>
        /// Selects the available interface at <paramref name="index"/> (-1: none). When
        /// <paramref name="overrideInterfaces"/> is given, each override interface is enabled exactly
        /// when its name is in that list; null leaves the override flags as they are.
        /// </summary>
        public void SetSelectedInterface(int index, List<string> overrideInterfaces)
        {
            // Writes the index as given; no range check happens in this method.
            SelectedInterface.Value = index;

            if (overrideInterfaces == null)
            {
                return;
            }

            // Stops at the shorter of the two parallel containers, so extra entries in the longer
            // one keep their values.
            for (var i = 0; i < OverrideInterfaces.Parameters.Count && i < OverrideInterfacesEnabled.Parameters.Count; ++i)
            {
                // Any override not named in the list is switched off, not just left alone.
                OverrideInterfacesEnabled.Parameters[i].Value = overrideInterfaces.Contains(OverrideInterfaces.Parameters[i].Name);
            }
        }

        public override object Clone()
        {
            return new ControlsInterfaceSelectionViewModelData(this);
        }

        /// <summary>
        /// Fails for any other view-model type, and otherwise requires equal HasEnabled and
        /// FeatureVersion.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var vm = other as ControlsInterfaceSelectionViewModelData;
            if (vm == null)
            {
                return false;
            }

            var equal = HasEnabled == vm.HasEnabled;
            equal &= FeatureVersion == vm.FeatureVersion;
            // When the device side lists more than two interfaces, the selection only counts if
            // this side shows the GUI default string. In that case the device must show anything
            // but the "none" text. Any other text on this side leaves the selection uncompared.
            if (vm.AvailableInterfaces.Parameters.Count > 2)
            {
                if (SelectedInterfaceText == StringsSettings.SidPlatformStringsGuiDefault)
                {
                    equal &= vm.SelectedInterfaceText != Strings.GuiNone;
                }
            }
            else
            {
                // With two or fewer interfaces, the displayed names must match exactly, so the
                // comparison is by name rather than by index.
                equal &= SelectedInterfaceText == vm.SelectedInterfaceText;
            }

            return equal;
        }

        public override void Copy(FeatureViewModel model)
        {
            var m = model as ControlsInterfaceSelectionViewModelData;

            if (m == null)
            {
                // Copying across view-model types is rejected with an ArgumentException.
                throw new ArgumentException($"{nameof(model)} can't be other type than {nameof(ControlsInterfaceSelectionViewModelData)}");
            }
            base.Copy(m);

            // Notifies listeners only after the base copy has finished.
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Replaces the whole dictionary, so parameter objects held from before are no longer the
        /// ones the properties return.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            var availableInterfaces = new ContainerParameter<Parameter<string>>(ControlsInterfaceSelectionParameters.AvailableInterfaces, Strings.InterfacesStringsGuiAvailable);
            var selectedInterface = new Parameter<int>(ControlsInterfaceSelectionParameters.SelectedInterface, Strings.InterfacesStringsGuiSelected, true, 24, false);
            var overrideInterfaces = new ContainerParameter<Parameter<string>>(ControlsInterfaceSelectionParameters.OverrideInterfaces, Strings.InterfacesStringsGuiOverrideTitle);
            var overrideInterfacesEnabled = new ContainerParameter<Parameter<bool>>(ControlsInterfaceSelectionParameters.OverrideInterfacesEnabled, Strings.InterfacesStringsGuiOverrideEnabled);

            // The keys here are the same constants every property uses to look up and cast its
            // entry. Changing a parameter's type here must match the cast in its property.
            Parameters = new Dictionary<string, Parameter>
            {
                { ControlsInterfaceSelectionParameters.AvailableInterfaces, availableInterfaces },
                { ControlsInterfaceSelectionParameters.SelectedInterface, selectedInterface },
                { ControlsInterfaceSelectionParameters.OverrideInterfaces, overrideInterfaces },
                { ControlsInterfaceSelectionParameters.OverrideInterfacesEnabled, overrideInterfacesEnabled }
            };
        }
    }
}
