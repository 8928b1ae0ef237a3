/*
 * Hosts the analysis-table query as an MDI child and links a table-list control to an info
 * control. While the window is loaded, choosing a table in the list passes it to the info control,
 * and the list's present command runs the info control's OK action. The info control also receives
 * CName. Region changes reported by the info control's view model add or remove a (地方) suffix on
 * the list's table titles.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using IxvoLia.Model;

// Written for 004 from the 041 twin (IxvoLia.View.bbcx.fxbcx_2015): the report query's analysis-table tab.
namespace Beldevo.Year_2017_Rep.View.bbcx
{
    /// <summary>
    /// fxbcx_2015.xaml 的交互逻辑
    /// </summary>
    public partial class fxbcx_2015 : MdiChild
    {
        #region 字段

        #endregion

        #region 属性
        public string CName
        {
            get { return (string)GetValue(CNameProperty); }
            set { SetValue(CNameProperty, value); }
        }

        /// <summary>
        /// Registered with an empty-string default, so CName reads as empty rather than null until
        /// something sets it.
        /// </summary>
        public static readonly DependencyProperty CNameProperty =
            DependencyProperty.Register("CName", typeof(string), typeof(fxbcx_2015), new PropertyMetadata(string.Empty));
        #endregion

        #region 方法
        public fxbcx_2015()
        {
            InitializeComponent();
            // Subscribed once in the constructor, while the list handlers are attached and
            // detached with Loaded and Unloaded.
            uc_fxbcxinfo.ViewModel.ProcessFXBTableNameListHandler += new Action<string>(ViewModel_ProcessFXBTableNameListHandler);
        }

        void ViewModel_ProcessFXBTableNameListHandler(string dqdm)
        {
            // Returns when the list has no view model or no table source yet, so a region change
            // that comes before the list is filled changes nothing.
            if (uc_fxbtablelist.ViewModel == null || uc_fxbtablelist.ViewModel.FXBSource == null)
            {
                return;
            }
            // Region code 00 removes every (地方) from the titles. Any other code appends it to
            // titles of tables whose names do not start with f7 or f8. The EndsWith check keeps
            // repeated calls from stacking the suffix.
            if (dqdm == "00")
            {
                foreach (ModelFXBInfo fxbinfo in uc_fxbtablelist.ViewModel.FXBSource)
                {
                    fxbinfo.BIAOTI1 = fxbinfo.BIAOTI1.Replace("(地方)", "");
                }
            }
            else
            {
                foreach (ModelFXBInfo fxbinfo in uc_fxbtablelist.ViewModel.FXBSource)
                {
                    string tablename = fxbinfo.TableName.ToLower();
                    if (!tablename.StartsWith("f7") && !tablename.StartsWith("f8") && !fxbinfo.BIAOTI1.EndsWith("(地方)"))
                    {
                        fxbinfo.BIAOTI1 = fxbinfo.BIAOTI1 + "(地方)";
                    }
                }
            }
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription when the window is loaded more
            // than once.
            uc_fxbtablelist.SelectedChangedHandler -= new Action<object, ModelFXBInfo>(uc_fxbcxinfo.SetDataByFXBInfo);
            uc_fxbtablelist.SelectedChangedHandler += new Action<object, ModelFXBInfo>(uc_fxbcxinfo.SetDataByFXBInfo);
            uc_fxbtablelist.UC_PresentExcelCmdHandler -= new Action(uc_fxbcxinfo.OnOK);
            uc_fxbtablelist.UC_PresentExcelCmdHandler += new Action(uc_fxbcxinfo.OnOK);
            uc_fxbcxinfo.currentName = CName;
        }

        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            uc_fxbtablelist.SelectedChangedHandler -= new Action<object, ModelFXBInfo>(uc_fxbcxinfo.SetDataByFXBInfo);
            uc_fxbtablelist.UC_PresentExcelCmdHandler -= new Action(uc_fxbcxinfo.OnOK);
        }
        #endregion
    }
}
