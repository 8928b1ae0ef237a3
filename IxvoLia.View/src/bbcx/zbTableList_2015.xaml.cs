/*
 * Lists tables as a two-level tree and reports selection and open requests to the host.
 * zbTableList_2015 owns a zbTableListViewModel_2015 as its DataContext. Load fetches rows through
 * IDALZb on the dispatcher, groups them by table-name prefix and binds the groups to _list. A tree
 * selection flows into SelectedZBinfor, and its change is raised outward as
 * SelectedChangedHandler. PresentExcelCmd runs both view-model actions, which the control wires in
 * Loaded and removes in Unloaded, and each fires its outward callback only for a selected leaf
 * node.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Zbinfor;
using IxvoLia.Model;
using IxvoLia.View.bbdy;
using Beldevo.Model._2015;

namespace IxvoLia.View.bbcx
{
    public class zbTableListViewModel_2015 : ViewModelBaseWithCommand
    {
        /// <summary>
        /// Default busy text; the IsLoadingVisible setter restores it each time the indicator is
        /// turned on.
        /// </summary>
        private string _LoadingWaitContent = "正在处理...";

        private bool _IsLoadingVisible;


        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set
            {
                _IsLoadingVisible = value;
                RaisePropertyChanged("IsLoadingVisible");

                // Turning the indicator on resets the text, so a custom message must be set after
                // IsLoadingVisible = true, as Load does.
                if (value)
                {
                    LoadingWaitContent = "正在处理...";
                }

            }
        }

        public string LoadingWaitContent
        {
            get { return _LoadingWaitContent; }
            set
            {
                _LoadingWaitContent = value;
                RaisePropertyChanged("LoadingWaitContent");
            }
        }


        /// <summary>
        /// Plain delegates set by the owning control. PresentExcelCmdExecute calls whichever are
        /// non-null, this one first and then PresentZBDBExcelCmdHandler.
        /// </summary>
        public Action PresentExcelCmdHandler;
        public Action PresentZBDBExcelCmdHandler;


        private RelayCommand<object> _PresentExcelCmd;
        public RelayCommand<object> PresentExcelCmd
        {
            get
            {
                return _PresentExcelCmd;
            }
            set
            {
                _PresentExcelCmd = value;
            }
        }

        private ObservableCollection<ModelZBInfo> _ZBSource;
        public ObservableCollection<ModelZBInfo> ZBSource
        {
            get { return _ZBSource; }

            set
            {
                _ZBSource = value;
                RaisePropertyChanged("ZBSource");
            }
        }

        private ModelZBInfo _SelectedZBinfor;
        public ModelZBInfo SelectedZBinfor
        {
            get { return _SelectedZBinfor; }

            set
            {
                _SelectedZBinfor = value;
                RaisePropertyChanged("SelectedZBinfor");
            }
        }


        public zbTableListViewModel_2015()
        {
            PresentExcelCmd = new RelayCommand<object>(PresentExcelCmdExecute);
        }

        private void PresentExcelCmdExecute(object ob)
        {
            if (PresentExcelCmdHandler != null)
            {
                PresentExcelCmdHandler();
            }

            if (PresentZBDBExcelCmdHandler != null)
            {
                PresentZBDBExcelCmdHandler();
            }
        }
    }

    /// <summary>
    /// zbTableList.xaml 的交互逻辑
    /// </summary>
    public partial class zbTableList_2015 : UserControl
    {
        private zbTableListViewModel_2015 ViewModel;
        /// <summary>
        /// Raised with this control as sender whenever the view model's SelectedZBinfor changes,
        /// including to null.
        /// </summary>
        public event Action<object, ModelZBInfo> SelectedChangedHandler;

        /// <summary>
        /// Called with no arguments when PresentExcelCmd runs while a leaf node is selected.
        /// </summary>
        public Action UC_PresentExcelCmdHandler;

        /// <summary>
        /// Receives the selected leaf's TableName and the item itself when PresentExcelCmd runs.
        /// </summary>
        public event Action<string,ModelZBInfo> OnZBInfoMouseDoubleClickHandlerWithArgs;

        public ModelZBInfo SelectedZongBiaoInfo
        {
            get
            {
                if (ViewModel == null) return null;
                return ViewModel.SelectedZBinfor;
            }
        }

        public zbTableList_2015()
        {
            InitializeComponent();
            ViewModel = new zbTableListViewModel_2015();
            DataContext = ViewModel;
        }

        public void Load()
        {
            if (ViewModel == null)
            {
                return;
            }

            // BeginInvoke queues the work on the control's dispatcher, so Load returns before the
            // tree is filled. The data access calls still run on that dispatcher's thread.
            Dispatcher.BeginInvoke(
                new Action(() =>
                {
                    ViewModel.IsLoadingVisible = true;

                    // This is set after IsLoadingVisible because that setter would otherwise
                    // overwrite it with the default text.
                    ViewModel.LoadingWaitContent = "加载表数据";

                    IDALZb d = DALResolver.Instance.Resolve<IDALZb>();

                    // Without a data access object there is nothing to load.
                    if (d == null)
                    {
                        ViewModel.IsLoadingVisible = false;
                        return;
                    }
                    // Flat list of tables; each one is placed under every group below whose prefix
                    // it matches.
                    ViewModel.ZBSource = d.Select();

                    // Root that only collects the groups. Its Children become the tree's
                    // ItemsSource, so the root itself is never shown.
                    ModelZBInfo modelzbinfo = new ModelZBInfo();

                    modelzbinfo.IsLeafNode = false;

                    ObservableCollection<ModelZBInfo> lsjb = d.SelectDBSC();

                    for (int i = 0; i < lsjb.Count; i++)
                    {
                        // 综8-2 gets no group and 综8-1 is shown as 综8, so the pair yields a single
                        // 综8 entry.
                        if (lsjb[i].ZBBH == "综8-2")
                        {
                            continue;
                        }

                        ModelZBInfo modeltemp = new ModelZBInfo();

                        // Groups are non-leaf, so selecting one triggers neither open callback.
                        modeltemp.IsLeafNode = false;

                        modeltemp.ZBBH = lsjb[i].ZBBH;

                        if (modeltemp.ZBBH == "综8-1")
                        {
                            modeltemp.ZBBH = "综8";
                        }

                        string[] str1 = lsjb[i].TableName.Split('_');

                        for (int j = 0; j < ViewModel.ZBSource.Count; j++)

                        {
                            ModelZBInfo zbinfo = ViewModel.ZBSource[j];

                            string[] str2 = zbinfo.TableName.Split('_');

                            // Matches on the trimmed text before the first underscore. A group
                            // TableName "Z3_x" takes tables "Z3_a" and "Z3F_b" but not "Z31_c".
                            if (str1[0].Trim() == str2[0].Trim() || (str1[0].Trim() + "F") == str2[0].Trim())
                            {
                                modeltemp.Children.Add(zbinfo);
                            }
                        }

                        modelzbinfo.Children.Add(modeltemp);
                    }

                    this._list.ItemsSource = modelzbinfo.Children;

                    ViewModel.IsLoadingVisible = false;
                }));
        }

        private void PresentExcelCmdHandlerExce()
        {
            // Nothing happens without a selection or when a group node is selected.
            if (ViewModel.SelectedZBinfor == null || !ViewModel.SelectedZBinfor.IsLeafNode)
            {
                return;
            }

            if (UC_PresentExcelCmdHandler != null)
            {
                UC_PresentExcelCmdHandler();
            }
        }

        private void PresentZBDBExcelCmdHandlerExce()
        {
            if (ViewModel.SelectedZBinfor == null || !ViewModel.SelectedZBinfor.IsLeafNode)
            {
                return;
            }

            if (OnZBInfoMouseDoubleClickHandlerWithArgs != null)
            {
                OnZBInfoMouseDoubleClickHandlerWithArgs(ViewModel.SelectedZBinfor.TableName, ViewModel.SelectedZBinfor);
            }
        }

        #region UI Event

        /// <summary>
        /// Forwards selection changes from the view model to SelectedChangedHandler and ignores
        /// every other property.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string columnName = e.PropertyName;

            switch (columnName)
            {
                case "SelectedZBinfor":
                    if (SelectedChangedHandler != null)
                    {
                        SelectedChangedHandler(this, ViewModel.SelectedZBinfor);
                    }
                    break;
            }
        }

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Handlers are attached here and removed in Unloaded, so selection is only reported
            // outward while the control is loaded.
            ViewModel.PropertyChanged += new PropertyChangedEventHandler(ViewModel_PropertyChanged);

            ViewModel.PresentExcelCmdHandler += new Action(this.PresentExcelCmdHandlerExce);

            // Removing before adding keeps a single subscription if Loaded is raised more than
            // once.
            ViewModel.PresentZBDBExcelCmdHandler -= new Action(this.PresentZBDBExcelCmdHandlerExce);
            ViewModel.PresentZBDBExcelCmdHandler += new Action(this.PresentZBDBExcelCmdHandlerExce);
        }

        private void UserControl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // A new delegate with the same target and method compares equal, so this removes the
            // one added in Loaded.
            ViewModel.PropertyChanged -= new PropertyChangedEventHandler(ViewModel_PropertyChanged);

            ViewModel.PresentExcelCmdHandler -= new Action(this.PresentExcelCmdHandlerExce);
            ViewModel.PresentZBDBExcelCmdHandler -= new Action(this.PresentZBDBExcelCmdHandlerExce);
        }

        private void _list_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            if (ViewModel == null)
            {
                return;
            }

            // The as cast gives null for any item that is not a ModelZBInfo, which clears the
            // selection.
            ViewModel.SelectedZBinfor = _list.SelectedItem as ModelZBInfo;
        }

        #endregion
    }
}
