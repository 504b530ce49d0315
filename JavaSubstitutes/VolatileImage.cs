/*
 * Empty class that supplies only the VolatileImage type name.
 */
namespace JavaSubstitutes {
    public class VolatileImage {
    }
}
