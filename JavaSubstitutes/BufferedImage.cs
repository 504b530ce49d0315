/*
 * Empty class that supplies only the BufferedImage type name.
 */
namespace JavaSubstitutes {
    public class BufferedImage {
    }
}
