/*
 * A WPF user control that edits a PrinterConfig in place. Load stores the config and fills the
 * printer, paper size, scale, orientation and margin controls from it, then marks the view as
 * initialized. While the user edits, FitCheckBox_Changed enables the scale box only when neither
 * fit checkbox is ticked. OK reads the controls back and checks that the scale and margins are
 * numbers and that the margins fit the chosen paper's size in inches. It then writes the values
 * into the same config object and raises OnOKHandler. The printer name is kept in the static
 * PrinterConfig.PrinterName, not on the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Printing;



namespace Beldevo.ExcelSpliter
{
    /// <summary>
    /// Interaction logic for PrintConfigSettingView.xaml
    /// </summary>
    public partial class PrintConfigSettingView : UserControl
    {
        /// <summary>
        /// The object passed to Load; OK writes its changes directly into it rather than into a
        /// copy.
        /// </summary>
        private PrinterConfig currentPrintConfig = null;

        /// <summary>
        /// Raised by OK with the updated config, only after every check has passed.
        /// </summary>
        public event Action<object, PrinterConfig> OnOKHandler;

        /// <summary>
        /// Set only at the end of InitilizeControls, so that checkbox changes made while the
        /// controls are being filled do not override the scale box state that InitilizePrintScale
        /// sets.
        /// </summary>
        private bool _isinitilized = false;

        public PrintConfigSettingView()
        {
            InitializeComponent();
            this.Loaded += Window_PrintConfig_Loaded;
        }

        private void Window_PrintConfig_Loaded(object sender, RoutedEventArgs e)
        {
           
        }

        /// <summary>
        /// 打印配置
        /// </summary>
        /// <param name="printerConfig"></param>
        public void Load(PrinterConfig printerConfig)
        {
            // Load must run before OK, because OK writes into this field.
            currentPrintConfig = printerConfig;
            InitilizeControls();
        }

        /// <summary>
        /// Order matters only for the flag: all controls are filled first, and only then is the
        /// view marked as initialized.
        /// </summary>
        private void InitilizeControls()
        {
            InitilizePrinterName();
            InitilizePaperSize();
            InitilizePrintScale();
            InitilizePaperOrientation();
            InitilizePaperMargin();
            _isinitilized = true;
        }

        /// <summary>
        /// 初始化边距
        /// </summary>
        private void InitilizePaperMargin()
        {
            // Goes through decimal, so the text shows plain digits (for example 0.00001 rather
            // than 1E-05); both this formatting and the TryParse in OK use the current culture.
            spinLeft.Text = Convert.ToDecimal(currentPrintConfig.LeftMargin).ToString();
            spinRight.Text = Convert.ToDecimal(currentPrintConfig.RightMargin).ToString();
            spinTop.Text = Convert.ToDecimal(currentPrintConfig.TopMargin).ToString();
            spinBottom.Text = Convert.ToDecimal(currentPrintConfig.BottomMargin).ToString();
        }

        /// <summary>
        /// 初始化纸张方向
        /// </summary>
        private void InitilizePaperOrientation()
        {
            if (currentPrintConfig.Landscape)
            {
                radioHeng.IsChecked = true;
            }
            else
            {
                radioZong.IsChecked = true;
            }
        }

        /// <summary>
        /// 初始化正常模式
        /// </summary>
        private void InitilizePrintScale()
        {
            // A null scale means fit-to-pages mode; a value means fixed-percentage mode with both
            // fit boxes cleared.
            int? scale = currentPrintConfig.PrintScale;
            if (scale != null)
            {
                //正常模式
                chbFitHeight.IsChecked = false;
                chbFitWidth.IsChecked = false;
                spinPrintScale.Text = scale.Value.ToString();

                spinPrintScale.IsEnabled = true;
            }
            else
            {
                // In fit mode the scale box is disabled, and its enabled state is what OK later
                // uses to choose the mode.
                spinPrintScale.IsEnabled = false;
                //调整到大小
                chbFitHeight.IsChecked = currentPrintConfig.FitWorksheetHeightToPages;
                chbFitWidth.IsChecked = currentPrintConfig.FitWorksheetWidthToPages;
            }
        }

        /// <summary>
        /// 初始化PaperSize下拉框
        /// </summary>
        private void InitilizePaperSize()
        {
            // Each entry links a display name, the GemBox paper type stored in the config, and the
            // WPF media size name that OK uses to look up the paper dimensions in inches.
            List<PaperTypeEx> paperSources = new List<PaperTypeEx>()
            {
                new PaperTypeEx(){Name = "A3", 
                    PaperType = GemBox.Spreadsheet.PaperType.A3, 
                    PageMediaSizeName = PageMediaSizeName.ISOA3},
                new PaperTypeEx(){Name = "A4", 
                    PaperType = GemBox.Spreadsheet.PaperType.A4, 
                    PageMediaSizeName = PageMediaSizeName.ISOA4},
                new PaperTypeEx(){Name = "A5", 
                    PaperType = GemBox.Spreadsheet.PaperType.A5, 
                    PageMediaSizeName = PageMediaSizeName.ISOA5},
                new PaperTypeEx(){Name = "A6", 
                    PaperType = GemBox.Spreadsheet.PaperType.A6, 
                    PageMediaSizeName = PageMediaSizeName.ISOA6},
                new PaperTypeEx(){Name = "B4", 
                    PaperType = GemBox.Spreadsheet.PaperType.B4, 
                    PageMediaSizeName = PageMediaSizeName.ISOB4},
                new PaperTypeEx(){Name = "B5", 
                    PaperType = GemBox.Spreadsheet.PaperType.B5, 
                    PageMediaSizeName = PageMediaSizeName.ISOB5Extra},
                new PaperTypeEx(){Name = "信封", 
                    PaperType = GemBox.Spreadsheet.PaperType.Envelope9, 
                    PageMediaSizeName = PageMediaSizeName.NorthAmericaLetter},
                new PaperTypeEx(){Name = "法律专用纸", 
                    PaperType = GemBox.Spreadsheet.PaperType.Legal, 
                    PageMediaSizeName = PageMediaSizeName.NorthAmericaLegal},
                new PaperTypeEx(){Name = "Executive", 
                    PaperType = GemBox.Spreadsheet.PaperType.Executive, 
                    PageMediaSizeName = PageMediaSizeName.NorthAmericaExecutive},
                new PaperTypeEx(){Name = "11x17", 
                    PaperType = GemBox.Spreadsheet.PaperType.Tabloid, 
                    PageMediaSizeName = PageMediaSizeName.NorthAmerica11x17},
                new PaperTypeEx(){Name = "信封DL", 
                    PaperType = GemBox.Spreadsheet.PaperType.Envelope10, 
                    PageMediaSizeName = PageMediaSizeName.ISODLEnvelope},
                new PaperTypeEx(){Name = "信封C5", 
                    PaperType = GemBox.Spreadsheet.PaperType.Envelope11, 
                    PageMediaSizeName = PageMediaSizeName.ISOC5Envelope}
            };
            this.cmbPaperSize.ItemsSource = paperSources;
            GemBox.Spreadsheet.PaperType paperType = currentPrintConfig.PaperType;
            // A paper type that is not in the list falls back to the first entry, A3.
            int index = paperSources.FindIndex(item => item.PaperType == paperType);
            if (index == -1)
            {
                cmbPaperSize.SelectedIndex = 0;
            }
            else
            {
                cmbPaperSize.SelectedIndex = index;
            }

        }


        /// <summary>
        /// 初始化PrinterName下拉框
        /// </summary>
        private void InitilizePrinterName()
        {
            // The list holds the FullName of every queue returned by GetAllPrintQueues for the
            // local print server.
            LocalPrintServer printServer = new LocalPrintServer();
            List<string> printerNames = PrinterConfigExtensionMethod.GetAllPrintQueues(printServer).Select(item => item.FullName).ToList();
            this.cmboxPrinterNameList.ItemsSource = printerNames;

            // Reads the static printer name; if that name is empty or is not among the queues, no
            // printer is selected.
            string printerName = PrinterConfig.PrinterName;
            if (!string.IsNullOrEmpty(printerName))
            {
                int index = printerNames.IndexOf(printerName);
                if (index >= 0)
                {
                    
                    cmboxPrinterNameList.SelectedIndex = index;
                }
            }



        }

        /// <summary>
        /// 缩放复选框状态改变事件 二者选其一
        /// </summary>
        private void FitCheckBox_Changed(object sender, RoutedEventArgs e)
        {
            // Ignores change events raised before Load has finished filling the controls.
            if (!_isinitilized)
            {
                return;
            }
            
            // Ticking either box switches to fit mode (for example, height ticked disables the
            // scale box); clearing both returns to fixed-percentage mode.
            if (chbFitHeight.IsChecked.Value || chbFitWidth.IsChecked.Value)
            {
                spinPrintScale.IsEnabled = false;
            }
            else
            {
                spinPrintScale.IsEnabled = true;
            }
        }



        /// <summary>
        /// 确定按钮点击事件
        /// </summary>
        private void OK(object sender, RoutedEventArgs e)
        {

            // No printer selected gives an empty name, as PrinterConfig has without a default printer.
            PrinterConfig.PrinterName = Convert.ToString(cmboxPrinterNameList.SelectedValue);//打印机

            // Always set after Load, because InitilizePaperSize always selects an index.
            PaperTypeEx paperEx = cmbPaperSize.SelectedItem as PaperTypeEx;//纸张大小

            currentPrintConfig.PaperType = paperEx.PaperType;

            // The scale box's enabled state chooses the mode, mirroring InitilizePrintScale, so
            // reloading the saved config shows the same state.
            if (spinPrintScale.IsEnabled)//调整百分比
            {
                // Empty or non-numeric text stops the save; no range check is applied
                // to the scale.
                int scaleValue;
                if (!int.TryParse(spinPrintScale.Text, out scaleValue))
                {
                    MessageBox.Show("缩放比例必须是数字。");
                    return;
                }
                currentPrintConfig.PrintScale = scaleValue;
                currentPrintConfig.FitWorksheetHeightToPages = false;
                currentPrintConfig.FitWorksheetWidthToPages = false;
            }
            else
            {
                // A null PrintScale marks fit mode for the next Load.
                currentPrintConfig.PrintScale = null;
                currentPrintConfig.FitWorksheetHeightToPages = chbFitHeight.IsChecked.Value;
                currentPrintConfig.FitWorksheetWidthToPages = chbFitWidth.IsChecked.Value;

            }

            currentPrintConfig.Landscape = radioHeng.IsChecked.Value ? true : false;//纸张方向




            //纸张大小
            PageMediaSize pageMediaSize = paperEx.GetPageMediaSize();
            // These values are the inch figures from PageMediaSizeDic; for A4 they are 8.27 wide
            // and 11.69 high, so the margins are compared in inches.
            double pageWith = pageMediaSize.Width.Value;
            double pageHeight = pageMediaSize.Height.Value;

            double left, right, top, bottom;
            // If any of the four texts is not a number, nothing is saved and no margin is
            // assigned.
            if (!double.TryParse(spinLeft.Text, out left) || !double.TryParse(spinRight.Text, out right) ||
                !double.TryParse(spinTop.Text, out top) || !double.TryParse(spinBottom.Text, out bottom))
            {
                MessageBox.Show("边距必须是数字。");
                return;
            }


            //边距过大验证
            if (left > pageWith || right > pageWith || left + right > pageWith ||
                top > pageHeight || bottom > pageHeight || top + bottom > pageHeight)
            {
                string message = string.Format("边距设置超过了纸张大小。纸张宽：{0}，高：{1}（单位：英寸）。",
                    pageWith, pageHeight);
                MessageBox.Show(message);
                return;

            }

            // The margins are assigned only after both the number and size checks pass.
            currentPrintConfig.LeftMargin = left;
            currentPrintConfig.RightMargin = right;
            currentPrintConfig.TopMargin = top;
            currentPrintConfig.BottomMargin = bottom;


            // Subscribers receive the same instance that was passed to Load; the confirmation
            // message is shown even when no one is subscribed.
            if (OnOKHandler != null)
            {
                OnOKHandler(this, currentPrintConfig);
            }
            MessageBox.Show("设置已保存");
        }


        private void Cancel(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Pairs a display name with the GemBox paper type and the WPF media size name, and
        /// supplies that paper's width and height in inches.
        /// </summary>
        private class PaperTypeEx
        {
            public string Name { get; set; }

            public GemBox.Spreadsheet.PaperType PaperType { get; set; }

            public PageMediaSizeName PageMediaSizeName { get; set; }

            /// <summary>
            /// Width and height in inches, keyed by media size name; each of the twelve names used
            /// by InitilizePaperSize has an entry here.
            /// </summary>
            private static Dictionary<PageMediaSizeName, Tuple<double, double>> PageMediaSizeDic;

            static PaperTypeEx()
            {
                PageMediaSizeDic = new Dictionary<PageMediaSizeName, Tuple<double, double>>();
                PageMediaSizeDic = new Dictionary<PageMediaSizeName, Tuple<double, double>>();
                PageMediaSizeDic.Add(PageMediaSizeName.ISOA3, new Tuple<double, double>(11.69, 16.54));
                PageMediaSizeDic.Add(PageMediaSizeName.ISOA4, new Tuple<double, double>(8.27, 11.69));
                PageMediaSizeDic.Add(PageMediaSizeName.ISOA5, new Tuple<double, double>(5.83, 8.27));
                PageMediaSizeDic.Add(PageMediaSizeName.ISOA6, new Tuple<double, double>(4.13, 5.83));
                PageMediaSizeDic.Add(PageMediaSizeName.ISOB4, new Tuple<double, double>(7.17, 10.12));
                PageMediaSizeDic.Add(PageMediaSizeName.ISOB5Extra, new Tuple<double, double>(6.93, 9.84));
                PageMediaSizeDic.Add(PageMediaSizeName.NorthAmericaLetter, new Tuple<double, double>(8.5, 11));
                PageMediaSizeDic.Add(PageMediaSizeName.NorthAmericaLegal, new Tuple<double, double>(8.5, 14));
                PageMediaSizeDic.Add(PageMediaSizeName.NorthAmericaExecutive, new Tuple<double, double>(7.25, 10.5));
                PageMediaSizeDic.Add(PageMediaSizeName.NorthAmerica11x17, new Tuple<double, double>(11, 17));
                PageMediaSizeDic.Add(PageMediaSizeName.ISODLEnvelope, new Tuple<double, double>(4.33, 8.66));
                PageMediaSizeDic.Add(PageMediaSizeName.ISOC5Envelope, new Tuple<double, double>(6.38, 9.02));

                
                 
            }



            /// <summary>
            /// The dictionary indexer throws for a name that has no entry, so any new list entry in
            /// InitilizePaperSize needs a matching size here.
            /// </summary>
            public PageMediaSize GetPageMediaSize()
            {
                Tuple<double, double> tuple = PageMediaSizeDic[PageMediaSizeName];
                // Passes the stored inch values unchanged as the width and height; OK reads them
                // back for the margin check.
                return new PageMediaSize(PageMediaSizeName, tuple.Item1, tuple.Item2);
            }
        }
    }
}
