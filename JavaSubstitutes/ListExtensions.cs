/*
 * Lower-case List helpers; addAll and removeAll always return true.
 */
using System.Collections.Generic;

namespace JavaSubstitutes {
    public static class ListExtensions {
        public static void add<T>(this List<T> list, T toAdd) {
            list.Add(toAdd);
        }

        public static void clear<T>(this List<T> list) {
            list.Clear();
        }

        public static bool addAll<T>(this List<T> list, int indexToAddTo, List<T> toAdd) {
            // Inserting backward at one index keeps order: [a,b] into [x,y] at 1 gives [x,a,b,y].
            for (int i = toAdd.Count - 1; i >= 0; i--) {
                list.Insert(indexToAddTo, toAdd[i]);
            }
            return true;
        }

        public static bool removeAll<T>(this List<T> list, List<T> toRemove) {
            foreach (T toRemoveItem in toRemove) {
                // Remove drops only the first match per toRemove entry.
                list.Remove(toRemoveItem);
            }

            return true;
        }
    }
}
