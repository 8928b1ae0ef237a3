/*
 * Shows an analysis table for a chosen set of region codes inside an MDI child window. FxbInfo and
 * FaxxInfo feed the window title when it loads. PresentData maps the incoming table name to the
 * two names the embedded uc_fxbPresent control expects, turns levelnum into display flags and
 * gives the region list to the control's view model before loading.
 */
using Beldevo.Model._2015;
using IxvoLia.Model;
using Beldevo.Module2015.ReportQuery;
using Beldevo.Common;
using System;
using System.Collections.Generic;
using System.Windows;
using WPF.MDI;
using log4net;
using FxbHelper = Beldevo.Year_2017_Rep.Common.FxbHelper;

namespace Beldevo.Module2015.PlanDialogs
{
    /// <summary>
    /// SelectionSummaryAnalysisPresent.xaml 的交互逻辑
    /// </summary>
    public partial class SelectionSummaryAnalysisPresent : MdiChild
    {
        /// <summary>
        /// 分析表基础信息
        /// </summary>
        private ModelFXBInfo _FxbInfo;
        /// <summary>
        /// 分析表基础信息
        /// </summary>
        public ModelFXBInfo FxbInfo
        {
            get { return _FxbInfo; }
            set { _FxbInfo = value; }
        }

        private ModelFaxxInfo _FaxxInfo;//方案信息
        /// <summary>
        /// 方案信息
        /// </summary>
        public ModelFaxxInfo FaxxInfo
        {
            get { return _FaxxInfo; }
            set { _FaxxInfo = value; }
        }

        ILog log = log4net.LogManager.GetLogger(typeof(SelectionSummaryAnalysisPresent));

        public SelectionSummaryAnalysisPresent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示分析表数据
        /// </summary>
        public void PresentData(string TableName, string biaoti2, int levelnum, List<string> dqdms)
        {
            // This is set before the try block, so the static flag stays true even when the method
            // returns early or fails.
            FxbHelper.PresentForXZHZ = true;
            string tableName = string.Empty;
            string tableName1 = string.Empty;
            try
            {
                // Only names whose second character is 4, 6 or 8 are rewritten, and any other name
                // passes through with tableName1 left empty. For example, "F6" gives "F6" and "6",
                // while "X4abF" gives "F4F" and "4ab". A name shorter than two characters throws
                // here and is only logged.
                if (TableName[1] == '4' || TableName[1] == '6' || TableName[1] == '8')
                {
                    if (TableName[(TableName.Length - 1)] == 'F' || TableName[(TableName.Length - 1)] == 'f')
                    {
                        tableName = "F" + TableName[1] + "F";
                        tableName1 = TableName.Substring(1, TableName.Length - 2);
                    }
                    else
                    {
                        tableName = "F" + TableName[1];
                        tableName1 = TableName.Substring(1, TableName.Length - 1);
                    }
                }
                else
                {
                    tableName = TableName;
                }
                bool display_shen = false; bool display_shi = false; bool display_xian = false;
                // levelnum 0, 1 and 2 each set exactly one flag, and any other value leaves all
                // three false.
                if (levelnum == 0)
                    display_shen = true;
                if (levelnum == 1)
                    display_shi = true;
                if (levelnum == 2)
                    display_xian = true;
                FxbPresentViewModel viewModel = uc_fxbPresent.DataContext as FxbPresentViewModel;
                if (viewModel == null)
                {
                    return;
                }
                // This adds "00" to the caller's own list, so passing the same list again appends
                // a second "00". A null list throws and is only logged.
                dqdms.Add("00");
                viewModel.SummaryRegionCodes = dqdms;
                uc_fxbPresent.LoadFXB(biaoti2, tableName, tableName1, display_shen, display_shi, display_xian, string.Empty, false);
            }
            catch (Exception error)
            {
                log.Error("显示选择汇总分析表出错", error); 
            }
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            if (FxbInfo != null)
            {
                // Each run of the Loaded handler appends to the current Title, so FxbInfo and
                // FaxxInfo must be set before the window loads.
                this.Title = this.Title+"_"+ FxbInfo.BIAOTI1;
                if (!string.IsNullOrEmpty(FxbInfo.BIAOTI2))
                {
                    this.Title = this.Title+"(" + FxbInfo.BIAOTI2 + ")";
                }
            }
            if (FaxxInfo != null)
            {
                this.Title = this.Title + "_方案名称：" + FaxxInfo.FAMC;
            }
        }
    }
}
