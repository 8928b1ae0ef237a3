/*
 * WPF user control that displays a 过录表 in the gcSpreadSheet grid and lets the user export it,
 * print it and change the money unit. The host fills the grid through GenerateGuoLuoTable, which
 * hands the tables to GuoLuTableGenerateHelper. A unit choice writes the helper's static unit,
 * remembers the unit locally and raises OnChangeUnitHandler so the host can rebuild the table.
 * Printing uses SelectedGlbInfo, GuoLuJiBie, QuShuLeiXing and GLBIndicatorList, so the host must
 * set these before the print button is used.
 */
using Beldevo.Common;
using Beldevo.Module2015.bbdy;
using Beldevo.Model;
using Beldevo.Model._2015;
using Beldevo.Model.Enums;
using IxvoLia.Model;
using GalaSoft.MvvmLight.Messaging;
using log4net;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Module2015.GlbTableNameList
{
    /// <summary>
    /// 过录表界面
    /// </summary>
    public partial class glbPresent_2015 : UserControl
    {
        /// <summary>
        /// The logger is keyed to the GlbcxViewModel_2015 type, so entries from this control are
        /// recorded under that logger's name.
        /// </summary>
        protected static ILog log = LogManager.GetLogger(typeof(GlbcxViewModel_2015));

        /// <summary>
        /// 过录表改变计算单位委托
        /// </summary>
        public event Action<RoutedEventArgs> OnChangeUnitHandler;

        /// <summary>
        /// 关闭过录表代理
        /// </summary>
        public event Action CloseGLBPresentHandler;

        /// <summary>
        /// 打印过录表
        /// </summary>
        public event Action OnPrintHandeler;


        /// <summary>
        /// 当前过录表信息
        /// </summary>
        public ModelGLBInfo SelectedGlbInfo { get; set; }

        /// <summary>
        /// 过录级别
        /// </summary>
        public int GuoLuJiBie { get; set; }

        /// <summary>
        /// 区属类型
        /// </summary>
        public int QuShuLeiXing { get; set; }

        /// <summary>
        /// 上次的计算单位
        /// </summary>
        private JiSuanUnit jiSuanUnit = JiSuanUnit.None;

        /// <summary>
        /// Passed to the printer; the dialog's GLBIndicators setter assigns the same collection
        /// here.
        /// </summary>
        public ObservableCollection<ModelGLBIndicator> GLBIndicatorList { get; set; }

        public glbPresent_2015()
        {
            InitializeComponent();
        }


        #region 过录表生成

        /// <summary>
        /// 过录表生成
        /// </summary>
        /// <param name="datatableList"></param>
        /// <param name="buChongZiLiaoDataTable"></param>
        public void GenerateGuoLuoTable(System.Collections.Generic.List<IxvoLia.Common.DataTableEx> datatableList, System.Data.DataTable buChongZiLiaoDataTable = null)
        {
            // buChongZiLiaoDataTable stays null unless a checked indicator needed supplementary
            // data.
            GuoLuTableGenerateHelper.GenerateGuoLuTable(gcSpreadSheet, datatableList, buChongZiLiaoDataTable);
        }

        #endregion

        #region 导出Excel

        /// <summary>
        /// 导出Excel按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExportExcel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Execl files (*.xls)|*.xls";
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.CreatePrompt = true;
                saveFileDialog.Title = "保存为Excel文件";

                bool? saveResult = saveFileDialog.ShowDialog();

                // A cancelled dialog leaves FileName empty, so IndexOf returns -1 and the method
                // returns before any file is written.
                if (saveFileDialog.FileName.IndexOf(":") < 0) return;

                // FileMode.Create truncates an existing file, so the overwrite choice made in the
                // dialog takes effect here.
                using (FileStream fileStream = new FileStream(saveFileDialog.FileName, FileMode.Create, FileAccess.Write))
                {
                    // The active sheet is renamed before saving, so the workbook on screen keeps
                    // the name "Sheet1" afterwards.
                    gcSpreadSheet.ActiveSheet.Name = "Sheet1";
                    gcSpreadSheet.Workbook.SaveExcel(fileStream);
                }
                MessageBox.Show("导出Excel成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);

            }
            catch (Exception err)
            {
                // A failure while opening the file or while saving is logged here and reported to
                // the user instead of being thrown.
                log.Error("过录表查询中导出Excel【btnExprotExcel_Click】方法出错", err);
                MessageBox.Show("导出Excel失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

        }

        #endregion

        #region 关闭界面

        /// <summary>
        /// 关闭过录表界面
        /// </summary>
        public void ClosePresent()
        {
            // The control is only hidden, so its grid contents and properties are still there if
            // it is shown again.
            this.Visibility = Visibility.Collapsed;
            if (CloseGLBPresentHandler != null)
            {
                CloseGLBPresentHandler();
            }
        }

        #endregion

        #region 计算单位选择

        /// <summary>
        /// 计算单位切换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = cmbUnit.SelectedItem as ComboBoxItem;
            // The selection can be null, for example when the selection is cleared; the method
            // then does nothing and raises no event.
            if (item == null) return;

            string temp = item.Content.ToString();

            // The item text must match exactly; any other text keeps both the static and the
            // remembered unit but still raises the event below.
            switch (temp)
            {
                case "元":
                    // The helper's unit is static and shared by every instance; jiSuanUnit keeps
                    // this control's own choice for printing.
                    GuoLuTableGenerateHelper.JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.Yuan;
                    jiSuanUnit = JiSuanUnit.Yuan;
                    break;
                case "千元":
                    GuoLuTableGenerateHelper.JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.QianYuan;
                    jiSuanUnit = JiSuanUnit.QianYuan;
                    break;
                case "万元":
                    GuoLuTableGenerateHelper.JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.WanYuan;
                    jiSuanUnit = JiSuanUnit.WanYuan;
                    break;
                case "亿元":
                    GuoLuTableGenerateHelper.JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.YiYuan;
                    jiSuanUnit = JiSuanUnit.YiYuan;
                    break;
                default:
                    break;
            }

            // The dialog handles this by running ShowGLBPresent again, so the grid is rebuilt in
            // the unit just stored in the helper.
            if (this.OnChangeUnitHandler != null)
            {
                this.OnChangeUnitHandler(e);
            }
        }

        #endregion

        #region 打印

        /// <summary>
        /// 打印机设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrinterSetting_Click(object sender, RoutedEventArgs e)
        {
            BaoBiaoPrinterInterface.SetPrintConfig();
        }

        /// <summary>
        /// 打印按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // jiSuanUnit starts as None, so printing before any unit is picked passes None; the
            // int level and type are cast to their enums.
            BaoBiaoPrinterInterface.PrintGLB(SelectedGlbInfo.DQDM, SelectedGlbInfo.TableName, SelectedGlbInfo.TableNameG,
                (IxvoLia.Model.Enums.GuoLuJiBie)GuoLuJiBie, (Beldevo.Model.Enums.QuShuLeiXing)QuShuLeiXing, jiSuanUnit, GLBIndicatorList);
        }


        #endregion

    }
}
