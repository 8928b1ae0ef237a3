/*
 * Holds the bindable state for a code-package import view: the package path, the loading overlay's
 * visibility and tip text, the package's built-in region code and version, a message list, and a
 * command slot. Every setter stores its field and then raises PropertyChanged with the property's
 * name. No equality check is made, so assigning the same value still notifies the bound views.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Beldevo.Module.dmdr
{
    /// <summary>
    /// 代码导入ViewModel
    /// </summary>
    public class CodeImporterViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 包所在的位置
        /// </summary>
        private string _PackageFilePath;
        /// <summary>
        /// Path of the package chosen for import. Setting it only stores the path and notifies; no
        /// file is opened here.
        /// </summary>
        public string PackageFilePath
        {
            get
            {
                return _PackageFilePath;
            }
            set
            {
                _PackageFilePath = value;
                RaisePropertyChanged("PackageFilePath");
            }
        }

        private bool _LoadingVisible;

        public bool LoadingVisible
        {
            get
            {
                return _LoadingVisible;
            }
            set
            {
                _LoadingVisible = value;
                RaisePropertyChanged("LoadingVisible");
            }
        }

        private string _LoadingTip;

        public string LoadingTip
        {
            get
            {
                return _LoadingTip;
            }
            set
            {
                _LoadingTip = value;
                RaisePropertyChanged("LoadingTip");
            }
        }

        /// <summary>
        /// This placeholder stays displayed until a package's region code is assigned.
        /// </summary>
        private string _CodeDQDM = "无内置";

        public string CodeDQDM
        {
            get { return _CodeDQDM; }
            set
            {
                _CodeDQDM = value;
                RaisePropertyChanged("CodeDQDM");
            }
        }


        /// <summary>
        /// This placeholder stays displayed until a package's version is assigned.
        /// </summary>
        private string _CodeVersion = "无版本号";

        public string CodeVersion
        {
            get { return _CodeVersion; }
            set
            {
                _CodeVersion = value;
                RaisePropertyChanged("CodeVersion");
            }
        }

        public CodeImporterViewModel()
        {
            // Created here so bindings to the list never see null. Replacing the whole list also
            // raises a change notification.
            MsgSources = new ObservableCollection<string>();
        }

        /// <summary>
        /// MSG
        /// </summary>
        private ObservableCollection<string> _MsgSources;
        public ObservableCollection<string> MsgSources
        {
            get { return _MsgSources; }
            set
            {
                _MsgSources = value;
                RaisePropertyChanged("MsgSources");
            }

        }

        /// <summary>
        /// Command会传递object参数
        /// </summary>
        public RelayCommand<object> CommandObjectArg { get; set; }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The string passed must match a property name exactly, or bound views will not refresh. A
        /// null handler means nobody is listening, and the call does nothing.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
