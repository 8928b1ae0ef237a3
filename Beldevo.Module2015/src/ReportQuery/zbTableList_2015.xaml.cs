/*
 * Code-behind for a tree of report tables. Load fetches the table list and a set of groups through
 * the resolved IDALZb, nests each table under any group whose table-name prefix matches, and binds
 * the result to _list. Selecting a node writes it to the view model, and the view model's property
 * change is forwarded to SelectedChangedHandler. The view model's Excel command reaches
 * UC_PresentExcelCmdHandler only for leaf nodes. Both view model subscriptions exist only between
 * the Loaded and Unloaded events.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Beldevo.DataAccess.Zbinfor;
using Beldevo.Model._2015;
using Beldevo.DataAccess;

namespace Beldevo.Module2015.ReportQuery
{
    public partial class zbTableList_2015
    {
        //ViewModel
        ZongBiaoTableListViewModel ViewModel;
        //事件绑定
        public event Action<object, ModelZBInfo> SelectedChangedHandler;

        public Action UC_PresentExcelCmdHandler;

        /// <summary>
        /// 选中的综合表信息:Model不是ViewModel
        /// </summary>
        public ModelZBInfo SelectedZongBiaoInfo
        {
            get { return ViewModel == null ? null : ViewModel.SelectedZBinfor; }
        }
        
        public zbTableList_2015()
        {
            InitializeComponent();
            ViewModel = new ZongBiaoTableListViewModel();
            this.DataContext = ViewModel;
        }
        /// <summary>
        /// 加载表列表
        /// </summary>
        public void Load()
        {
            if (ViewModel == null)
                return;
            //界面显示等待
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                ViewModel.IsLoadingVisible = true;
                ViewModel.LoadingWaitContent = "加载表数据";

                IDALZb dal = DALResolver.Instance.Resolve<IDALZb>();
                // Without a data access object there is nothing to load.
                if (dal == null)
                {
                    ViewModel.IsLoadingVisible = false;
                    return;
                }
                ViewModel.ZBSource = dal.Select();

                ModelZBInfo root = new ModelZBInfo { IsLeafNode = false };
                var DBSC = dal.SelectDBSC();
                for (int i = 0; i < DBSC.Count; i++)
                {
                    // Group 综8-2 is left out, and 综8-1 is shown under the name 综8.
                    if (DBSC[i].ZBBH != "综8-2")
                    {
                        ModelZBInfo dbsc = new ModelZBInfo { IsLeafNode = false };
                        dbsc.ZBBH = DBSC[i].ZBBH;
                        if (dbsc.ZBBH == "综8-1")
                        {
                            dbsc.ZBBH = "综8";
                        }
                        var key = DBSC[i].TableName.Split('_');

                        for (int j = 0; j < ViewModel.ZBSource.Count; j++)
                        {
                            ModelZBInfo ba = ViewModel.ZBSource[j];
                            var key2 = ba.TableName.Split('_');
                            #region 增加机构业务套表示
                            // Matching uses the text before the first underscore. A group whose
                            // table name starts with A_ takes tables whose prefix is A or AF, so a
                            // table lands in every group that shares its prefix.
                            if (key[0] == key2[0]||key[0] + "F"== key2[0] )
                            {
                                dbsc.Children.Add(ba);
                            }
                            #endregion
                        }
                        root.Children.Add(dbsc);

                    }
                }

                // The root node itself is not shown; its children become the top level of the
                // tree.
                _list.ItemsSource = root.Children;
                ViewModel.IsLoadingVisible = false;
            }));
        }
        /// <summary>
        /// 预览EXCEL
        /// </summary>
        void PresentExcelCmdHandlerExce()
        {
            // Group nodes are created with IsLeafNode false, so selecting a group never triggers
            // the Excel preview.
            if (ViewModel.SelectedZBinfor == null || !ViewModel.SelectedZBinfor.IsLeafNode)
                return;
            //综合表 excel展示
            if (UC_PresentExcelCmdHandler != null)
                UC_PresentExcelCmdHandler();
        }

        void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SelectedZBinfor":
                    if (SelectedChangedHandler != null)
                        SelectedChangedHandler(this, ViewModel.SelectedZBinfor);
                    break;
            }
        }

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            ViewModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ViewModel_PropertyChanged);
            ViewModel.PresentExcelCmdHandler += new Action(PresentExcelCmdHandlerExce);
        }

        private void UserControl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Removing with a new delegate works because delegates compare equal when they wrap
            // the same method on the same instance.
            ViewModel.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(ViewModel_PropertyChanged);
            ViewModel.PresentExcelCmdHandler -= new Action(PresentExcelCmdHandlerExce);
        }

        private void _list_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            if (ViewModel == null) return;
            // Any selected node is passed on, group nodes included, and an item that is not a
            // ModelZBInfo becomes null.
            ViewModel.SelectedZBinfor = _list.SelectedItem as ModelZBInfo;
        }

    }
}
