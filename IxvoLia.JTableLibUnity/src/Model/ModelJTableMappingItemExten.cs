/*
 * Declares an empty public class with no members, data or behaviour.
 */
namespace IxvoLia.JTableLibUnity.Model
{
    public class ModelJTableMappingItemExten
    {
    }
}
