/*
 * Holds a public static BITMASK field that starts as null.
 */
namespace JavaSubstitutes {
    public class Transparency {
        public static object BITMASK = null;
    }
}
