/*
 * View model that holds area-selection text, a list of report-table types and a string command
 * whose argument is passed on to outside listeners. The constructor runs Init first, which clears
 * the text properties and loads the report-type list, and then creates StringArgCommand. Executing
 * that command raises StringArgCommandHandler with the command parameter, so a hosting window
 * subscribes to the event to receive values sent from the view. Setting Dqdm or Dqmc also rewrites
 * the matching tooltip property.
 */
using System;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Beldevo.Module2015.jbjy;
using Beldevo.Model._2015;
using System.Windows;
using Beldevo.DataAccess;

namespace Beldevo.Module2015.ValidationTips
{
    public class JytsxxsmViewModel_2015 : ViewModelBase
    {
        #region message 参数获取

        /// <summary>
        /// datagrid查询的过滤条件
        /// </summary>
        private string _defaulfDqdm;
        /// <summary>
        /// Only stored and announced; nothing in this class reads it back.
        /// </summary>
        public string DefaulfDqdm
        {
            get
            {
                return _defaulfDqdm;
            }
            set
            {
                _defaulfDqdm = value;
                RaisePropertyChanged("DefaulfDqdm");
            }
        }
        private string _dqdm;
        /// <summary>
        /// 当前所在地区的代码
        /// </summary>
        public string Dqdm
        {
            get
            {
                return _dqdm;
            }
            // Each set also rebuilds DqdmToolTip as a fixed prefix plus the new value, so the two
            // stay in step unless the tooltip is set afterwards.
            set
            {
                _dqdm = value;
                RaisePropertyChanged("Dqdm");
                DqdmToolTip = "当前选择的地区代码：" + _dqdm;
            }
        }
        private string _dqdmToolTip;
        public string DqdmToolTip
        {
            get
            {
                return _dqdmToolTip;
            }
            set
            {
                _dqdmToolTip = value;
                RaisePropertyChanged("DqdmToolTip");
            }
        }
        /// <summary>
        /// 当前所在地区的名称
        /// </summary>
        private string _dqmc;
        public string Dqmc
        {
            get
            {
                return _dqmc;
            }
            // Like Dqdm, each set rewrites DqmcToolTip from a fixed prefix and the new name.
            set
            {
                _dqmc = value;
                RaisePropertyChanged("Dqmc");
                DqmcToolTip = "当前选择的地区名称：" + _dqmc;
            }
        }
        private string _dqmcToolTip;
        public string DqmcToolTip
        {
            get
            {
                return _dqmcToolTip;
            }
            set
            {
                _dqmcToolTip = value;
                RaisePropertyChanged("DqmcToolTip");
            }
        }
        #endregion

        private ObservableCollection<JBJYReportTableType> _ReportTableTypeSource;
        /// <summary>
        /// 报表类别数据源
        /// </summary>
        public ObservableCollection<JBJYReportTableType> ReportTableTypeSource
        {
            get
            {
                return _ReportTableTypeSource;
            }
            set
            {
                _ReportTableTypeSource = value;
                Notify("ReportTableTypeSource");
            }
        }

        private JBJYReportTableType _SelectedReportTableType;
        /// <summary>
        /// 选择的报表列别
        /// </summary>
        public JBJYReportTableType SelectedReportTableType
        {
            get
            {
                return _SelectedReportTableType;
            }
            set
            {
                _SelectedReportTableType = value;
                Notify("SelectedReportTableType");
            }
        }

        /// <summary>
        /// 初始化界面参数
        /// </summary>
        void Init()
        {
            // Order matters here. Setting Dqdm to empty first makes its setter write a prefix-only
            // tooltip, and the line after next then clears DqdmToolTip to an empty string. Dqmc
            // itself is not reset here, only its tooltip.
            DefaulfDqdm = String.Empty;
            Dqdm = string.Empty;
            DqdmToolTip = string.Empty;
            DqmcToolTip = string.Empty;
            // Takes the shared static list. When it has entries, the first becomes the default
            // selection; otherwise SelectedReportTableType stays null.
            ReportTableTypeSource = JBJYReportTableType.ReportTableTypeSource;
            if (ReportTableTypeSource.Count > 0)
            {
                SelectedReportTableType = ReportTableTypeSource[0];
            }
        }
        #region 给外部传递数据
        /// <summary>
        /// 主要用来获取主窗体的校验提示情况
        /// </summary>
        public event Action<string> StringArgCommandHandler;
        private RelayCommand<string> _stringArgCommand;
        public RelayCommand<string> StringArgCommand
        {
            get
            {
                return _stringArgCommand;
            }
            set
            {
                _stringArgCommand = value;
            }
        }

        /// <summary>
        /// With no subscribers the command does nothing; otherwise every handler on the event
        /// receives the same string.
        /// </summary>
        void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)
                StringArgCommandHandler(args);
        }
        #endregion


        public JytsxxsmViewModel_2015()
        {
            Init();
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Unload()
        {
        }
    }
}
