/*
 * Wraps one printable entry, an object of type T with a sign, name, table type and group number
 * and name, as a bindable model. Each setter stores its value and then calls Notify with the
 * property's name. Setting IsSelected also calls OnSelectedChangedHandler with the item itself, so
 * whoever holds the items can follow selection changes across them.
 */
using System;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    public class PrintItem<T> : ModelBase where T : class
    {
        public event Action<PrintItem<T>> OnSelectedChangedHandler = null;

        #region Model属性
        private T _TResult;
        public T TResult
        {
            get { return _TResult; }
            set { _TResult = value; Notify("TResult"); }
        }

        private string _Sign;
        public string Sign
        {
            get { return _Sign; }
            set { _Sign = value; Notify("Sign"); }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; Notify("Name"); }
        }

        private TableType _Type;
        public TableType Type
        {
            get { return _Type; }
            set { _Type = value; Notify("Type"); }
        }

        private bool _IsSelected;
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;
                Notify("IsSelected");
                // The handler runs on every set, even when the value is unchanged, and only after
                // Notify, so it already sees the new value.
                if (OnSelectedChangedHandler != null)
                {
                    OnSelectedChangedHandler(this);
                }
            }
        }

        private string _GroupBH;
        public string GroupBH
        {
            get { return _GroupBH; }
            set { _GroupBH = value; Notify("GroupBH"); }
        }

        private string _GroupName;
        public string GroupName
        {
            get { return _GroupName; }
            set { _GroupName = value; Notify("GroupName"); }
        }
        #endregion      

        /// <summary>
        /// 判断类型
        /// </summary>
        private void SetType()
        {
        }
    }
}
