using System;
using System.Collections.Generic;
using System.Linq;

namespace FeatureGenerics.ViewModel
{
    /// <summary>
    /// Literally just a wrapper that can be statically cast as a List, but has the ability to fire an event when parameters are added or removed.
    /// Could also wrap the parameter changed in a method then.  Doesn't currently provide the other functionalities that a List has, but those should be added if needed
    /// </summary>
    public class ParameterList<T> : List<T> where T : Parameter
    {
        public ParameterList() { }

        public ParameterList(IEnumerable<T> list)
        {
            foreach (T item in list)
            {
                this.Add(item);
            }
        }

        ///<summary>
        ///This event can be listened to by private members of ContainerParameter for the purpose of updating their Status
        /// (and thus parent parameters, eventually reaching the laser power levelling parameter) any time a contained parameter
        /// changes its Status
        ///</summary>
        public event EventHandler CollectionChanged;

        /// <summary>
        /// The indexers and Add, Remove and Clear hide the List&lt;T&gt; versions, so calls made
        /// through a List&lt;T&gt; reference skip subscriptions and events.
        /// </summary>
        public new T this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                // Moves the child-change subscription from the old item to the new one, so the
                // replaced item stops raising events here.
                base[index].ParameterChanged -= InnerChanged;
                base[index] = value;
                base[index].ParameterChanged += InnerChanged;
                CollectionChangedEvent();
            }
        }

        public new void Add(T item)
        {
            // Adding the same item twice subscribes twice, so one child change then fires
            // CollectionChanged twice.
            item.ParameterChanged += InnerChanged;

            base.Add(item);

            CollectionChangedEvent();
        }

        public new void Remove(T item)
        {
            // Nothing is raised when the item is absent.
            if (base.Contains(item))
            {
                base.Remove(item);
                item.ParameterChanged -= InnerChanged;

                CollectionChangedEvent();
            }
        }

        public new void Clear()
        {
            // Cleared items keep their InnerChanged subscription, so a later change in a removed
            // child still fires CollectionChanged.
            base.Clear();
            CollectionChangedEvent();
        }

        private void InnerChanged(object sender, EventArgs e)
        {
            CollectionChangedEvent(e);
        }

        private void CollectionChangedEvent(EventArgs e = null)
        {
            if (CollectionChanged == null)
                return;

            // A child's change passes on its own event args, so listeners can tell how it changed;
            // changes of the list itself send new EventArgs.
            CollectionChanged(this, e ?? new EventArgs());
        }

    }
}
