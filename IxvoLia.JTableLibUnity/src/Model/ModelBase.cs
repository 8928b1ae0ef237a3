/*
 * Base for models that announce a changed property by calling Notify with its name.
 */
namespace IxvoLia.JTableLibUnity.Model
{
    using System.ComponentModel;

    public class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void Notify(string name)
        {
            // With no subscriber the event is null and nothing is raised.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
