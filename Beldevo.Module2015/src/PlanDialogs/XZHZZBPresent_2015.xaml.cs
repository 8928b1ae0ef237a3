/*
 * Shows summary tables for several regions in one MDI window. The caller sets ZBInfo and DQDMS,
 * and optionally FaxxInfo, before the window loads. On Loaded, each comma-separated region code in
 * DQDMS becomes one list item that copies ZBInfo's table fields and adds the region's name.
 * Selecting an item loads uc_zbpresent for that region at unit factor 1. A unit button in the
 * control reloads the selected item with a different money factor.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using Beldevo.Model._2015;
using IxvoLia.Model;
using ModelRegionInfo = Beldevo.Model._2015.ModelRegionInfo;
using ModelSchoolInfo = Beldevo.Model._2015.ModelSchoolInfo;
using System.Windows;
using IxvoLia.CustomControl;
using System.Data;
using System.Windows.Controls;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess;

namespace Beldevo.Module2015.PlanDialogs
{
    /// <summary>
    /// XZHZZBPresent.xaml 的交互逻辑
    /// </summary>
    public partial class xzhzZBPresent_2015 : WPF.MDI.MdiChild
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(xzhzZBPresent_2015));

        /// <summary>
        /// Items are bound to listBoxZB; the setter can swap in another collection, but
        /// InitXZHZZBList only binds the current one when it runs.
        /// </summary>
        private ObservableCollection<ModelXZHZZBInfo> _XZHZZBInfoList;
        public ObservableCollection<ModelXZHZZBInfo> XZHZZBInfoList
        {
            get { return _XZHZZBInfoList; }
            set { _XZHZZBInfoList = value; }
        }

        private ModelZBInfo _ZBInfo;
        public ModelZBInfo ZBInfo
        {
            get { return _ZBInfo; }
            set { _ZBInfo = value; }
        }

        private ModelFaxxInfo _FaxxInfo;
        public ModelFaxxInfo FaxxInfo
        {
            get { return _FaxxInfo; }
            set { _FaxxInfo = value; }
        }

        /// <summary>
        /// Comma-separated region codes. "a,b" gives two list items; "a,,b" gives three, the middle
        /// one with an empty code.
        /// </summary>
        private string _DQDMS;
        public string DQDMS
        {
            get { return _DQDMS; }
            set { _DQDMS = value; }
        }

        public xzhzZBPresent_2015()
        {
            InitializeComponent();
            // Created here so InitXZHZZBList always has a collection to add to.
            _XZHZZBInfoList = new ObservableCollection<ModelXZHZZBInfo>();

        }

        /// <summary>
        /// The list is built before the title, so properties set after Loaded are not picked up.
        /// Example title: 选择汇总综表查看_{biaoti1}({LSJBMC})_方案名称：{FAMC}.
        /// </summary>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            InitXZHZZBList();
            this.Title = "选择汇总综表查看";

            if (ZBInfo != null)
            {
                this.Title += "_" + ZBInfo.biaoti1;
                if (!string.IsNullOrEmpty(ZBInfo.LSJBMC))
                    this.Title += "(" + ZBInfo.LSJBMC + ")";
            }

            if (FaxxInfo != null)
                this.Title += "_方案名称：" + FaxxInfo.FAMC;

            // Removing the handler before adding it keeps repeated Loaded events from subscribing
            // OnChangeUnit more than once.
            this.uc_zbpresent.OnChangeUnitHandler -= (OnChangeUnit);
            this.uc_zbpresent.OnChangeUnitHandler += (OnChangeUnit);
        }

        //初始化选择汇总综表目录项
        private void InitXZHZZBList()
        {
            // With no table info or no region codes, the list stays empty and unbound.
            if (ZBInfo == null || string.IsNullOrEmpty(DQDMS)) return;
            try
            {
                string[] dqdmList = DQDMS.Trim().Split(new char[] { ',' });
                if (dqdmList == null || dqdmList.Length == 0) return;

                IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();

                ModelXZHZZBInfo xzhzzb = null;
                for (int i = 0; i < dqdmList.Length; i++)
                {
                    xzhzzb = new ModelXZHZZBInfo();
                    xzhzzb.BIAOTI1 = ZBInfo.biaoti1;
                    // LSJBDM is converted to a string because the control's Load takes it in that
                    // form.
                    xzhzzb.LSJBDM = ZBInfo.LSJBDM.ToString();
                    xzhzzb.LSJBMC = ZBInfo.LSJBMC;
                    xzhzzb.TableName = ZBInfo.TableName;
                    xzhzzb.ZBBH = ZBInfo.ZBBH;
                    xzhzzb.DQDM = dqdmList[i];

                    // Looks up the region's display name by code. When nothing is found, DQMC is
                    // left unset but the item is still added.
                    ModelRegionInfo regionInfo = dalRegion.Select(dqdmList[i], false, "regioninfo","");
                    if (regionInfo != null)
                    {
                        xzhzzb.DQMC = regionInfo.DQMC;
                    }

                    // The collection is never cleared, so running this again would add every
                    // region a second time.
                    XZHZZBInfoList.Add(xzhzzb);
                }

                // ItemsSource is set only after the loop. If a lookup throws, the error is logged
                // and the list stays unbound.
                this.listBoxZB.ItemsSource = XZHZZBInfoList;
            }
            catch (Exception ex)
            {
                log.Error("初始化综表列表出错", ex);
            }
        }

        /// <summary>
        /// 选择综表项目
        /// </summary>
        private void listBoxZB_Selected(object sender, RoutedEventArgs e)
        {
            // e.Source is the ListBoxItem container; its DataContext holds the bound
            // ModelXZHZZBInfo.
            ListBoxItem lv = e.Source as ListBoxItem;
            if (lv == null)
                return;
            try
            {
                ModelXZHZZBInfo zb = lv.DataContext as ModelXZHZZBInfo;
                if (zb == null) return;

                // The control gets the full ZBInfo first, then loads the selected region's data.
                uc_zbpresent.ZongBiaoInfo = this._ZBInfo;
                // Factor 1 shows values in 元; OnChangeUnit reloads with other factors.
                uc_zbpresent.Load(zb.DQDM, zb.TableName, zb.LSJBDM, 1, true, true);

                //显示选择汇总的综表内容
                this.uc_zbpresent.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                log.Error("加载综表数据出错", ex);
                MessageBox.Show("加载选择汇总综表目录项失败!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        //关闭
        private void CloseXZHZZBPresent()
        {
            // Hides the table view only; the list and its selection are kept.
            this.uc_zbpresent.Visibility = Visibility.Collapsed;
        }

        //当前单位变化
        private void OnChangeUnit(RoutedEventArgs arg)
        {
            // SelectedItem is the data item itself, not its container. With nothing selected, a
            // unit change is ignored.
            ModelXZHZZBInfo selectedItem = this.listBoxZB.SelectedItem as ModelXZHZZBInfo;
            if (selectedItem == null)
                return;
            // Any button caption not matched below keeps factor 1.
            double unit = 1;

            Button btn = arg.Source as Button;
            // The factor is one divided by the unit's size in 元; for example, 万元 = 10000 元 gives
            // 0.0001.
            switch (btn.Content.ToString())
            {
                case "元":
                    unit = 1;
                    break;
                case "千元":
                    unit = 0.001;
                    break;
                case "万元":
                    unit = 0.0001;
                    break;
                case "亿元":
                    unit = 0.00000001;
                    break;
            }
            // Reloads the same region, table and level with the new factor, passing the same two
            // flags as the first load.
            this.uc_zbpresent.Load(selectedItem.DQDM, selectedItem.TableName, selectedItem.LSJBDM, unit, true, true);
        }


    }
}
