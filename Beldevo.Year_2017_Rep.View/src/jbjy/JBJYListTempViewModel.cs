/*
 * Shows one page at a time of the validation results held in
 * ValidateTempCheckDatas.Instance.ModelModelValidtipList, and handles the string commands that
 * open the error-count dialog or export to Excel. The constructor subscribes the command handler
 * and then loads page one, and after that any change of PageIndex reloads. LoadData clears the
 * grid and drops the previous task through LoadDataTaskDispose, then copies the page slice and the
 * total count on a worker task, with LoadingVisible set around the work. Export also runs off the
 * calling thread and reads the whole shared list, not just the current page.
 */
using System;
using GalaSoft.MvvmLight.Command;
using System.ComponentModel;
using System.Data;
using IxvoLia.Unity;
using System.Windows;
using Beldevo.Year_2017_Rep.DataAccess.ValidTip;
using Beldevo.Year_2017_Rep.DataAccess;
using System.Collections.ObjectModel;
using IxvoLia.Model;
using IxvoLia.Formula.Service;
using Beldevo.Year_2017_Rep.Formula.FormulaView;
using System.Threading;
using System.Threading.Tasks;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.FormulaService;

namespace Beldevo.Year_2017_Rep.View.jbjy
{
    public class JBJYListTempViewModel : ViewModelBaseWithCommand
    {
        #region 属性
        private string _HeadText;
        /// <summary>
        /// 标题
        /// </summary>
        public string HeadText
        {
            get { return _HeadText; }
            set { _HeadText = value; RaisePropertyChanged("HeadText"); }
        }

        public event Action<ModelValidtip> OnDoubleClickSelectedHandler;
       
        /// <summary>
        /// 条目数
        /// </summary>
        private int _ItemsSourceCount;
        public int ItemsSourceCount
        {
            get { return _ItemsSourceCount; }
            set { _ItemsSourceCount = value; RaisePropertyChanged("ItemsSourceCount"); }
        }

        /// <summary>
        /// 每页显示数
        /// </summary>
        private int _PageSize = 500;
        /// <summary>
        /// Changing the page size does not reload; the new size takes effect on the next LoadData.
        /// </summary>
        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; RaisePropertyChanged("PageSize"); }
        }

        /// <summary>
        /// 页索引
        /// </summary>
        private int _PageIndex = 1;
        /// <summary>
        /// One-based: page n covers list positions (n-1)*PageSize up to n*PageSize-1.
        /// </summary>
        public int PageIndex
        {
            get { return _PageIndex; }
            set
            {
                // Assigning the current page again returns here, so it triggers no reload.
                if (this._PageIndex == value) return;
                this._PageIndex = value; RaisePropertyChanged("PageIndex");
                this.LoadData();
            }
        }

        /// <summary>
        /// 精度、条目
        /// </summary>
        private ObservableCollection<ModelValidtip> _ItemsSource;
        public ObservableCollection<ModelValidtip> ItemsSource
        {
            get { return _ItemsSource; }
            set { _ItemsSource = value; RaisePropertyChanged("ItemsSource"); }
        }

        private ModelValidtip _SelectedItem;
        /// <summary>
        /// 选中的内容
        /// </summary>
        public ModelValidtip SelectedItem
        {
            get { return _SelectedItem; }
            set { _SelectedItem = value; RaisePropertyChanged("SelectedItem"); }
        }

        /// <summary>
        /// 排序列名
        /// </summary>
        private string _SortMemberPath = "DQDM";
        public string SortMemberPath
        {
            get { return _SortMemberPath; }
            set { _SortMemberPath = value; RaisePropertyChanged("SortMemberPath"); }
        }

        /// <summary>
        /// 排序方向
        /// </summary>
        private ListSortDirection? _SortMemberDirection = ListSortDirection.Ascending;
        public ListSortDirection? SortMemberDirection
        {
            get { return _SortMemberDirection; }
            set { _SortMemberDirection = value; RaisePropertyChanged("SortMemberDirection"); }
        }
      
        public string dqdm;
        public string tableName;
        public string[] jbdms;
        private string FormulaID;
        /// <summary>
        /// Filled from JTableFormulaQueue by the first load that finds it empty, then kept for
        /// later loads.
        /// </summary>
        private string FormulaIDSList;
        private string dwdm;

        /// <summary>
        /// 显示/隐藏 通过的数据
        /// </summary>
        public bool PassTipValidIsShow;

        /// <summary>
        /// 页面
        /// </summary>
        private bool _LoadingVisible;
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set { _LoadingVisible = value; RaisePropertyChanged("LoadingVisible"); }
        }

        /// <summary>
        /// 更多检查信息
        /// </summary>
        private Visibility _IsInforVisible = Visibility.Collapsed;
        public Visibility IsInforVisible
        {
            get { return _IsInforVisible; }
            set { _IsInforVisible = value; RaisePropertyChanged("IsInforVisible"); }
        }

        private ObservableCollection<ModelInforData> _InforDataSource;
        public ObservableCollection<ModelInforData> InforDataSource
        {
            get { return _InforDataSource; }
            set { _InforDataSource = value; RaisePropertyChanged("InforDataSource"); }
        }

        /// <summary>
        /// The most recent load task; each LoadData replaces it, and LoadDataTaskDispose releases
        /// it.
        /// </summary>
        private Task LoadDataTask;
        #endregion


        public JBJYListTempViewModel()
        {

            
            // Commands arrive as strings through the base class's StringArgCommandHandler and are
            // dispatched by the switch in the handler below.
            this.StringArgCommandHandler += this.UC_JBJYListViewModel_StringArgCommandHandler;
            this.LoadData();
           

        }

        private void UC_JBJYListViewModel_StringArgCommandHandler(string obj)
        {
            // Matching is exact and case-sensitive; any other string falls to default and does
            // nothing.
            switch (obj)
            {               
                case "NotPassCountShow":
                    //错误计数 
                    WinFormulaNotPassCountList listview = new WinFormulaNotPassCountList();
                    // ShowDialog blocks here until the count window is closed.
                    listview.ShowDialog();
                    break;
                case "exporttoexcel":
                    // Set on the calling thread before the worker starts, so the busy indicator
                    // shows at once; the finally below clears it even when the export throws.
                    LoadingVisible = true;
                    Action action = () =>
                    {
                        try
                        {
                        //导出今天校验指标
                        DataTable modelValidtips = IxvoLia.Unity.CollectionExtension.ToDataTable<ModelValidtip>(FormulaService.FormulaService.ValidateTempCheckDatas.Instance.ModelModelValidtipList);
                        modelValidtips.ExportToExcel("校验结果", JBJYListSchoolViewModel.ValidtipColumnNames);
                        }
                        catch (Exception ex)
                        {
                            System.Windows.MessageBox.Show(ex.Message);
                        }
                        finally
                        {
                            LoadingVisible = false;
                        }
                    };
                    // A plain thread that is not awaited: the handler returns at once, and errors
                    // reach the user only through the message box.
                    System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(action));
                    thread.Start();
                    break;
                default:
                    break;
            }
        }

        

        private void LoadData()
        {
            //页面控制
            LoadingVisible = true;
            // Clears ItemsSource and forgets the previous task; a task that is still running is
            // not stopped by this.
            this.LoadDataTaskDispose();

            // The page is built inside the task, so LoadData returns before the data is ready.
            this.LoadDataTask = Task.Factory.StartNew(() =>
            {
                // Example: PageIndex 3 and PageSize 500 give start 1000.
                int start = (PageIndex - 1) * PageSize;
                IDALValidTip bll = DALResolver.Instance.Resolve<IDALValidTip>();

                //判断是获取显示哪个数据信息
                if (string.IsNullOrEmpty(FormulaIDSList))
                {
                    FormulaIDSList = JTableFormulaQueue.Instance.GetRunIdS();
                }

                // The page is filled on the worker thread before it is assigned, so the grid only
                // sees the finished collection and no item is added to it from this thread.
                var items = new ObservableCollection<ModelValidtip>();
                // Copies positions from start up to PageIndex*PageSize-1 and stops early at the
                // end of the list; with 1200 items, page 3 gets items 1000..1199, and a page past
                // the end comes out empty.
                for (int i = PageIndex * PageSize; start < i && start < FormulaService.FormulaService.ValidateTempCheckDatas.Instance.ModelModelValidtipList.Count; start++)
                {
                    items.Add(FormulaService.FormulaService.ValidateTempCheckDatas.Instance.ModelModelValidtipList[start]);
                }
                ItemsSource = items;

                //取校验总数
                ItemsSourceCount = FormulaService.FormulaService.ValidateTempCheckDatas.Instance.ModelModelValidtipList.Count;

                LoadingVisible = false;
            });
        }


        #region 销毁
        /// <summary>
        ///  异步加载数据方法处理
        /// </summary>
        private void LoadDataTaskDispose()
        {
            // Nulled first, so the grid stays empty while the next page loads.
            ItemsSource = null;
            if (this.LoadDataTask != null)
            {
                // Task.Dispose throws unless the task is in a final state, so only a finished task
                // is disposed; a running one is just dropped.
                if (this.LoadDataTask.IsCompleted || this.LoadDataTask.IsCanceled || this.LoadDataTask.IsFaulted)
                {
                    this.LoadDataTask.Dispose();
                }
                this.LoadDataTask = null;
            }
        }

        /// <summary>
        /// Called when the view unloads, to clear the grid and release the last finished load task.
        /// </summary>
        public void Unload()
        {
            this.LoadDataTaskDispose();
            

        }

        #endregion

    }
}
