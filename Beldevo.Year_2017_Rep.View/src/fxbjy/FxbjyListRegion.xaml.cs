/*
 * Hosts a list window that binds a view model for region code, filters, grid and save state, and
 * routes its string commands, a reason drop-down and grid double-clicks to actions. init binds the
 * model at construction. Loaded attaches handlers and fills a missing region code, and Unloaded
 * detaches them and unloads the model. A region picker writes its choice back to Dqdm, and a row
 * double-click opens a detail child in the same container.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using IxvoLia.JTableLibUnity;
using WPF.MDI;
using ReporterHelper = IxvoLia.Common.ReporterHelper;

namespace Beldevo.Year_2017_Rep.View.fxbjy
{
    /// <summary>
    /// FxbjyListRegion.xaml 的交互逻辑
    /// </summary>
    public partial class FxbjyListRegion : MdiChild
    {
        private string defaultDqmc;
        private FxbjyListRegionViewModel _viewModel;

        public string dqdm { get; set; } //页面打开默认定位

        public FxbjyListRegion()
        {
            InitializeComponent();
            init();
            Loaded += FxbjyListRegion_Loaded;
            Unloaded += FxbjyListRegion_Unloaded;
        }

        public FxbjyListRegion(string dqdm, string dqmc)
        {
            InitializeComponent();
            // dqdm is set before init so that init can copy it into a view model that has no code
            // yet.
            this.dqdm = dqdm;
            init();
            // Dqmc is set after init because init creates the view model.
            _viewModel.Dqmc = dqmc;
            Loaded += FxbjyListRegion_Loaded;
            Unloaded += FxbjyListRegion_Unloaded;
        }

        void FxbjyListRegion_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaches the command handler before Unload, so commands the model raises later no
            // longer reach this window.
            if (_viewModel == null) return;
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.Unload();
        }

        void FxbjyListRegion_Loaded(object sender, RoutedEventArgs e)
        {
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.StringArgCommandHandler += OnStringArgCommandHandler;

            cbChangReason.ClickItem -= cbChangReason_ClickItem;
            cbChangReason.ClickItem += cbChangReason_ClickItem;

            // A code supplied by neither constructor falls back to the logged-in account's code.
            if (string.IsNullOrEmpty(_viewModel.Dqdm))
            {
                _viewModel.Dqdm = UserContext.Instance.Account.DQDM;
            }

            // If this check fails, the window shows a message and closes itself.
            if (!DataState.Instance.isFxbjyEnabled())
            {
                MessageBox.Show("分析表数据发生变化，请进行分析表校验！");
                this.Close();
                return;
            }
        }

        /// <summary>
        /// Receives the selected reasons as one comma-joined string. Empty input clears the tip and
        /// disables save. Otherwise a part counts as the other-reason case when it contains 其他 and
        /// has fewer than three qualifying characters. A match sets isHaveOther and
        /// ReasonExpainReadOnly and leaves save unchanged. Without a match, the tip is cleared and
        /// save is enabled when the first part is non-empty.
        /// </summary>
        private void cbChangReason_ClickItem(string obj)
        {
            _viewModel.changReason = obj;
            if (string.IsNullOrEmpty(obj))
            {
                _viewModel.TipContent = "";
                _viewModel.BtnSaveIsEnable = false;
                return;
            }
            _viewModel.isHaveOther = false;
            var l_arrchangeReason = obj.Split(',');
            _viewModel.ReasonExpainReadOnly = false;
            foreach (var s in l_arrchangeReason)
            {
                var punctuation = "[，。；？~！：‘“”’【】（）]".ToList();
                // Counts characters above 127 that are not in the punctuation list. For example,
                // "其他" gives 2 and qualifies, while "其他原因" gives 4 and does not.
                var lst = s.ToList().FindAll(e => e > 127 && !punctuation.Contains(e));
                if (lst.Count() < 3)
                {
                    if (s.Contains("其他"))
                    {
                        _viewModel.ReasonExpainReadOnly = true;
                        _viewModel.TipContent = _viewModel.TipContent;
                        _viewModel.isHaveOther = true;
                        break;
                    }
                }
            }
            if (!_viewModel.isHaveOther)
            {
                _viewModel.TipContent = "";
                // A leading comma, as in ",A", gives an empty first part, so save stays as it was.
                if (l_arrchangeReason[0].Length > 0)
                {
                    _viewModel.BtnSaveIsEnable = true;
                }
            }
        }
        /// <summary>
        /// Unrecognised command strings do nothing, and an exception is logged with its message
        /// only, not rethrown.
        /// </summary>
        private void OnStringArgCommandHandler(string args)
        {
            try
            {

                switch (args)
                {
                    case "save":
                        _viewModel.Save(cbChangReason.Text);
                        break;
                    case "clear":
                        TextBoxTipContent.Clear();
                        break;
                    case "export":
                        _viewModel.Export();
                        break;
                    case "confirmall":
                        _viewModel.ConfirmAll();
                        break;
                    case "search":
                        // Search resets the area, sort and fill-state filters and returns to page
                        // 1 before reloading.
                        _viewModel.ShowArea = ShowAreaItem.quanbu;
                        _viewModel.ShowSort = ShowSortItem.all;
                        _viewModel.TianBaoQingKuang = TianBaoQingKuangItem.quanbu;
                        _viewModel.PageIndex = 1;
                        _viewModel.LoadData();
                        break;
                    case "openDqdm":
                        // The starting code comes from the model's default and current codes. The
                        // modal dialog is shown by adding it to this window's container, and its
                        // OK handler writes the pick back to Dqdm.
                        var defaulfDQDM = ReporterHelper.GetCurrectDQDM(_viewModel.DefaulfDqdm,_viewModel.Dqdm);
                        var dialog = new Beldevo.Year_2017_Rep.View.dqdm.dqdm_2015()
                        {
                            IsModal = true,
                            Width = 1000,
                            Height = 600,
                            BottomCtrlVisible = true,
                            defaultDQDM = defaulfDQDM
                        };
                        dialog.OnOKHandler -= OnDqdmDialogOKHandler;
                        dialog.OnOKHandler += OnDqdmDialogOKHandler;
                        dialog.LoadData(defaulfDQDM, false);
                        this.Container.Children.Add(dialog);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogHelper.GetLogHelper().Writelog(LogType.Error," ex:"+ex.Message);
            }
        }

        private void OnDqdmDialogOKHandler(object pObj, IxvoLia.Model.ModelRegionInfo pModelRegionInfo)
        {
            // A null pick leaves the current code unchanged.
            if(pModelRegionInfo==null)return;
            _viewModel.Dqdm = pModelRegionInfo.DQDM;

        }


        /// <summary>
        /// Creates the view model only once and gives it the grid control directly.
        /// </summary>
        private void init()
        {
            if (_viewModel == null)
            {
                _viewModel = new FxbjyListRegionViewModel();
            }
            if (string.IsNullOrEmpty(_viewModel.Dqdm))
            {
                _viewModel.Dqdm = dqdm;
            }
            DataContext = _viewModel;
            _viewModel.dg = dgView;
        }

        private void TextBoxTipContent_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void DataGridExtend_PreviewMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Clicks in the top 20 pixels are ignored. Below that, the visual parents of the hit
            // element are walked to find a DataGridRow, so only double-clicks on a row open the
            // detail window.
            Point pos = e.GetPosition(dgView);

            if (pos.Y <= 20)
                return;
            DataGrid dg = sender as DataGrid;
            IInputElement element = dg.InputHitTest(pos);
            DependencyObject obj = element as DependencyObject;
            bool isRow = false;
            for (; obj != null; obj = System.Windows.Media.VisualTreeHelper.GetParent(obj))
            {
                if (obj is DataGridRow)
                {
                    isRow = true;
                    break;
                }
            }
            if (!isRow)
                return;
            
            var fxbSingleJy = new FxbSingleJY();
            fxbSingleJy.Height = 600;
            fxbSingleJy.Width = 1100;
            fxbSingleJy.FenXiBiaoInfo = new IxvoLia.Model.ModelFXBInfo();

            this.Container.Children.Add(fxbSingleJy);
            bool isEqualToSheng;
            bool isEqualToShi;
            bool isEqualToXian;
            // The checks run in order. Length 2 or "00" sets the first flag, length 4 or "000000"
            // past index 0 sets the second, length 6 or "0000" past index 0 sets the third, and
            // anything else sets the first. For example, "120101" gives the third, while
            // "120100000000" matches "000000" at index 6 and gives the second.
            if (_viewModel.SelectedItem.DQDM == "00" || _viewModel.SelectedItem.DQDM.Length == 2)
            {
                isEqualToSheng = true;
                isEqualToShi = false;
                isEqualToXian = false;
            }
            else if (_viewModel.SelectedItem.DQDM.Length == 4 || _viewModel.SelectedItem.DQDM.LastIndexOf("000000") > 0)
            {
                isEqualToSheng = false;
                isEqualToShi = true;
                isEqualToXian = false;
            }
            else if (_viewModel.SelectedItem.DQDM.Length == 6 || _viewModel.SelectedItem.DQDM.LastIndexOf("0000") > 0)
            {
                isEqualToSheng = false;
                isEqualToShi = false;
                isEqualToXian = true;
            }
            else
            {
                isEqualToSheng = true;
                isEqualToShi = false;
                isEqualToXian = false;
            }
            // The row's FXBDM is used both as the table name and as the code passed to
            // LoadFXBInit.
            fxbSingleJy.tableName = _viewModel.SelectedItem.FXBDM;
            fxbSingleJy.LoadFXBInit("", _viewModel.SelectedItem.FXBDM, "", isEqualToSheng, isEqualToShi, isEqualToXian, _viewModel.SelectedItem.DQDM, false, false); 
        }
    }
}
