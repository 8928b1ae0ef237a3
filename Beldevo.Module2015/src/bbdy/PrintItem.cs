/*
 * A selectable entry in a print window that carries a result object of reference type T with a
 * sign, name, table type, group number and group name. Each public property keeps its value in a
 * private field and calls Notify with the property's own name after storing it.
 */
using System;

namespace Beldevo.Module2015.bbdy
{
    /// <summary>
    /// 打印窗口的待打印项
    /// </summary>
    public class PrintItem<T> : ModelBase where T : class
    {
        #region Field
        private T _TResult;
        private string _Sign;
        private string _Name;
        private TableType _Type;
        private bool _IsSelected;
        private string _GroupBH;
        private string _GroupName;
        #endregion

        #region Member
        /// <summary>
        /// 指标
        /// </summary>
        public T TResult
        {
            // TResult can be null, because T is only required to be a reference type.
            get
            {
                return _TResult;
            }

            // Setters do not compare the old and new values, so Notify runs on every assignment,
            // even when the value does not change.
            set
            {
                _TResult = value;
                // The property name is passed as a string literal, so renaming a property means
                // changing this string as well; the same holds for every setter below.
                Notify("TResult");
            }
        }

        /// <summary>
        /// 指标标识
        /// </summary>
        public string Sign
        {
            get
            {
                return _Sign;
            }

            set
            {
                _Sign = value;
                Notify("Sign");
            }
        }

        /// <summary>
        /// 指标名称
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }

            set
            {
                _Name = value;
                Notify("Name");
            }
        }

        /// <summary>
        /// 分析表标识
        /// </summary>
        public TableType Type
        {
            get
            {
                return _Type;
            }

            set
            {
                _Type = value;
                Notify("Type");
            }
        }

        /// <summary>
        /// 选中状态
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }

            set
            {
                _IsSelected = value;
                Notify("IsSelected");
            }
        }

        /// <summary>
        /// 分组编号
        /// </summary>
        public string GroupBH
        {
            get
            {
                return _GroupBH;
            }

            // GroupBH and GroupName are set independently, and nothing in this class keeps the two
            // consistent.
            set
            {
                _GroupBH = value;
                Notify("GroupBH");
            }
        }

        /// <summary>
        /// 分组名称
        /// </summary>
        public string GroupName
        {
            get
            {
                return _GroupName;
            }

            set
            {
                _GroupName = value;
                Notify("GroupName");
            }
        }
        #endregion

        #region Method

        private void SetType()
        {
            
        }
        #endregion
    }
}
