/*
 * Base class implementing INotifyPropertyChanged; RaisePropertyChanged passes the given name to
 * subscribers and does nothing when there are none.
 */
using System.ComponentModel;

namespace IxvoLia.Formula.View.ViewModel
{
    public class ModelBase : INotifyPropertyChanged
    {
        public ModelBase()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
