/*
 * Shows the analysis tables as a tree under nine fixed categories and reports the user's selection
 * to listeners. The constructor creates the view model, sets it as the DataContext and builds the
 * category nodes. Load then fetches the table list, stores it in the view model and refills each
 * category's children. A change in tree selection updates the view model first and then raises
 * SelectedChangedHandler. While the control is loaded, the view model's Excel command event is
 * forwarded to whatever action the host has put in UC_PresentExcelCmdHandler.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Beldevo.DataAccess.School;
using Beldevo.Model._2015;
using IxvoLia.Model;
using Beldevo.DataAccess.Fxbinfor;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Region;

namespace Beldevo.Module2015.ReportQuery
{
    public partial class AnalysisTableList2015 : UserControl
    {
        /// <summary>
        /// Assigned once in the constructor. SelectedFenXiBiaoInfo and Init check it for null, but
        /// the other members use it directly.
        /// </summary>
        private fxbTableListViewModel_2015 ViewModel;
        /// <summary>
        /// Raised with this control as sender and the new selection as the argument. That selection
        /// can be null or a category node.
        /// </summary>
        public event Action<Object, ModelFXBInfo> SelectedChangedHandler;

        /// <summary>
        /// Returns null until the view model exists; otherwise returns the view model's current
        /// selection.
        /// </summary>
        public ModelFXBInfo SelectedFenXiBiaoInfo
        {
            get
            {
                if (ViewModel == null)
                {
                    return null;
                }
                return ViewModel.SelectedFXBinfor;
            }
        }
        public AnalysisTableList2015()
        {
            InitializeComponent();
            ViewModel = new fxbTableListViewModel_2015();
            this.DataContext = ViewModel;
            // The list must exist before InitFxbFenLeiList runs, so the categories are ready
            // before the first Load. Because it is created here, the null check inside
            // InitFxbFenLeiList does nothing on this path.
            _fxbFenLeiList = new ObservableCollection<ModelFXBInfo>();
            InitFxbFenLeiList();
        }
        /// <summary>
        /// Only sets the flag. Unlike Load, it does not query data or rebuild the tree.
        /// </summary>
        public void SetLoad(bool sign = true)
        {
            ViewModel.LoadNoF = sign;
        }
        /// <summary>
        /// Fills FXBSource from SelectNoF or Select, then groups the tables into a tree under the
        /// F1 to F9 categories. If no data access is resolved, the method returns before anything
        /// changes.
        /// </summary>
        public void Load(bool loadnof)
        {
            ViewModel.LoadNoF = loadnof;

            IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
            if (dal == null)
            {
                return;
            }
            if (loadnof)
            {
                ViewModel.FXBSource = dal.SelectNoF();
            }
            else
            {
                ViewModel.FXBSource = dal.Select();
            }

            // A new root is made on every call, and only its Children are bound. The tree
            // therefore shows the nine category nodes as its top level, and the root itself never
            // appears.
            ModelFXBInfo fxbinfo = new ModelFXBInfo();
            fxbinfo.IsLeafNode = false;
            // Grouping uses the TableName prefix, so F1 also takes any table named F10 or higher.
            // Children are cleared first, so calling Load again rebuilds the
            // entries under each category.
            for (int i = 0; i < _fxbFenLeiList.Count; i++)
            {
                ModelFXBInfo tempBaseM = _fxbFenLeiList[i];
                tempBaseM.Children.Clear();
                //对ViewModel.FXBSource按照分类分类到这else
                for (int j = 0; j < ViewModel.FXBSource.Count; j++)
                {
                    ModelFXBInfo tempMayRenwu = ViewModel.FXBSource[j];

                    if (tempMayRenwu.TableName.StartsWith(tempBaseM.TableName))
                    {
                        tempBaseM.Children.Add(tempMayRenwu);
                    }
                }

                fxbinfo.Children.Add(tempBaseM);
            }
            _list.ItemsSource = fxbinfo.Children;
            // ViewModel.Init runs last, after FXBSource and the tree have both been replaced.
            Init();
        }
        public void Init()
        {
            if (ViewModel != null)
                ViewModel.Init();
        }

        private void PresentExcelCmdHandlerExce()
        {
            // If the host has not assigned an action, the event is ignored.
            if (UC_PresentExcelCmdHandler != null)
            {
                UC_PresentExcelCmdHandler();
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler before adding it keeps one subscription when Loaded fires more
            // than once.
            ViewModel.PresentExcelCmdHandler -= PresentExcelCmdHandlerExce;
            ViewModel.PresentExcelCmdHandler += PresentExcelCmdHandlerExce;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Dropping the subscription here means the view model stops calling into a control
            // that has been removed. Loaded adds it back if the control returns.
            ViewModel.PresentExcelCmdHandler -= PresentExcelCmdHandlerExce;
        }

        /// <summary>
        /// Set by the host. It is only invoked while the control is loaded and subscribed.
        /// </summary>
        public Action UC_PresentExcelCmdHandler;
        private void InitFxbFenLeiList()
        {
            // Each call appends the nine categories F1 to F9 in order, without clearing what is
            // already there. Only the constructor calls this method.
            if (_fxbFenLeiList == null)
            {
                _fxbFenLeiList = new ObservableCollection<ModelFXBInfo>();
            }

            ModelFXBInfo tableInfo = null;
            tableInfo = new ModelFXBInfo();
            tableInfo.FXBBH = "教财分析1";
            tableInfo.TableName = "F1";
            tableInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(tableInfo);
            tableInfo = new ModelFXBInfo();
            tableInfo.FXBBH = "教财分析2";
            tableInfo.TableName = "F2";
            tableInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(tableInfo);
            tableInfo = new ModelFXBInfo();
            tableInfo.FXBBH = "教财分析3";
            tableInfo.TableName = "F3";
            tableInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(tableInfo);
            tableInfo = new ModelFXBInfo();
            tableInfo.FXBBH = "教财分析4";
            tableInfo.TableName = "F4";
            tableInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(tableInfo);
            tableInfo = new ModelFXBInfo();
            tableInfo.FXBBH = "教财分析5";
            tableInfo.TableName = "F5";
            tableInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(tableInfo);
            tableInfo = new ModelFXBInfo();
            tableInfo.FXBBH = "教财分析6";
            tableInfo.TableName = "F6";
            tableInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(tableInfo);
            tableInfo = new ModelFXBInfo();
            tableInfo.FXBBH = "教财分析7";
            tableInfo.TableName = "F7";
            tableInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(tableInfo);
            tableInfo = new ModelFXBInfo();
            tableInfo.FXBBH = "教财分析8";
            tableInfo.TableName = "F8";
            tableInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(tableInfo);
            tableInfo = new ModelFXBInfo();
            tableInfo.FXBBH = "教财分析9";
            tableInfo.TableName = "F9";
            tableInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(tableInfo);
        }

        /// <summary>
        /// These category objects live for the whole life of the control. Load clears and refills
        /// their Children rather than creating new ones.
        /// </summary>
        private ObservableCollection<ModelFXBInfo> _fxbFenLeiList;

        /// <summary>
        /// Selecting a category node passes the category itself as the selection, not a table.
        /// </summary>
        private void _list_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The as cast gives null when nothing is selected.
            ViewModel.SelectedFXBinfor = this._list.SelectedItem as ModelFXBInfo;
            if (SelectedChangedHandler != null)
            {
                SelectedChangedHandler(this, ViewModel.SelectedFXBinfor);
            }
        }

    }
}
