namespace JavaSubstitutes {
    public class DecimalFormat {
        public virtual string Format { get; set; }

        public DecimalFormat(string format) {
            this.Format = format;
        }

        public string format(int p) {
            return p.ToString();
        }
    }
}
