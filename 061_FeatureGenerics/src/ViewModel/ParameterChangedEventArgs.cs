using System;
using System.Linq;

namespace FeatureGenerics.ViewModel
{
    /// <summary>
    /// Event args that deliver information to the event handler about which property changed for a parameter
    /// If you add one, they should be added below the previous for the appropriate class (i.e. base classes are outlined first)
    /// If you need to add a new type of parameter default input event args (i.e. new class of parameter), you should do so in this order:
    /// 1. Add the new default enum member/s after ParameterName
    /// 2. create new EventArgs type that inherits from ParameterChangedEventArgs and with its own PropertyName enumeration offset by the number of the
    /// enums for the parent class
    /// 3. Add new enum members/s after PropertyName
    /// 4. In subscribing to PropertyChanged events, cast to the new EventArgs type
    /// </summary>
    public class ParameterChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries which property changed and whether the change can be clipped.
        /// </summary>
        public ParameterChangedEventArgs(PropertyName propertyThatChanged, bool canClip)
        {
            PropertyThatChanged = propertyThatChanged;
            CanClip = canClip;
        }

        public PropertyName PropertyThatChanged { get; }

        public bool CanClip { get; private set; }

        /// <summary>
        /// Any marks a change not tied to a single property, such as a child change forwarded from
        /// a container.
        /// </summary>
        public enum PropertyName { Value, Min, Max, Status, StatusMessage, Parameters, Any, AbsoluteValueChanged, None, All, Container, IsSelected };

    }
}
