/*
 * Stores two constructor integers in private fields and exposes nothing.
 */
namespace JavaSubstitutes {
    public class Scale2x {
        private int p;
        private int p_2;

        public Scale2x(int p, int p_2) {
            this.p = p;
            this.p_2 = p_2;
        }
    }
}
