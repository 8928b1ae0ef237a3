/*
 * Edits a PrinterConfig in a WPF panel. Load stores the caller's config object, fills the printer,
 * paper, scale, orientation and margin controls from it, and then marks initialization done. After
 * that, the fit checkboxes switch the scale box on or off. OK validates the controls, writes them
 * back into the same object and raises OnOKHandler, and it dereferences the stored config, so Load
 * must run first. The nested PaperTypeEx pairs each GemBox paper type with a System.Printing media
 * size and supplies the width and height in inches used to check the margins.
 */
namespace IxvoLia.ExcelSpliter
{
    using GemBox.Spreadsheet;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Printing;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// PrintConfigSettingView.xaml 的交互逻辑
    /// </summary>
    public partial class PrintConfigSettingView : UserControl
    {
        /// <summary>
        /// This is the caller's own object: OK writes into it, so the caller sees the changes even
        /// without subscribing to OnOKHandler.
        /// </summary>
        private PrinterConfig currentPrintConfig;

        #region (事件)

        /// <summary>
        /// Raised by OK only after every value has passed validation and been written, with this
        /// control as sender.
        /// </summary>
        public event Action<object, PrinterConfig> OnOKHandler;

        #endregion

        public PrintConfigSettingView()
        {
            InitializeComponent();
            this.Loaded += Window_PrintConfig_Loaded;
        }

        private void Window_PrintConfig_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Can be called again for another config; doing so replaces the stored reference and
        /// refills the lists.
        /// </summary>
        public void Load(PrinterConfig printerConfig)
        {
            currentPrintConfig = printerConfig;
            InitilizeControls();
        }

        /// <summary>
        /// Set last in InitilizeControls so that FitCheckBox_Changed ignores the checkbox events
        /// raised while InitilizePrintScale assigns the boxes, keeping the enabled state that
        /// method chose.
        /// </summary>
        private bool _isinitilized = false;
        private void InitilizeControls()
        {
            //1.设备名
            InitilizePrinterName();
            //2.纸张大小
            this.InitilizePaperSize();
            //3.打印比例
            this.InitilizePrintScale();
            //4.打印方向
            this.InitilizePaperOrientation();
            //5.打印边距
            this.InitilizePaperMargin();
            //设置初始化完成
            this._isinitilized = true;
        }

        private void InitilizePaperMargin()
        {
            // The text is formatted with the current culture, and OK parses it back with
            // double.TryParse, which also uses the current culture.
            this.spinLeft.Text = Convert.ToDecimal(currentPrintConfig.LeftMargin).ToString();
            this.spinRight.Text = Convert.ToDecimal(currentPrintConfig.RightMargin).ToString();
            this.spinTop.Text = Convert.ToDecimal(currentPrintConfig.TopMargin).ToString();
            this.spinBottom.Text = Convert.ToDecimal(currentPrintConfig.BottomMargin).ToString();
        }

        private void InitilizePaperOrientation()
        {
            // Landscape maps to radioHeng and portrait to radioZong; OK reads back only radioHeng.
            if (this.currentPrintConfig.Landscape == true)
            {
                this.radioHeng.IsChecked = true;
            }
            else
            {
                this.radioZong.IsChecked = true;
            }
        }

        private void InitilizePrintScale()
        {
            // A fixed scale and the fit flags are shown as exclusive. OK later decides which of
            // the two to save from whether the scale box is enabled.
            if (this.currentPrintConfig.PrintScale.HasValue == true)
            {
                this.chbFitHeight.IsChecked = false;
                this.chbFitWidth.IsChecked = false;
                this.spinPrintScale.Text = this.currentPrintConfig.PrintScale.Value.ToString();
                this.spinPrintScale.IsEnabled = true;
            }
            else
            {
                this.spinPrintScale.IsEnabled = false;
                this.chbFitHeight.IsChecked = this.currentPrintConfig.FitWorksheetHeightToPages;
                this.chbFitWidth.IsChecked = this.currentPrintConfig.FitWorksheetWidthToPages;
            }
        }
        /// <summary>
        /// 初始化纸张类型
        /// </summary>
        private void InitilizePaperSize()
        {
            // Ties each GemBox paper type saved in the config to a PageMediaSizeName that has an
            // entry in PageMediaSizeDic, so GetPageMediaSize in OK can find it.
            var all = new List<PaperTypeEx>()
            {
                new PaperTypeEx(){Name="A3",PaperType=GemBox.Spreadsheet.PaperType.A3,PageMediaSizeName=PageMediaSizeName.ISOA3},
                new PaperTypeEx(){Name="A4",PaperType=GemBox.Spreadsheet.PaperType.A4,PageMediaSizeName=PageMediaSizeName.ISOA4},
                new PaperTypeEx(){Name="A5",PaperType=GemBox.Spreadsheet.PaperType.A5,PageMediaSizeName=PageMediaSizeName.ISOA5},
                new PaperTypeEx(){Name="A6",PaperType=GemBox.Spreadsheet.PaperType.A6,PageMediaSizeName=PageMediaSizeName.ISOA6},
                new PaperTypeEx(){Name="B4",PaperType=GemBox.Spreadsheet.PaperType.B4,PageMediaSizeName=PageMediaSizeName.ISOB4},
                new PaperTypeEx(){Name="B5",PaperType=GemBox.Spreadsheet.PaperType.B5,PageMediaSizeName=PageMediaSizeName.ISOB5Extra},
                new PaperTypeEx(){Name="信封",PaperType=GemBox.Spreadsheet.PaperType.Envelope,PageMediaSizeName=PageMediaSizeName.NorthAmericaLetter},
                new PaperTypeEx(){Name="法律专用纸",PaperType=GemBox.Spreadsheet.PaperType.Legal,PageMediaSizeName=PageMediaSizeName.NorthAmericaLegal},
                new PaperTypeEx(){Name="Executive",PaperType=GemBox.Spreadsheet.PaperType.Executive,PageMediaSizeName=PageMediaSizeName.NorthAmericaExecutive},
                new PaperTypeEx(){Name="11x17",PaperType=GemBox.Spreadsheet.PaperType.Tabloid,PageMediaSizeName=PageMediaSizeName.NorthAmerica11x17},
                new PaperTypeEx(){Name="信封DL",PaperType=GemBox.Spreadsheet.PaperType.EnvelopeDL,PageMediaSizeName=PageMediaSizeName.ISODLEnvelope},
                new PaperTypeEx(){Name="信封C5",PaperType=GemBox.Spreadsheet.PaperType.EnvelopeC5,PageMediaSizeName=PageMediaSizeName.ISOC5Envelope},
            };
            this.cmbPaperSize.ItemsSource = all;
            var currentPaperType = currentPrintConfig.PaperType;

            var currentPaper = all.FindIndex((item) => { return item.PaperType == currentPaperType; });
            // A paper type missing from the list falls back to the first entry, A3, so an item is
            // always selected and OK gets a non-null cur after Load.
            if (currentPaper == -1)
            {
                this.cmbPaperSize.SelectedIndex = 0;
            }
            else
            {
                this.cmbPaperSize.SelectedIndex = currentPaper;
            }
        }

        /// <summary>
        /// 初始化打印机设备名称
        /// </summary>
        private void InitilizePrinterName()
        {
            var queue = new LocalPrintServer();
            var printDevices = queue.GetAllPrintQueues().Select(item => { return item.FullName; }).ToList();
            cmboxPrinterNameList.ItemsSource = printDevices;
            string printerName = currentPrintConfig.PrinterName;
            // If the saved printer is empty or not among the local queues, nothing is selected,
            // and OK then stores null as PrinterName.
            if (string.IsNullOrEmpty(printerName) == false)
            {
                int index = printDevices.IndexOf(printerName);
                if (index >= 0)
                {
                    cmboxPrinterNameList.SelectedIndex = index;
                }
            }
        }

        private void FitCheckBox_Changed(object sender, RoutedEventArgs e)
        {
            if (this._isinitilized == false)
            {
                return;
            }
            // The scale box is enabled only when neither fit option is checked. Checking either
            // one disables it, so OK saves the fit flags and clears PrintScale.
            if (this.chbFitHeight.IsChecked.Value == false && this.chbFitWidth.IsChecked.Value == false)
            {
                this.spinPrintScale.IsEnabled = true;
            }
            else
            {
                this.spinPrintScale.IsEnabled = false;
            }
        }

        private void OK(object sender, RoutedEventArgs e)
        {
            // Printer and paper are written before any validation. A return for a bad scale leaves
            // these two changed, and a return for bad margins also leaves the scale, fit flags and
            // orientation changed, in both cases without raising OnOKHandler.
            this.currentPrintConfig.PrinterName = this.cmboxPrinterNameList.SelectedValue == null ? null : this.cmboxPrinterNameList.SelectedValue.ToString();
            var cur = this.cmbPaperSize.SelectedItem as PaperTypeEx;
            this.currentPrintConfig.PaperType = cur.PaperType;
            if (this.spinPrintScale.IsEnabled == true)
            {
                // Empty or non-numeric text stops the save, as it does for the margins below.
                int scale;
                if (!int.TryParse(this.spinPrintScale.Text, out scale))
                {
                    MessageBox.Show("缩放比例必须是数字。");
                    return;
                }
                this.currentPrintConfig.PrintScale = scale;
                this.currentPrintConfig.FitWorksheetHeightToPages = false;
                this.currentPrintConfig.FitWorksheetWidthToPages = false;
            }
            else
            {
                // A null PrintScale is what InitilizePrintScale reads back as fit mode on the next
                // Load.
                this.currentPrintConfig.PrintScale = null;
                this.currentPrintConfig.FitWorksheetHeightToPages = this.chbFitHeight.IsChecked.Value;
                this.currentPrintConfig.FitWorksheetWidthToPages = this.chbFitWidth.IsChecked.Value;
            }

            this.currentPrintConfig.Landscape = this.radioHeng.IsChecked.Value == true ? true : false;
            // The width and height come from the PaperTypeEx table in portrait order. Landscape
            // does not swap them, so left and right are always checked against the shorter side.
            var pgms = cur.GetPageMediaSize();

            var pw = pgms.Width.Value;
            var ph = pgms.Height.Value;

            double left, right, top, bottom;
            if (!double.TryParse(this.spinLeft.Text, out left) || !double.TryParse(this.spinRight.Text, out right) ||
                !double.TryParse(this.spinTop.Text, out top) || !double.TryParse(this.spinBottom.Text, out bottom))
            {
                MessageBox.Show("边距必须是数字。");
                return;
            }
            // Each margin alone and each opposite pair must fit the paper. For example, on A4
            // (8.27 by 11.69) a left margin of 4 and a right margin of 4.5 add up to 8.5, which
            // exceeds 8.27 and is rejected.
            if (left > pw || right > pw || left + right > pw
                || top > ph || bottom > ph || top + bottom > ph
                )
            {
                MessageBox.Show(string.Format("边距设置超过了纸张大小。纸张宽：{0}，高：{1}（单位：英寸）。", pw, ph));
                return;
            }

            this.currentPrintConfig.LeftMargin = left;
            this.currentPrintConfig.RightMargin = right;
            this.currentPrintConfig.TopMargin = top;
            this.currentPrintConfig.BottomMargin = bottom;

            if (OnOKHandler != null)
            {
                OnOKHandler(this, this.currentPrintConfig);
            }
            MessageBox.Show("设置已保存");
        }

        private void Cancel(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The static table holds the width and height in inches for each media size name that
        /// InitilizePaperSize uses.
        /// </summary>
        private class PaperTypeEx
        {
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
                PageMediaSizeDic.Add(PageMediaSizeName.NorthAmericaLetter, new Tuple<double, double>(8.5, 11d));
                PageMediaSizeDic.Add(PageMediaSizeName.NorthAmericaLegal, new Tuple<double, double>(8.5, 14d));
                PageMediaSizeDic.Add(PageMediaSizeName.NorthAmericaExecutive, new Tuple<double, double>(7.25, 10.5));
                PageMediaSizeDic.Add(PageMediaSizeName.NorthAmerica11x17, new Tuple<double, double>(11d, 17d));
                PageMediaSizeDic.Add(PageMediaSizeName.ISODLEnvelope, new Tuple<double, double>(4.33, 8.66));
                PageMediaSizeDic.Add(PageMediaSizeName.ISOC5Envelope, new Tuple<double, double>(6.38, 9.02));
            }

            public string Name { get; set; }

            public PaperType PaperType { get; set; }

            public PageMediaSizeName PageMediaSizeName { get; set; }

            public PageMediaSize GetPageMediaSize()
            {
                // Throws KeyNotFoundException for a name without a table entry; the returned
                // PageMediaSize carries the table's width and height unchanged.
                var t = PageMediaSizeDic[this.PageMediaSizeName];
                return new PageMediaSize(PageMediaSizeName, t.Item1, t.Item2);
            }

        }
    }
}
