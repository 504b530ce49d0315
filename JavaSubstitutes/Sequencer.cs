/*
 * Declares the constant LOOP_CONTINUOUSLY, equal to zero, and nothing else.
 */
namespace JavaSubstitutes {
    public class Sequencer {
        public const int LOOP_CONTINUOUSLY = 0;
    }
}
