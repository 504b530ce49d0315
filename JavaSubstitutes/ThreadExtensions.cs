/*
 * Blocks the calling thread for the given milliseconds through Thread.Sleep.
 */
using System.Threading;

namespace JavaSubstitutes {
    public static class ThreadExtensions {
        public static void sleep(int milliseconds) {
            Thread.Sleep(milliseconds);
        }
    }
}
