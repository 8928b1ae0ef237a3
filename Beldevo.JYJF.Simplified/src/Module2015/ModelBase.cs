/*
 * Base for bindable objects: RaisePropertyChanged raises PropertyChanged with the given property
 * name and does nothing when no handler is attached; Notify is another name for the same call.
 */
using System.ComponentModel;

namespace Beldevo.Module2015
{
    public class ModelBase : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged 成员

        public event PropertyChangedEventHandler PropertyChanged;

        public void Notify(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }

        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
