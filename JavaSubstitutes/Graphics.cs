/*
 * Empty class that supplies only the Graphics type name.
 */
namespace JavaSubstitutes {
    public class Graphics {
    }
}
