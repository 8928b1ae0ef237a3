/*
 * A WPF user control that shows analysis tables as a two-level tree. Ten fixed group nodes, F1 to
 * F10, are built once in the constructor. Each call to Load fetches a table list from the
 * data-access layer, sorts it into those groups by table-name prefix and binds the groups to the
 * tree `_list`. Changing the selection updates the view model and raises SelectedChangedHandler.
 * While the control is loaded, the view model's PresentExcelCmdHandler is passed on to
 * UC_PresentExcelCmdHandler.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Year_2017_Rep.DataAccess;
using System.Windows.Controls.Primitives;
using IxvoLia.Model;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;

namespace Beldevo.Year_2017_Rep.View.bbcx
{
    /// <summary>
    /// fxbTableList.xaml 的交互逻辑
    /// </summary>
    public partial class fxbTableList_2015 : UserControl
    {
        /// <summary>
        /// Group nodes that are reused on every Load. Their order here sets the order of the
        /// branches in the tree.
        /// </summary>
        private ObservableCollection<ModelFXBInfo> _fxbFenLeiList;
        public fxbTableListViewModel_2015 ViewModel;
        /// <summary>
        /// Raised with this control and the selected item. The item is null when the tree's
        /// selection is not a ModelFXBInfo.
        /// </summary>
        public event Action<object, ModelFXBInfo> SelectedChangedHandler;

        /// <summary>
        /// Read through the view model, so it returns null if ViewModel has been cleared.
        /// </summary>
        public ModelFXBInfo SelectedFenXiBiaoInfo
        {
            get
            {
                if (ViewModel == null)
                    return null;
                return ViewModel.SelectedFXBinfor;
            }
        }

        public fxbTableList_2015()
        {
            InitializeComponent();
            ViewModel = new fxbTableListViewModel_2015();
            // The XAML bindings resolve against the view model. The tree's items are set in code
            // in Load.
            this.DataContext = ViewModel;
           
            _fxbFenLeiList = new ObservableCollection<ModelFXBInfo>();
            // Builds the group nodes once. Load needs them to exist before it can sort tables into
            // groups.
            InitFxbFenLeiList();
        }

        /// <summary>
        /// Only sets the flag. Nothing is fetched until Load or Init runs.
        /// </summary>
        public void SetLoad(bool sign = true)
        {
            ViewModel.LoadNoF = sign;
        }

        public void Load(bool loadnof)
        {
            // The flag is set before the resolver check, so it changes even when Load returns
            // early with the tree untouched.
            ViewModel.LoadNoF = loadnof;
            IDALFxb fXBinforDAL = DALResolver.Instance.Resolve<IDALFxb>();
            if (fXBinforDAL == null)
                return;
            if (loadnof)
                ViewModel.FXBSource = fXBinforDAL.SelectNoF();
            else
                ViewModel.FXBSource = fXBinforDAL.Select();
   
            // A new container is made on every call, and only its Children list is bound. The
            // group objects inside it are the shared ones from _fxbFenLeiList.
            ModelFXBInfo root = new ModelFXBInfo() { IsLeafNode = false }; 
            //遍历分析表一二三类
            string dqdm = UserContext.Instance.Account.DQDM;
            // Children are added to the same group objects on every call, so each group is
            // cleared first to hold only the tables of the current set.
            for (int i = 0; i < _fxbFenLeiList.Count; i++)
            {
                ModelFXBInfo fLFenXiBiao = _fxbFenLeiList[i];
                fLFenXiBiao.Children.Clear();
                //遍历所有分析表 归类
                for (int j = 0; j < ViewModel.FXBSource.Count; j++)
                {
                    ModelFXBInfo fenXiBiao = ViewModel.FXBSource[j];
                    // Matching is by prefix, so a group holds every table whose name starts with
                    // the group's TableName.
                    if (fenXiBiao.TableName.StartsWith(fLFenXiBiao.TableName))
                    {
                        // "F10" and "F10F" also start with "F1". This empty branch keeps them out
                        // of the F1 group, so they appear only under F10.
                        if ((fenXiBiao.TableName == "F10" || fenXiBiao.TableName == "F10F") && fLFenXiBiao.TableName == "F1"){}
                        else
                        {
                            // For an account whose region code is "00", the "(地方)" marker is
                            // removed from the title. The table object itself is changed.
                            if (dqdm == "00")
                            {
                                fenXiBiao.BIAOTI1 = fenXiBiao.BIAOTI1.Replace("(地方)", "");
                            }
                            fLFenXiBiao.Children.Add(fenXiBiao);
                        }
                    }
                }
                // Groups are added even when they have no matching tables, so the tree always
                // shows all ten of them.
                root.Children.Add(fLFenXiBiao);
            }
            _list.ItemsSource = root.Children;
            // Runs only after the tree has been rebound to the new data.
            Init();
        }
        public void Init()
        {
            if (ViewModel != null)
                ViewModel.Init();
        }

        /// <summary>
        /// Public delegate called whenever the view model raises PresentExcelCmdHandler.
        /// </summary>
        public Action UC_PresentExcelCmdHandler;

        private void PresentExcelCmdHandlerExce()
        {
            if (this.UC_PresentExcelCmdHandler != null)
                this.UC_PresentExcelCmdHandler();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler before adding it keeps a single subscription when Loaded fires
            // again after the control is re-added to the visual tree.
            ViewModel.PresentExcelCmdHandler -= PresentExcelCmdHandlerExce;
            ViewModel.PresentExcelCmdHandler += PresentExcelCmdHandlerExce;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaches so the view model no longer calls into a control that has been unloaded.
            ViewModel.PresentExcelCmdHandler -= PresentExcelCmdHandlerExce;
        }


        /// <summary>
        /// 初始化分析表一二三类
        /// </summary>
        private void InitFxbFenLeiList()
        {
            // Each call appends ten more groups, so this must run only once. The constructor is
            // its one caller.
            if (_fxbFenLeiList == null)
                _fxbFenLeiList = new ObservableCollection<ModelFXBInfo>();
            ModelFXBInfo model = null;
            //第一类
            model = new ModelFXBInfo();
            // FXBBH is the label shown for the group. TableName is the prefix Load matches
            // against.
            model.FXBBH = "教财分析1";
            model.TableName = "F1";
            model.IsLeafNode = false;
            _fxbFenLeiList.Add(model);
            //第二类
            model = new ModelFXBInfo();
            model.FXBBH = "教财分析2";
            model.TableName = "F2";
            model.IsLeafNode = false;
            _fxbFenLeiList.Add(model);
            //第三类
            model = new ModelFXBInfo();
            model.FXBBH = "教财分析3";
            model.TableName = "F3";
            model.IsLeafNode = false;
            _fxbFenLeiList.Add(model);
            model = new ModelFXBInfo();
            model.FXBBH = "教财分析4";
            model.TableName = "F4";
            model.IsLeafNode = false;
            _fxbFenLeiList.Add(model);
            model = new ModelFXBInfo();
            model.FXBBH = "教财分析5";
            model.TableName = "F5";
            model.IsLeafNode = false;
            _fxbFenLeiList.Add(model);
            model = new ModelFXBInfo();
            model.FXBBH = "教财分析6";
            model.TableName = "F6";
            model.IsLeafNode = false;
            _fxbFenLeiList.Add(model);
            model = new ModelFXBInfo();
            model.FXBBH = "教财分析7";
            model.TableName = "F7";
            model.IsLeafNode = false;
            _fxbFenLeiList.Add(model);
            model = new ModelFXBInfo();
            model.FXBBH = "教财分析8";
            model.TableName = "F8";
            model.IsLeafNode = false;
            _fxbFenLeiList.Add(model);
            model = new ModelFXBInfo();
            model.FXBBH = "教财分析9";
            model.TableName = "F9";
            model.IsLeafNode = false;
            _fxbFenLeiList.Add(model);
            model = new ModelFXBInfo();
            model.FXBBH = "教财分析10";
            model.TableName = "F10";
            model.IsLeafNode = false;
            _fxbFenLeiList.Add(model);
        }

        private void _list_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Group nodes are also ModelFXBInfo, so selecting a group yields a non-leaf item
            // rather than null.
            ViewModel.SelectedFXBinfor = _list.SelectedItem as ModelFXBInfo;
            if (this.SelectedChangedHandler != null)
                this.SelectedChangedHandler(this, ViewModel.SelectedFXBinfor);
        }
    }
}
