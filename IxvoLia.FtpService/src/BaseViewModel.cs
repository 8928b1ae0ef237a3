/*
 * Gives view models a PropertyChanged event and a helper that raises it with the given property
 * name.
 */
using System.ComponentModel;

namespace IxvoLia.FtpService
{
    /// <summary>
    /// 视图模型基类：属性变更通知
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The handler is copied first, so a subscriber removed after the null check cannot
            // make the call fail.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
