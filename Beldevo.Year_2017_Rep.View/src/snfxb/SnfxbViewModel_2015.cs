using System;
using System.Threading;

namespace Beldevo.Year_2017_Rep.View.snfxb
{
    /// <summary>
    /// View model of the analysis tables window (导入导出分析表, Snfxb_2015), written from the 2015 twin
    /// (023): the region of the query, of the import and of the export, each with its default (the
    /// account's region) and its name. The 2017 window also imports a filled analysis-table workbook
    /// (drsnfxbCurrentYear, every sheet it knows, for the import region) and, when that is done, opens
    /// the list of region names that did not match (OnImportSnfxbFinished).
    /// </summary>
    public class SnfxbViewModel_2015 : ViewModelBaseWithCommand
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(SnfxbViewModel_2015));

        /// <summary>
        /// 导入分析表完成（可能在后台线程上触发）
        /// </summary>
        public event Action OnImportSnfxbFinished;

        public SnfxbViewModel_2015()
        {
            StringArgCommandHandler += OnImportCommand;
        }

        private string _Dqdm;
        /// <summary>
        /// 查询的地区代码
        /// </summary>
        public string Dqdm { get { return _Dqdm; } set { _Dqdm = value; RaisePropertyChanged("Dqdm"); } }

        private string _Dqmc;
        public string Dqmc { get { return _Dqmc; } set { _Dqmc = value; RaisePropertyChanged("Dqmc"); } }

        private string _DefaulfDqdm2;
        /// <summary>
        /// 导入的默认地区代码
        /// </summary>
        public string DefaulfDqdm2 { get { return _DefaulfDqdm2; } set { _DefaulfDqdm2 = value; RaisePropertyChanged("DefaulfDqdm2"); } }

        private string _Dqdm2;
        /// <summary>
        /// 导入的地区代码
        /// </summary>
        public string Dqdm2 { get { return _Dqdm2; } set { _Dqdm2 = value; RaisePropertyChanged("Dqdm2"); } }

        private string _Dqmc2;
        public string Dqmc2 { get { return _Dqmc2; } set { _Dqmc2 = value; RaisePropertyChanged("Dqmc2"); } }

        private string _DefaulfDqdm3;
        /// <summary>
        /// 导出的默认地区代码
        /// </summary>
        public string DefaulfDqdm3 { get { return _DefaulfDqdm3; } set { _DefaulfDqdm3 = value; RaisePropertyChanged("DefaulfDqdm3"); } }

        private string _Dqdm3;
        /// <summary>
        /// 导出的地区代码
        /// </summary>
        public string Dqdm3 { get { return _Dqdm3; } set { _Dqdm3 = value; RaisePropertyChanged("Dqdm3"); } }

        private string _Dqmc3;
        public string Dqmc3 { get { return _Dqmc3; } set { _Dqmc3 = value; RaisePropertyChanged("Dqmc3"); } }

        private string _InputFile;
        /// <summary>
        /// 导入的分析表文件
        /// </summary>
        public string InputFile { get { return _InputFile; } set { _InputFile = value; RaisePropertyChanged("InputFile"); } }

        /// <summary>
        /// "Import": every sheet of the workbook is checked and saved for the import region off the
        /// UI thread; then the unmatched list is shown.
        /// </summary>
        private void OnImportCommand(string args)
        {
            if (args != "Import" || string.IsNullOrEmpty(InputFile))
            {
                return;
            }
            string file = InputFile;
            string dqdm = Dqdm2;
            Thread thread = new Thread(() =>
            {
                try
                {
                    drsnfxbCurrentYear importer = new drsnfxbCurrentYear();
                    foreach (string sheet in importer.sheetname_16)
                    {
                        importer.GetTable_16(file, sheet, dqdm);
                    }
                }
                catch (Exception ex)
                {
                    log.Error("导入分析表出错！", ex);
                }
                if (OnImportSnfxbFinished != null)
                {
                    OnImportSnfxbFinished();
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
