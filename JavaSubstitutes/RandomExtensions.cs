/*
 * Lower-case wrappers over System.Random; both nextLong overloads return int values from Next.
 */
using System;

namespace JavaSubstitutes {
    public static class RandomExtensions {
        public static int nextInt(this Random r) {
            return r.Next();
        }

        public static int nextInt(this Random r, int maxValueNotInclusive) {
            // Yields 0 through maxValueNotInclusive - 1; Random.Next throws for a negative bound.
            return r.Next(maxValueNotInclusive);
        }

        public static int nextLong(this Random r, int maxValueNotInclusive) {
            return r.nextInt(maxValueNotInclusive);
        }

        public static int nextLong(this Random r) {
            return r.Next();
        }

        public static double nextDouble(this Random r) {
            return r.NextDouble();
        }

        public static bool nextBoolean(this Random r) {
            // NextDouble is in [0, 1), so the split at 0.5 gives even odds.
            return r.NextDouble() >= 0.5;
        }
    }
}
