/*
 * Holds the bindable state of the code import screen: the package path, a loading indicator with
 * its tip, the built-in region code and version, and a list of messages. Every setter raises
 * PropertyChanged, so the bound view refreshes whenever a value is assigned.
 */
using System.ComponentModel;
using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;

namespace Beldevo.Year_2018_Rep.Module.dmdr
{
    /// <summary>
    /// 为代码导入界面提供VM成员
    /// </summary>
    public class CodeImporterViewModel : INotifyPropertyChanged
    {
        #region Fields
        private string _PackageFilePath;
        private bool _LoadingVisible;
        private string _LoadingTip;
        /// <summary>
        /// Shown until a package's region code is assigned.
        /// </summary>
        private string _CodeDQDM = "无内置";
        /// <summary>
        /// Shown until a package's version is assigned.
        /// </summary>
        private string _CodeVersion = "无版本号";
        private ObservableCollection<string> _MsgSources;
        #endregion

        public CodeImporterViewModel()
        {
            // The list is created here so bindings never see a null collection. Messages can be
            // added to it directly.
            MsgSources = new ObservableCollection<string>();
        }

        #region Properties


        public string PackageFilePath
        {
            get { return _PackageFilePath; }
            // PropertyChanged is raised even when the new value equals the old one.
            set { _PackageFilePath = value; RaisePropertyChanged("PackageFilePath"); }
        }

        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set { _LoadingVisible = value; RaisePropertyChanged("LoadingVisible"); }
        }
        public string LoadingTip
        {
            get { return _LoadingTip; }
            set { _LoadingTip = value; RaisePropertyChanged("LoadingTip"); }
        }


        public string CodeDQDM { get { return _CodeDQDM; } set { _CodeDQDM = value; RaisePropertyChanged("CodeDQDM"); } }
        public string CodeVersion { get { return _CodeVersion; } set { _CodeVersion = value; RaisePropertyChanged("CodeVersion"); } }


        public ObservableCollection<string> MsgSources
        {
            get { return _MsgSources; }
            set { _MsgSources = value; RaisePropertyChanged("MsgSources"); }
        }
        #endregion

        public RelayCommand<object> CommandObjectArg { get; set; }

        #region INotifyPropertyChanged 成员

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no subscribers, the call does nothing.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
