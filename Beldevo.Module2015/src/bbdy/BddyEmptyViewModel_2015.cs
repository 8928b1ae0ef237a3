/*
 * Holds the selectable lists behind a print-and-export screen for empty report forms, and turns
 * user gestures into selection state. Five collections of PrintItem wrappers back five tabs.
 * Covers and base tables are filled with fixed entries in the constructor, while the other three
 * are filled from data-access services by LoadBiao. Row commands flip one item's IsSelected, the
 * SelectedAll array sets a whole collection at once, and GetSelectedItems returns the checked
 * items of the tab chosen by SelectTabIndex. String commands from the view are not handled here
 * but passed on through StringArgCommandHandler to whoever subscribed.
 */
using System;
using System.Collections.Generic;
using Beldevo.Model._2015;
using IxvoLia.Model;
using GalaSoft.MvvmLight;
using Beldevo.DataAccess.Fxbinfor;
using Beldevo.DataAccess;
using Beldevo.Configuration;
using Beldevo.DataAccess.Zbinfor;
using Beldevo.DataAccess.GlbInfo;
using System.Collections.ObjectModel;
using Beldevo.ExcelSpliter;
using GalaSoft.MvvmLight.Command;
using Beldevo.Common;
using System.Windows.Controls;
using IxvoLia.Unity;
namespace Beldevo.Module2015.bbdy
{
    public class BddyEmptyViewModel_2015 : ViewModelBase
    {

        /// <summary>
        /// Read once when the view model is created; holds the path of the system temporary
        /// directory.
        /// </summary>
        public String TempFile = System.IO.Path.GetTempPath();
        /// <summary>
        /// Status text shown while a task runs; the view rewrites it for each processed item, and
        /// setting it raises a change notification so the bound text updates.
        /// </summary>
        private String _TipContent = "正在处理...";
        public String TipContent
        {
            get { return _TipContent; }
            set
            {
                _TipContent = value;
                RaisePropertyChanged("TipContent");
            }
        }
        /// <summary>
        /// The export or print task now running, kept so the cancel command or an unload can reach
        /// it. The setter raises no change notification, and the view sets it back to null once the
        /// task completes or fails.
        /// </summary>
        private ExportExcelEmptyTask _Worker;
        public ExportExcelEmptyTask Worker
        {
            get { return _Worker; }
            set
            {
                _Worker = value;
            }
        }

        #region UI 数据

        /// <summary>
        /// Wraps the records returned by IDALFxb.SelectAll; stays null until LoadBiao runs, and
        /// backs tab index 4.
        /// </summary>
        private ObservableCollection<PrintItem<ModelFXBInfo>> _FxbSources;

        /// <summary>
        /// Wraps the records from IDALZb.SelectAll; stays null until LoadBiao runs, and backs tab
        /// index 2.
        /// </summary>
        private ObservableCollection<PrintItem<ModelZBInfo>> _ZbSource;

        /// <summary>
        /// 固定表
        /// </summary>
        private ObservableCollection<PrintItem<ModelGLBInfo>> _GlbSource;

        /// <summary>
        /// 基本表
        /// </summary>
        private ObservableCollection<PrintItem<String>> _JBSource;

        /// <summary>
        /// 封面
        /// </summary>
        private ObservableCollection<PrintItem<String>> _CoverSource;


        public ObservableCollection<PrintItem<ModelFXBInfo>> FxbSources
        {
            get { return _FxbSources; }
            set
            {
                _FxbSources = value;
                Notify("FxbSources");
            }
        }

        public ObservableCollection<PrintItem<ModelZBInfo>> ZbSource
        {
            get { return _ZbSource; }
            set
            {
                _ZbSource = value;
                Notify("ZbSource");
            }
        }

        public ObservableCollection<PrintItem<ModelGLBInfo>> GlbSource
        {
            get { return _GlbSource; }
            set
            {
                _GlbSource = value;
                Notify("GlbSource");
            }
        }

        public ObservableCollection<PrintItem<String>> JBSource
        {
            get { return _JBSource; }
            set
            {
                _JBSource = value;
                Notify("JBSource");
            }
        }

        public ObservableCollection<PrintItem<String>> CoverSource
        {
            get { return _CoverSource; }
            set
            {
                _CoverSource = value;
                Notify("CoverSource");
            }
        }

        #endregion

        #region 事件



        /// <summary>
        /// POST的命令
        /// </summary>
        public event Action<String> StringArgCommandHandler;

        /// <summary>
        /// Bound from the view with a command word such as Export or Print; created in the
        /// constructor.
        /// </summary>
        private RelayCommand<string> _stringArgCommand = null;
        public RelayCommand<string> StringArgCommand
        {
            get { return _stringArgCommand; }
            set
            {
                _stringArgCommand = value;
            }
        }

        /// <summary>
        /// 切换选项卡选择
        /// </summary>
        private int _SelectTabIndex = -1;
        /// <summary>
        /// Picks which collection GetSelectedItems reads: 0 covers, 1 base tables, 2 ZbSource, 3
        /// GlbSource, 4 FxbSources. It starts at -1, for which GetSelectedItems returns null, and
        /// the view sets it to 0 when loaded.
        /// </summary>
        public int SelectTabIndex
        {
            get { return _SelectTabIndex; }
            set
            {
                _SelectTabIndex = value;
                RaisePropertyChanged("SelectTabIndex");
            }
        }

        /// <summary>
        /// Unlike the other row commands, this one takes object and casts it to
        /// DataGridRowEventArgs itself.
        /// </summary>
        private RelayCommand<object> _FxbRowCommand;
        public RelayCommand<object> FxbRowCommand
        {
            get { return _FxbRowCommand; }
            set
            {
                _FxbRowCommand = value;
            }
        }

        /// <summary>
        /// 默认 zb 的命令
        /// </summary>
        private RelayCommand<DataGridRowEventArgs> _ZbRowCommand;
        public RelayCommand<DataGridRowEventArgs> ZbRowCommand
        {
            get { return _ZbRowCommand; }
            set
            {
                _ZbRowCommand = value;
            }
        }


        private RelayCommand<DataGridRowEventArgs> _GlbRowCommand;
        public RelayCommand<DataGridRowEventArgs> GlbRowCommand
        {
            get { return _GlbRowCommand; }
            set
            {
                _GlbRowCommand = value;
            }
        }

        private RelayCommand<DataGridRowEventArgs> _JBRowCommand;
        public RelayCommand<DataGridRowEventArgs> JBRowCommand
        {
            get { return _JBRowCommand; }
            set
            {
                _JBRowCommand = value;
            }
        }


        private RelayCommand<DataGridRowEventArgs> _CoverRowCommand;
        public RelayCommand<DataGridRowEventArgs> CoverRowCommand
        {
            get { return _CoverRowCommand; }
            set
            {
                _CoverRowCommand = value;
            }
        }



        /// <summary>
        /// Drives the busy indicator; the view sets it true after starting a task and false on
        /// completion, failure or unload.
        /// </summary>
        private bool _LoadingVisible;
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;
                Notify("LoadingVisible");
            }
        }



        /// <summary>
        /// One select-all flag per tab, in the same index order as SelectTabIndex.
        /// </summary>
        bool[] _SelectedAll = new bool[5];
        /// <summary>
        /// Only assigning a whole new array runs SelectedAllChanged; writing one element in place
        /// changes the array without notifying and without touching any items.
        /// </summary>
        public bool[] SelectedAll
        {
            get { return _SelectedAll; }
            set
            {
                _SelectedAll = value;
                Notify("SelectedAll");
                SelectedAllChanged();
            }
        }

        /// <summary>
        /// Guard for SelectedAllChanged; while false, replacing SelectedAll updates the array and
        /// notifies but leaves item selections alone.
        /// </summary>
        bool SelectedAllChangedToRaise = true;
        /// <summary>
        /// Applies every flag in SelectedAll to its collection, not just the current tab's. For
        /// example, {true,false,false,false,false} checks every cover and unchecks every item in
        /// the other four lists. Indexes 2 to 4 need LoadBiao to have filled their collections
        /// first, and in an array longer than five the extra flags match no case.
        /// </summary>
        private void SelectedAllChanged()
        {
            if (!SelectedAllChangedToRaise)
                return;
            for (int i = 0; i < SelectedAll.Length; i++)
            {
                bool selected = SelectedAll[i];
                switch (i)
                {
                    //封面
                    case 0:
                        CoverSource.ForEach(itor => itor.IsSelected = selected);
                        break;
                    //基表
                    case 1:
                        JBSource.ForEach(itor => itor.IsSelected = selected);
                        break;
                    //单位表
                    case 2:
                        ZbSource.ForEach(itor => itor.IsSelected = selected);
                        break;
                    //固定表
                    case 3:
                        GlbSource.ForEach(itor => itor.IsSelected = selected);
                        break;
                    case 4:
                        FxbSources.ForEach(itor => itor.IsSelected = selected);
                        break;
                }

            }
        }


        #endregion

        #region method

        /// <summary>
        /// Builds the fixed cover and base-table lists and all command objects. Each fixed entry
        /// carries a short code in TResult, which goes out with the item when GetSelectedItems
        /// hands the selection to the export and preview code.
        /// </summary>
        public BddyEmptyViewModel_2015()
        {
            this.Init();
            CoverSource = new ObservableCollection<PrintItem<string>>();
            CoverSource.Add(new PrintItem<string>() { Sign = "教财基表封面(教育部)", Name = "教财基表封面(教育部)", TResult = "coverjjyb" });
            CoverSource.Add(new PrintItem<string>() { Sign = "教财基表封面", Name = "教财基表封面", TResult = "coverj" });
            CoverSource.Add(new PrintItem<string>() { Sign = "教财分析表封面(教育部)", Name = "教财分析表封面(教育部)", TResult = "coverfjyb" });
            CoverSource.Add(new PrintItem<string>() { Sign = "教财分析表封面", Name = "教财分析表封面", TResult = "coverf" });
            CoverSource.Add(new PrintItem<string>() { Sign = "教财综表封面(教育部)", Name = "教财综表封面(教育部)", TResult = "coverzjyb" });
            CoverSource.Add(new PrintItem<string>() { Sign = "教财综表封面", Name = "教财综表封面", TResult = "coverz" });

            JBSource = new ObservableCollection<PrintItem<string>>();
            JBSource.Add(new PrintItem<string>() { Sign = "教财基1表", Name = "高等学校教财基表", TResult = "j1" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基2表", Name = "中小学校（单位）教财基表", TResult = "j2" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基3表", Name = "县（市、区、旗）基本情况表", TResult = "j3" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基4表", Name = "地（ 市、州、盟 ）基本情况表", TResult = "j4" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基5表", Name = "省（自治区、直辖市）基本情况表", TResult = "j5" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基补表", Name = "公共财政预算安排的其他属于教育性支出情况表", TResult = "jb" });

            StringArgCommand = new RelayCommand<string>(this.StringArgCommandExecute);


            // Each row command toggles the clicked row's item, so clicking a checked row unchecks
            // it; the cast expects the row to hold the item type of its own grid.
            FxbRowCommand = new RelayCommand<object>(e =>
            {

                PrintItem<ModelFXBInfo> item = (e as DataGridRowEventArgs).Row.Item as PrintItem<ModelFXBInfo>;
                item.IsSelected = !item.IsSelected;

            });
            ZbRowCommand = new RelayCommand<DataGridRowEventArgs>(e =>
            {
                PrintItem<ModelZBInfo> item = e.Row.Item as PrintItem<ModelZBInfo>;
                item.IsSelected = !item.IsSelected;
            });

            GlbRowCommand = new RelayCommand<DataGridRowEventArgs>(e =>
            {
                PrintItem<ModelGLBInfo> item = e.Row.Item as PrintItem<ModelGLBInfo>;
                item.IsSelected = !item.IsSelected;
            });

            JBRowCommand = new RelayCommand<DataGridRowEventArgs>(e =>
            {
                PrintItem<string> item = e.Row.Item as PrintItem<string>;
                item.IsSelected = !item.IsSelected;
            });


            CoverRowCommand = new RelayCommand<DataGridRowEventArgs>(e =>
            {
                PrintItem<string> item = e.Row.Item as PrintItem<string>;
                item.IsSelected = !item.IsSelected;
            });

        }



        private void Init()
        {

        }


        /// <summary>
        /// POST命令接受方法
        /// </summary>
        /// <param name="args"></param>
        private void StringArgCommandExecute(String args)
        {
            // Passes the command word on unchanged to the subscribed view; with no subscriber the
            // command is ignored.
            if (this.StringArgCommandHandler != null)
            {
                this.StringArgCommandHandler(args);
            }
        }

        internal void LoadBiao()
        {
            // Each data-access interface is resolved through DALResolver. New collections are
            // assigned through the properties so bindings see the replacement, which also means
            // any selection made before a reload is lost.
            IDALFxb dalFxb = DALResolver.Instance.Resolve<IDALFxb>();
            ObservableCollection<ModelFXBInfo> funits = dalFxb.SelectAll();
            FxbSources = new ObservableCollection<PrintItem<ModelFXBInfo>>();
            foreach (var item in funits)
            {
                // Sign takes the table number and Name the first title line, for display in the
                // grid.
                FxbSources.Add(new PrintItem<ModelFXBInfo>()
                {
                    TResult = item,
                    Sign = item.FXBBH,
                    Name = item.BIAOTI1
                });
            }


            IDALZb dalZb = DALResolver.Instance.Resolve<IDALZb>();
            ObservableCollection<ModelZBInfo> zbs = dalZb.SelectAll();
            ZbSource = new ObservableCollection<PrintItem<ModelZBInfo>>();
            //获熟据源集合
            foreach (var zb in zbs)
            {
                // Name joins biaoti1 and LSJBMC with one space, so values "A" and "B" display as
                // "A B".
                ZbSource.Add(new PrintItem<ModelZBInfo>()
                {
                    TResult = zb,
                    Sign = zb.ZBBH,
                    Name = String.Format("{0} {1}", zb.biaoti1, zb.LSJBMC)
                });
            }

            IDALGlbInfo dalGlb = DALResolver.Instance.Resolve<IDALGlbInfo>();
            // Reads through GetGLBNames rather than SelectAll; each record is then wrapped the
            // same way as in ZbSource.
            ObservableCollection<ModelGLBInfo> glbs = dalGlb.GetGLBNames();
            GlbSource = new ObservableCollection<PrintItem<ModelGLBInfo>>();
            //获熟据源集合
            foreach (var glb in glbs)
            {
                GlbSource.Add(new PrintItem<ModelGLBInfo>()
                {
                    TResult = glb,
                    Sign = glb.ZBBH,
                    Name = String.Format("{0} {1}", glb.biaoti1, glb.LSJBMC)
                });
            }
        }



        /// <summary>
        /// 导出业务
        /// </summary>
        internal System.Collections.IList GetSelectedItems()
        {
            //导出选项卡
            switch (SelectTabIndex)
            {
                //封面
                case 0:
                    // Returns only the checked items of the active tab's collection; an empty
                    // result means nothing is checked on that tab.
                    return CoverSource.FindAll(itor => itor.IsSelected);
                //基表
                case 1:
                    return JBSource.FindAll(itor => itor.IsSelected);
                //单位表
                case 2:
                    return ZbSource.FindAll(itor => itor.IsSelected);
                //固定表
                case 3:
                    return GlbSource.FindAll(itor => itor.IsSelected);
                case 4:
                    return FxbSources.FindAll(itor => itor.IsSelected);
            }

            // Any tab index outside 0 to 4, including the initial -1, yields null rather than an
            // empty list.
            return null;

        }
        /// <summary>
        /// Called by the view when it unloads, after detaching its command handler.
        /// </summary>
        public void Unload()
        {
        }

        #endregion
    }
}
