/*
 * Declares a public class whose only member is an empty constructor.
 */
namespace Beldevo.FormulaService
{
    public class Class1
    {
        public Class1()
        {

        }
    }
}
