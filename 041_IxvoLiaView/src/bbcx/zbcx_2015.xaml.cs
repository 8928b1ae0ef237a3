using System;
using System.Windows;
using WPF.MDI;

namespace IxvoLia.View.bbcx
{
    /// <summary>
    /// zbcx.xaml 的交互逻辑
    /// </summary>
    public partial class zbcx_2015 : MdiChild
    {
        public zbcx_2015()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A tree selection feeds the info panel, and the list's present command triggers its OK.
        /// Removing first prevents double wiring on repeated Loaded.
        /// </summary>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            uc_zbinfolist.SelectedChangedHandler -= new Action<object, Beldevo.Model._2015.ModelZBInfo>(uc_zbcxinfo.SetDataByZBInfo);
            uc_zbinfolist.SelectedChangedHandler += new Action<object, Beldevo.Model._2015.ModelZBInfo>(uc_zbcxinfo.SetDataByZBInfo);

            uc_zbinfolist.UC_PresentExcelCmdHandler -= new Action(uc_zbcxinfo.OnOK);
            uc_zbinfolist.UC_PresentExcelCmdHandler += new Action(uc_zbcxinfo.OnOK);
        }

        /// <summary>
        /// Undoes both links so the list no longer drives the panel.
        /// </summary>
        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            uc_zbinfolist.SelectedChangedHandler -= new Action<object, Beldevo.Model._2015.ModelZBInfo>(uc_zbcxinfo.SetDataByZBInfo);
            uc_zbinfolist.UC_PresentExcelCmdHandler -= new Action(uc_zbcxinfo.OnOK);
        }
    }
}
