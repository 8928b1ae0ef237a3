/*
 * Declares an empty public class with no members.
 */
namespace IxvoLia.FormulaService
{
    public class Class1
    {
    }
}
