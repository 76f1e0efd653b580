/*
 * Provides an equality comparer for lists. Two lists are equal when they hold the same number of
 * elements and each pair at the same index matches under a supplied element comparer.
 */
using System.Collections.Generic;
using System.Linq;

namespace TestUtility
{
    public static class Comparers
    {
        public class GenericListComparer<T> : IEqualityComparer<List<T>>
        {
            private readonly IEqualityComparer<T> _elementComparer;

            public GenericListComparer(IEqualityComparer<T> elementComparer)
            {
                _elementComparer = elementComparer;
            }

            public bool Equals(List<T> x, List<T> y)
            {
                // Two null lists count as equal; one null list against a non-null list does not.
                if (x == null && y == null)
                {
                    return true;
                }

                if (x == null || y == null)
                {
                    return false;
                }

                if (x.Count == y.Count)
                {
                    bool allEqual = true;
                    for (var i = 0; i < x.Count; i++)
                    {
                        // There is no early exit: the element comparer is called for every index,
                        // even after a mismatch.
                        allEqual &= _elementComparer.Equals(x[i], y[i]);
                    }
                    return allEqual;
                }

                return false;
            }

            public bool Equals(
              T[] array1,
              T[] array2)
            {
                return Equals(array1.ToList(), array2.ToList());
            }

            public int GetHashCode(List<T> obj)
            {
                return obj.GetHashCode();
            }
        }
    }
}
