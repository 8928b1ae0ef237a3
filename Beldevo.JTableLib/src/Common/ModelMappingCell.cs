/*
 * A generic pair that links a mapping item to a rule result of reference type T. The constructor
 * sets both values and they stay writable; neither is checked for null.
 */
using IxvoLia.JTableLibUnity.Model;

namespace Beldevo.JTableLib.Common
{
    public class ModelMappingCell<T>
        where T : class 
    {
        public ModelMappingCell(ModelJTableMappingItem item, T t)
        {
            Item = item;
            TResult = t;
        }
        private ModelJTableMappingItem _Item;
        /// <summary>
        /// 对象映射
        /// </summary>
        public ModelJTableMappingItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }

        private T _TResult;
        /// <summary>
        /// JTableRule结果
        /// </summary>
        public T TResult
        {
            get { return _TResult; }
            set { _TResult = value; }
        }
    }
}
