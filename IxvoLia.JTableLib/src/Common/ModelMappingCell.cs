/*
 * Pairs a mapping item with a result object of reference type T. The constructor sets both, and
 * both stay settable.
 */
namespace IxvoLia.JTableLib.Common
{
    using IxvoLia.JTableLibUnity.Model;

    public class ModelMappingCell<T> where T : class
    {
        public ModelMappingCell(ModelJTableMappingItem item, T t)
        {
            Item = item;
            TResult = t;
        }

        #region Declaration

        public ModelJTableMappingItem Item { get; set; }

        public T TResult { get; set; }

        #endregion Declaration
    }
}
