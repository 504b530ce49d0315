/*
 * Empty class that supplies only the ImageIO type name.
 */
namespace JavaSubstitutes {
    public class ImageIO {
    }
}
