/*
 * An MDI child window that shows a summary analysis table for a chosen set of region codes.
 * PresentData turns the table name into a base name and a type, turns the level number into three
 * flags, adds "00" to the region list, stores that list on the control's view model and then asks
 * the control to load the table; any exception is logged. On load, the title gets the table titles
 * and the plan name appended.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using IxvoLia.Model;
using IxvoLia.Common;
using IxvoLia.View.bbcx;
using IxvoLia.DataAccess;
using log4net;
using FxbHelper = Beldevo.Year_2017_Rep.Common.FxbHelper;

namespace IxvoLia.View.Summary
{
    /// <summary>
    /// SummaryFxbPresentWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SummaryFxbPresentWindow : WPF.MDI.MdiChild
    {
        public ModelFXBInfo FxbInfo { get; set; }
        public ModelFaxxInfo FaxxInfo { get; set; }
        ILog log = LogManager.GetLogger(typeof(SummaryFxbPresentWindow));
        public SummaryFxbPresentWindow()
        {
            InitializeComponent();
        }

        public void PresentData(string TableName, string biaoti2, int levelnum, List<string> dqdms)
        {
            // This static flag is set before any check, so it stays set even if the method returns
            // early or fails.
            FxbHelper.PresentForXZHZ = true;//月报数据修选择汇总分析表显示方式
            string TableName2 = string.Empty;
            string TableType = string.Empty;
            try
            {
                //定额表特殊处理
                if (TableName[1] == '5' || TableName[1] == '7' || TableName[1] == '9')
                {
                    if (TableName.EndsWith("f", StringComparison.CurrentCultureIgnoreCase))
                    {
                        TableName2 = "F" + TableName[1].ToString() + "F";
                        TableType = TableName.Substring(1, TableName.Length - 2);
                    }
                    else
                    {
                        TableName2 = "F" + TableName[1].ToString();
                        TableType = TableName.Substring(1, TableName.Length - 1);
                    }
                }
                else
                {
                    TableName2 = TableName;
                }

                bool TableIsDefine = false;//否为计划表
                bool TableIsSum = false;//是否为汇总表
                bool TableIsProvince = false;//是否为省份表
                // A levelnum other than 0, 1 or 2 leaves all three flags false.
                if (levelnum == 0)
                { TableIsDefine = true; }
                if (levelnum == 1)
                { TableIsSum = true; }
                if (levelnum == 2)
                { TableIsProvince = true; }

                var models = uc_fxbPresent.DataContext as fxbPresentViewModel_2015;
                if (models == null)
                {
                    return;
                }

                // This changes the caller's list, so reusing the same list adds "00" again; a null
                // list throws and is logged.
                dqdms.Add("00");
                models.DQDMS_xzhz = dqdms;
                uc_fxbPresent.LoadFXB(biaoti2, TableName2, TableType, TableIsDefine, TableIsSum, TableIsProvince, "", false);
            }
            catch (Exception ex)
            {
                log.Error("显示选择汇总分析表出错", ex);
            }
        }
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            if (FxbInfo != null)
            {
                // The text is appended to the current title, so each Loaded event lengthens it
                // again.
                this.Title = this.Title + "_" + FxbInfo.BIAOTI1;
                if (!string.IsNullOrEmpty(FxbInfo.BIAOTI2))
                {
                    this.Title = this.Title + "(" + FxbInfo.BIAOTI2 + ")";
                }
            }
            if (FaxxInfo != null)
            {
                this.Title = this.Title + "_方案名称：" + FaxxInfo.FAMC;
            }
        }
    }
}
