/*
 * Carries one cell change as four plain fields: the row and column of the edited cell, the new
 * value as text, and a second column number, currentColumn, that the class only stores.
 */
using IxvoLia.DataAccess;

using IxvoLia.Model;
using IxvoLia.Configuration;


    namespace IxvoLia.View
{
    /// <summary>
    /// 单元格修改信息模型
    /// </summary>
    public class SetValueModel
    {
        /// <summary>
        /// 行号
        /// </summary>
        private int _row;
        /// <summary>
        /// 列号
        /// </summary>
        private int _column;
        /// <summary>
        /// 修改的值
        /// </summary>
        private string _value;
        /// <summary>
        /// 当前列broker和level 1级科目合计的列号
        /// </summary>
        private int _currentColumn;

        /// <summary>
        /// Each accessor reads or writes its field directly, with no range check or change
        /// notification, so negative numbers or a null value are kept as given.
        /// </summary>
        public int row
        {
            get { return _row; }
            set { _row = value; }
        }
        public int column
        {
            get { return _column; }
            set { _column = value; }
        }
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }
        public int currentColumn
        {
            get { return _currentColumn; }
            set { _currentColumn = value; }
        }
    }
}
