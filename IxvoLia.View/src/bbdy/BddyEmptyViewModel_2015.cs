/*
 * Backs a view that lists printable report templates on five tabs (covers, the JB list, and the
 * Zb, Glb and Fxb lists) and lets the user tick rows to pick which ones to export. The constructor
 * fills the cover and JB lists with fixed entries and sets up the row commands. LoadBiao must run
 * before the other three lists exist; it fetches them through DALResolver. The position of a tab
 * in SelectedAll and the value of SelectTabIndex both use one order: 0 cover, 1 JB, 2 Zb, 3 Glb, 4
 * Fxb. GetSelectedItems then returns the ticked rows of the active tab.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;

using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.Model;
using IxvoLia.Unity;
using IxvoLia.ExcelSpliter;
using Beldevo.Model._2015;


namespace IxvoLia.View.bbdy
{

    public class BddyEmptyViewModel_2015 : ViewModelBase
    {

        #region Fields
        /// <summary>
        /// Exposed through Worker, which raises no change notification, so a binding does not see a
        /// replaced task.
        /// </summary>
        private ExportExcelEmptyTask _Worker;

        /// <summary>
        /// Captured once, when the view model is constructed, from the system temporary directory.
        /// </summary>
        public string TempFile = System.IO.Path.GetTempPath();

        private string _TipContent = "正在处理...";
        /// <summary>
        /// A value of -1 means no tab is active yet, so GetSelectedItems returns null until the
        /// view sets an index from 0 to 4.
        /// </summary>
        private int _SelectTabIndex = -1;
        private ObservableCollection<PrintItem<ModelFXBInfo>> _FxbSources;
        private ObservableCollection<PrintItem<ModelZBInfo>> _ZbSource;
        private ObservableCollection<PrintItem<ModelGLBInfo>> _GlbSource;
        private ObservableCollection<PrintItem<string>> _JBSource;
        private ObservableCollection<PrintItem<string>> _CoverSource;

        private RelayCommand<string> _stringArgCommand;
        private RelayCommand<object> _FxbRowCommand;
        private RelayCommand<DataGridRowEventArgs> _ZbRowCommand;
        private RelayCommand<DataGridRowEventArgs> _GlbRowCommand;
        private RelayCommand<DataGridRowEventArgs> _JBRowCommand;
        private RelayCommand<DataGridRowEventArgs> _CoverRowCommand;
        private bool _LoadingVisible;
        /// <summary>
        /// There is one select-all flag per tab, indexed in the same order as SelectTabIndex.
        /// </summary>
        private bool[] _SelectedAll = new bool[5];
        /// <summary>
        /// While this is false, assigning SelectedAll still raises its notification but leaves the
        /// row selections untouched.
        /// </summary>
        private bool SelectedAllChangedToRaise = true;

        #endregion

        #region Interface

        #region TipContent
        public string TipContent
        {
            get { return _TipContent; }
            set
            {
                _TipContent = value;
                this.RaisePropertyChanged("TipContent");
            }
        }
       #endregion


       

        #region Properties

        #region 任务
        public ExportExcelEmptyTask Worker
        {
            get { return _Worker; }
            set { _Worker = value; }
        }
        #endregion

        #region Year
        public string Year
        {
            get
            {
                // The year label is rebuilt on every read from the current user context and is
                // never announced as changed, so a binding keeps the value it first read.
                return UserContext.Instance.CurrentYear + "年";
            }
        }

        #endregion

        #region FxbSources

        public ObservableCollection<PrintItem<ModelFXBInfo>> FxbSources
        {
            get { return _FxbSources; }
            set
            {
                _FxbSources = value;
                // Replacing the whole collection, as LoadBiao does, relies on this notification so
                // the bound grid switches to the new instance.
                Notify("FxbSources");
            }
        }


        #endregion

        #region ZbSource

        public ObservableCollection<PrintItem<ModelZBInfo>> ZbSource
        {
            get { return _ZbSource; }
            set
            {
                _ZbSource = value;
                Notify("ZbSource");
            }
        }
        #endregion

        #region GlbSource

        public ObservableCollection<PrintItem<ModelGLBInfo>> GlbSource
        {
            get { return _GlbSource; }
            set
            {
                _GlbSource = value;
                Notify("GlbSource");
            }
        }
        #endregion

        #region JBSource

        public ObservableCollection<PrintItem<string>> JBSource
        {
            get { return _JBSource; }
            set
            {
                _JBSource = value;
                Notify("JBSource");
            }
        }
        #endregion

        #region CoverSource

        public ObservableCollection<PrintItem<string>> CoverSource
        {
            get { return _CoverSource; }
            set
            {
                _CoverSource = value;
                Notify("CoverSource");
            }
        }
        #endregion
        #endregion
        #region Commands
        #region OtherCommandAboutViewFunction

        /// <summary>
        /// Raised by StringArgCommand with the command parameter; with no subscriber the command
        /// does nothing.
        /// </summary>
        public event Action<string> StringArgCommandHandler;

        public RelayCommand<string> StringArgCommand
        {
            get { return _stringArgCommand; }
            set { _stringArgCommand = value; }
        }

        #endregion
        #endregion

        #region SelectTabIndex

        public int SelectTabIndex
        {
            get { return _SelectTabIndex; }
            set
            {
                _SelectTabIndex = value;
                this.RaisePropertyChanged("SelectTabIndex");
            }
        }

        #endregion

        #region Events

        public RelayCommand<object> FxbRowCommand
        {
            get { return _FxbRowCommand; }
            set { _FxbRowCommand = value; }
        }

        public RelayCommand<DataGridRowEventArgs> ZbRowCommand
        {
            get { return _ZbRowCommand; }
            set { _ZbRowCommand = value; }
        }

        public RelayCommand<DataGridRowEventArgs> GlbRowCommand
        {
            get { return _GlbRowCommand; }
            set { _GlbRowCommand = value; }
        }

        public RelayCommand<DataGridRowEventArgs> JBRowCommand
        {
            get { return _JBRowCommand; }
            set { _JBRowCommand = value; }
        }

        public RelayCommand<DataGridRowEventArgs> CoverRowCommand
        {
            get { return _CoverRowCommand; }
            set { _CoverRowCommand = value; }
        }
        #endregion

        #region LoadingVisible
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;
                this.Notify("LoadingVisible");
            }
        }
        #endregion

        #region SelectedAll
        /// <summary>
        /// Only assigning a new array reaches SelectedAllChanged; writing one element in place,
        /// such as SelectedAll[2] = true, changes no rows.
        /// </summary>
        public bool[] SelectedAll
        {
            get { return _SelectedAll; }
            set
            {
                _SelectedAll = value;
                this.Notify("SelectedAll");
                SelectedAllChanged();
            }
        }

        /// <summary>
        /// Pushes each flag onto every row of its tab. For example, the array {true, false, false,
        /// false, false} selects all cover rows and clears the rows on the other four tabs. Indexes
        /// past 4 fall to the default branch and are ignored. All five collections must be
        /// non-null, so the array should only be assigned after LoadBiao.
        /// </summary>
        void SelectedAllChanged()
        {
            if (!SelectedAllChangedToRaise)
                return;
            for (int i = 0; i < SelectedAll.Length; i++)
            {
                bool b = SelectedAll[i];

                switch (i)
                {
                    case 0:
                        CoverSource.ForEach(itor => itor.IsSelected = b);
                        break;
                    case 1:
                        JBSource.ForEach(itor => itor.IsSelected = b);
                        break;
                    case 2:
                        ZbSource.ForEach(itor => itor.IsSelected = b);
                        break;
                    case 3:
                        GlbSource.ForEach(itor => itor.IsSelected = b);
                        break;
                    case 4:
                        FxbSources.ForEach(itor => itor.IsSelected = b);
                        break;
                    default:
                        break;
                }
            }
        }


        #endregion
        #endregion

        #region Constructor

        public BddyEmptyViewModel_2015()
        {
            // Init is empty, so nothing depends on it running before the lists are built.
            Init();
            CoverSource = new ObservableCollection<PrintItem<string>>();
            // Sign and Name are display text. TResult holds the string key that identifies each
            // fixed entry to whatever consumes the selection.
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
            #region Commands

            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            // Unlike the other row commands, this one takes object and casts it to
            // DataGridRowEventArgs. The parameter must still be a row event whose item is a
            // PrintItem<ModelFXBInfo>.
            FxbRowCommand = new RelayCommand<object>(
                (e) =>
                {
                    PrintItem<ModelFXBInfo> printItem = ((e as DataGridRowEventArgs).Row.Item as PrintItem<ModelFXBInfo>);
                    // Each row command flips the clicked row's IsSelected, so a second click on
                    // the same row clears it again.
                    printItem.IsSelected = !printItem.IsSelected;
                });

            ZbRowCommand = new RelayCommand<DataGridRowEventArgs>(
                (e) =>
                {
                    PrintItem<ModelZBInfo> printItem = e.Row.Item as PrintItem<ModelZBInfo>;
                    printItem.IsSelected = !printItem.IsSelected;
                });

            GlbRowCommand = new RelayCommand<DataGridRowEventArgs>(
               (e) =>
               {
                   PrintItem<ModelGLBInfo> printItem = e.Row.Item as PrintItem<ModelGLBInfo>;
                   printItem.IsSelected = !printItem.IsSelected;
               });

            JBRowCommand = new RelayCommand<DataGridRowEventArgs>(
               (e) =>
               {
                   PrintItem<string> printItem = e.Row.Item as PrintItem<string>;
                   printItem.IsSelected = !printItem.IsSelected;
               });

            CoverRowCommand = new RelayCommand<DataGridRowEventArgs>(
               (e) =>
               {
                   PrintItem<string> printItem = e.Row.Item as PrintItem<string>;
                   printItem.IsSelected = !printItem.IsSelected;
               });
            #endregion
        }

        private void Init()
        {
        }

        /// <summary>
        /// Routes the command parameter to any subscribers of StringArgCommandHandler.
        /// </summary>
        private void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)
                StringArgCommandHandler(args);
        }

        #endregion
        #region Methods
        /// <summary>
        /// Builds the Fxb, Zb and Glb lists in that order, each as a new collection assigned
        /// through its notifying property. The model objects returned by the data layer are changed
        /// in place before they are wrapped.
        /// </summary>
        internal void LoadBiao()
        {
            // This account code is read once and decides, for every Fxb row, whether its title is
            // rewritten.
            string currentdqdm = UserContext.Instance.Account.DQDM;
            var fxblist = DALResolver.Instance.Resolve<IxvoLia.DataAccess.Fxbinfor.IDALFxb>().SelectAll();
            FxbSources = new ObservableCollection<PrintItem<ModelFXBInfo>>();
            foreach (var item in fxblist)
            {
                // Only the exact code "00" triggers the rewrite; any other code keeps the title
                // unchanged.
                if (currentdqdm == "00")
                {
                    //电子表省级报出给教指汇总使用的，把(地方)去掉，
                    item.BIAOTI1 = item.BIAOTI1.Replace("(地方)", "");
                }
                // Name is taken after the rewrite, so the grid shows the shortened title.
                FxbSources.Add(new PrintItem<ModelFXBInfo>() { TResult = item, Sign = item.FXBBH, Name = item.BIAOTI1 });
            }

            var zblist = DALResolver.Instance.Resolve<IxvoLia.DataAccess.Zbinfor.IDALZb>().SelectAll();
            ZbSource = new ObservableCollection<PrintItem<ModelZBInfo>>();
            foreach (var item in zblist)
            {
                // The flag becomes 0 when the code contains "附" and 1 otherwise. For example, a
                // ZBBH that includes that character gives 0, and one without it gives 1.
                item.IsZhuBiao = (short)(item.ZBBH.Contains("附") ? 0 : 1);
                // The display name joins the two title parts with a single space.
                ZbSource.Add(new PrintItem<ModelZBInfo>() { TResult = item, Sign = item.ZBBH, Name = string.Format("{0} {1}", item.biaoti1, item.LSJBMC) });
            }

            // The Glb list comes from GetGLBNames rather than SelectAll, and its items get no
            // IsZhuBiao value.
            var glblist = DALResolver.Instance.Resolve<IxvoLia.DataAccess.GlbInfo.IDALGlbInfo>().GetGLBNames();
            GlbSource = new ObservableCollection<PrintItem<ModelGLBInfo>>();
            foreach (var item in glblist)
            {
                GlbSource.Add(new PrintItem<ModelGLBInfo>() { TResult = item, Sign = item.ZBBH, Name = string.Format("{0} {1}", item.biaoti1, item.LSJBMC) });
            }

        }

        /// <summary>
        /// Collects the ticked rows of the active tab, using the tab order shown in
        /// SelectedAllChanged. Any index outside 0 to 4, including the initial -1, gives null, so
        /// callers must handle a null result. Tabs 2 to 4 also need LoadBiao to have run.
        /// </summary>
        internal IList GetSelectedItems()
        {
            switch (SelectTabIndex)
            {
                case 0:
                    return CoverSource.FindAll(itor => itor.IsSelected);
                case 1:
                    return JBSource.FindAll(itor => itor.IsSelected);
                case 2:
                    return ZbSource.FindAll(itor => itor.IsSelected);
                case 3:
                    return GlbSource.FindAll(itor => itor.IsSelected);
                case 4:
                    return FxbSources.FindAll(itor => itor.IsSelected);
                default:
                    return null;
            }
        }

        #endregion


        /// <summary>
        /// Has no body, so calling it releases nothing and leaves all five lists in place.
        /// </summary>
        public void Unload()
        {
        }
    }
}
