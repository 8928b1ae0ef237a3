/*
 * An MDI child window that runs the table validation for a chosen region code and then shows the
 * resulting tips. Commands reach it from the view model as strings. "Dqdm" opens a region picker
 * that writes back the code. "Check" starts a JTableVaildateProcesser, whose progress and
 * completion events update the view model. On completion it opens a JBJYListRegion, and picking an
 * entry there opens that unit's JTableControl with the tip marked. Unloading cancels any running
 * worker and detaches from the view model. The file also holds two converters for showing tip type
 * and tip length.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using IxvoLia.BusinessRelatedControl;
using IxvoLia.Common;
using IxvoLia.Configuration;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.View.dqdm;
using IxvoLia.View.jbjy.JTableVaildater;
using IxvoLia.View.jblr;
using WPF.MDI;
namespace IxvoLia.View.jbjy
{
    /// <summary>
    /// Jbjy_2015.xaml 的交互逻辑
    /// </summary>
    public partial class Jbjy_2015 : MdiChild
    {
        /// <summary>
        /// Serves as DataContext and as the source of the string commands handled below.
        /// </summary>
        LegacyValidTipViewModel _viewModel;
        /// <summary>
        /// The worker for the current run; replaced on each Check and nulled on cancel, so
        /// completion events from older workers can be told apart.
        /// </summary>
        JTableVaildateProcesser processer;
        public Jbjy_2015()
        {
            InitializeComponent();

            Init();
        }

        private void Init()
        {
            HideMaxMinBox();

            _viewModel = new LegacyValidTipViewModel();
            DataContext = _viewModel;

            // Command subscription happens in Loaded and is undone in Unloaded, keeping the pair
            // balanced if the window is loaded again.
            Loaded += OnMdiChildLoaded;
            Unloaded += OnMdiChildUnLoaded;

            // The logged-in account's region code is the default root for the region dialog.
            _viewModel.DefaulfDqdm = UserContext.Instance.Account.DQDM;
            KeyDown += Jbjy_2015_KeyDown;
        }

        void Jbjy_2015_KeyDown(object sender, KeyEventArgs e)
        {
            // Left Ctrl + left Alt + D toggles the otherwise collapsed re-split checkbox on and
            // off.
            if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) && 
                e.KeyboardDevice.IsKeyDown(Key.LeftAlt) &&
                e.KeyboardDevice.IsKeyDown(Key.D))
            {
                cbReSplit.Visibility = cbReSplit.Visibility == 
                    System.Windows.Visibility.Collapsed ?  System.Windows.Visibility.Visible :  System.Windows.Visibility.Collapsed;
            }
        }

        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps exactly one subscription even when Loaded fires more
            // than once.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.StringArgCommandHandler += OnStringArgCommandHandler;

            this.Title = "基表校验";
        }

        /// <summary>
        /// Any exception thrown while handling a command hides the loading indicator and is shown
        /// to the user, so a failed Start does not leave the spinner up.
        /// </summary>
        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                switch (args)
                {
                    case "Dqdm":
                        ReporterHelper.GetCurrectDQDM(_viewModel.DefaulfDqdm, _viewModel.Dqdm);
                        RegionCodeDialog win = new RegionCodeDialog
                        {
                            IsModal = true,
                            Width = 1000,
                            Height = 600,
                            BottomCtrlVisible = true,
                        };
                        win.OnOKHandler -= OnDqdmDialogOKHandler;
                        win.OnOKHandler += OnDqdmDialogOKHandler;
                        win.LoadData(_viewModel.DefaulfDqdm, false);
                        // Dialogs are shown by adding them to the Container panel rather than as
                        // separate windows.
                        Container.Children.Add(win);
                        break;
                    case "Check":
                        // A run needs a region code; without one the user is told and nothing
                        // starts.
                        if(string.IsNullOrEmpty(_viewModel.Dqdm))
                        {
                            MessageBox.Show("需要填写地区代码");
                            return;
                        }

                        // The code "00" is sent as an empty string, and any other code passes
                        // unchanged; for example "00" gives "" and "1101" gives "1101".
                        string code = string.Empty;
                        if (_viewModel.Dqdm != "00")
                        {
                            code = _viewModel.Dqdm;
                        }

                        _viewModel.LoadingVisible = true;
                        // A fresh processor per run; its Start also cancels whichever processor
                        // was started before it.
                        processer = new JTableVaildateProcesser();
                        processer.ProgressChanged += processer_ProgressChanged;
                        processer.RunWorkerCompleted += processer_RunWorkerCompleted;
                        processer.ReSplit = _viewModel.ReSplit;
                        // The selected table types become the worker's list of types, one step
                        // each.
                        processer.Start(code, _viewModel.VaildateRange.ToArray());
                        
                        break;
                    case "cancel":
                        CancelProcess();
                        break;
                    case "Close":
                        Close();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                _viewModel.LoadingVisible = false;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs on the UI thread when the worker ends, and opens the result list only when the
        /// current run finished without cancellation or error.
        /// </summary>
        void processer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The indicator is hidden for every completion, including stale or cancelled ones.
            _viewModel.LoadingVisible = false;
            // CancelProcess nulls processer, so a late completion from a cancelled or replaced
            // worker fails this check and opens nothing.
            if (e.Cancelled || sender != processer)
            {
                return;
            }
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            // Applies the same "00" to empty mapping as Check, so the list shows the range that
            // was validated.
            string dqdm = string.Empty;
            if (_viewModel.Dqdm != "00")
            {
                dqdm = _viewModel.Dqdm;
            }

            JBJYListRegion jbjyList = new JBJYListRegion();
            jbjyList.OnSelectedItemChangedHandler += jbjyList_OnSelectedItemChangedHandler;
            jbjyList.Load(dqdm, _viewModel.VaildateRange.ToArray());
            // The Closing handler detaches both handlers so the closed list stops calling into
            // this window.
            jbjyList.Closing += jbjyList_Closing;
            jbjyList.IsModal = true;
            Container.Children.Add(jbjyList);
        }

        void jbjyList_Closing(object sender, RoutedEventArgs e)
        {
            JBJYListRegion jbjyList = sender as JBJYListRegion;
            if (jbjyList != null)
            {
                jbjyList.OnSelectedItemChangedHandler -= jbjyList_OnSelectedItemChangedHandler;
                jbjyList.Closing -= jbjyList_Closing;
            }
        }

        /// <summary>
        /// Opens the table control for the selected tip's unit code and marks the tip in it; a null
        /// selection or a null control does nothing.
        /// </summary>
        void jbjyList_OnSelectedItemChangedHandler(object arg1, ModelValidtip arg2)
        {
            if (arg2 == null)
                return;

            JTableControl jb = JTableControl.Create(arg2.DWDM);

            if (jb != null)
            {
                Container.Children.Add(jb);
                jb.Mark(arg2);
            }
        }

        /// <summary>
        /// CancelAsync only requests a stop; the worker's tasks notice it at their next loop check,
        /// and this window stops tracking the worker at once.
        /// </summary>
        void CancelProcess()
        {
            if (processer != null)
            {
                processer.CancelAsync();
                processer = null;
            }
        }

        /// <summary>
        /// ProgressPercentage carries the group's total item count rather than a percentage.
        /// UserState is null when a new table type starts, and otherwise holds the item being
        /// validated.
        /// </summary>
        void processer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            loading.TipContent = string.Empty;
            var processer = sender as JTableVaildateProcesser;
            if (processer != null)
            {
                _viewModel.TotalStep = processer.TotalStep;
                _viewModel.CurrentStep = processer.CurrentStep;

                if (e.UserState != null)
                {
                    var userState = e.UserState as JTableProcessData;
                    _viewModel.TotalCount = e.ProgressPercentage;
                    _viewModel.CurrentCount = userState.CurrentNum;
                    _viewModel.LoadingTip = userState.Setting.DWMC;
                }
            }
        }

        /// <summary>
        /// A null selection from the region dialog leaves the current code as it is.
        /// </summary>
        void OnDqdmDialogOKHandler(object pObj, ModelRegionInfo pModelRegionInfo)
        {
            if (pModelRegionInfo == null)
                return;

            _viewModel.Dqdm = pModelRegionInfo.DQDM;
        }

        /// <summary>
        /// Cancelling first stops the background work before the view model is unloaded.
        /// </summary>
        void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            CancelProcess();

            if (_viewModel == null)
                return;

            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.Unload();
        }

    }

    /// <summary>
    /// Maps a tip type to its label. A value whose text contains "1" becomes "强制", one containing
    /// "2" becomes "提示", and "1" wins when both appear, so "12" gives "强制". Null stays null, and
    /// any other value is returned unchanged. ConvertBack always returns null.
    /// </summary>
    public class VaildFTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            string str = value.ToString();
            if (str.Contains("1"))
            {
                return "强制";
            }
            else if (str.Contains("2"))
            {
                return "提示";
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Returns -1 for short text (under 4 characters), 1 for longer text, and 0 otherwise. For a
    /// ModelValidtip, only FType 2 is measured, using TipContent; other types give 0. For a string,
    /// "abc" gives -1 and "abcd" gives 1. Null or any other type gives 0.
    /// </summary>
    public class ValidTipContentLengthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                if (value is ModelValidtip)
                {
                    ModelValidtip mv = value as ModelValidtip;
                    if (mv != null && mv.FType == 2)
                    {
                        if (mv.TipContent.Length < 4)
                        {
                            return -1;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                }
                else if (value is string)
                {
                    if (value.ToString().Length < 4)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
