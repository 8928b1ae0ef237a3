namespace Beldevo.Module2015.Analysis
{
    /// <summary>
    /// View model of the last-year analysis tables window (上年分析表, Snfxb_2015): the region of the
    /// query, of the import and of the export, each with its default (the account's region) and its
    /// name. No part held it; the members are the ones the window sets and reads.
    /// </summary>
    public class SnfxbViewModel_2015 : ViewModelBaseWithCommand
    {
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

        /// <summary>
        /// 卸载
        /// </summary>
        public void Unload()
        {
        }
    }
}
