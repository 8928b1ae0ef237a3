using System.Windows;
using IxvoLia.JTableLib;
using Beldevo.Year_2017_Rep.Model;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    /// <summary>
    /// JTableView.ShowDataChangeInfo, which JTableControl.ShowDataChangeInfo calls (the table view of 034 has no
    /// member of that name; written from its caller and the jblrdbvalidtip row it is given).
    /// </summary>
    public static class JTableViewDataChangeInfo
    {
        /// <summary>
        /// Marks the entry's indicator cell (table JBDM, column ZBDM), as a check tip is marked, and shows the
        /// entry's change: last year's and this year's value, the change and its reason.
        /// </summary>
        public static void ShowDataChangeInfo(this JTableView view, jblrdbvalidtip info)
        {
            view.Mark(new IxvoLia.Model.ModelValidtip { CELLField = info.JBDM + "." + info.ZBDM });
            MessageBox.Show(string.Format("{0}\n上年数：{1}\n本年数：{2}\n增减：{3}\n变动原因：{4}\n{5}",
                info.ZBMC, info.LastValue, info.CurrentValue, info.ZengJian, info.ChangeReason, info.ChangeExplain),
                "数据变动说明", MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
