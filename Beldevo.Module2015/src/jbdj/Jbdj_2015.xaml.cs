/*
 * Builds a combined report from two base tables. Users pick regions, schools, affiliations and
 * school categories in modal picker windows, and each choice is written back to the view model as
 * a comma-joined, de-duplicated code string. On "Ok" the choices are checked against the selected
 * base table (index 0 or 1) and passed to jbdjExporter.GetWorkBook, and the resulting view opens
 * in a new MdiChild with printing routed to BaoBiaoPrinterInterface. All control arrives as string
 * commands raised by the view model's StringArgCommandHandler. That handler is attached on Loaded
 * and detached on Unloaded, so commands only reach the window while it is loaded.
 */
using IxvoLia.BusinessRelatedControl;
using Beldevo.Configuration;
using Beldevo.Model._2015;
using Beldevo.Model.Enums;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Xxlbdm;
using Beldevo.Module2015.bbdy;
using Beldevo.Module2015.AffiliationCode;
using Beldevo.Module2015.Region;
using Beldevo.Module2015.SchoolCode;
using Beldevo.Module2015.SchoolCategoryCode;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Unity;
using GemBox.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using WPF.MDI;
using IxvoLia.Model;
using ModelRegionInfo = Beldevo.Model._2015.ModelRegionInfo;
using ModelSchoolInfo = Beldevo.Model._2015.ModelSchoolInfo;

namespace Beldevo.Module2015.jbdj
{
    /// <summary>
    /// Jbdj_2015.xaml 的交互逻辑
    /// </summary>
    public partial class Jbdj_2015
    {
        /// <summary>
        /// The only state shared between the pickers, the validation and the export: every
        /// selection lives in this view model as comma-joined strings.
        /// </summary>
        JbdjViewModel_2015 viewModel;
        public Jbdj_2015()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Creates the view model, sets it as DataContext and wires the load and unload events;
        /// command handling itself is attached later, on Loaded.
        /// </summary>
        private void Init()
        {
            viewModel = new JbdjViewModel_2015();
            // The account's region code seeds the region picker and is also the value that "reset"
            // restores.
            viewModel.DefaulfDQDM = UserContext.Instance.Account.DQDM;
            this.DataContext = viewModel;
            this.Loaded += MdiChild_Loaded;
            this.Unloaded += MdiChild_Unloaded;
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps exactly one subscription even if Loaded fires more than
            // once; removing a handler that was never attached does nothing.
            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            viewModel.PropertyChanged += viewModel_PropertyChanged;
            this.Title = "基表叠加";
        }

        /// <summary>
        /// Only XXLBDMS changes matter here; they decide whether the WanZhongLei option can be
        /// used.
        /// </summary>
        private void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "XXLBDMS":
                    // Contains is a plain substring test on the whole comma-joined string, not a
                    // match per code.
                    if (viewModel.XXLBDMS.Contains("411")||viewModel.XXLBDMS.Contains("413")||viewModel.XXLBDMS.Contains("61"))
                    {
                        viewModel.WanZhongLeiEnable = true;
                    }
                    else
                    {
                        // Disabling also clears WanZhongLeiContains, so a value checked earlier
                        // cannot reach GetWorkBook on "Ok" once the option is unavailable.
                        viewModel.WanZhongLeiEnable = false;
                        viewModel.WanZhongLeiContains = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Each picker case builds an OK handler, opens the picker as a modal child of Container,
        /// and lets the handler copy the choices back and close the picker.
        /// </summary>
        private void OnStringArgCommandHandler(string args)
        {
            switch (args)
            {
                case "dqdm":
                    #region 地区代码
                    {
                        Action<object, ObservableCollection<ModelRegionInfo>> handler = (obj, items) =>
                        {
                            // A null or empty selection leaves the view model unchanged, but the
                            // picker still closes.
                            if (items != null && items.Count > 0)
                            {
                                // Distinct collapses repeated codes, so items with region codes A,
                                // A and B give "A,B".
                                viewModel.DQDMS = string.Join(",", items.Select(itor => itor.DQDM).Distinct().ToArray());
                                // The school list is cleared because chosen schools may no longer
                                // fall within the new regions.
                                viewModel.XXDMS = string.Empty;
                            }
                            (obj as MdiChild).Close();
                        };
                        MutiSelectDqdm_2015 page = new MutiSelectDqdm_2015();
                        // The picker is rooted at the account's region code rather than the
                        // current selection.
                        page.LoadData(this.viewModel.DefaulfDQDM, false);
                        page.IsModal = true;
                        page.OnOKHandler += handler;
                        Container.Children.Add(page);
                    }
                    break;
                    #endregion
                case "xxdm":
                    #region 学校代码
                    {
                        Action<object, ObservableCollection<ModelSchoolInfo>> handler = (obj, items) =>
                        {
                            // Picking schools overwrites region, affiliation and category together
                            // with the derived codes, so all four filters agree with the chosen
                            // schools.
                            if (items != null && items.Count > 0)
                            {
                                viewModel.DQDMS = string.Join(",", items.Select(itor => itor.DQDM).Distinct().ToArray());
                                viewModel.LSGXDMS = string.Join(",", items.Select(itor => itor.LSGXDM).Distinct().ToArray());
                                viewModel.XXLBDMS = string.Join(",", items.Select(itor => itor.XXLBDM).Distinct().ToArray());
                                viewModel.XXDMS = string.Join(",", items.Select(itor => itor.XXDM).Distinct().ToArray());
                            }
                            (obj as MdiChild).Close();
                        };
                        string[] dqdms = null;
                        // Splits on both the ASCII comma and the full-width comma and drops empty
                        // entries; with no regions chosen, null is passed to the picker.
                        if (!string.IsNullOrEmpty(viewModel.DQDMS))
                        {
                            dqdms = viewModel.DQDMS.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                        }
                        short[] lsgxdms = SchoolCode.xxdmMulti_2015.Converter(viewModel.LSGXDMS);
                        short[] xxlbdms = SchoolCode.xxdmMulti_2015.Converter(viewModel.XXLBDMS);
                        // With no category chosen, the school list is limited by base table. Index
                        // 0 keeps codes whose decimal text starts with "1" (e.g. 111 kept, 211
                        // dropped), and index 1 keeps the rest. Any other index leaves xxlbdms as
                        // it was.
                        if (xxlbdms == null || xxlbdms.Length == 0)
                        {
                            var dal = DALResolver.Instance.Resolve<IDALXxlbdm>();
                            var dms = dal.Select();
                            // Every category code is loaded through the data access layer just to
                            // build this default filter.
                            switch (viewModel.SelectedJTableName)
                            {
                                case 0://基1
                                    xxlbdms = dms.Select(itor => itor.XXLBDM).Where(dm => dm.ToString().StartsWith("1")).ToArray();
                                    break;
                                case 1://基2
                                    xxlbdms = dms.Select(itor => itor.XXLBDM).Where(dm => !dm.ToString().StartsWith("1")).ToArray();
                                    break;
                            }
                        }
                        SchoolCode.xxdmMulti_2015 page = new SchoolCode.xxdmMulti_2015();
                        page.LoadData(dqdms, false, lsgxdms, xxlbdms, null);
                        page.IsModal = true;
                        page.OnOKHandler += handler;
                        Container.Children.Add(page);
                    }
                    break;
                #endregion
                case "lsgx":
                    #region 隶属关系
                    {
                        Action<object, List<ModelLsgxdmInfo>> handler = (obj, items) =>
                        {
                            if (items != null && items.Count > 0)
                            {
                                viewModel.LSGXDMS = string.Join(",", items.Select(itor => itor.LSGXDM).Distinct().ToArray());
                                // A change of affiliation invalidates any earlier school choice,
                                // so the school codes are cleared.
                                viewModel.XXDMS = string.Empty; //清空学校代码
                            }
                            (obj as MdiChild).Close();
                        };
                        AffiliationCodeWindow _lgxx = new AffiliationCodeWindow();
                        _lgxx.IsModal = true;
                        _lgxx.OnOKHandler += handler;
                        _lgxx.LoadLsgxdmData();
                        this.Container.Children.Add(_lgxx);
                    }
                    break;
                #endregion
                case "xxlb":
                    #region 学校类别
                    {
                        Action<object, List<ModelXxlbdmInfo>> handler = (obj, items) =>
                        {
                            if (items != null && items.Count > 0)
                            {
                                viewModel.XXLBDMS = string.Join(",", items.Select(itor => itor.XXLBDM).Distinct().ToArray());
                                // A change of category invalidates any earlier school choice, so
                                // the school codes are cleared.
                                viewModel.XXDMS = string.Empty;//清空学校代码
                            }
                            (obj as MdiChild).Close();
                        };
                        //计算学校类别列表
                        SchoolTypeOptions filter = (SchoolTypeOptions)(-1);
                        // The filter starts as the out-of-range value -1 cast to SchoolTypeOptions
                        // and only gets a named option for index 0 or 1.
                        switch (viewModel.SelectedJTableName)
                        {
                            case 0:
                                filter = SchoolTypeOptions.GaoXiao;
                                break;
                            case 1:
                                filter = SchoolTypeOptions.FeiGaoXiao;
                                break;
                        }

                        // The filter must be set before LoadXxlbdmData so the category list is
                        // built with it.
                        SchoolCategoryCode.xxlbdm_2015 _xxlb = new SchoolCategoryCode.xxlbdm_2015();
                        _xxlb.IsModal = true;
                        _xxlb.XXLBFilter = filter;
                        _xxlb.OnOKHandler += handler;
                        _xxlb.LoadXxlbdmData();
                        this.Container.Children.Add(_xxlb);
                    }
                    break;
                #endregion
                case "Ok":
                    {
                        // A region is the one required input; without it the export stops here.
                        if (string.IsNullOrEmpty(viewModel.DQDMS))
                        {
                            MessageBox.Show("地区代码不能为空");
                            return;
                        }
                        //根据当前地区、基表类型、学校类别 导出
                        UserTypeDetailEnum reporterFilter = UserTypeDetailEnum.高校;
                        // If the table index is neither 0 nor 1, jtableName stays at -1 and
                        // reporterFilter stays at its initial value.
                        Reporters jtableName = (Reporters)(-1);
                        switch (viewModel.SelectedJTableName)
                        {
                            case 0://基1
                                reporterFilter = UserTypeDetailEnum.高校;
                                if (!string.IsNullOrEmpty(viewModel.XXLBDMS))
                                {
                                    // Example: with base table 0 and XXLBDMS "111,211", the entry
                                    // "211" fails the check, so a message is shown and nothing is
                                    // exported.
                                    var selects = viewModel.XXLBDMS.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                                    //学校类别代码必须是以1开头的
                                    if (Array.Exists(selects, itor => !itor.StartsWith("1")))
                                    {
                                        MessageBox.Show("基1系列表只能选择高校系列学校代码");
                                        return;
                                    }
                                }
                                jtableName = Reporters.Gaoxiao;
                                break;
                            case 1://基2
                                reporterFilter = UserTypeDetailEnum.非高校;
                                if (!string.IsNullOrEmpty(viewModel.XXLBDMS))
                                {
                                    // Mirror of the base-table-0 check: here any entry starting
                                    // with "1", such as "111", rejects the export.
                                    var selects = viewModel.XXLBDMS.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                                    //学校类别代码不能以1开头
                                    if (Array.Exists(selects, itor => itor.StartsWith("1")))
                                    {
                                        MessageBox.Show("基2系列表只能选择非高校系列学校代码");
                                        return;
                                    }
                                }
                                jtableName = Reporters.FeiGaoxiao;
                                break;
                        }
                        // The report layout is read for the current year and the chosen base
                        // table.
                        ModelReporter jtablemodel = ReporterConfigratrue.ReadReport(UserContext.Instance.CurrentYear, jtableName);
                        var dqdms = jbdjExporter.Converter(viewModel.DQDMS);
                        var dqmcs = jbdjExporter.Converter(viewModel.DQMCS);
                        var xxdms = jbdjExporter.Converter(viewModel.XXDMS);
                        var xxmcs = jbdjExporter.Converter(viewModel.XXMCS);
                        // Affiliation and category codes go through the school picker's converter,
                        // while the other code and name strings use jbdjExporter.Converter.
                        var lsgxdms = SchoolCode.xxdmMulti_2015.Converter(viewModel.LSGXDMS);
                        var lsgxmcs = jbdjExporter.Converter(viewModel.LSGXMCS);
                        var xxlbdms = SchoolCode.xxdmMulti_2015.Converter(viewModel.XXLBDMS);
                        var xxlbmcs = jbdjExporter.Converter(viewModel.XXLBMCS);
                        var setting = new IxvoLia.JTableLibUnity.Model.JTableSetting()
                        {
                            DWDM = viewModel.XXDMS,
                            DWMC = viewModel.XXMCS,
                            DQDM = viewModel.DQDMS,
                            DQMC = viewModel.DQMCS,
                            LSGXMC = viewModel.LSGXMCS,
                            XXLBMC = viewModel.XXLBMCS
                        };
                        // With no school selected, the unit code and name fall back to the region
                        // code and name.
                        if (string.IsNullOrEmpty(setting.DWDM))
                        {
                            setting.DWDM = viewModel.DQDMS;
                            setting.DWMC = viewModel.DQMCS;
                        }
                        // WanZhongLeiContains is passed as the PropertyChanged handler last left
                        // it.
                        var result = jbdjExporter.GetWorkBook(jtableName, reporterFilter, jtablemodel, setting, dqdms, dqmcs, xxdms, xxmcs, lsgxdms, lsgxmcs, xxlbdms, xxlbmcs, viewModel.WanZhongLeiContains);
                        // Printing from the report view reaches view_OnPrintHandler, which
                        // forwards the sheets to the printer interface.
                        result.OnPrintHandler += view_OnPrintHandler;   //设定报表打印接口
                        var child = new MdiChild();
                        child.Content = result;
                        // Empty names still keep their separators, so a title with only a region
                        // name chosen ends in "|||".
                        child.Title = string.Format("基表叠加 [{0}]", string.Join("|", viewModel.DQMCS, viewModel.XXMCS, viewModel.LSGXMCS, viewModel.XXLBMCS));
                        Container.Children.Add(child);
                    }
                    break;
                case "Cancel":
                    Close();
                    break;
                // Reset restores the account region and clears the other three code filters; the
                // name fields are not set here.
                case "reset": //重置按钮
                    viewModel.DQDMS = viewModel.DefaulfDQDM;
                    viewModel.XXDMS = string.Empty;
                    viewModel.LSGXDMS = string.Empty;
                    viewModel.XXLBDMS = string.Empty;
                    break;
            }
        }


        //报表打印接口，构建每个sheet的打印项
        void view_OnPrintHandler(object arg1, string arg2, List<GenericKV<string, ExcelFile, string>> arg3)
        {
            // Each print call gets a freshly generated GUID string, and arg1 and arg2 are not
            // used.
            BaoBiaoPrinterInterface.PrintJTable(Guid.NewGuid().ToString(), arg3);
        }

        /// <summary>
        /// Guards against a null view model, then detaches command handling and lets the view model
        /// release its own resources through Unload.
        /// </summary>
        void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            if (viewModel == null) return;
            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            viewModel.Unload();
        }
    }
}
