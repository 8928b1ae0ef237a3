/*
 * Holds bindable state for a code-package import screen: the package path, a loading flag with its
 * tip text, the region code and version read from the package, and a list of log messages. Every
 * setter stores its value and then raises PropertyChanged with the property's name, even when the
 * value is unchanged. CommandObjectArg is a plain auto-property, so assigning it raises no
 * notification.
 */
using IxvoLia.Configuration;
using IxvoLia.DataAccess.Code;
using log4net;
using System;
using System.ComponentModel;

namespace Beldevo.Year_2018_Rep.Module.dmdr2
{
    public class CodeImporterViewModel2 : INotifyPropertyChanged
    {
        /// <summary>
        /// Placeholder shown until a package supplies a region code; _CodeVersion below plays the
        /// same role for the version.
        /// </summary>
        private string _CodeDQDM = "无内置";
        private string _PackageFilePath;
        private string _CodeVersion = "无版本号";
        private bool _LoadingVisible;
        private string _LoadingTip;
        private System.Collections.ObjectModel.ObservableCollection<string> _MsgSources;

        public CodeImporterViewModel2()
        {
            // The collection exists from construction, so messages can be added without a null
            // check; its own change events announce additions, and the setter matters only when
            // the whole collection is replaced.
            MsgSources = new System.Collections.ObjectModel.ObservableCollection<string>();
        }

        /// <summary>
        /// 导入代码包的路径
        /// </summary>
        public string PackageFilePath
        {
            get { return _PackageFilePath; }
            set
            {
                _PackageFilePath = value;
                this.RaisePropertyChanged("PackageFilePath");
            }
        }

        /// <summary>
        /// 代码导入进度条
        /// </summary>
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;
                this.RaisePropertyChanged("LoadingVisible");
            }
        }

        /// <summary>
        /// 进度条提示
        /// </summary>
        public string LoadingTip
        {
            get { return _LoadingTip; }
            set
            {
                _LoadingTip = value; this.RaisePropertyChanged("LoadingTip");
            }
        }

        /// <summary>
        /// 导入的包中地区代码
        /// </summary>
        public string CodeDQDM
        {
            get { return _CodeDQDM; }
            set
            {
                _CodeDQDM = value;
                this.RaisePropertyChanged("CodeDQDM");
            }
        }

        /// <summary>
        /// 导入的包中代码版本号
        /// </summary>
        public string CodeVersion
        {
            get { return _CodeVersion; }
            set
            {
                _CodeVersion = value;
                this.RaisePropertyChanged("CodeVersion");
            }
        }

        /// <summary>
        /// 日志数据源
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<string> MsgSources
        {
            get { return _MsgSources; }
            set
            {
                _MsgSources = value;
                this.RaisePropertyChanged("MsgSources");
            }
        }

        public GalaSoft.MvvmLight.Command.RelayCommand<Object> CommandObjectArg { get; set; }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no subscribers the call does nothing.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

    }
}
