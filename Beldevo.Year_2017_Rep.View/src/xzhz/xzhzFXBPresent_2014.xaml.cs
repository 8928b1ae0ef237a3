/*
 * Shows a table for a chosen set of area codes in an MDI child window by handing it to the
 * uc_fxbPresent control. PresentData turns the given table name into the two names LoadFXB takes
 * and maps the level number onto one of three flags. It stores the area codes and the level on the
 * control's view model and then loads; any exception is logged, not shown. MdiChild_Loaded builds
 * the title from FxbInfo and FaxxInfo, so both need to be set before the window loads.
 */
using System;
using System.Collections.Generic;
using WPF.MDI;
using IxvoLia.SSXML.Config;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.Common;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Beldevo.Year_2017_Rep.View.bbcx;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.Model;


namespace Beldevo.Year_2017_Rep.View.xzhz
{
    /// <summary>
    /// xzhzFXBPresent.xaml 的交互逻辑
    /// </summary>
    public partial class xzhzFXBPresent_2015 : MdiChild
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(xzhzFXBPresent_2015));
        private IxvoLia.Model.ModelFXBInfo _FxbInfo;
        public IxvoLia.Model.ModelFXBInfo FxbInfo
        {
            get { return _FxbInfo; }
            set { _FxbInfo = value; }
        }

        IxvoLia.Model.ModelFaxxInfo _FaxxInfo;
        public IxvoLia.Model.ModelFaxxInfo FaxxInfo
        {
            get { return _FaxxInfo; }
            set { _FaxxInfo = value; }
        }
        public xzhzFXBPresent_2015()
        {
            InitializeComponent();
        }

        public void PresentData(string TableName,string biaoti2,int levelnum, List<string> dqdms)
        {
            // This flag is set before any other step and is not reset here, so it stays true even
            // when the rest of the call fails.
            Beldevo.Year_2017_Rep.Common.FxbHelper.PresentForXZHZ = true;
            string tablename1, tablename2;
            tablename1 = tablename2 = string.Empty;
            try
            {
                // Names whose second character is 5, 7 or 9, or that start with f2_3 or f2_4 in
                // any case, are split in two. For example, F501F gives F5F and 501, F501 gives F5
                // and 501, and f2_301f gives F2_3F and 2_301. Any other name is passed whole as
                // tablename1, with tablename2 left empty. A name shorter than two characters
                // throws at the index, and that is only logged.
                if (TableName[1] == '5' || TableName[1] == '7' || TableName[1] == '9' || TableName.StartsWith("f2_3", StringComparison.CurrentCultureIgnoreCase) || TableName.StartsWith("f2_4", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (TableName.EndsWith("f", StringComparison.CurrentCultureIgnoreCase))
                    {//FXXXXXF
                        if (TableName.StartsWith("f2_3", StringComparison.CurrentCultureIgnoreCase) || TableName.StartsWith("f2_4", StringComparison.CurrentCultureIgnoreCase))
                        {
                            tablename1 = "F" + TableName.Substring(1, 3) + "F";
                        }
                        else
                        {
                            tablename1 = "F" + TableName[1] + "F";
                        }
                        tablename2 = TableName.Substring(1, TableName.Length - 2);
                    }
                    else
                    {//FXXXX
                        if (TableName.StartsWith("f2_3", StringComparison.CurrentCultureIgnoreCase) || TableName.StartsWith("f2_4", StringComparison.CurrentCultureIgnoreCase))
                        {
                            tablename1 = "F" + TableName.Substring(1, 3);
                        }
                        else
                        {
                            tablename1 = "F" + TableName[1];
                        }
                        tablename2 = TableName.Substring(1, TableName.Length - 1);
                    }
                }
                else
                {//XXXX
                    tablename1 = TableName;
                }

                bool isxbb1f = false;
                bool isxbb2f = false;
                bool isxbb3f = false;
                // Levels 0, 1 and 2 set the first, second and third flag. Any other level leaves
                // all three false but is still stored as XzhzLevelNum.
                switch (levelnum)
                {
                    case 0:
                        isxbb1f = true;
                        break;
                    case 1:
                        isxbb2f = true;
                        break;
                    case 2:
                        isxbb3f = true;
                        break;
                    default:
                        break;
                }

                Beldevo.Year_2017_Rep.View.bbcx.fxbPresentViewModel_2015 fxbPresentViewModel = this.uc_fxbPresent.DataContext as fxbPresentViewModel_2015;
                // Without that view model the method returns before it touches dqdms or loads
                // anything.
                if (fxbPresentViewModel == null)
                {
                    return;
                }
                // The caller's own list gains 00 before it is stored, so passing the same list
                // again appends another 00.
                dqdms.Add("00");
                fxbPresentViewModel.DQDMS_xzhz = dqdms;
                fxbPresentViewModel.XzhzLevelNum = levelnum;
                // biaoti2 and the two derived names go in with the three flags; the remaining
                // arguments are fixed as empty, false or null.
                this.uc_fxbPresent.LoadFXB(biaoti2, tablename1, tablename2, isxbb1f, isxbb2f, isxbb3f, string.Empty ,false,false,null, null);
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
                this.Title += "_" + FxbInfo.BIAOTI1;
                if (!string.IsNullOrEmpty(FxbInfo.BIAOTI2))
                {
                    this.Title += "(" + FxbInfo.BIAOTI2 + ")";
                }
            }
            if (FaxxInfo != null)
            {
                this.Title += "_方案名称：" + FaxxInfo.FAMC;
            }
        }
    }
}
