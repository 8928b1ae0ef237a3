/*
 * Window that lets the user pick a region in the ucDQDM control; on OK it closes with a true
 * DialogResult and hands the selected region to OnOKHandler subscribers.
 */
using System;
using WPF.MDI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Beldevo.Model._2015;
using Beldevo.Common;
using Beldevo.DataAccess;

namespace Beldevo.Module2015.Region
{
    /// <summary>
    /// RegionPickerDialog.xaml 的交互逻辑
    /// </summary>
    public partial class RegionPickerDialog : Window
    {
        #region 对外参数事件
        public event Action<ModelRegionInfo> OnOKHandler;
        #endregion

        #region 构造函数
        public RegionPickerDialog()
        {
            InitializeComponent();
        }
        #endregion

        #region 响应界面事件
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }


        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog; the handler still runs
            // afterwards with the region from ucDQDM.
            this.DialogResult = true;
            if (OnOKHandler != null)
                OnOKHandler(ucDQDM.SelectedRegion);
        }
        #endregion

    }
}
