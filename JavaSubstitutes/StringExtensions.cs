/*
 * Extension methods that return a string's Length and copy its characters into a new array.
 */
namespace JavaSubstitutes {
    public static class StringExtensions {
        public static int length(this string s) {
            return s.Length;
        }

        public static int Length(this string s) {
            return s.Length;
        }

        public static char[] toCharArray(this string toArray) {
            return toArray.ToCharArray();
        }
    }
}
