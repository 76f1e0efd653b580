using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ActivitiesInterface;

namespace ActivitiesExecutor
{
    /// <summary>
    /// Defines the relationship between each activity. It starts and ends with specific activities
    /// </summary>
    public class StateMachine : IEquatable<StateMachine>
    {
        /// <summary>
        /// Keyed by activity id. Every other id held here must name a key in this dictionary, and
        /// each id can appear only once.
        /// </summary>
        private readonly Dictionary<string, Transition> _transitions;
        private string _startActivityId;
        private List<string> _finalActivitiesIds;
        private string _shutdownActivityId;

        /// <summary>
        /// Creates a new <see cref="StateMachine"/>
        /// </summary>
        public StateMachine()
        {
            _transitions = new Dictionary<string, Transition>();
            // An empty string means no start activity has been set, and StartActivity then returns
            // null.
            _startActivityId = string.Empty;
            _finalActivitiesIds = new List<string>();
            // An empty string means no shutdown activity has been set, and ShutdownActivity then
            // returns null.
            _shutdownActivityId = string.Empty;
        }

        /// <summary>
        /// The unique identifier of the first <see cref="IActivity"/> to start running
        /// </summary>
        public string StartActivityId
        {
          set
            {
                // The activity must be added with AddTransition before it can be made the start. A
                // null value makes the dictionary lookup throw ArgumentNullException.
                if (_transitions.ContainsKey(value) == false)
                {
                    throw new ArgumentException(string.Format(Strings.ActivityNotFoundMessage, value));
                }

                _startActivityId = value;
            }
        }

        /// The first <see cref="IActivity"/> to start running
        public ActivityMetaData StartActivity
            =>
                !string.IsNullOrEmpty(_startActivityId)
                    ? new ActivityMetaData(_startActivityId, this[_startActivityId].Activity,
                        _finalActivitiesIds.Contains(_startActivityId)): null;

        /// <summary>
        /// Unique identifiers of every <see cref="IActivity"/> that has the ability to end the <see cref="StateMachine"/>
        /// </summary>
        public List<string> FinalActivitiesIds
        {
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                // Every id is checked before anything is assigned, so a list with an unknown id
                // leaves the previous list in place. An empty list is accepted.
                foreach (var finalActivityId in value)
                {
                    if (_transitions.ContainsKey(finalActivityId) == false)
                    {
                        throw new ArgumentException(string.Format(Strings.ActivityNotFoundMessage, finalActivityId));
                    }
                }
                // The caller's list is stored as it is, so later changes the caller makes to that
                // list show up here without being checked again.
                _finalActivitiesIds = value;
            }
        }

        /// <summary>
        /// The unique identifier of the <see cref="IActivity"/> that will be used when an unhandled exception is thrown
        /// from any of the other <see cref="IActivity"/> in the <see cref="StateMachine"/>.  This is used to perform cleanup
        /// activities.
        /// </summary>
        public string ShutdownActivityId
        {
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                // Set FinalActivitiesIds before this, because the shutdown activity must already
                // be a final activity. Replacing the final list later does not check the shutdown
                // id again.
                if (_finalActivitiesIds.Contains(value) == false)
                {
                    throw new ArgumentException(Strings.ShutdownNotFinalMessage);
                }
                _shutdownActivityId = value;
            }
        }

        /// <summary>
        /// The unique identifier of the <see cref="IActivity"/> that will be used when an unhandled exception is thrown
        /// from any of the other <see cref="IActivity"/> in the <see cref="StateMachine"/>.  This is used to perform cleanup
        /// activities.
        /// </summary>
        public ActivityMetaData ShutdownActivity
                => !string.IsNullOrEmpty(_shutdownActivityId) ? 
                    new ActivityMetaData(_shutdownActivityId, this[_shutdownActivityId].Activity,
                        _finalActivitiesIds.Contains(_shutdownActivityId)): null;

        /// <summary>
        /// The <see cref="CultureInfo"/> to use for the thread
        /// </summary>
        public CultureInfo CurrentCultureInfo { get; set; }

        /// <summary>
        /// List of <see cref="IActivity"/> and whom to notify of a transition of data
        /// </summary>
        [Obsolete]
        internal Dictionary<string, Transition> Transitions => _transitions;

        /// <summary>
        /// Adds an <see cref="IActivity"/> that can start or continue execution of activities in the <see cref="StateMachine"/>
        /// </summary>
        /// <param name="activityId">The unique identifier of the <see cref="IActivity"/></param>
        /// <param name="transition">The data used to drive flow after <see cref="IActivity"/> execution</param>
        public void AddTransition(string activityId, Transition transition)
        {
            if (string.IsNullOrEmpty(activityId))
            {
                throw new ArgumentNullException(nameof(activityId));
            }

            if (transition == null)
            {
                throw new ArgumentNullException(nameof(transition));
            }

            // Adding an id that already exists throws rather than replacing the existing
            // transition.
            if (_transitions.ContainsKey(activityId))
            {
                throw new InvalidOperationException(
                    string.Format(Strings.DuplicateActivityMessage, activityId));
            }

            _transitions.Add(activityId, transition);
        }

        /// <summary>
        /// Modifies the existing <see cref="Transition"/> identified by <paramref name="currentActivityId"/>. The
        /// <see cref="TransitionType"/> must exist and the new activity must refer to an activity that is already present
        /// </summary>
        /// <param name="currentActivityId">The activity that is being modified</param>
        /// <param name="transitionType">What kind of transition to modify</param>
        /// <param name="targetActivityId">The new activity that will be the end target for the transition type</param>
        public void ModifyTransition(string currentActivityId, TransitionType transitionType, string targetActivityId)
        {
            if (string.IsNullOrEmpty(currentActivityId))
            {
                throw new ArgumentNullException(nameof(currentActivityId));
            }

            if (string.IsNullOrEmpty(targetActivityId))
            {
                throw new ArgumentNullException(nameof(targetActivityId));
            }

            if (_transitions.ContainsKey(currentActivityId) == false)
            {
                throw new ArgumentException(string.Format(Strings.ActivityNotFoundMessage, currentActivityId));
            }

            if (_transitions.ContainsKey(targetActivityId) == false)
            {
                throw new ArgumentException(string.Format(Strings.ActivityNotFoundMessage, targetActivityId));
            }
            // The stored Transition is changed in place, so anything else holding the same
            // instance sees the new target.
            var transition = this[currentActivityId];
            transition.SetActivityIdForTransition(transitionType, targetActivityId);
        }

        /// <summary>
        /// Removes an <see cref="IActivity"/> from the <see cref="StateMachine"/> and any references to it
        /// </summary>
        /// <param name="activityId">The unique identifier for the <see cref="IActivity"/> to remove</param>
        /// <note>This does not attempt to repair the transition it just removes the links.  If you remove the activity do not forget to
        /// configure a new <see cref="StateMachine"/></note>
        public void RemoveActivity(string activityId)
        {
            if (string.IsNullOrEmpty(activityId))
            {
                throw new ArgumentNullException(nameof(activityId));
            }

            if (_transitions.ContainsKey(activityId) == false)
            {
                throw new ArgumentException(string.Format(Strings.ActivityNotFoundMessage, activityId));
            }

            // The entry is removed before the scan, so only the remaining transitions are searched
            // for links to it. Start, final and shutdown ids are not cleared, so StartActivity or
            // ShutdownActivity can then throw if they name the removed activity.
            _transitions.Remove(activityId);
            foreach (var transition in _transitions.Values)
            {
                if (transition.OnSuccess == activityId)
                {
                    // Setting null deletes the entry in the Transition, so this transition type
                    // then counts as unset.
                    transition.OnSuccess = null;
                }

                if (transition.OnBatchSuccess == activityId)
                {
                    transition.OnBatchSuccess = null;
                }

                if (transition.OnFailure == activityId)
                {
                    transition.OnFailure = null;
                }

                if (transition.OnSkip == activityId)
                {
                    transition.OnSkip = null;
                }

                if (transition.OnRetry == activityId)
                {
                    transition.OnRetry = null;
                }

                if (transition.OnCancel == activityId)
                {
                    transition.OnCancel = null;
                }
            }
        }

        /// <summary>
        /// Gets the next <see cref="IActivity"/> based on the <paramref name="transitionType"/> from the <see cref="IActivity"/>
        /// identified by <paramref name="currentActivityId"/>
        /// </summary>
        /// <param name="currentActivityId">The unique identifier for the current <see cref="IActivity"/></param>
        /// <param name="transitionType">What type of transition to use</param>
        /// <returns>The <see cref="IActivity"/></returns>
        public ActivityMetaData GetNextActivity(string currentActivityId, TransitionType transitionType)
        {
            var transition = this[currentActivityId];
            // An unset transition type returns null, which leads to the ArgumentException below.
            var nextActivityId = transition.GetActivityIdForTransition(transitionType);

            // The body returns on its first pass, so the loop runs at most once.
            while (string.IsNullOrEmpty(nextActivityId) == false)
            {
                var isFinalActivity = _finalActivitiesIds.Contains(nextActivityId);
                // If the target id is no longer a key, the indexer throws ArgumentException.
                var nextTransition = this[nextActivityId];
                var activity = nextTransition.Activity;
                return new ActivityMetaData(nextActivityId, activity, isFinalActivity);
            }
            throw new ArgumentException(
                string.Format(Strings.InvalidTransitionMessage, transitionType,
                    currentActivityId));
        }

        public bool Equals(StateMachine other)
        {
            if (other == null)
            {
                return false;
            }

            var transitionEqualityComparer = new TransitionEntryComparer();
            // SequenceEqual follows enumeration order. Machines with the same entries added in a
            // different order, or with final ids in a different order, can compare unequal.
            // CurrentCultureInfo is not compared.
            return _transitions.SequenceEqual(other._transitions, transitionEqualityComparer)
                   && _startActivityId == other._startActivityId
                   && _finalActivitiesIds.SequenceEqual(other._finalActivitiesIds)
                   && _shutdownActivityId == other._shutdownActivityId;
        }

        /// <summary>
        /// Gets the <see cref="Transition"/> of the activity identified by <paramref name="activityId"/>
        /// </summary>
        private Transition this[string activityId] => _transitions.TryGetValue(activityId, out Transition transition)
            ? transition
            : throw new ArgumentException(string.Format(Strings.ActivityNotFoundMessage,
                activityId));

        /// <summary>
        /// Pairs match only when the ids are equal and the transitions are equal. Transition
        /// equality does not compare the Activity instance.
        /// </summary>
        private class TransitionEntryComparer : IEqualityComparer<KeyValuePair<string, Transition>>
        {
            public bool Equals(KeyValuePair<string, Transition> x, KeyValuePair<string, Transition> y)
            {
                // String.Equals compares ordinally, so ids that differ only in case are treated as
                // different.
                if (x.Key.Equals(y.Key))
                {
                    return x.Value.Equals(y.Value);
                }

                return false;
            }

            public int GetHashCode(KeyValuePair<string, Transition> obj)
            {
                return obj.Key?.GetHashCode() ?? 0;
            }
        }
    }
}
