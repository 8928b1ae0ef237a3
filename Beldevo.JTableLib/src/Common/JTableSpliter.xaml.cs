/*
 * Hosts a set of child JTable controls in one UserControl and presents them to callers as a single
 * IJTableBase. Init builds the parent table from a setting flagged IsGJCFParent. CreateGJCF and
 * ShowData add further tables, each cloned from that setting's Child and keyed by its source
 * codes. The view model owns the child collection and the selected setting, and most interface
 * calls loop over its JTables() and forward to each child. Cell-change events from writable
 * children are re-raised with this control as sender, and Init must run before any clone is made.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;

namespace Beldevo.JTableLib.Common
{
    /// <summary>
    /// JTableSpliter.xaml 的交互逻辑
    /// </summary>
    public partial class JTableSpliter : UserControl, IJTableBase
    {
        /// <summary>
        /// Raised only by relaying the view model's own setting-changed event, with this control as
        /// the sender.
        /// </summary>
        public event EventHandler<JTableSettingItemArgs> OnJTableSettingItemChangedHandler;
        /// <summary>
        /// Raised when the delete command fires for a non-null setting; this control removes
        /// nothing by itself in response.
        /// </summary>
        public event EventHandler<GJCFDeleteEventArgs> OnGCJFDeleteHandler;

        private JTableSettingItem _Setting;

        public JTableSettingItem Setting
        {
            get { return _Setting; }
            set { _Setting = value; }
        }

        /// <summary>
        /// Owns the child tables and the selected setting; it is created once in the constructor.
        /// </summary>
        private JTableSpliterViewModel viewModel;

        public JTableSpliter()
        {
            this.InitializeComponent();

            // The view model receives the XAML element jTableOuter, so InitializeComponent has to
            // run before this line.
            viewModel = new JTableSpliterViewModel(jTableOuter);
            viewModel.DeleteGJCFCommand = new RelayCommand<JTableSettingItem>(DeleteGJCFCommandExecute);
            viewModel.CommandStringArg = new RelayCommand<string>(CommandStringArgExecute);
            viewModel.OnJTableSettingItemChangedHandler += new EventHandler<JTableSettingItemArgs>(viewModel_OnJTableSettingItemChangedHandler);
            this.MouseEnter += new MouseEventHandler(JTableSpliter_MouseEnter);
            // The commands and the event relay are in place before the view model becomes the
            // DataContext.
            this.DataContext = viewModel;
        }



        private void viewModel_OnJTableSettingItemChangedHandler(object arg1, JTableSettingItemArgs item)
        {
            if (OnJTableSettingItemChangedHandler != null)
                OnJTableSettingItemChangedHandler(this, item);
        }

        /// <summary>
        /// Taking focus on mouse entry lets keyboard input reach this control without a click.
        /// </summary>
        void JTableSpliter_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as JTableSpliter).Focus();
        }

        /// <summary>
        /// 删除高级财法
        /// </summary>
        /// <param name="item"></param>
        private void DeleteGJCFCommandExecute(JTableSettingItem item)
        {
            // A null item is ignored. Otherwise only the event is raised, so any removal is left
            // to the listener, for example through DelelteGJCF.
            if (item == null) return;
            if (this.OnGCJFDeleteHandler != null)
            {
                var args = new GJCFDeleteEventArgs();
                args.Item = item;
                OnGCJFDeleteHandler(this, args);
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


        /// <summary>
        /// Exposes the view model's live collection, so Switch searches the same items the view
        /// model selects from.
        /// </summary>
        public ObservableCollection<JTableSettingItem> Settings
        {
            get
            {
                return this.viewModel.Items;
            }
        }

        /// <summary>
        /// 获取所有子jtable
        /// </summary>
        /// <returns></returns>
        public UIElementCollection AchieveJTables()
        {
            return this.viewModel.JTables();
        }



        /// <summary>
        /// 生成非同级和父类的具体JTABLE结构
        /// </summary>
        /// <param name="setting">必须是父类结构</param>
        public void Init(JTableSettingItem setting)
        {
            // Only a setting flagged IsGJCFParent is accepted; anything else shows a message box
            // and leaves Setting unchanged.
            if (setting.IsGJCFParent == false)
            {
                MessageBox.Show("不是非同级父类,不可初始化");
                return;
            }

            this.Setting = setting;
            JTable table = new JTable();
            // The change handler is attached before Init and only for writable settings, so
            // read-only tables never forward cell changes.
            if (!Setting.ReadOnly)
                table.JTableCellValueChangedHandler += new EventHandler<JTableCellValueChanged>(ChildrenJTableCellValueChangedHandler);
            table.Init(Setting);
            viewModel.AddChild(table);//非同级将子的JTable控件添加到父控件里面去
            this.viewModel.SelectedSettingItem = table.Setting;
        }




        public DataTable[] AchieveData()
        {
            return viewModel.AchieveData();
        }


        /// <summary>
        /// Returns null when the selected child is not a JTable.
        /// </summary>
        public JTable GetSelectedJTable()
        {
            return this.viewModel.SelectedJTableBase as JTable;
        }



        /// <summary>
        /// 创建非同级的具体JTABLE结构
        /// </summary>
        /// <param name="sourcedqdm"></param>
        /// <param name="sourcedqmc"></param>
        /// <param name="sourcelsgxdm"></param>
        /// <param name="sourcelsgxmc"></param>
        /// <param name="gjcf">高级财法ID</param>
        public void CreateGJCF(string sourcedqdm, string sourcedqmc, short sourcelsgxdm, string sourcelsgxmc, short gjcf)
        {
            // CreateGJCFTable clones Setting.Child, so Init must already have set a Setting whose
            // Child is not null. Calling ShowData with no tables then gives the new child an empty
            // view.
            var t = this.CreateGJCFTable(sourcedqdm, sourcedqmc, sourcelsgxdm, sourcelsgxmc, gjcf);

            //生成空的
            t.ShowData();
        }


        /// <summary>
        /// 删除高级财法
        /// </summary>
        /// <param name="sourcedqdm"></param>
        /// <param name="sourcelsgxdm"></param>
        public void DelelteGJCF(string sourcedqdm, short sourcelsgxdm)
        {
            // Removes each child whose SourceDQDM matches ignoring case and whose SourceLSGXDM is
            // equal; for example, "ab" matches "AB".
            this.viewModel.RemoveChild(item => string.Compare(item.Setting.SourceDQDM, sourcedqdm, true) == 0 && item.Setting.SourceLSGXDM == sourcelsgxdm);
        }



        /// <summary>
        /// 创建高级财法
        /// </summary>
        /// <param name="sourcedqdm"></param>
        /// <param name="sourcedqmc"></param>
        /// <param name="sourcelsgxdm"></param>
        /// <param name="sourcelsgxmc"></param>
        /// <param name="gjcf">高级财法ID</param>
        private JTable CreateGJCFTable(string sourcedqdm, string sourcedqmc, short sourcelsgxdm, string sourcelsgxmc, short gjcf)
        {
            //生成setting的副本
            var item = (JTableSettingItem)Setting.Child.Clone();

            //名称要处理
            item.Name = string.Format("[{2}]{3}{0}-{1}", sourcedqdm, sourcelsgxdm, item.zxxcfxxlb > 0 ? item.zxxcfxxlb : item.XXLBDM, item.Name2);

            //属性名称处理
            item.Name2 = string.Format("{0}-{1}-{2}", item.Name2, sourcedqdm, sourcelsgxdm);
            // Name is built before Name2 is rewritten, so both use the original Name2. With
            // sourcedqdm "A1", sourcelsgxdm 3, zxxcfxxlb 5 and Name2 "T", Name becomes "[5]TA1-3"
            // and Name2 becomes "T-A1-3". When zxxcfxxlb is 0 or less, XXLBDM fills the brackets
            // instead.
            item.SourceDQDM = sourcedqdm;
            item.SourceDQMC = sourcedqmc;
            item.SourceLSGXDM = sourcelsgxdm;
            item.SourceLSGXMC = sourcelsgxmc;

            item.gjcf = gjcf;

            // LSGX joins the non-empty name and the positive code with "-". ("X", 3) gives "X-3",
            // a null or empty name with 3 gives "3", and with code 0 only the name remains.
            List<string> s = new List<string>();
            if (!string.IsNullOrEmpty(sourcelsgxmc)) s.Add(sourcelsgxmc);
            if (sourcelsgxdm > 0) s.Add(sourcelsgxdm.ToString());
            item.LSGX = string.Join("-", s);


            //将生成的结构设置给JTABLE
            JTable table = new JTable();
            // As in Init, only writable clones forward their cell changes to this control's
            // listeners.
            if (!item.ReadOnly)
                table.JTableCellValueChangedHandler += new EventHandler<JTableCellValueChanged>(ChildrenJTableCellValueChangedHandler);
            table.Init(item);


            //非同级将子的JTable控件添加到父控件里面去
            viewModel.AddChild(table);



            // Returns the table so the caller can fill it, with ShowData(data) or with ShowData()
            // for an empty one.
            return table;

        }

        //对非同及进行处理
        private void ChildrenJTableCellValueChangedHandler(object sender, JTableCellValueChanged e)
        {
            // Re-raises the event with this control as sender, so listeners subscribe once here
            // rather than to each child.
            if (JTableCellValueChangedHandler != null)
                JTableCellValueChangedHandler(this, e);
        }




        #region IJTableBase Members

        public void ShowData(params DataTable[] datas)
        {
            //显示空数据
            if (datas == null || datas.Length == 0)
            {
                //加载空数据
                UIElementCollection JTables = this.viewModel.JTables();
                // When no tables are given, every child is asked to show empty data.
                for (int i = 0; i < JTables.Count; i++)
                {
                    IJTableBase item = JTables[i] as IJTableBase;

                    item.ShowData();
                }
                return;
            }

            //否则加载有数据的
            DataTable data = null;
            // Each incoming DataTable names its target child through the zxxcfxxlb, gjcf,
            // reserved, sourcedqdm and sourcelsgxdm values read by Achieve at index 0.
            Int16 zxxcfxxlb = 0, gjcf = 0;
            int reserved = 0;
            string sourcedqdm;
            Int16 sourcelsgxdm;

            UIElementCollection JTables1 = this.viewModel.JTables();


            for (int i = 0; i < datas.Length; i++)
            {
                data = datas[i];
                //获取ZXXCFXXLB、Gjcf
                zxxcfxxlb = data.Achieve<Int16>(0, "zxxcfxxlb");
                gjcf = data.Achieve<Int16>(0, "gjcf");
                reserved = data.Achieve<Int32>(0, "reserved");
                sourcedqdm = data.Achieve<string>(0, "sourcedqdm");
                sourcelsgxdm = data.Achieve<Int16>(0, "sourcelsgxdm");


                // Every incoming gjcf is passed to JTableContext before matching, whether or not a
                // child already exists for it.
                JTableContext.Instance.SetMaxGJCFID(gjcf);

                var isfind = false;
                // A child matches when DataTableName, zxxcfxxlb, gjcf and Reserved all equal the
                // incoming values. The first match takes the data and the search stops, so a later
                // child with the same keys is not filled.
                for (int j = 0; j < JTables1.Count; j++)
                {
                    IJTableBase item = JTables1[j] as IJTableBase;

                    //根据ZXXCFXXLB,Gjcf匹配 和setting 里面的一致，表明找到JTABLE,直接赋值
                    if (item.Setting.DataTableName == data.TableName
                        && item.Setting.zxxcfxxlb == zxxcfxxlb
                        && item.Setting.gjcf == gjcf
                        && item.Setting.Reserved == reserved)
                    {
                        item.ShowData(data);
                        isfind = true;
                        break;
                    }

                }

                //如果没有找到，需要新建
                if (isfind == false)
                {

                    // With no match, a new child is cloned from Setting.Child. The display names
                    // for sourcedqdm and sourcelsgxdm are looked up through
                    // JTableContext.Instance.DataAchieve.
                    var dqmc = JTableContext.Instance.DataAchieve.GJCFDQMC(sourcedqdm);
                    var lsgx = JTableContext.Instance.DataAchieve.GJCFLSGX(sourcelsgxdm);
                    //生成具体的gjcf  setting
                    var t = this.CreateGJCFTable(sourcedqdm, dqmc, sourcelsgxdm, lsgx, gjcf);
                    t.ShowData(data);


                }
            }
        }

        #endregion








        #region IJTableBase Members


        public event EventHandler<JTableCellValueChanged> JTableCellValueChangedHandler;



        /// <summary>
        /// Sends the same call to every child in collection order.
        /// </summary>
        public void SetValue(string datatableName, string dataColumnName, object value)
        {
            UIElementCollection JTables1 = this.viewModel.JTables();
            for (int i = 0; i < JTables1.Count; i++)
            {
                IJTableBase item = JTables1[i] as IJTableBase;

                item.SetValue(datatableName, dataColumnName, value);
            }
        }

        public object GetValue(string datatableName, string dataColumnName)
        {
            UIElementCollection JTables1 = this.viewModel.JTables();

            // Reads only from the child at index 0 of the collection.
            IJTableBase item = JTables1[0] as IJTableBase;

            return item.GetValue(datatableName, dataColumnName);
        }

        public void RerenderDataToView()
        {
            UIElementCollection JTables = this.viewModel.JTables();
            for (int i = 0; i < JTables.Count; i++)
            {
                IJTableBase item = JTables[i] as IJTableBase;

                item.RerenderDataToView();
            }
        }

        #endregion

        #region IJTableBase Members


        public Stream[] AchieveExcel()
        {
            // Streams from all children are concatenated in child order, and each child may
            // contribute any number of them.
            List<Stream> result = new List<Stream>();
            UIElementCollection JTables1 = this.viewModel.JTables();
            for (int i = 0; i < JTables1.Count; i++)
            {
                IJTableBase item = JTables1[i] as IJTableBase;
                result.AddRange(item.AchieveExcel());
            }


            return result.ToArray();
        }

        #endregion

        public void Switch(JTableSettingItem item)
        {
            this.viewModel.SelectedSettingItem = item;
        }

        //表标记
        public bool Mark(Int16 ZXXCFXXLB, Int16 GJCF, Int16 Reserved, params string[] fieldCells)
        {
            // Each entry is "tablename.name" or a bare name. "T.F" limits the search to children
            // whose DataTableName is "T", while "F" searches every table. Empty parts are dropped,
            // and only the first two parts are used.
            foreach (var fieldCell in fieldCells)
            {
                //有多个字段、单元格名称时用.分隔tablename.FieldName/cell_sheetid_rownum_colnum、表名称
                var fieldssplit = fieldCell.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

                string tableSign = string.Empty, fieldOrCellName = string.Empty;

                if (fieldssplit.Length == 0) continue;

                if (fieldssplit.Length == 1)
                {
                    fieldOrCellName = fieldssplit[0];
                }
                else
                {
                    tableSign = fieldssplit[0];
                    fieldOrCellName = fieldssplit[1];
                }


                //根据名字找到对应的列表
                var items = viewModel.JTableFindAll(itor => (tableSign == string.Empty || itor.Setting.DataTableName == tableSign) && itor.Setting.zxxcfxxlb == ZXXCFXXLB && itor.Setting.Reserved == Reserved);

                foreach (UIElement itor in items)
                {
                    IJTableBase jTable = itor as IJTableBase;

                    // Children whose setting has a Child receive GJCF 0, and the others receive
                    // the caller's GJCF. The whole unsplit entry is passed down in both cases.
                    if (jTable.Setting.Child != null)
                    {
                        jTable.Mark(ZXXCFXXLB, 0, Reserved, fieldCell);
                    }
                    else
                    {
                        jTable.Mark(ZXXCFXXLB, GJCF, Reserved, fieldCell);
                    }
                }
            }

            // Returns true regardless of what was matched.
            return true;
        }


        /// <summary>
        /// 清除标记
        /// </summary>
        public void ClearMark()
        {
            var items = viewModel.JTables();
            foreach (var item in items)
            {
                (item as IJTableBase).ClearMark();
            }
        }


        /// <summary>
        /// 表切换
        /// </summary>
        /// <param name="ZXXCFXXLB"></param>
        /// <param name="GJCF"></param>
        /// <param name="Reserved"></param>
        public void Switch(string tablename, Int16 ZXXCFXXLB, Int16 GJCF, Int16 Reserved)
        {
            // Because && binds tighter than ||, an item qualifies in three cases: it has a Child,
            // its gjcf is 0 and GJCF > 0; or GJCF > 0 and its gjcf equals GJCF; or both are 0.
            // Reserved must then match as well. With GJCF 4, both the parent with gjcf 0 and a
            // child with gjcf 4 qualify.
            var item = Settings.Find(itor =>
            {
                if (itor.DataTableName == tablename && itor.zxxcfxxlb == ZXXCFXXLB)
                {
                    if (itor.Child != null && itor.gjcf == 0 && GJCF > 0 || (GJCF > 0 && itor.gjcf == GJCF || GJCF == 0 && itor.gjcf == GJCF))
                    {
                        return itor.Reserved == Reserved;
                    }
                }

                return false;
 


            });
            // If nothing qualifies, the current selection stays as it is.
            if (item != null)
            {
                this.viewModel.SelectedSettingItem = item;
            }

        }

        /// <summary>
        /// 清空可以
        /// </summary>
        public void ClearWriteableCells()
        {
        }
    }





    /// <summary>
    /// Payload for OnGCJFDeleteHandler, holding the setting that was passed to the delete command.
    /// </summary>
    public class GJCFDeleteEventArgs : EventArgs
    {
        private JTableSettingItem _Item;

        public JTableSettingItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }

    }
}
