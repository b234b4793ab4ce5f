using System;
using System.Collections.Generic;

namespace SELDELOR {
    /// <summary>
    /// Small helpers on arrays, lists and plain values.
    /// </summary>
    public static class Extensions {
        /// <summary>
        /// The first element that matches; false, with result left default, when none does.
        /// </summary>
        public static bool Find<T> (T[] array, Predicate<T> match, out T result) {
            int i = Array.FindIndex (array, match);
            result = i >= 0 ? array[i] : default (T);
            return i >= 0;
        }

        public static int ToInt (this bool b) {
            return b ? 1 : 0;
        }

        public static bool ToBool (this int i) {
            return i != 0;
        }

        /// <summary>
        /// Both bounds are included.
        /// </summary>
        public static bool IsBetween (this float v, float min, float max) {
            return v >= min && v <= max;
        }

        public static T Random<T> (this T[] array) {
            return array[UnityEngine.Random.Range (0, array.Length)];
        }

        public static bool IsEmpty<T> (this LinkedList<T> list) {
            return list.Count == 0;
        }

        /// <summary>
        /// Default (null for references) when the list is empty.
        /// </summary>
        public static T FirstValue<T> (this LinkedList<T> list) {
            return list.First != null ? list.First.Value : default (T);
        }

        public static T LastValue<T> (this LinkedList<T> list) {
            return list.Last != null ? list.Last.Value : default (T);
        }
    }
}
