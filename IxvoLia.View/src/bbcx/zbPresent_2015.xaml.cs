/*
 * Shows one table in the gcSpreadSheet control inside an MDI child window, with
 * zbPresentViewModel_2015 doing the loading. The caller sets ZongBiaoInfo and then calls Load or
 * Load_XZHZ. Both take a resource prefix from DBName, fetch the matching "ssxml" and "mapping"
 * byte arrays from the project resources, and pass them to the view model with the database name
 * and the unit. When the window loads, its title is built from ZongBiaoInfo and the view model's
 * Lsjbdms, and the unit combo appears for z5 tables. Changing the unit combo refills the sheet,
 * and changing the scale combo sets the zoom.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Model;
using IxvoLia.View.Properties;
using WPF.MDI;
using Beldevo.Model._2015;

namespace IxvoLia.View.bbcx
{
    /// <summary>
    /// zbPresent_2015.xaml 的交互逻辑
    /// </summary>
    public partial class zbPresent_2015 : MdiChild
    {
        /// <summary>
        /// Created in the constructor and set as DataContext, so the XAML bindings and both Load
        /// methods share this one instance.
        /// </summary>
        zbPresentViewModel_2015 ViewModel;

        /// <summary>
        /// Must be set before Load or Load_XZHZ, because both read its biaoti1 for the sheet
        /// header. If it is null, Load ends in its catch and returns false, while Load_XZHZ lets
        /// the exception reach the caller.
        /// </summary>
        public ModelZBInfo ZongBiaoInfo { get; set; }

        public Action<RoutedEventArgs> OnChangeUnitHandler;

        /// <summary>
        /// Passes through the view model's current factor, the same value cboUnit_SelectionChanged
        /// uses to refill the sheet.
        /// </summary>
        public double Unit
        {
            get { return ViewModel.MoneyChange; }
        }

        public zbPresent_2015()
        {
            InitializeComponent();
            ViewModel = new zbPresentViewModel_2015();
            DataContext = ViewModel;
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            Title = ZongBiaoInfo == null ? "综表" : "综表_" + ZongBiaoInfo.biaoti1;

            string tablenameadd = string.Empty;
            // A non-empty Lsjbdms adds a bracketed suffix: "0", "1" and "2" give 合计, 中央 and 地方.
            // Any other code, for example "3", still appends and yields an empty "()".
            if (!string.IsNullOrEmpty(ViewModel.Lsjbdms))
            {
                if (ViewModel.Lsjbdms == "0")
                {
                    tablenameadd = "合计";
                }
                else if (ViewModel.Lsjbdms == "1")
                {
                    tablenameadd = "中央";
                }
                else if (ViewModel.Lsjbdms == "2")
                {
                    tablenameadd = "地方";
                }
                else
                {
                    tablenameadd = string.Empty;
                }

                Title += string.Format("({0})", tablenameadd);
            }


            if (ZongBiaoInfo != null)
            {
                // ToLower makes the check case-insensitive, so "Z5_..." and "z5_..." both show the
                // unit combo. Nothing here hides it again.
                if (ZongBiaoInfo.TableName.ToLower().StartsWith("z5"))
                {
                    cboUnit.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Returns true once the view model has been handed the data. Returns false when either
        /// resource is missing or anything throws, including a null DBName or ZongBiaoInfo. MessBo
        /// decides whether the missing-resource message boxes appear.
        /// </summary>
        public bool Load(string dqdm, string DBName, string lsjbdm, double unit = 0.001, bool MessBo = true, bool xzhz = false, bool addZhongYangQiTaShouRu = false, string dwdm = null)
        {
            try
            {
                // Init runs first, so the view model is reset even when the method returns early.
                ViewModel.Init();


                string pagename = "";

                int index = 0;

                // Finds the first underscore. index stays 0 both when there is none and when it is
                // the first character, and in either case the whole DBName becomes the prefix.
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
                    pagename = DBName;
                }
                else
                {
                    // Example: DBName "Z5_2015F" gives index 2 and prefix "Z5". The trailing F, in
                    // either case, is then appended, giving "Z5F", so the lookups are "Z5Fssxml"
                    // and "Z5Fmapping".
                    pagename = DBName.Substring(0, index);

                    if (DBName[DBName.Length - 1] == 'F' || DBName[DBName.Length - 1] == 'f')
                    {
                        pagename += DBName[DBName.Length - 1];
                    }
                }

                // For Z7 and Z8 the full DBName is the prefix, so "Z7_1" stays "Z7_1". This only
                // matches when no trailing F was appended.
                if (pagename == "Z7" || pagename == "Z8")
                {
                    pagename = DBName;
                }


                string ssxmlstr = pagename + "ssxml";

                // ResourceManager.GetObject returns null for an unknown name, and the checks below
                // turn that into a false result.
                byte[] ssxmlresource = (byte[])Properties.Resources.ResourceManager.GetObject(ssxmlstr);

                string mapstr = pagename + "mapping";

                byte[] mapresource = (byte[])Properties.Resources.ResourceManager.GetObject(mapstr);

                if (ssxmlresource == null)
                {
                    if (MessBo)
                    {
                        MessageBox.Show("EXCEL配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }

                    return false;
                }

                if (mapresource == null)
                {
                    if (MessBo)
                    {
                        MessageBox.Show("Mapping配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }

                    return false;
                }

                string DBFUname = string.Empty;

                // Only the name handed to the view model gets "_xzhz"; the resource lookup above
                // used DBName without it.
                if (xzhz)
                {
                    DBFUname = DBName + "_xzhz";
                }
                else
                {
                    DBFUname = DBName;
                }

                ViewModel.BiaoTou = ZongBiaoInfo.biaoti1;

                ViewModel.IsAddZhongYangQiTaShouRu = addZhongYangQiTaShouRu;

                ViewModel.Load(gcSpreadSheet, DBFUname, lsjbdm, ssxmlresource, mapresource, dqdm, unit, MessBo, dwdm);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the same prefix and resource logic as Load, but always adds "_xzhz" and takes dqdms
        /// instead of one code. It returns nothing and has no catch, so exceptions propagate to the
        /// caller.
        /// </summary>
        public void Load_XZHZ(string dqdms, string DBName, string lsjbdm, double unit = 0.001, bool MessBo = true)
        {
            ViewModel.Init();
            string pagename = "";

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
                pagename = DBName;
            }
            else
            {
                pagename = DBName.Substring(0, index);

                if (DBName[DBName.Length - 1] == 'F' || DBName[DBName.Length - 1] == 'f')
                {
                    pagename += DBName[DBName.Length - 1];
                }

            }

            if (pagename == "Z7" || pagename == "Z8")
            {
                pagename = DBName;
            }

            string ssxmlstr = pagename + "ssxml";
            byte[] ssxmlresource = (byte[])Properties.Resources.ResourceManager.GetObject(ssxmlstr);

            string mapstr = pagename + "mapping";
            byte[] mapresource = (byte[])Properties.Resources.ResourceManager.GetObject(mapstr);

            if (ssxmlresource == null)
            {
                if (MessBo)
                {
                    MessageBox.Show("EXCEL配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

                return;
            }
            if (mapresource == null)
            {
                if (MessBo)
                {
                    MessageBox.Show("Mapping配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

                return;
            }

            string DBFUname = DBName + "_xzhz";

            ViewModel.BiaoTou = ZongBiaoInfo.biaoti1;

            ViewModel.Load_XZHZ(gcSpreadSheet, DBFUname, lsjbdm, ssxmlresource, mapresource, dqdms, unit, MessBo);
        }

        private void cboUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cboUnit.SelectedIndex < 0)
            {
                return;
            }

            // An unchanged factor skips the refill, which rebuilds the sheet from MoneyChange.
            if (ViewModel.OldMoneyChange == ViewModel.MoneyChange)
            {
                return;
            }

            ViewModel.ReFillSpreedSheet(ViewModel.MoneyChange);
        }

        private void cmbScale_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem cbi = cmbScale.SelectedItem as ComboBoxItem;

            if (cbi == null)
            {
                return;
            }

            // Item text such as "150%" becomes "150" and then a ZoomFactor of 1.5. float.Parse
            // throws if the text is not a number once "%" is removed.
            string content = cbi.Content.ToString();

            content = content.Replace("%", "");

            // Without a sheet or an active sheet there is nothing to zoom, so the selection is
            // ignored.
            if (gcSpreadSheet == null || gcSpreadSheet.ActiveSheet == null)
            {
                return;
            }

            this.gcSpreadSheet.ActiveSheet.ZoomFactor = float.Parse(content) / 100;
        }
    }
}
