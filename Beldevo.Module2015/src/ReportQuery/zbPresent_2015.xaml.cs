/*
 * Code-behind for an MDI child window that shows one summary table in a GrapeCity spreadsheet
 * through a ZongBiaoPresentViewModel set as its DataContext. A caller sets ZongBiaoInfo and then
 * calls Load. Load derives a resource key prefix from the database name, fetches the matching
 * layout and mapping byte arrays from the module resources, and hands them to the view model with
 * the area code and money unit. ReLoad and the unit combo box refill the sheet at another money
 * scale, and the zoom combo box rescales the active sheet.
 */
using Beldevo.Model._2015;
using Beldevo.Module2015.Properties;
using GrapeCity.Windows.SpreadSheet.Data;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Module2015.ReportQuery
{
    public partial class zbPresent_2015 : WPF.MDI.MdiChild
    {
        /// <summary>
        /// Created once in the constructor and used by every handler; Load resets it through Init
        /// before each fill.
        /// </summary>
        private ZongBiaoPresentViewModel ViewModel;
        public Beldevo.Model._2015.ModelZBInfo ZongBiaoInfo { get; set; }

        public System.Action<System.Windows.RoutedEventArgs> OnChangeUnitHandler;
        public zbPresent_2015()
        {
            InitializeComponent();
            ViewModel = new ZongBiaoPresentViewModel();

            this.DataContext = ViewModel;
        }
        /// <summary>
        /// Uses biaoti1 in the title when ZongBiaoInfo has been set, otherwise the plain title.
        /// </summary>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            if (ZongBiaoInfo == null)
            {
                this.Title = "综表";
                return;
            }
            this.Title = "综表_" + ZongBiaoInfo.biaoti1;

        }
        /// <summary>
        /// Refills the already loaded sheet at a new money scale without fetching the configuration
        /// resources again.
        /// </summary>
        public void ReLoad(double Moneychange)
        {
            this.ViewModel.ReFillSpreedSheet(Moneychange);
        }
        /// <summary>
        /// Returns true only when both resources are found and the view model load finishes without
        /// throwing. MessBo controls whether missing-resource message boxes appear, and xzhz
        /// selects the '_xzhz' sheet id.
        /// </summary>
        public bool Load(string dqdm, string DBName, string lsjbdm, double Moneychange = 0.001, bool MessBo = true, bool xzhz = false)
        {
            try
            {
                this.ViewModel.Init();
                var message = string.Empty;
                // index stays 0 both when DBName has no underscore and when it starts with one;
                // either way the whole name becomes the prefix.
                int index = 0;
                for (int i = 0; i < DBName.Length; i++)
                {
                    if (DBName[i] == '_')
                    {
                        index = i;
                        break;
                    }
                }

                if (index == 0)
                {
                    message = DBName;
                }
                else
                {
                    // Example: 'Z3_abcF' gives 'Z3F' and 'Z3_abc' gives 'Z3'. A trailing F or f
                    // stays part of the key.
                    message = DBName.Substring(0, index);
                    if (DBName[DBName.Length - 1] == 'F' || DBName[DBName.Length - 1] == 'f')
                    {
                        message += DBName[DBName.Length - 1].ToString();
                    }
                }
                //特殊的四套表
                if (message == "Z7" || message == "Z8")
                {
                    // Z7 and Z8 skip the stripping above and look up resources under the full
                    // DBName.
                    message = DBName;
                }
                // Keys are the prefix plus 'ssxml' and plus 'mapping'. GetObject yields null for a
                // missing key, which the checks below turn into a false return.
                string ssxmldbname = string.Format("{0}ssxml", message);
                var ssxmlByte = (byte[])global::Beldevo.Module2015.Properties.Resources.ResourceManager.GetObject(ssxmldbname);
                string mappingdbname = string.Format("{0}mapping", message);
                var mappingByte = (byte[])global::Beldevo.Module2015.Properties.Resources.ResourceManager.GetObject(mappingdbname);
                if (ssxmlByte == null)
                {
                    if (MessBo)
                    {
                        MessageBox.Show("EXCEL配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    return false;
                }

                if (mappingByte == null)
                {
                    if (MessBo)
                    {
                        MessageBox.Show("Mapping配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    return false;
                }
                string osbId = string.Empty;
                if (xzhz)
                {
                    osbId = DBName + "_xzhz";
                }
                else
                {
                    osbId = DBName;
                }

                // ZongBiaoInfo must be set before Load. If it is null, this line throws and the
                // catch below turns that into a false return with no message.
                ViewModel.BiaoTou = this.ZongBiaoInfo.biaoti1;

                ViewModel.Load(gcSpreadSheet, osbId, lsjbdm, ssxmlByte, mappingByte, dqdm, Moneychange, MessBo);
                return true;
            }
            catch (Exception)
            {
            }
            // Reached after any exception from Init, resource lookup or the view model load,
            // without logging or a message.
            return false;
        }

        private void cboUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips the refill when nothing is selected or when the view model's MoneyChange still
            // equals OldMoneyChange.
            if (this.cboUnit.SelectedIndex < 0 || this.ViewModel.OldMoneyChange == this.ViewModel.MoneyChange)
                return;

            this.ViewModel.ReFillSpreedSheet(this.ViewModel.MoneyChange);
        }

        private void cmbScale_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem selectedItem = cmbScale.SelectedItem as ComboBoxItem;
            if (selectedItem == null)
                return;

            // Items hold percentages such as '150%'. That becomes 1.5 once the '%' is removed and
            // the value is divided by 100.
            string Scale = selectedItem.Content.ToString();
            Scale = Scale.Replace("%", "");

            // Returns if the spreadsheet or its active sheet does not exist yet when the handler
            // runs.
            if (this.gcSpreadSheet == null || this.gcSpreadSheet.ActiveSheet == null)
                return;
            this.gcSpreadSheet.ActiveSheet.ZoomFactor = float.Parse(Scale)/100;
        }
    }
}
