using System.ComponentModel;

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
    }
}
