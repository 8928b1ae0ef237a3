/*
 * Hosts the multi-select region-code dialog as an MDI child: the view model supplies the list, and
 * the window turns the "ok" and "cancel" command arguments into the matching events, then closes
 * itself. Callers subscribe to OnOKHandler or OnCancelHandler and then call LoadData. LoadData
 * resets the search fields at once and queues the view model's loading on the dispatcher.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Beldevo.Model._2015;
using GalaSoft.MvvmLight.Command;

namespace Beldevo.Module2015.Region
{
    /// <summary>
    /// MutiSelectDqdm_2015.xaml 的交互逻辑
    /// </summary>
    public partial class MutiSelectDqdm_2015 : WPF.MDI.MdiChild {
        public MutiSelectDqdmViewModel_2015 viewModel;
        public event Action<object, ObservableCollection<ModelRegionInfo>> OnOKHandler;
        public event Action<object> OnCancelHandler;

        public MutiSelectDqdm_2015() {
            this.InitializeComponent();
            viewModel = new MutiSelectDqdmViewModel_2015();
            // The command is assigned before the view model becomes the DataContext, so the view's
            // bindings find it set when they first read it.
            viewModel.CommandStringArg = new RelayCommand<object>(CommandStringArgHandler);
            this.DataContext = viewModel;
        }

        private void CommandStringArgHandler(object obj) {
            // Any argument other than "ok" or "cancel" does nothing and leaves the window open. A
            // null argument throws on ToString.
            switch (obj.ToString()) {
                case "ok":
                    // The handler runs before Close, so subscribers read the selection while the
                    // window is still open.
                    if (OnOKHandler != null) OnOKHandler(this, viewModel.SelectedRegionInfos);
                    this.Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null) OnCancelHandler(this);
                    this.Close();
                    break;
            }
        }

        public void LoadData(string defaultDQDM, bool isGlobal) {
            SetDefaultInfo(defaultDQDM);
            // At Background priority the loading runs later on the UI thread, after rendering and
            // input work already queued, so the window can appear before the list is filled.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() => { viewModel.Loaded(defaultDQDM, isGlobal); }));
        }

        private void SetDefaultInfo(string strDefaultDQDM) {
            if (viewModel == null) {
                return;
            }
            viewModel.DefaultDQDM = strDefaultDQDM;
            viewModel.SearchedDQDMOrDQMC = string.Empty;
            viewModel.SearchedFirstChar = string.Empty;
        }

        #region 事件

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "地区代码";
        }

        #endregion
    }
}
