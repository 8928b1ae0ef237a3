/*
 * Hosts two user controls in an MDI child window and links them: a selection in the list control
 * is passed to the info control's SetDataByZBInfo, and the list's present-Excel request calls the
 * info control's OnOK. The handlers are attached on Loaded and detached on Unloaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using WPF.MDI;
using System.Windows.Resources;

namespace Beldevo.Module2015.ReportQuery
{
    public partial class zbcx_2015 : MdiChild
    {
        public zbcx_2015()
        {
            InitializeComponent();
        }
        #region MdiChild事件
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription if Loaded fires again, because
            // delegate removal matches any delegate with the same target and method.
            this.uc_zbinfolist.SelectedChangedHandler -= new Action<Object, Beldevo.Model._2015.ModelZBInfo>(this.uc_zbcxinfo.SetDataByZBInfo);
            this.uc_zbinfolist.SelectedChangedHandler += new Action<Object, Beldevo.Model._2015.ModelZBInfo>(this.uc_zbcxinfo.SetDataByZBInfo);

            this.uc_zbinfolist.UC_PresentExcelCmdHandler -= new Action(uc_zbcxinfo.OnOK);
            this.uc_zbinfolist.UC_PresentExcelCmdHandler += new Action(uc_zbcxinfo.OnOK);
        }
        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            this.uc_zbinfolist.SelectedChangedHandler -= new Action<Object, Beldevo.Model._2015.ModelZBInfo>(this.uc_zbcxinfo.SetDataByZBInfo);
            this.uc_zbinfolist.UC_PresentExcelCmdHandler -= new Action(uc_zbcxinfo.OnOK);
        }
        #endregion
    }
}
