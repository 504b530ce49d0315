/*
 * Empty class that supplies only the DataOutputStream type name.
 */
namespace JavaSubstitutes {
    public class DataOutputStream {
    }
}
