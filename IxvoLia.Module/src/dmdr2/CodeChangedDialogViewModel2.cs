/*
 * A view model holding the account collection that the changed-code dialog binds to. It raises
 * PropertyChanged only when the whole collection is replaced.
 */
using IxvoLia.Model.Account;
using System.Collections.ObjectModel;

namespace IxvoLia.Module.dmdr2
{
    /// <summary>
    /// CodeChangedDialogViewModel2
    /// </summary>
    public class CodeChangedDialogViewModel2 : System.ComponentModel.INotifyPropertyChanged
    {
        private ObservableCollection<ModelAccountInfo> _Accounts;
        /// <summary>
        ///cc主页绑定
        /// </summary>
        public ObservableCollection<ModelAccountInfo> Accounts
        {
            get { return _Accounts; }
            // Only replacing the collection is reported here. Adding or removing items is reported
            // by the ObservableCollection itself.
            set { _Accounts = value; RaisePropertyChanged("Accounts"); }
        }

        #region 事件
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region 方法定义
        /// <summary>
        /// RaisePropertyChanged
        /// </summary>
        /// <param name="propertyName">属性名</param>
        public void RaisePropertyChanged(string propertyName)
        {
            // When nothing is subscribed, the event is null and no notification is sent.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
