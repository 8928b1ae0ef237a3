using System.Collections.ObjectModel;
using IxvoLia.JTableLib.jsdr;

namespace Beldevo.Year_2017_Rep.View.jspldr
{
    /// <summary>
    /// The batch import's result window: the files imported and those that failed, each list with its count
    /// text (jspldrViewModel.MessageViewModel fills it).
    /// </summary>
    public class WinReceiveMessageViewModel : ViewModelBase
    {
        private string _SuccessCountMsg;
        private string _FalseCountMsg;

        public WinReceiveMessageViewModel()
        {
            SuccessJSDRMessageInfo = new ObservableCollection<JSDRMessageInfo>();
            FalseJSDRMessageInfo = new ObservableCollection<JSDRMessageInfo>();
        }

        public ObservableCollection<JSDRMessageInfo> SuccessJSDRMessageInfo { get; private set; }

        public ObservableCollection<JSDRMessageInfo> FalseJSDRMessageInfo { get; private set; }

        public string SuccessCountMsg
        {
            get { return _SuccessCountMsg; }
            set { _SuccessCountMsg = value; RaisePropertyChanged("SuccessCountMsg"); }
        }

        public string FalseCountMsg
        {
            get { return _FalseCountMsg; }
            set { _FalseCountMsg = value; RaisePropertyChanged("FalseCountMsg"); }
        }
    }
}
