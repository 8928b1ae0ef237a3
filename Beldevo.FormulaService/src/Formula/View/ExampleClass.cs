/*
 * Declares an internal class with no members in the view namespace.
 */
namespace Beldevo.Formula.View
{
    class ExampleClass
    {
    }
}
