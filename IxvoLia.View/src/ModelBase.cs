/*
 * Raises PropertyChanged for a named property so that bound views refresh. Notify and
 * RaisePropertyChanged do the same, and with no subscriber nothing happens.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace IxvoLia.View
{
    public class ModelBase : INotifyPropertyChanged
    {
        
         public event PropertyChangedEventHandler PropertyChanged;
        public void Notify(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }
        public void RaisePropertyChanged(string propertyName)
        {


            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
