using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Beldevo.Year_2017_Rep.View
{
    /// <summary>
    /// MV数据基类 (the 2017 views' copy of the base class that Beldevo.Module2015 and IxvoLia.View hold)
    /// </summary>
    public class ModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// 数据变化属性变化事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知数据变化
        /// </summary>
        public void Notify(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// 通知数据变化
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 通知数据变化（属性由表达式给出，如 () => DQDM）
        /// </summary>
        public void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            RaisePropertyChanged(PropertyName(propertyExpression));
        }

        /// <summary>
        /// 表达式所读属性的名称，如 () => DQDM 得 "DQDM"
        /// </summary>
        public string PropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            return ((MemberExpression)propertyExpression.Body).Member.Name;
        }
    }
}
