/*
 * A base class for models that raises PropertyChanged so that bound WPF views refresh when a
 * property changes.
 */
using System.ComponentModel;

namespace Beldevo.Module2015
{
    /// <summary>
    /// MV数据基类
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
        /// <param name="propertyName"></param>
        public void Notify(string propertyName)
        {
            // Notify is an alias; both names raise the same event.
            RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// 通知数据变化
        /// </summary>
        /// <param name="propertyName"></param>
        public void RaisePropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, so this check prevents a
            // NullReferenceException. The property name is passed through unchecked.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
