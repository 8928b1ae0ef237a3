/*
 * Exposes StringArgCommand, whose string parameter is forwarded unchanged to
 * StringArgCommandHandler subscribers so the view can act on it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Beldevo.JTableLib;

namespace Beldevo.Module2015.nfsjbgl
{
    public class NfsjbglViewModel_2015 : ViewModelBase
    {
        public event Action<String> StringArgCommandHandler;
        private RelayCommand<string> _StringArgCommand;
        public RelayCommand<string> StringArgCommand
        {
            get
            {
                return _StringArgCommand;
            }
            set
            {
                _StringArgCommand = value;
            }
        }

        public NfsjbglViewModel_2015()
        {
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
        }

        private void StringArgCommandExecute(string args)
        {
            // With no subscriber attached, executing the command does nothing.
            if (StringArgCommandHandler!=null)
            {
                StringArgCommandHandler(args);
            }
        }

        public void Unload()
        {
        }
    }
}
