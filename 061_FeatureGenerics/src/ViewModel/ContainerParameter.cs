using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FeatureGenerics.ViewModel
{
    /// <summary>
    /// Holds child parameters of type T and derives its validity, status text and serialized form
    /// from them; any change in the list or in a child is forwarded as this parameter's own change
    /// notification.
    /// </summary>
    public class ContainerParameter<T> : Parameter where T : Parameter
    {
        private ParameterList<T> _parameters = new ParameterList<T>();

        //stop referencing this object, Parameters property is what should be used to modify parameters' contents

        private ContainerParameter(ContainerParameter<T> containerParameter) : base(containerParameter.Name, containerParameter.ReadableName)
        {

            // Children are cloned so the copy never shares instances, and so never shares change
            // subscriptions, with the source.
            foreach(T parameter in containerParameter.Parameters)
            {
                _parameters.Add((T)parameter.Clone());
            }

            // Subscribed after the loop, so filling the list raises no notifications from the new
            // object.
            _parameters.CollectionChanged += ParameterChanged;

            Unit = containerParameter.Unit;
        }

        public ContainerParameter(string name, string readableName = "") : base(name, readableName)
        {

            _parameters.CollectionChanged += ParameterChanged;
        }

        /// <summary>
        /// Child messages are concatenated with no separator, and this container's own message
        /// comes last.
        /// </summary>
        public override string StatusMessage => _parameters.Aggregate(string.Empty, (current, parameter) => current + parameter.StatusMessage) + _message;
        public ParameterList<T> Parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                // A list with the same items in the same order is ignored, so no notification and
                // no resubscription happen.
                if (!_parameters.SequenceEqual(value))
                {
                    if (_parameters != null)
                    {
                        _parameters.CollectionChanged -= ParameterChanged;

                    }

                    // The new list is used by reference, so later edits made through the caller's
                    // reference still raise notifications here.
                    _parameters = value;

                    _parameters.CollectionChanged += ParameterChanged;

                    InvokeParameterChanged(ParameterChangedEventArgs.PropertyName.Parameters);
                }
            }
        }

        public override bool IsValid
        {
            get
            {
                // A stored Error wins even when every child now reports valid.
                if (_status == ParameterStatus.Error)
                    return false;

                bool isValid = true;
                // Every child is read, with no early exit, so each child's IsValid getter always
                // runs.
                foreach (var parameter in Parameters)
                {
                    isValid &= parameter.IsValid;
                }
                return isValid;
            }
        }

        /// <summary>
        /// Parameters themselves don't currently house min and max properties, you would have to use a subclass that provides the MinAndMaxParameter interface.
        ///This method encapsulates the repetitive behavior of copying parameters from one container to another, so hopefully with the ability to only copy
        ///the same type of generic parameter wouldn't cause too much of an issue.
        /// </summary>
        public override void Copy(Parameter other)
        {
            // Throws InvalidCastException when other is not a ContainerParameter<T>.
            var otherParameter = (ContainerParameter<T>)other;

            // Unsubscribed while the list is rebuilt so Clear and each Add don't raise a
            // notification apiece; a single Any is raised at the end instead.
            _parameters.CollectionChanged -= ParameterChanged;
            _parameters.Clear();
            foreach (var parameter in otherParameter.Parameters)
            {
                _parameters.Add((T)parameter.Clone());
            }
            _status = otherParameter.Status;
            // This reads the source's StatusMessage property, which already includes its
            // children's messages, so the copy's own message repeats them.
            _message = otherParameter.StatusMessage;
            Unit = other.Unit;
            Name = other.Name;
            ReadableName = other.ReadableName;
            _parameters.CollectionChanged += ParameterChanged;

            InvokeParameterChanged(ParameterChangedEventArgs.PropertyName.Any);
        }

        public override object Clone()
        {
            return new ContainerParameter<T>(this);
        }

        public override string ToString()
        {
            //we assume the containing parameter's name has already been processed, so we don't care about readable name for it, but we do for its containees
            //so we output the Name and their readable values

            StringBuilder result = new StringBuilder();

            foreach (var param in this.Parameters)
            {
                // Each child is rendered as "Name: value" on its own line; an empty container
                // gives an empty string.
                result.Append($"{param.Name}: {param}{Environment.NewLine}");
            }
            return result.ToString();
        }

        public override bool Equals(Parameter other)
        {
            var otherAsContainerParameter = other as ContainerParameter<T>;

            if (otherAsContainerParameter == null)
                return false;

            // Order matters: the same children in a different order compare unequal.
            if (_parameters.Count != otherAsContainerParameter._parameters.Count)
                return false;

            bool isEqual = true;
            for (int i = 0; i < _parameters.Count; i++)
            {
                isEqual &= _parameters[i].Equals(otherAsContainerParameter._parameters[i]);
            }

            return isEqual;
        }

        public override void Clip()
        {

            foreach (var param in Parameters)
            {
                param.Clip();
            }

            // Clipping is assumed to bring every child into range, so the status is reset without
            // checking again.
            _status = ParameterStatus.Success;
            _message = string.Empty;

        }

        public override void Validate()
        {

            // An empty container always validates to Success with no message.
            _status = ParameterStatus.Success;
            _message = string.Empty;

            if (Parameters.Count == 0)
                return;

            var feedbackMessages = new List<string>();

            foreach (var param in Parameters)
            {
                // Validate runs on every child so each one refreshes its own status before IsValid
                // is read.
                param.Validate();

                if (!param.IsValid)
                {
                    _status = ParameterStatus.Error;
                    if (!string.IsNullOrEmpty(param.StatusMessage))
                        feedbackMessages.Add(param.StatusMessage);
                }
            }

            // Only children that fail and have a non-empty message add a line; a failure with no
            // message sets Error and adds no text.
            _message = string.Join(Environment.NewLine, feedbackMessages.ToArray());
        }

        public override SerializedFeatureItemData Serialize()
        {
            // The node is named by ReadableName, not Name, and has no value or unit of its own;
            // children become its ItemValues.
            SerializedFeatureItemData serializedFeatureItemDataContainer = new SerializedFeatureItemData(ReadableName);
            foreach (var feature in Parameters)
            {
                serializedFeatureItemDataContainer.ItemValues.Add(feature.Serialize());
            }
            return serializedFeatureItemDataContainer;
        }

        private void ParameterChanged(object sender, EventArgs eventArgs)
        {
            // A child's status or status message change is passed on as such, so validation that
            // sets a status does not start validation again; any other change is passed on as Any.
            var childChange = eventArgs as ParameterChangedEventArgs;
            InvokeParameterChanged(childChange != null
                                   && (childChange.PropertyThatChanged == ParameterChangedEventArgs.PropertyName.Status
                                       || childChange.PropertyThatChanged == ParameterChangedEventArgs.PropertyName.StatusMessage)
                                       ? childChange.PropertyThatChanged
                                       : ParameterChangedEventArgs.PropertyName.Any);
        }
    }
}
