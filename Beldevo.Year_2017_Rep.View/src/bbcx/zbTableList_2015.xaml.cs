/*
 * Shows the tables as a two-level tree grouped by table-name prefix and relays selection and
 * command activity from its view model to outside listeners. Load fetches the flat table list and
 * the grouping entries from the resolved data access object and builds the tree on the dispatcher.
 * Tree selection is copied into the view model, whose PropertyChanged is turned back into
 * SelectedChangedHandler. Wiring to the view model happens in the Loaded handler and is undone in
 * Unloaded, so the forwarding only works while the control is loaded.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

using log4net;
using IxvoLia.Model;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using System.Windows.Controls.Primitives;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;

namespace Beldevo.Year_2017_Rep.View.bbcx
{
    /// <summary>
    /// zbTableList_2015.xaml 的交互逻辑
    /// </summary>
    public partial class zbTableList_2015 : UserControl
    {
        #region Event

        public event Action<object, ModelZBInfo> SelectedChangedHandler;

        public event Action<string, ModelZBInfo> OnZBInfoMouseDoubleClickHandlerWithArgs;

        #endregion Event

        #region Field

        private zbTableListViewModel_2015 ViewModel;

        #endregion Field
        #region Property

        public ModelZBInfo SelectedZongBiaoInfo
        {
            get
            {
                if (ViewModel == null)
                    return null;
                return ViewModel.SelectedZBinfor;
            }
        }

        #endregion Property

        #region Constructor

        public zbTableList_2015()
        {
            InitializeComponent();
            ViewModel = new zbTableListViewModel_2015();
            this.DataContext = ViewModel;
        }

        #endregion Constructor

        #region Method

        public void Load()
        {
            if (ViewModel == null)
                return;

            // The work is queued on the control's dispatcher, so the body runs later on the UI
            // thread and Load returns before any data is present.
            this.Dispatcher.BeginInvoke(new Action(
                () =>
                {
                    ViewModel.IsLoadingVisible = true;
                    ViewModel.LoadingWaitContent = "加载表数据";

                    IDALZb dalZb = DALResolver.Instance.Resolve<IDALZb>();
                    // Without a data access object there is nothing to load.
                    if (dalZb == null)
                    {
                        ViewModel.IsLoadingVisible = false;
                        return;
                    }
                    // ZBSource keeps the flat list. The tree shown below is built from it rather
                    // than bound to it.
                    ViewModel.ZBSource = dalZb.Select();

                    // This parent is never displayed itself; only its Children become the items
                    // source.
                    ModelZBInfo root = new ModelZBInfo();
                    root.IsLeafNode = false;
                    ObservableCollection<ModelZBInfo> objDBSC = dalZb.SelectDBSC();

                    for (int j = 0; j < objDBSC.Count; j++)
                    {
                        // This entry is skipped and the 综8-1 entry is renamed to 综8, so a single
                        // group named 综8 appears for the two of them.
                        if (objDBSC[j].ZBBH == "综8-2")
                        {
                            continue;
                        }
                        ModelZBInfo dboj = new ModelZBInfo();
                        dboj.IsLeafNode = false;
                        dboj.ZBBH = objDBSC[j].ZBBH;
                        if (dboj.ZBBH == "综8-1")
                        {
                            dboj.ZBBH = "综8";
                        }
                        // The grouping key is the part of the table name before the first
                        // underscore. For example, a grouping entry named ABC_1 has key ABC, so
                        // tables ABC_X and ABCF_Y both go under it while ABD_Z does not. A table
                        // matching several keys appears in each of those groups, and one matching
                        // none is left out of the tree.
                        string[] aa = objDBSC[j].TableName.Split('_');
                        for (int i = 0; i < ViewModel.ZBSource.Count; i++)
                        {
                            ModelZBInfo obj = ViewModel.ZBSource[i];
                            string[] as2 = obj.TableName.Split('_');
                            if (aa[0].Trim() == as2[0].Trim() || aa[0].Trim() + "F" == as2[0].Trim())
                            {
                                dboj.Children.Add(obj);
                            }
                        }
                        root.Children.Add(dboj);
                    }


                    this._list.ItemsSource = root.Children;

                    ViewModel.IsLoadingVisible = false;

                }
                ));
        }

        #endregion Method

        /// <summary>
        /// Runs when the view model's command fires. It does nothing unless a leaf is selected, and
        /// the group nodes built in Load are non-leaf, so selecting a group is ignored.
        /// </summary>
        private void PresentExcelCmdHandlerExce()
        {
            if (ViewModel.SelectedZBinfor == null)
                return;

            if (!ViewModel.SelectedZBinfor.IsLeafNode)
                return;

            if (UC_PresentExcelCmdHandler != null)
                UC_PresentExcelCmdHandler();
        }
         /// <summary>
         /// Applies the same leaf check as above, then reports the selected table's name together
         /// with the entry.
         /// </summary>
         private void PresentZBDBExcelCmdHandlerExce()
        {
            if (ViewModel.SelectedZBinfor == null)
                return;

            if (!ViewModel.SelectedZBinfor.IsLeafNode)
                return;

             if (OnZBInfoMouseDoubleClickHandlerWithArgs != null)
                 OnZBInfoMouseDoubleClickHandlerWithArgs(ViewModel.SelectedZBinfor.TableName, ViewModel.SelectedZBinfor);
        }

        #region Event Handler

        public Action UC_PresentExcelCmdHandler;

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SelectedZBinfor":
                    if (SelectedChangedHandler != null)
                        SelectedChangedHandler(this, ViewModel.SelectedZBinfor);

                    break;
                default:
                    break;
            }
        }

        #endregion Event Handler

        #region UI Event

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.PropertyChanged += new PropertyChangedEventHandler(ViewModel_PropertyChanged);
            ViewModel.PresentExcelCmdHandler += PresentExcelCmdHandlerExce;
            // Removing before adding leaves a single subscription even if Loaded is raised again
            // without an Unloaded in between. The other two subscriptions lack this step.
            ViewModel.PresentZBDBExcelCmdHandler -= PresentZBDBExcelCmdHandlerExce;
            ViewModel.PresentZBDBExcelCmdHandler += PresentZBDBExcelCmdHandlerExce;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removing with a new delegate instance works because delegates compare equal when
            // they share target and method.
            ViewModel.PropertyChanged -= new PropertyChangedEventHandler(ViewModel_PropertyChanged);
            ViewModel.PresentExcelCmdHandler -= PresentExcelCmdHandlerExce;
            ViewModel.PresentZBDBExcelCmdHandler -= PresentZBDBExcelCmdHandlerExce;

        }

        private void _list_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (ViewModel == null)
                return;
            // The cast gives null when nothing, or an item that is not an entry, is selected. That
            // clears the view model's selection, and the null is passed on to
            // SelectedChangedHandler.
            ViewModel.SelectedZBinfor = _list.SelectedItem as ModelZBInfo;
        }

        #endregion UI Event

    }
}
