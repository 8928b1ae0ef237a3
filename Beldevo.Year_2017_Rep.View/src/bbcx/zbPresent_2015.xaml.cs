/*
 * Shows a summary table in a GrapeCity spreadsheet inside an MDI child window, with the data work
 * handed to a view model that is also the DataContext. Callers set ZongBiaoInfo, then call Load or
 * Load_XZHZ. Both build a resource key from DBName, read the ssxml and mapping byte arrays from
 * embedded resources, and pass them to the view model with the query name. When the window loads,
 * its title is built from ZongBiaoInfo and the view model's Lsjbdms code. The unit, zoom and
 * mouse-move handlers forward to the view model or change the active sheet.
 */
using System;

//引入mvvm的命名空间
using GalaSoft.MvvmLight.Threading;
using GalaSoft.MvvmLight.Messaging;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxvoLia.Model;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;
using GrapeCity.Windows.SpreadSheet.UI;
using Beldevo.Year_2017_Rep.View.Properties;

namespace Beldevo.Year_2017_Rep.View.bbcx
{
    public partial class zbPresent_2015 : WPF.MDI.MdiChild
    {
        /// <summary>
        /// 视图模型
        /// </summary>
        zbPresentViewModel_2015 ViewModel;

        public ModelZBInfo ZongBiaoInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 单位变换   目前用于综表
        /// </summary>
        public Action<RoutedEventArgs> OnChangeUnitHandler;

        #region "单位变换"
        /// <summary>
        /// 单位变换
        /// </summary>
        public double Unit
        {
            get
            {
                // Reads the view model's current money factor directly; ViewModel is assigned in
                // the constructor, so it is set for any constructed window.
                return ViewModel.MoneyChange;
            }
        }

        #endregion


        public zbPresent_2015()
        {
            InitializeComponent();

            ViewModel = new zbPresentViewModel_2015();

            // The view model is created before it becomes the DataContext, so XAML bindings
            // resolve against this one instance.
            this.DataContext = ViewModel;
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // A null ZongBiaoInfo gives the plain title; otherwise biaoti1 is appended, e.g.
            // "综表_X".
            this.Title = this.ZongBiaoInfo == null ? "综表" : "综表_" + this.ZongBiaoInfo.biaoti1;

            string lsjbdms = string.Empty;
            if (!string.IsNullOrEmpty(ViewModel.Lsjbdms))
            {
                // Maps code "0", "1" or "2" to a label, e.g. "1" turns the title into "综表_X(中央)".
                // Any other non-empty code appends empty parentheses "()".
                if (ViewModel.Lsjbdms == "0")
                    lsjbdms = "合计";
                else if (ViewModel.Lsjbdms == "1")
                    lsjbdms = "中央";
                else if (ViewModel.Lsjbdms == "2")
                    lsjbdms = "地方";
                else
                    lsjbdms = string.Empty;

                this.Title += string.Format("({0})", lsjbdms);
            }

            if (this.ZongBiaoInfo != null)
            {
                // Lower-casing lets both "Z5..." and "z5..." tables hide the unit selector.
                string tbn = this.ZongBiaoInfo.TableName.ToLower();
                if (tbn.StartsWith("z5"))
                {
                    this.cboUnit.Visibility = Visibility.Hidden;//隐藏单位
                }
            }
        }

        /// <summary>
        /// Returns false when either resource is missing or when any exception is thrown, since the
        /// catch swallows it. Returns true once the view model's Load call returns. MessBo controls
        /// whether the missing-resource message boxes appear.
        /// </summary>
        public bool Load(string dqdm, string DBName, string lsjbdm, double unit = 0.001, bool MessBo = true,bool xzhz=false,bool addZhongYangQiTaShouRu=false,
            string dwdm=null,bool RetainTwoDecimalChecked=false, bool ShowIndicatorExplainChecked = false)
        {
            try
            {
                //初始化函数
                this.ViewModel.Init();

                //开始加载
                string tableName = string.Empty;

                //找到年标志年，比如综3 2015加载2015年的表名
                int posNum = 0;
                int i = 0;
                // Finds the first underscore. For example, "Z3_2015F" gives posNum 2, so tableName
                // becomes "Z3", and the trailing 'F' makes it "Z3F". If there is no underscore, or
                // the underscore is at index 0, posNum stays 0 and the whole DBName is used.
                for (i = 0; i < DBName.Length; i++)
                {
                    if (DBName[i] == '_')
                    {
                        posNum = i;
                        break;
                    }
                }

                if (posNum == 0)
                {
                    tableName = DBName;
                }
                else
                {
                    tableName = DBName.Substring(0, posNum);
                    if (DBName[DBName.Length - 1] == 'F' || DBName[DBName.Length - 1] == 'f')
                    {
                        tableName += DBName[DBName.Length - 1];
                    }
                }
                // Z7 and Z8 use the full DBName as the key, e.g. "Z7_2015" gives "Z7_2015ssxml".
                // The comparison is case-sensitive.
                if (tableName == "Z7" || tableName == "Z8")
                {
                    tableName = DBName;
                }
                string ssxmlName = string.Format("{0}ssxml", tableName);
                // ResourceManager.GetObject returns null when no resource has that name. That null
                // case is handled by the checks below.
                byte[] ssxml = (byte[])Properties.Resources.ResourceManager.GetObject(ssxmlName);

                string mappingName = string.Format("{0}mapping", tableName);
                byte[] mapping = (byte[])Properties.Resources.ResourceManager.GetObject(mappingName);

                // Both resources are checked before any view model flags are set; only Init has
                // run at this point.
                if (ssxml == null)
                {
                    if (MessBo)
                    {
                        MessageBox.Show("EXCEL配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    return false;
                }
                if (mapping == null)
                {
                    if (MessBo)
                    {
                        MessageBox.Show("Mapping配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    return false;
                }

                string sql = string.Empty;
                // The query name is built from the full DBName, not from tableName, with "_xzhz"
                // appended when xzhz is set.
                if (xzhz)
                {
                    sql = DBName + "_xzhz";
                }
                else
                {
                    sql = DBName;
                }
                // ZongBiaoInfo must be set before calling. If it is null, the
                // NullReferenceException here is caught and Load returns false.
                this.ViewModel.BiaoTou = this.ZongBiaoInfo.biaoti1;
                this.ViewModel.IsAddZhongYangQiTaShouRu = addZhongYangQiTaShouRu;
                this.ViewModel.IsRetainTwoDecimal = RetainTwoDecimalChecked;
                this.ViewModel.IsShowIndicatorExplain = ShowIndicatorExplainChecked;
                // The flags above are assigned first so the view model can use them while it fills
                // the sheet.
                this.ViewModel.Load(this.gcSpreadSheet, sql, lsjbdm, ssxml, mapping, dqdm, unit, MessBo, dwdm);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Uses the same key derivation as Load, always adds the "_xzhz" suffix and passes dqdms.
        /// It has no try block, so exceptions, including a null ZongBiaoInfo, reach the caller.
        /// Failures give no return value.
        /// </summary>
        public void Load_XZHZ(string dqdms, string DBName, string lsjbdm, double unit = 0.001, bool MessBo = true)
        {

            //初始化函数
            this.ViewModel.Init();

            //开始加载
            string tableName = string.Empty;

            //找到年标志年，比如综3 2015加载2015年的表名
            int posNum = 0;
            int i = 0;
            for (i = 0; i < DBName.Length; i++)
            {
                if (DBName[i] == '_')
                {
                    posNum = i;
                    break;
                }
            }

            if (posNum == 0)
            {
                tableName = DBName;
            }
            else
            {
                tableName = DBName.Substring(0, posNum);
                if (DBName[DBName.Length - 1] == 'F' || DBName[DBName.Length - 1] == 'f')
                {
                    tableName += DBName[DBName.Length - 1];
                }
            }
            if (tableName == "Z7" || tableName == "Z8")
            {
                tableName = DBName;
            }
            string ssxmlName = string.Format("{0}ssxml", tableName);
            byte[] ssxml = (byte[])Properties.Resources.ResourceManager.GetObject(ssxmlName);

            string mappingName = string.Format("{0}mapping", tableName);
            byte[] mapping = (byte[])Properties.Resources.ResourceManager.GetObject(mappingName);

            if (ssxml == null)
            {
                if (MessBo)
                {
                    MessageBox.Show("EXCEL配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                return;
            }
            if (mapping == null)
            {
                if (MessBo)
                {
                    MessageBox.Show("Mapping配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                return;
            }

            string sql = DBName + "_xzhz";
            this.ViewModel.BiaoTou = this.ZongBiaoInfo.biaoti1;
            this.ViewModel.Load_XZHZ(this.gcSpreadSheet, sql, lsjbdm, ssxml, mapping, dqdms, unit, MessBo);
        }

        private void cboUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Refills only when an item is selected and the view model's current factor differs
            // from its previous one; an equal factor leaves nothing to rescale.
            if (this.cboUnit.SelectedIndex < 0 || this.ViewModel.OldMoneyChange == this.ViewModel.MoneyChange)
                return;
            this.ViewModel.ReFillSpreedSheet(this.ViewModel.MoneyChange);
        }

        private void cmbScale_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var imData = this.cmbScale.SelectedItem as ComboBoxItem;
            if (imData == null)
                return;

            // An item such as "150%" becomes "150", which gives a zoom factor of 1.5. Content that
            // is not numeric once "%" is removed makes float.Parse throw.
            var value = imData.Content.ToString();
            value = value.Replace("%", "");
            if (this.gcSpreadSheet == null || this.gcSpreadSheet.ActiveSheet == null)
                return;

            this.gcSpreadSheet.ActiveSheet.ZoomFactor = (float.Parse(value)) / 100;
        }

        private void gcSpreadSheet_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }
            // Hit-tests the point under the mouse. The tooltip is shown or hidden only over sheet
            // cells; moves over headers or other areas leave its state unchanged.
            Point point = e.GetPosition(this.gcSpreadSheet);
            HitTestInformation hitTestInformation = this.gcSpreadSheet.HitTest(point.X, point.Y);
            if (hitTestInformation.HitTestType == GrapeCity.Windows.SpreadSheet.UI.HitTestType.SheetCells && hitTestInformation.ViewportInfo != null)
            {
                // Tooltips appear only while the view model's indicator-explanation option is
                // checked; otherwise any shown tooltip is hidden.
                if (ViewModel.IndexInterpretationChecked)
                {
                    ViewModel.ShowToolTip(hitTestInformation.ViewportInfo.Row, hitTestInformation.ViewportInfo.Column, point.X, point.Y);
                }
                else
                {
                    ViewModel.HideCellToolTip();
                }
            }
        }
    }
}
