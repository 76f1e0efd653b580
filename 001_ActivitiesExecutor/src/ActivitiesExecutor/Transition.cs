/*
 * Stores, for a single activity, the identifier of the activity to run next for each transition
 * type, in a dictionary keyed by TransitionType. The named On* properties are views over that
 * dictionary through GetActivityIdForTransition and SetActivityIdForTransition. Clone copies the
 * targets into a new instance, and Equals compares only the type-to-identifier mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActivitiesInterface;

namespace ActivitiesExecutor
{
    /// <summary>
    /// Defines transition for an <see cref="IActivity"/>
    /// </summary>
    public class Transition : ICloneable, IEquatable<Transition>
    {
        /// <summary>
        /// A missing key means the type has no target; StateMachine.GetNextActivity throws an
        /// ArgumentException for such a type.
        /// </summary>
        private readonly Dictionary<TransitionType, string> _activityIds = new Dictionary<TransitionType, string>();

        /// <summary>
        /// Creates an instance of <see cref="Transition"/> 
        /// </summary>
        public Transition(IActivity activity)
        {
            // Activity is required because StateMachine reads it whenever it builds
            // ActivityMetaData for this entry.
            if (activity == null)
                throw new ArgumentNullException(nameof(activity));
            
            Activity = activity;
        }
        
        public IActivity Activity { get; }
        public string OnSuccess { get => GetActivityIdForTransition(TransitionType.OnSuccess); set => SetActivityIdForTransition(TransitionType.OnSuccess, value); }
        public string OnBatchSuccess { get => GetActivityIdForTransition(TransitionType.OnBatchSuccess); set => SetActivityIdForTransition(TransitionType.OnBatchSuccess, value); }
        public string OnFailure { get => GetActivityIdForTransition(TransitionType.OnFailure); set => SetActivityIdForTransition(TransitionType.OnFailure, value); }
        public string OnCancel { get => GetActivityIdForTransition(TransitionType.OnCancel); set => SetActivityIdForTransition(TransitionType.OnCancel, value); }
        public string OnSkip { get => GetActivityIdForTransition(TransitionType.OnSkip); set => SetActivityIdForTransition(TransitionType.OnSkip, value); }
        public string OnRetry { get => GetActivityIdForTransition(TransitionType.OnRetry); set => SetActivityIdForTransition(TransitionType.OnRetry, value); }

        public string GetActivityIdForTransition(TransitionType transitionType)
        {
            // Returns null instead of throwing when no target is set for the type.
            return _activityIds.TryGetValue(transitionType, out string transitionId) ? transitionId : null;
        }

        public void SetActivityIdForTransition(TransitionType transitionType, string activityId)
        {
            // Null and empty both clear the entry, so reads never return an empty string; for
            // example, setting OnRetry to an empty string makes OnRetry read back null.
            if (string.IsNullOrEmpty(activityId))
            {
                if (_activityIds.ContainsKey(transitionType))
                    _activityIds.Remove(transitionType);
            }
            else
            {
                _activityIds[transitionType] = activityId;
            }
        }

        public object Clone()
        {
            // The new instance shares the same Activity reference but gets its own dictionary, so
            // changing the clone's targets leaves this instance unchanged.
            return new Transition(Activity)
            {
                OnSuccess = OnSuccess,
                OnBatchSuccess = OnBatchSuccess,
                OnFailure = OnFailure,
                OnCancel = OnCancel,
                OnRetry = OnRetry,
                OnSkip =  OnSkip,
            };
        }

        /// <summary>
        /// Because the counts match and each key of this map has an equal value in the other map,
        /// the two maps must hold exactly the same set of keys.
        /// </summary>
        public bool Equals(Transition other)
        {
            // Ids are compared per transition type, regardless of the order they were set.
            // Activity is not compared.
            return other != null && _activityIds.Count == other._activityIds.Count
                && _activityIds.All(kv => other._activityIds.TryGetValue(kv.Key, out string id) && id == kv.Value);
        }
    }
}
