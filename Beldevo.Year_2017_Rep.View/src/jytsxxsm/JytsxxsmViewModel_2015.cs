/*
 * Holds the region and report-table-type selection for the 2015 prompt-information screen. Region
 * code and name setters also rewrite a tooltip string, as a label followed by the value. The
 * constructor runs Init, which clears the region fields, takes the table-type list from
 * JBJYReportTableType.ReportTableTypeSource and preselects its first entry, then builds
 * StringArgCommand. Executing that command passes its string argument on to subscribers of
 * StringArgCommandHandler.
 */
using System;
using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;
using Beldevo.Year_2017_Rep.View.jbjy;

namespace Beldevo.Year_2017_Rep.View.jytsxxsm
{
    /// <summary>
    /// 2015可使用的提示信息说明的ViewModel
    /// </summary>
    public class JytsxxsmViewModel_2015 : ViewModelBase
    {
        #region ViewModel属性
        /// <summary>
        ///  当前登录地区代码
        /// </summary>
        private string _defaulfDqdm;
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

        /// <summary>
        /// 当前选择的地区代码
        /// </summary>
        private string _dqdm;
        /// <summary>
        /// Setting this notifies "Dqdm" and then rebuilds DqdmToolTip, e.g. "B02" becomes
        /// "当前选择的地区代码：B02".
        /// </summary>
        public string Dqdm
        {
            get
            {
                return _dqdm;
            }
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
        /// 当前选择的地区名称
        /// </summary>
        private string _dqmc;
        public string Dqmc
        {
            get
            {
                return _dqmc;
            }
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

        /// <summary>
        /// 表类数据源
        /// </summary>
        private ObservableCollection<JBJYReportTableType> _ReportTableTypeSource;//表类数据源
        /// <summary>
        /// Unlike the region properties, this and SelectedReportTableType announce changes through
        /// Notify rather than RaisePropertyChanged.
        /// </summary>
        public ObservableCollection<JBJYReportTableType> ReportTableTypeSource
        {
            get { return _ReportTableTypeSource; }
            set
            {
                _ReportTableTypeSource = value;
                Notify("ReportTableTypeSource");
            }
        }

        /// <summary>
        /// 选择的表类
        /// </summary>
        private JBJYReportTableType _SelectedReportTableType;//选择的表类
        /// <summary>
        /// Null when the source list is empty; otherwise Init sets it to the first entry.
        /// </summary>
        public JBJYReportTableType SelectedReportTableType
        {
            get { return _SelectedReportTableType; }
            set
            {
                _SelectedReportTableType = value;
                Notify("SelectedReportTableType");
            }
        }
        #endregion

        #region CommandExecuteDelegate
        /// <summary>
        /// 委托Command类型
        /// </summary>
        public event Action<string> StringArgCommandHandler;
        #endregion

        #region ICommand From ViewModel to View


        private RelayCommand<string> _stringArgCommand;
        public RelayCommand<string> StringArgCommand
        {
            get { return _stringArgCommand; }
            set { _stringArgCommand = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// Init fills properties first; the command is created afterwards and bound to
        /// StringArgCommandExecute.
        /// </summary>
        public JytsxxsmViewModel_2015()
        {
            Init();

            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
        }
        /// <summary>
        /// ViewModel属性初始化
        /// </summary>
        private void Init()
        {
            DefaulfDqdm = string.Empty;
            Dqdm = string.Empty;
            // Runs after Dqdm is set, so it clears the label that the Dqdm setter just wrote; Dqmc
            // is never set and stays null.
            DqdmToolTip = string.Empty;
            DqmcToolTip = string.Empty;

            //表类数据源
            ReportTableTypeSource = JBJYReportTableType.ReportTableTypeSource;

            // Count is read directly, so this step expects the assigned collection to be non-null;
            // an empty list leaves no selection.
            if (ReportTableTypeSource.Count > 0)
            {
                SelectedReportTableType = ReportTableTypeSource[0];
            }
        }
        #endregion

        #region Command 实现
        /// <summary>
        /// 带一个String参数处理程序
        /// </summary>
        /// <param name="args"></param>
        private void StringArgCommandExecute(string args)
        {
            // Forwards the argument unchanged; with no subscribers the event is null and nothing
            // happens.
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }
        #endregion

        /// <summary>
        /// 退出界面前调用
        /// </summary>
        public void Unload()
        {

        }
    }
}
