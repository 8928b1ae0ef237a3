/*
 * A WPF user control that hosts several child tables in the view model's panel, one for each
 * source region and department split, and makes one of them visible at a time. Init must be called
 * first. It stores the parent setting and adds the first child built from that setting. Later
 * children are made by CreateGJCFTable from a clone of Setting.Child, either through CreateGJCF or
 * when ShowData receives a table that matches no existing child. Most IJTableBase calls are passed
 * on to every child in the panel. Cell-change events from writable children and selection changes
 * from the view model are raised again with this control as the sender.
 */
namespace IxvoLia.JTableLib.Common
{
    using IxvoLia.JTableLibUnity.Model;
    using IxvoLia.Unity;
    using GalaSoft.MvvmLight.Command;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class JTableSpliter : UserControl, IDisposable, IJTableBase
    {
        /// <summary>
        /// Parent setting stored by Init. Every child made by CreateGJCFTable starts as a clone of
        /// its Child.
        /// </summary>
        private JTableSettingItem _Setting;
        /// <summary>
        /// Owns the panel of child controls and the Items list of their settings. Dispose sets it
        /// to null, so members that use it fail after disposal.
        /// </summary>
        private JTableSpliterViewModel viewModel;

        public event EventHandler<JTableCellValueChanged> JTableCellValueChangedHandler;
        /// <summary>
        /// Raised by the delete command only. Raising it removes nothing; a table is removed only
        /// by calling DelelteGJCF.
        /// </summary>
        public event EventHandler<GJCFDeleteEventArgs> OnGCJFDeleteHandler;
        public event EventHandler<JTableSettingItemArgs> OnJTableSettingItemChangedHandler;

        /// <summary>
        /// InitializeComponent must run first because the view model needs the jTableOuter panel it
        /// creates. The commands are set before DataContext because those properties raise no
        /// change notification.
        /// </summary>
        public JTableSpliter()
        {
            InitializeComponent();
            viewModel = new JTableSpliterViewModel(jTableOuter);
            viewModel.DeleteGJCFCommand = new RelayCommand<JTableSettingItem>(DeleteGJCFCommandExecute);
            viewModel.CommandStringArg = new RelayCommand<string>(CommandStringArgExecute);

            viewModel.OnJTableSettingItemChangedHandler += viewModel_OnJTableSettingItemChangedHandler;
            // Focuses the control whenever the mouse enters it.
            MouseEnter += new MouseEventHandler(JTableSpliter_MouseEnter);

            DataContext = viewModel;
        }

        public JTableSettingItem Setting
        {
            get { return _Setting; }
            set { _Setting = value; }
        }

        /// <summary>
        /// This is the same collection object as viewModel.Items, so clearing one also empties the
        /// other.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<JTableSettingItem> Settings
        {
            get { return this.viewModel.Items; }
        }

        /// <summary>
        /// Parent的DataTable是Children所包含的DataTable
        /// </summary>
        public DataTable[] AchieveData()
        {
            return viewModel.AchieveData();
        }

        /// <summary>
        /// Joins each child's streams in panel order. Every child must implement IJTableBase;
        /// otherwise the cast yields null and the call throws.
        /// </summary>
        public Stream[] AchieveExcel()
        {
            List<Stream> result = new List<Stream>();
            UIElementCollection uiElements = viewModel.JTables();
            for (int i = 0; i < uiElements.Count; i++)
            {
                result.AddRange((uiElements[i] as IJTableBase).AchieveExcel());
            }
            return result.ToArray();
        }

        public UIElementCollection AchieveJTables()
        {
            return viewModel.JTables();
        }

        public void ClearMark()
        {
            foreach (var item in viewModel.JTables())
            {
                (item as IJTableBase).ClearMark();
            }
        }

        public void ClearWriteableCells()
        {
        }

        /// <summary>
        /// 创建GJCF
        /// </summary>
        public void CreateGJCF(string sourcedqdm, string sourcedqmc, Int16 sourcelsgxdm, string sourcelsgxmc, Int16 gjcf, string bzsm = null)
        {
            // BZSM is set after cloning, so it replaces any note copied from Setting.Child.
            JTable childJTable = CreateGJCFTable(sourcedqdm, sourcedqmc, sourcelsgxdm, sourcelsgxmc, gjcf);
            childJTable.Setting.BZSM = bzsm;
            childJTable.ShowData();
        }

        /// <summary>
        /// 修改GJCF：原资金来源地区/部门的拆分表改为新的来源及备注说明
        /// </summary>
        public void EditGJCF(string oldsourcedqdm, Int16 oldsourcelsgxdm, string sourcedqdm, string sourcedqmc, Int16 sourcelsgxdm, string sourcelsgxmc, string bzsm)
        {
            // Matches the region code without regard to case and the level code exactly. Every
            // matching child is updated, not just the first. The setting is changed in place, so
            // the matching Items entry (the same object) changes too. Name, Name2 and LSGX are not
            // recomputed.
            foreach (var item in viewModel.JTables())
            {
                var setting = (item as IJTableBase).Setting;
                if (string.Compare(setting.SourceDQDM, oldsourcedqdm, true) == 0 && setting.SourceLSGXDM == oldsourcelsgxdm)
                {
                    setting.SourceDQDM = sourcedqdm;
                    setting.SourceDQMC = sourcedqmc;
                    setting.SourceLSGXDM = sourcelsgxdm;
                    setting.SourceLSGXMC = sourcelsgxmc;
                    setting.BZSM = bzsm;
                }
            }
        }

        public void DelelteGJCF(string sourcedqdm, Int16 sourcelsgxdm)
        {
            // Uses the same match rule as EditGJCF. RemoveChild then selects the first remaining
            // item, or null if none is left.
            viewModel.RemoveChild(item => string.Compare(item.Setting.SourceDQDM, sourcedqdm, true) == 0 && (item.Setting.SourceLSGXDM == sourcelsgxdm));
        }

        public JTable GetSelectedJTable()
        {
            return viewModel.SelectedJTableBase as JTable;
        }

        public object GetValue(string datatableName, string dataColumnName)
        {
            // Reads only from the first child, so at least one child must exist (Init must have
            // run).
            return (viewModel.JTables()[0] as IJTableBase).GetValue(datatableName, dataColumnName);
        }

        public void Init(JTableSettingItem setting)
        {
            // A setting whose IsGJCFParent is false gets a message box and leaves the control
            // unchanged.
            if (!setting.IsGJCFParent)
            {
                MessageBox.Show("不是非同级父类,不可初始化");
                return;
            }
            Setting = setting;
            // The first child is built from the parent setting itself, not from a clone of Child,
            // so its Setting is the same object as this control's Setting.
            JTable childjTable = new JTable();
            // Only writable settings are subscribed, so edits in read-only children never reach
            // JTableCellValueChangedHandler.
            if (!Setting.ReadOnly)
            {
                childjTable.JTableCellValueChangedHandler += new EventHandler<JTableCellValueChanged>(ChildrenJTableCellValueChangedHandler);
            }
            childjTable.Init(Setting);
            viewModel.AddChild(childjTable);
            // AddChild left the child hidden. Selecting it makes it the only visible child and
            // raises OnJTableSettingItemChangedHandler.
            viewModel.SelectedSettingItem = childjTable.Setting;
        }

        /// <summary>
        /// 标记 返回Jtable内数据与数据库行列是否正确,如果正确写入columntag&Celltag(设置列为只读)
        /// </summary>
        public bool Mark(Int16 ZXXCFXXLB, Int16 GJCF, Int16 Reserved, params string[] fieldCells)
        {
            foreach (var cell in fieldCells)
            {
                // Each entry is "table.field" or just "field". Empty parts are dropped, so
                // "T1..F1" gives ["T1","F1"]. Only the first part is used as the table filter.
                string[] vars = cell.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                string tableSign = string.Empty, fieldName = string.Empty;
                if (vars.Length == 0)
                {
                    continue;
                }
                else if (vars.Length == 1)
                {
                    fieldName = vars[0];
                }
                else
                {
                    tableSign = vars[0];
                    fieldName = vars[1];
                }
                // Children are filtered by table name (any table when no table part is given),
                // zxxcfxxlb and Reserved. GJCF is not a filter.
                var uitems = viewModel.JTableFindAll((itor) =>
                {
                    return (tableSign == string.Empty || itor.Setting.DataTableName == tableSign) && (itor.Setting.zxxcfxxlb == ZXXCFXXLB) && (itor.Setting.Reserved == Reserved);
                }
                );
                foreach (var ui in uitems)
                {
                    var item = ui as IJTableBase;
                    // A child whose setting has its own Child, such as the first child that shares
                    // the parent setting, is marked with GJCF 0. Split tables get the caller's
                    // GJCF. The whole cell string is passed down.
                    if (item.Setting.Child != null)
                    {
                        item.Mark(ZXXCFXXLB, 0, Reserved, cell);
                    }
                    else
                    {
                        item.Mark(ZXXCFXXLB, GJCF, Reserved, cell);
                    }
                }
            }
            // Returns true whether or not any child matched.
            return true;
        }

        public void RerenderDataToView()
        {
            UIElementCollection jtables = viewModel.JTables();
            for (int i = 0; i < jtables.Count; i++)
            {
                (jtables[i] as IJTableBase).RerenderDataToView();
            }
        }

        /// <summary>
        /// 用于公式运算中的赋值
        /// </summary>
        public void SetValue(string datatableName, string dataColumnName, object value)
        {
            // The value is passed to every child, and each child handles the table and column
            // itself.
            UIElementCollection jtables = viewModel.JTables();
            for (int i = 0; i < jtables.Count; i++)
            {
                (jtables[i] as IJTableBase).SetValue(datatableName, dataColumnName, value);
            }
        }

        /// <summary>
        /// Load Data
        /// </summary>
        public void ShowData(params DataTable[] datas)
        {
            // A null or empty argument clears every child by giving each one an empty array.
            if (datas == null || datas.Length == 0)
            {
                var jtables = viewModel.JTables();
                for (int i = 0; i < jtables.Count; i++)
                {
                    (jtables[i] as IJTableBase).ShowData(new DataTable[] { });
                }
                return;
            }
            DataTable data = null;
            Int16 zxxcfxxlb = 0,
                    gjcf = 0;
            int reserved = 0;
            string sourcedqdm = string.Empty;
            Int16 sourcelsgxdm = 0;
            for (int i = 0; i < datas.Length; i++)
            {
                data = datas[i];
                // Each table's identifying keys are read from its row 0.
                zxxcfxxlb = data.Achieve<Int16>(0, "zxxcfxxlb");
                gjcf = data.Achieve<Int16>(0, "gjcf");
                reserved = data.Achieve<int>(0, "reserved");
                sourcedqdm = data.Achieve<string>(0, "sourcedqdm");
                sourcelsgxdm = data.Achieve<Int16>(0, "sourcelsgxdm");
                // Each loaded gjcf is reported to the shared JTableContext.
                JTableContext.Instance.SetMaxGJCFID(gjcf);
                bool bIndempotent = false;
                var jtables = viewModel.JTables();
                for (int j = 0; j < jtables.Count; j++)
                {
                    IJTableBase item = jtables[j] as IJTableBase;
                    // A table goes to the first child whose table name, zxxcfxxlb, gjcf and
                    // Reserved all match. Loading the same data again reuses that child instead of
                    // adding a duplicate.
                    if (item.Setting.DataTableName == data.TableName &&
                        item.Setting.zxxcfxxlb == zxxcfxxlb &&
                        item.Setting.gjcf == gjcf && item.Setting.Reserved == reserved)
                    {
                        item.ShowData(data);
                        bIndempotent = true;
                        break;
                    }
                }
                // If no child matches, the source names are looked up from the codes and a new
                // split child is created. For example, two tables with gjcf 1 and 2 that match
                // nothing add two children.
                if (!bIndempotent)
                {
                    string sourcedqmc = JTableContext.Instance.DataAchieve.GJCFDQMC(sourcedqdm);
                    string sourcelsgxmc = JTableContext.Instance.DataAchieve.GJCFLSGX(sourcelsgxdm);
                    var item = CreateGJCFTable(sourcedqdm, sourcedqmc, sourcelsgxdm, sourcelsgxmc, gjcf);
                    item.ShowData(data);
                }
            }
        }

        public void Switch(JTableSettingItem item)
        {
            // Shows the child whose Setting is this exact object, compared by reference in Show.
            viewModel.SelectedSettingItem = item;
        }

        public void Switch(string tablename, Int16 ZXXCFXXLB, Int16 GJCF, Int16 Reserved)
        {
            // Table name and zxxcfxxlb must match. GJCF 0 matches only items with gjcf 0. GJCF
            // greater than 0 matches items with the same gjcf, and also any item that has a Child
            // and gjcf 0. For GJCF 3, both kinds match, and the result depends on Items order.
            var item = viewModel.Items.Find(
                itor =>
                {
                    if (itor.DataTableName == tablename && itor.zxxcfxxlb == ZXXCFXXLB)
                    {
                        if (((itor.Child != null) && (itor.gjcf == 0) && (GJCF > 0)) || ((GJCF > 0 && itor.gjcf == GJCF) || (GJCF == 0 && itor.gjcf == GJCF)))
                        {
                            return itor.Reserved == Reserved;
                        }
                    }
                    return false;
                });
            // If nothing matches, the current selection stays.
            if (item != null)
            {
                viewModel.SelectedSettingItem = item;
            }
        }

        private void ChildrenJTableCellValueChangedHandler(object sender, JTableCellValueChanged e)
        {
            if (this.JTableCellValueChangedHandler != null)
            {
                // The event is raised again with this control as the sender rather than the child.
                this.JTableCellValueChangedHandler(this, e);
            }
        }

        private void CommandStringArgExecute(string cmd)
        {
            switch (cmd)
            {
                case "deletegjcf":
                    break;
            }
        }

        private JTable CreateGJCFTable(string sourcedqdm, string sourcedqmc, Int16 sourcelsgxdm, string sourcelsgxmc, Int16 gjcf)
        {
            // Name becomes "[code]Name2 + dqdm-lsgxdm", where code is zxxcfxxlb if it is greater
            // than 0 and XXLBDM otherwise. For zxxcfxxlb 2, Name2 "X", dqdm "110" and lsgxdm 5,
            // Name is "[2]X110-5" and Name2 is "X-110-5".
            JTableSettingItem item = (JTableSettingItem)Setting.Child.Clone();
            item.Name = string.Format("[{2}]{3}{0}-{1}", sourcedqdm, sourcelsgxdm, item.zxxcfxxlb > 0 ? item.zxxcfxxlb : item.XXLBDM, item.Name2);
            item.Name2 = string.Format("{0}-{1}-{2}", item.Name2, sourcedqdm, sourcelsgxdm);
            item.SourceDQDM = sourcedqdm;
            item.SourceDQMC = sourcedqmc;
            item.SourceLSGXDM = sourcelsgxdm;
            item.SourceLSGXMC = sourcelsgxmc;
            item.gjcf = gjcf;
            // LSGX joins the name and the code with "-", skipping an empty name and code 0.
            // ("D",5) gives "D-5", (null,5) gives "5", and ("D",0) gives "D".
            var lsgx = new List<string>();
            if (!string.IsNullOrEmpty(sourcelsgxmc))
            {
                lsgx.Add(sourcelsgxmc);
            }
            if (sourcelsgxdm > 0)
            {
                lsgx.Add(sourcelsgxdm.ToString());
            }
            item.LSGX = string.Join("-", lsgx);
            JTable childJTable = new JTable();
            if (!item.ReadOnly)
            {
                childJTable.JTableCellValueChangedHandler += new EventHandler<JTableCellValueChanged>(ChildrenJTableCellValueChangedHandler);
            }
            childJTable.Init(item);

            // AddChild hides the new table and appends its setting to Items. The table is not
            // selected here.
            viewModel.AddChild(childJTable);

            return childJTable;
        }

        private void DeleteGJCFCommandExecute(JTableSettingItem item)
        {
            // A null item is ignored. Otherwise the method only raises OnGCJFDeleteHandler.
            if (item == null)
            {
                return;
            }
            if (this.OnGCJFDeleteHandler != null)
            {
                GJCFDeleteEventArgs arg = new GJCFDeleteEventArgs();
                arg.Item = item;
                this.OnGCJFDeleteHandler(this, arg);
            }
        }

        private void JTableSpliter_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as JTableSpliter).Focus();
        }

        private void viewModel_OnJTableSettingItemChangedHandler(object arg1, JTableSettingItemArgs item)
        {
            if (this.OnJTableSettingItemChangedHandler != null)
            {
                // Passed on with this control as the sender, so subscribers see the spliter rather
                // than its view model.
                this.OnJTableSettingItemChangedHandler(this, item);
            }
        }

        #region IDispose信成员

        public void Dispose()
        {
            // GetAllTables flattens nested spliters one level deep. Each table is unsubscribed and
            // then disposed.
            var lstJtables = viewModel.GetAllTables();
            for (int i = 0; i < lstJtables.Count; i++)
            {
                var jTable = lstJtables[i];
                jTable.JTableCellValueChangedHandler -= ChildrenJTableCellValueChangedHandler;
                jTable.Dispose();
            }
            // Settings and viewModel.Items are the same collection, so the second Clear runs on an
            // already empty list.
            this.Settings.Clear();
            viewModel.Items.Clear();

            viewModel = null;
        }

        #endregion IDispose信成员
    }
}
