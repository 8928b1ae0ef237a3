/*
 * Declares an empty public class with no members or behavior.
 */
namespace IxvoLia.BusinessRelatedControl
{
    public class Placeholder
    {
    }
}
