using System;
using GalaSoft.MvvmLight;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;

namespace Beldevo.Year_2017_Rep.View.nfsjbgl
{
    /// <summary>
    /// View model that forwards the string parameter of StringArgCommand to whoever subscribes to
    /// StringArgCommandHandler, which lets the view handle the command; with no subscriber the
    /// command does nothing.
    /// </summary>
    public class NfsjbglViewModel_2015: ViewModelBase
    {
        public event Action<string> StringArgCommandHandler;

        private RelayCommand<string> _StringArgCommand;
        public RelayCommand<string> StringArgCommand
        {
            get { return _StringArgCommand; }
            set { _StringArgCommand = value; }
        }
        public NfsjbglViewModel_2015()
        {
            this.StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
        }
        private void StringArgCommandExecute(string args)
        {
            if (this.StringArgCommandHandler != null)
                this.StringArgCommandHandler(args);
        }

        /// <summary>
        /// Unload has an empty body, so calling it changes no state.
        /// </summary>
        public void Unload()
        {
        }
    }
}
