/*
 * Settings panel for one PrinterConfig. On Loaded it builds OKCommand, offers A4 and A3 as paper
 * choices and lists the local and connected print queues. OKCommand forwards its parameter through
 * OnOKHandler, which the dialog uses to save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using IxvoLia.Unity;
using System.Printing;
using GalaSoft.MvvmLight.Command;

namespace IxvoLia.ExcelSpliter
{
    /// <summary>
    /// PrintConfigSettingView.xaml 的交互逻辑
    /// </summary>
    public partial class PrintConfigSettingView : UserControl
    {
        public event Action<object, PrinterConfig> OnOKHandler;

        public PrintConfigSettingView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PrintConfigSetting_Loaded);
        }

        private void PrintConfigSetting_Loaded(object sender, RoutedEventArgs e)
        {
            var server = new LocalPrintServer();
            #region Commands
            this.OKCommand = new RelayCommand<PrinterConfig>(new Action<PrinterConfig>((o) =>
            {
                if (this.OnOKHandler != null)
                {
                    this.OnOKHandler(sender, o);
                }
            }));
            #endregion

            #region 初始化方法
            this.PaperTypes = new List<PaperType>() { 
            PaperType.A4,
            PaperType.A3
            };
            this.PrintQueues = server.GetAllPrintQueues().ToList();
            #endregion
        }




        /// <summary>
        /// Returns false for null. Otherwise it only ticks the custom-scale box when PrintScale has
        /// a value, such as 80, and clears it for null, which means fit-to-page.
        /// </summary>
        public bool Load(PrinterConfig printerConfig)
        {
            if (printerConfig == null)
            {
                return false;
            }
            else
            {
                this.CustomPrintScaleValue.IsChecked = printerConfig.PrintScale.HasValue;
                return true;
            }
        }
    }
}
