/*
 * Empty class that supplies only the DataInputStream type name.
 */
namespace JavaSubstitutes {
    public class DataInputStream {
    }
}
