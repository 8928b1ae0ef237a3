/*
 * Declares an empty internal class with no members.
 */
using Beldevo.Model;

namespace IxvoLia.Formula.View
{
    class ExampleClass
    {
    }
}
