/*
 * An MDI child window for choosing a funding-source region code (DQDM) and affiliation code
 * (LSGXDM) for a school, with a note when the rules require one, which it reports through
 * OnGJCFSelectedHandler. Init must run before the window loads, because the Loaded handler reads
 * schoolDQDM and calls EndsWith on it. Loaded derives a county-level code and reads a rule table
 * from a yearly Excel file. The "lsgxdm" and "ok" commands pass those rules to
 * GJCFContainFilter.Filter, which returns the allowed affiliation codes and may rewrite the region
 * code. View-model property changes switch the memo box on or off, and view commands arrive as
 * strings in CommandStringArgExecute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using WPF.MDI;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Configuration;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.View.dqdm;
using Beldevo.Year_2017_Rep.View.lsgxdm;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Unity;
using System.Data;
using System.IO;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.Common;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    /// <summary>
    /// GJCFSelectWindow.xaml 的交互逻辑
    /// </summary>
    public partial class GJCFSelectWindow : MdiChild
    {
        /// <summary>
        /// 选中事件
        /// </summary>
        public event EventHandler<GJCFSelectEventArgs> OnGJCFSelectedHandler;
        private GJCFSelectWindowViewModel viewModel;
        /// <summary>
        /// Rule rows filled in the Loaded handler: Key1 from column schoollsgxdm, Key2 from same,
        /// Key3 from lsgxdm. The list stays null until Loaded runs, and both Filter calls read it.
        /// </summary>
        private List<GenericKV<string, int, string>> configSettings;
        private string schoolDQDM;
        private short schoolLSGXDM;
        /// <summary>
        /// School region code cut to county level in Loaded. A nine-digit code not ending in 00000
        /// keeps its first six characters, so "123456789" becomes "123456", while "120000000" is
        /// kept whole.
        /// </summary>
        private string schoolXianDQDM;

        public GJCFSelectWindow()
        {
            InitializeComponent();

            viewModel = new GJCFSelectWindowViewModel();
            // The handler is attached before DataContext is set, so changes made by the bindings
            // are seen.
            viewModel.PropertyChanged += viewModel_PropertyChanged;
            viewModel.CommandStringArg = new RelayCommand<string>(CommandStringArgExecute);
            this.DataContext = viewModel;
           
            this.Loaded += GJCFSelectWindow_Loaded;
        }

        private void viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "MultiSelectSpecialDQDMIsSelected":
                    // Ticking the special-region option forces DQDM to "999999999". Clearing it
                    // restores the school's county code, which is still null if this happens
                    // before Loaded.
                    if (viewModel.MultiSelectSpecialDQDMIsSelected)//地区
                    {
                        viewModel.DQDM = "999999999";
                    }
                    else
                    {
                        viewModel.DQDM = schoolXianDQDM;
                    }
                    break;
            }
            // Runs when the affiliation name changes and a code is present. Int16.Parse throws if
            // LSGXDM is not numeric. For example, a school under 12 that picks 22 gets the memo
            // box shown. If the memo already has text, the visibility is left unchanged. Any other
            // pair of codes hides the box.
            if (e.PropertyName == "LSGXMC" && viewModel.LSGXDM != null)
            {
                //高校和军校
                short lsgxdmshort = Int16.Parse(viewModel.LSGXDM);

                if (((schoolLSGXDM == 12 || schoolLSGXDM == 22)) && (lsgxdmshort == 12 || lsgxdmshort == 22))
                {
                    if (!string.IsNullOrEmpty(memo.Text.Trim()))
                    {
                        return;
                    }
                    viewModel.InpuMemo = System.Windows.Visibility.Visible;
                    return;
                }
                viewModel.InpuMemo = System.Windows.Visibility.Collapsed;
            }
        }

        private void GJCFSelectWindow_Loaded(object sender, RoutedEventArgs e)
        {
        
                schoolXianDQDM = schoolDQDM;
            if (!schoolDQDM.EndsWith("00000") && schoolDQDM.Length == 9)
            {
                schoolXianDQDM = schoolDQDM.Substring(0, 6);
            }
            // The rule table is read from the first sheet (index 0) of jtable/{current
            // year}/feitongjilsgx.xlsx under the application base directory.
            DataTable configdt = GemBoxExcelHelper.ExportToDatatable(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("jtable/{0}/feitongjilsgx.xlsx",UserContext.Instance.CurrentYear)), 0);
            // A new list is built each time Loaded fires, so earlier rows are not kept.
            configSettings = new List<GenericKV<string, int, string>>();
            for (int i = 0; i < configdt.Rows.Count; i++)
            {
                DataRow dr = configdt.Rows[i];
                var kv = new GenericKV<string, int, string>();
                kv.Key1 = dr.Get<string>("schoollsgxdm");
                kv.Key2 = dr.Get<int>("same");
                kv.Key3 = dr.Get<string>("lsgxdm");
                configSettings.Add(kv);
            }
        }

        JTableSettingItem _Setting;
        public JTableSettingItem Setting
        {
            get
            {
                return _Setting;
            }
            set
            {
                _Setting = value;
            }
        }
        /// <summary>
        /// Sets the title and school codes, then prefills the form from an earlier choice. When
        /// sourceDQMC is empty, the region name is looked up through IDALRegion if that can be
        /// resolved. An affiliation code of 0 or less leaves the affiliation blank.
        /// </summary>
        public void Init(JTableSettingItem setting, string schoolDQDM, short schoolLSGXDM, string sourceDQDM, string sourceDQMC, short sourceLSGXDM, string sourceLSGXMC,string bzsm)
        {
            this.Title = string.Format("非同级拆分选取资金来源 当前学校地区代码:{0} 隶属关系:{1}", schoolDQDM, schoolLSGXDM);
            this.Setting = setting;
            this.schoolDQDM = schoolDQDM;
            this.schoolLSGXDM = schoolLSGXDM;
            this.viewModel.SchoolLSGXDM = schoolLSGXDM;
            if (!string.IsNullOrEmpty(sourceDQDM))
            {
                viewModel.DQDM = sourceDQDM;
                if (!string.IsNullOrEmpty(sourceDQMC))
                {
                    this.viewModel.DQMC = sourceDQMC;
                }
                else
                {
                    //查数据库
                    var dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
                    if (dalRegion != null)
                    {
                        this.viewModel.DQMC = dalRegion.SelectDQMC(sourceDQDM);
                    }
                }
            }
            if (sourceLSGXDM > 0)
            {
                this.viewModel.LSGXDM = Convert.ToString(sourceLSGXDM);
                viewModel.LSGXMC = sourceLSGXMC;
            }

            // The view model's isInpuMEMO decides whether the memo box starts visible. A non-empty
            // bzsm prefills the memo text.
            if (viewModel.isInpuMEMO())
                viewModel.InpuMemo = System.Windows.Visibility.Visible;

            if (!string.IsNullOrEmpty(bzsm))
            {
                viewModel.MEMO = bzsm;
            }
        }

        private void CommandStringArgExecute(string cmd)
        {
           
                    // Commands come from the view as strings. Unknown strings return without doing
                    // anything.
                    switch (cmd)
            {
                case "dqdm":
                    {
                        //双击地区
                        //2015版主要只能选择学校所在省份和9999
                        if (string.IsNullOrEmpty(this.schoolDQDM) || this.schoolDQDM.Length < 2)
                        {
                            MessageBox.Show("学校默认地区代码出现问题");
                            return;
                        }
                        // The first two characters of the school code, its province prefix, limit
                        // which regions the picker loads.
                        string prefix = this.schoolDQDM.Substring(0, 2);
                        // One callback serves both double-click and OK. A null model closes the
                        // picker and leaves DQDM unchanged.
                        Action<object, ModelRegionInfo> onMouseDoubleClick = (obj, model) =>
                        {
                            if (model != null)
                            {
                                this.viewModel.DQDM = model.DQDM;
                            }
                            (obj as MdiChild).Close();
                        };
                        dqdmGongJianChaiFen_2015 dqdmSelect = new dqdmGongJianChaiFen_2015();
                        dqdmSelect.LoadData(prefix, false);
                        dqdmSelect.IsModal = true;
                        dqdmSelect.OnMouseDoubleClickHandler += onMouseDoubleClick;
                        dqdmSelect.OnOKHandler += onMouseDoubleClick;
                        // The picker is shown modally by adding it to this window's MDI container.
                        this.Container.Children.Add(dqdmSelect);
                    }
                    break;
                case "lsgxdm":
                    {
                        // A region is needed first, because the allowed affiliation codes depend
                        // on it.
                        if (string.IsNullOrEmpty(viewModel.DQDM))
                        {
                            MessageBox.Show("需要填写资金来源地区");
                            return;
                        }
                        string dqdm = viewModel.DQDM;
                        // Filter may replace dqdm through ref, and the result is written back to
                        // the view model before the picker opens. The returned string restricts
                        // which affiliation codes the picker lists.
                        string contain = GJCFContainFilter.Filter(this.configSettings, this.schoolXianDQDM, schoolLSGXDM, ref dqdm);
                        viewModel.DQDM = dqdm;
                        Action<object, ModelLsgxdmInfo> onMouseDoubleClick = (obj, model) =>
                        {
                            if (model != null)
                            {
                                this.viewModel.LSGXDM = model.LSGXDM.ToString();
                            }
                            (obj as MdiChild).Close();
                        };
                        lsgxdmSingleGongJianChaiFen_2015 lsgxdmSelect = new lsgxdmSingleGongJianChaiFen_2015();
                        lsgxdmSelect.IsModal = true;
                        lsgxdmSelect.ContainFilter = contain;
                        lsgxdmSelect.OnMouseDoubleClickHandler += onMouseDoubleClick;
                        lsgxdmSelect.OnOKHandler += onMouseDoubleClick;
                        lsgxdmSelect.LoadLsgxdmData();
                        this.Container.Children.Add(lsgxdmSelect);
                    }
                    break;
                case "ok":
                    {
                        //确定
                        //资金来源地区和资金来源部门必输项
                        if (string.IsNullOrEmpty(viewModel.DQDM) || string.IsNullOrEmpty(viewModel.DQMC))
                        {
                            MessageBox.Show("需要填写资金来源地区");
                            return;
                        }

                        // The checks run in order: region code and name, affiliation name,
                        // province match or 999999999, allowed code, then memo. Only the first
                        // failure is reported.
                        if (string.IsNullOrEmpty(viewModel.LSGXMC))
                        {
                            MessageBox.Show("需要填写资金来源部门");
                            return;
                        }
                        //地区必须包含本省或9999
                        if (!viewModel.DQDM.StartsWith("999999999") && !viewModel.DQDM.StartsWith(this.schoolDQDM.Substring(0, 2)))
                        {
                            MessageBox.Show("资金来源地区需要与学校为同省");
                            return;
                        }
                        //资金来源部门包含于具体配置范围中
                        string dqdm = viewModel.DQDM;
                        // Filter is applied again with the current region, so OK enforces the same
                        // code limits the picker used, and it may rewrite DQDM once more.
                        string contain = GJCFContainFilter.Filter(this.configSettings, this.schoolXianDQDM, schoolLSGXDM, ref dqdm);
                        viewModel.DQDM = dqdm;
                        // An empty filter result means no limit. Otherwise the LSGXDM text must
                        // appear as a substring of the result.
                        if (!string.IsNullOrEmpty(contain))
                            if (!contain.Contains(viewModel.LSGXDM.ToString()))
                            {
                                MessageBox.Show(string.Format("当学校隶属关系为{0}时，基金来源部门只可选择{1}", schoolLSGXDM, contain));
                                return;
                            }
                        if((schoolLSGXDM == 12 || schoolLSGXDM == 22) && (int.Parse(viewModel.LSGXDM).ToString() == "12" || int.Parse(viewModel.LSGXDM).ToString() == "22"))
                        {
                            if (string.IsNullOrEmpty(viewModel.MEMO))
                            {
                                    MessageBox.Show("请输入备注!");
                                    // Each memo failure shows the memo box again so the user can
                                    // correct it.
                                    viewModel.InpuMemo = System.Windows.Visibility.Visible;
                                    return;
                            }
                            if (viewModel.MEMO.Length > 100)
                            {
                                MessageBox.Show("请输入100字以内!");
                                viewModel.InpuMemo = System.Windows.Visibility.Visible;
                                return;
                            }
                            if (viewModel.MEMO.Length < 4)
                            {
                                MessageBox.Show("请至少输入4个字符!");
                                viewModel.InpuMemo = System.Windows.Visibility.Visible;
                                return;
                            }

                            if (!Regex.IsMatch(viewModel.MEMO, @"[\u4e00-\u9fa5]"))
                            {
                                MessageBox.Show("请至少输入中文字符!");
                                viewModel.InpuMemo = System.Windows.Visibility.Visible;
                                return;
                            }
                        }
                        else
                        {
                            // For other code pairs the memo is cleared, so no stale note is passed
                            // on.
                            viewModel.MEMO = "";
                        }
                        // With no subscriber, OK only runs the checks. The window is never closed
                        // here.
                        if (this.OnGJCFSelectedHandler != null)
                        {
                            var arg = new GJCFSelectEventArgs();
                            arg.DQDM = viewModel.DQDM;
                            arg.DQMC = viewModel.DQMC;
                            // The string code is parsed back to short, which throws if it is not
                            // numeric.
                            arg.LSGXDM = Int16.Parse(viewModel.LSGXDM);
                            arg.LSGXMC = viewModel.LSGXMC;
                            arg.BZSM = viewModel.MEMO;
                            arg.Setting = this.Setting;
                            this.OnGJCFSelectedHandler(this, arg);
                        }

                    }
                    break;
                default: return;

            }
            
        }

    }

    /// <summary>
    /// Carries the chosen region code and name, affiliation code and name, note, and the Setting
    /// item passed to Init.
    /// </summary>
    public class GJCFSelectEventArgs : EventArgs
    {
        public string DQDM { set; get; }
        public string DQMC { set; get; }
        public short LSGXDM { set; get; }
        public string LSGXMC { set; get; }
        public string BZSM { set; get; }
        public JTableSettingItem Setting { set; get; }
    }

}
