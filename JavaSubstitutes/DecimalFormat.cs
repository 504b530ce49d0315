/*
 * Keeps a format pattern, but format writes integers with plain ToString without reading it.
 */
namespace JavaSubstitutes {
    public class DecimalFormat {
        public virtual string Format { get; set; }

        public DecimalFormat(string format) {
            this.Format = format;
        }

        public string format(int number) {
            return number.ToString();
        }
    }
}
