/*
 * Returns doubles in [0, 1) from one shared static Random.
 */
using System;

namespace JavaSubstitutes {
    public static class MathExtensions {
        public static double random() {
            return rnd.NextDouble();
        }

        static Random rnd = new Random();
    }
}
