/*
 * A view model for the import control. It holds the chosen package path, the loading panel's
 * visibility and text, the region code and version of the stored package, and a message list. Each
 * property setter raises PropertyChanged with its own name so that bound controls refresh. The
 * command is an auto-property that the control assigns before setting its DataContext.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Xml.Serialization;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Threading;
using IxvoLia.Model;

namespace IxvoLia.Module.dmdr2
{
    public class CodeImporterViewModel2 : INotifyPropertyChanged
    {
        private string _PackageFilePath;//导入地包路径

        /// <summary>
        /// The control sets this to true when an import starts and back to false when that import
        /// completes.
        /// </summary>
        private Boolean _LoadingVisible;//正在加载提示
        private string _LoadingTip;//正在加载信息

        ObservableCollection<string> _MsgSources;//消息源

        /// <summary>
        /// 构造
        /// </summary>
        public CodeImporterViewModel2()
        {
            // The list is created up front so that bindings never see null unless the list is
            // replaced.
            this.MsgSources = new ObservableCollection<string>();//消息源
        }
        
        /// <summary>
        /// 代码包路径
        /// </summary>
        public string PackageFilePath
        {
            get { return this._PackageFilePath; }
            set { this._PackageFilePath = value; this.RaisePropertyChanged("PackageFilePath"); }
        }

        /// <summary>
        /// 响应加载板块（推后）
        /// </summary>
        public Boolean LoadingVisible
        {
            get { return _LoadingVisible; }
            set { this._LoadingVisible = value; this.RaisePropertyChanged("LoadingVisible"); }
        }

        /// <summary>
        /// 响应加载标签
        /// </summary>
        public string LoadingTip
        {
            get { return _LoadingTip; }
            set { this._LoadingTip = value; this.RaisePropertyChanged("LoadingTip"); }
        }

        /// <summary>
        /// These defaults are shown until the control finds stored region info or an import
        /// succeeds.
        /// </summary>
        private string _CodeDQDM = "无内置";//地区代码
        /// <summary>
        /// 地区代码
        /// </summary>
        public string CodeDQDM
        {
            get { return _CodeDQDM; }
            set { _CodeDQDM = value;this.RaisePropertyChanged("CodeDQDM");}
        }

        /// <summary>
        /// Stored as text, so the control converts the numeric version with ToString before
        /// assigning it.
        /// </summary>
        private string _CodeVersion = "无版本号";//代码版本
        /// <summary>
        /// 代码版本
        /// </summary>
        public string CodeVersion
        {
            get { return _CodeVersion; }
            set { _CodeVersion = value; this.RaisePropertyChanged("CodeVersion"); }
        }

        /// <summary>
        /// 消息源
        /// </summary>
        public ObservableCollection<string> MsgSources
        {
            get
            {
                return this._MsgSources;
            }
            set
            {
                this._MsgSources = value;
                this.RaisePropertyChanged("MsgSources");
            }
        }

        /// <summary>
        /// This raises no change notification, so it must be assigned before the DataContext is set
        /// for the binding to pick it up.
        /// </summary>
        public RelayCommand<object> CommandObjectArg
        {
            get;
            set;
        }        

        #region 事件
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        public void RaisePropertyChanged(string propertyName)
        {
            // When nothing is subscribed, the event is null and no notification is sent.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
