/*
 * Base for the view models here. It implements INotifyPropertyChanged and lets subclasses raise
 * PropertyChanged by passing the property name as a string, which must match the bound property
 * for the binding to refresh.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Beldevo.Formula.View.ViewModel
{
    /// <summary>
    /// ViewModel基类
    /// </summary>
    public class ModelBase : INotifyPropertyChanged
    {

        #region 属性变更实现

        /// <summary>
        /// 属性发生变化
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 触发属性发生变化
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            // Nothing is raised when there are no subscribers.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }

}
