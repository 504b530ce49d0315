/*
 * Empty class that supplies only the Sequence type name.
 */
namespace JavaSubstitutes
{
    public class Sequence
    {
    }
}
