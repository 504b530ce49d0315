/*
 * Declares one static read-only integer, Src, set to zero.
 */
namespace JavaSubstitutes {
    public class AlphaComposite {
        public static readonly int Src = 0;
    }
}
