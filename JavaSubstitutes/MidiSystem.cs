/*
 * Both methods write their own name to the console and return null.
 */
using System;

namespace JavaSubstitutes {
    public class MidiSystem {
        public static Sequence getSequence(object p) {
            Console.WriteLine("getSequence");
            return null;
        }

        public static Sequencer getSequencer() {
            Console.WriteLine("getSequencer");
            return null;
        }
    }
}
