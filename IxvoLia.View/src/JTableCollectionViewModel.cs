/*
 * Ranks the rows of a DataTable column by column, and holds the state of a table-statistics view.
 * SortDT works on its own copy of the input. Sort first runs Init to mark the rows that take no
 * rank, then walks the columns named f01, f02 and so on. For each chosen column, SortZn adds a
 * row-index column and a rank column, and InsertSort fills the rank column: the largest value
 * ranks 1 and equal values share a rank. JTableCollectionViewModel exposes notifying selection,
 * tip and loading properties, and gathers the data tables that match a setting item and its chain
 * of children.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using IxvoLia.Common;

using IxvoLia.JTableLib.Common;



using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;

using IxvoLia.Model;
using IxvoLia.Configuration;
using IxvoLia.Unity;

using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Zbinfor;


using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using FxbHelper = Beldevo.Year_2017_Rep.Common.FxbHelper;

namespace IxvoLia.View
{
    #region 排序
    /// <summary>
    /// 要进行排序的类
    /// </summary>
    public class SortDTData
    {
        /// <summary>
        /// 在DT中的序号
        /// </summary>
        public int pos;

        /// <summary>
        /// 排序号
        /// </summary>
        public int sortpos;

        /// <summary>
        /// 排序数据
        /// </summary>
        public double sortdata;
    }

    /// <summary>
    /// 排序类
    /// </summary>
    public class SortDT
    {
        /// <summary>
        /// Working copy built in the constructor. Every added column and every rank is written
        /// here, never into the caller's table.
        /// </summary>
        private DataTable DaT;
        /// <summary>
        /// Number of f-columns skipped after each run of dataCon sorted columns. A value of 0 turns
        /// skipping off.
        /// </summary>
        private int Step;
        /// <summary>
        /// Indexes of the rows that get rank -1 instead of a real rank. Init fills it, so Sort must
        /// run Init before any InsertSort.
        /// </summary>
        private List<int> PosNoneed;

        /// <summary>
        /// Clears the same DataTable instance that GetDT hands out, so a caller still holding that
        /// result sees it emptied. Afterwards GetDT returns null.
        /// </summary>
        public void Dispose()
        {
            if (DaT != null)
            {
                DaT.Clear();
                DaT = null;
            }
            if (PosNoneed != null)
            {
                PosNoneed.Clear();
                PosNoneed = null;
            }
        }

        /// <summary>
        /// con becomes dataCon, ste becomes Step and level becomes levelnum, which Init compares
        /// with each row's levelnum column. The copy keeps dt's columns and re-adds each row's
        /// values, so columns added later leave dt untouched.
        /// </summary>
        public SortDT(DataTable dt, int con, int ste, int level)
        {
            levelnum = level;
            Step = ste;
            dataCon = con;
            DaT = new DataTable();
            DaT = dt.Copy();
            DaT.Clear();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DaT.Rows.Add(dt.Rows[i].ItemArray);
            }
        }

        public int GetZnum()
        {
            return 0;
        }

        /// <summary>
        /// 返回结果DT
        /// </summary>
        public DataTable GetDT()
        {
            return DaT;
        }

        /// <summary>
        /// Sort事件，进行排序
        /// </summary>
        public bool Sort()
        {
            //事先不进行处理的行
            Init();

            // nC counts the columns handled since the last skip, and tempi is the numeric suffix
            // of the next column name.
            int nC = 0;
            int tempi = 1;
            string ZName = string.Empty;

            while (true)
            {
                // Suffixes below 10 get a leading zero: 3 gives "f03", and 12 gives "f12".
                if (tempi < 10)
                {
                    ZName = "f0" + tempi.ToString();
                }
                else
                {
                    ZName = "f" + tempi.ToString();
                }
                // The walk ends at the first missing name, so a gap in the numbering stops it even
                // if higher-numbered columns exist.
                if (!DaT.Columns.Contains(ZName))
                {
                    break;
                }

                nC++;
                // Example with dataCon 2 and Step 1: f01 and f02 are sorted. f03 makes nC 3, so it
                // is skipped and tempi jumps to 4. Then f04 and f05 are sorted and f06 is skipped.
                // With Step 0 every column is sorted; with dataCon 0 and a nonzero Step, none is.
                if (nC > dataCon && Step != 0)
                {
                    nC = 0;
                    tempi = tempi + Step;
                }
                else
                {
                    tempi++;
                    SortZn(ZName);
                }
            }
            return true;
        }

        /// <summary>
        /// 对具体的Z进行排序
        /// </summary>
        private bool SortZn(string ZName)
        {
            // Each sorted column gets two int columns, such as f01pos and f01sortpos. A second
            // Sort on the same instance would add these names again, which
            // DataColumnCollection.Add rejects with an exception.
            string ZNamepos = ZName + "pos";
            string ZNamesortpos = ZName + "sortpos";
            DaT.Columns.Add(ZNamepos, typeof(int));
            DaT.Columns.Add(ZNamesortpos, typeof(int));
            // The pos column records each row's index in the copy, so ranks can be matched back to
            // their rows.
            for (int i = 0; i < DaT.Rows.Count; i++)
            {
                DaT.Rows[i][ZNamepos] = i;
            }
            InsertSort(ZName, ZNamesortpos);

            return true;
        }

        /// <summary>
        /// 插入排序
        /// </summary>
        private void InsertSort(string ZName, string ZNamepossort)
        {
            // retsort is kept in descending order of value, with -1 entries at the tail. Each
            // entry remembers its row index and current rank, and every rank change is mirrored
            // into that row's rank column.
            List<SortDTData> retsort = new List<SortDTData>();

            for (int i = 0; i < DaT.Rows.Count; i++)
            {
                if (!PosNoneed.Contains(i))
                {
                    if (retsort.Count == 0)
                    {
                        SortDTData tempDT = new SortDTData();
                        tempDT.pos = i;
                        tempDT.sortpos = 1;
                        // Every ranked cell must parse as a number under the current culture;
                        // empty or non-numeric text makes double.Parse throw.
                        tempDT.sortdata = double.Parse(DaT.Rows[i][ZName].ToString());
                        retsort.Add(tempDT);
                        DaT.Rows[i][ZNamepossort] = tempDT.sortpos;
                    }
                    else
                    {
                        double xuzhi = double.Parse(DaT.Rows[i][ZName].ToString());
                        // A -1 is not placed by value; it is appended at the tail, sharing the
                        // tail's rank if the tail is also -1, else ranking one past the entry count.
                        if (xuzhi == -1)//如果是没有数据
                        {
                            if (retsort[retsort.Count - 1].sortdata == -1)
                            {
                                SortDTData tempDT = new SortDTData();
                                tempDT.pos = i;
                                tempDT.sortpos = retsort[retsort.Count - 1].sortpos;
                                tempDT.sortdata = xuzhi;
                                retsort.Add(tempDT);
                                DaT.Rows[i][ZNamepossort] = tempDT.sortpos;
                            }
                            else
                            {
                                SortDTData tempDT = new SortDTData();
                                tempDT.pos = i;
                                tempDT.sortpos = retsort.Count + 1;
                                tempDT.sortdata = xuzhi;
                                retsort.Add(tempDT);
                                DaT.Rows[i][ZNamepossort] = tempDT.sortpos;
                            }
                        }
                        else
                        {
                            bool isset = false;
                            for (int j = 0; j < retsort.Count; j++)
                            {
                                #region 找到插入位置
                                // The first smaller entry marks the insertion point: the new value
                                // takes that entry's rank, and that entry and every later one move
                                // down by one. Example with values 5 then 8: 5 gets rank 1, then 8
                                // finds 5 smaller at index 0, takes rank 1, and 5 becomes 2.
                                if (retsort[j].sortdata < xuzhi)//如果出现第一个比自己小的数
                                {
                                    isset = true;
                                    SortDTData tempDT = new SortDTData();
                                    tempDT.pos = i;
                                    tempDT.sortpos = retsort[j].sortpos;
                                    tempDT.sortdata = xuzhi;

                                    for (int k = j; k < retsort.Count; k++)
                                    {
                                        retsort[k].sortpos = retsort[k].sortpos + 1;
                                        // The cell is read back and incremented rather than
                                        // written from sortpos. The two stay equal because they
                                        // always change together.
                                        DaT.Rows[retsort[k].pos][ZNamepossort] = int.Parse(DaT.Rows[retsort[k].pos][ZNamepossort].ToString()) + 1;
                                    }
                                    retsort.Insert(j, tempDT);
                                    DaT.Rows[i][ZNamepossort] = tempDT.sortpos;
                                    break;
                                }
                                else if (retsort[j].sortdata == xuzhi)//如果和之前的一样
                                {
                                    // A tie takes the rank of the first equal entry but is
                                    // inserted before the next smaller entry, whose rank rises by
                                    // one along with every entry after it. Example with values 8,
                                    // 3, 8: 8 ranks 1 and 3 ranks 2, then the second 8 ranks 1 and
                                    // 3 moves to 3.
                                    isset = true;
                                    bool isfind = false;//判断是否找到比自己小的
                                    for (int k = j; k < retsort.Count; k++)
                                    {
                                        if (retsort[k].sortdata < xuzhi)
                                        {
                                            isfind = true;
                                            SortDTData tempDT = new SortDTData();
                                            tempDT.pos = i;
                                            tempDT.sortpos = retsort[j].sortpos;
                                            tempDT.sortdata = xuzhi;
                                            for (int t = k; t < retsort.Count; t++)
                                            {
                                                retsort[t].sortpos = retsort[t].sortpos + 1;
                                                DaT.Rows[retsort[t].pos][ZNamepossort] = int.Parse(DaT.Rows[retsort[t].pos][ZNamepossort].ToString()) + 1;
                                            }
                                            retsort.Insert(k, tempDT);
                                            DaT.Rows[i][ZNamepossort] = tempDT.sortpos;
                                            break;
                                        }
                                    }
                                    if (isfind) { break; }
                                    // No smaller entry follows the ties, so the value is appended
                                    // at the end and shares their rank: values 5, 5 both rank 1.
                                    SortDTData tempDT2 = new SortDTData();
                                    tempDT2.pos = i;
                                    tempDT2.sortpos = retsort[j].sortpos;
                                    tempDT2.sortdata = xuzhi;
                                    retsort.Add(tempDT2);
                                    DaT.Rows[i][ZNamepossort] = tempDT2.sortpos;
                                    break;
                                }
                                #endregion
                            }
                            // Nothing in the list was smaller or equal, so the value ranks last:
                            // after all entries, so ties above it count in full.
                            if (!isset)
                            {
                                SortDTData tempDT = new SortDTData();
                                tempDT.pos = i;
                                tempDT.sortpos = retsort.Count + 1;
                                tempDT.sortdata = xuzhi;
                                retsort.Add(tempDT);
                                DaT.Rows[i][ZNamepossort] = tempDT.sortpos;
                            }
                        }
                    }
                }
                else
                {
                    // Rows listed by Init keep -1 in the rank column and take no part in the
                    // ranking, so they shift no other rank.
                    DaT.Rows[i][ZNamepossort] = -1;
                }
            }
        }


        /// <summary>
        /// 初始化不需要处理的行
        /// </summary>
        private void Init()
        {
            // When FxbHelper.PresentForXZHZ is set, only the first row is left out, and the level
            // checks below are skipped.
            if (FxbHelper.PresentForXZHZ)
            {
                PosNoneed = new List<int>();
                PosNoneed.Add(0);
                return;
            }
            PosNoneed = new List<int>();
            string zxhs = string.Empty;
            for (int i = 0; i < DaT.Rows.Count; i++)
            {
                // Rows whose levelnum text differs from the constructor's level are left out. The
                // comparison is by text, so a cell holding "02" does not match level 2.
                if (DaT.Rows[i]["levelnum"].ToString() == levelnum.ToString())
                {
                    if (levelnum == 2)
                    {
                        zxhs = DaT.Rows[i]["dqdm"].ToString();
                        // At level 2, a row is also left out when its dqdm is nine characters long
                        // and its last five characters are zeros. Codes of any other length stay
                        // in.
                        if (zxhs.Length == 9 && zxhs.Substring(4, 5) == "00000")
                        {
                            PosNoneed.Add(i);
                        }
                    }
                }
                else
                {
                    PosNoneed.Add(i);
                }
            }
        }
        private int dataCon = 1;
        /// <summary>
        /// Level of the rows to rank, matched against each row's levelnum column in Init.
        /// </summary>
        private int levelnum = -1;
    }
    #endregion
    
    /// <summary>
    /// 统计集合数据
    /// </summary>
    public class JTableCollectionViewModel : JTableViewModelBase
    {
        public JTableCollectionViewModel(Panel jTableOuter)
            : base(jTableOuter)
        {            
        }

        #region "二级菜单项命令"              

        /// <summary>
        /// Plain property: setting it raises no change notice, so a binding only sees a value that
        /// was set before it read the property.
        /// </summary>
        private RelayCommand<string> _CommandStringArg;
        public RelayCommand<string> CommandStringArg
        {
            get
            {
                return _CommandStringArg;
            }
            set
            {
                _CommandStringArg = value;
            }
        }

        #endregion 

        private JTable _SelectedJTable;
        /// <summary>
        /// 当前选定Table
        /// </summary>
        public JTable SelectedJTable
        {
            get { return _SelectedJTable; }
            set { _SelectedJTable = value; }
        }

        private JTableSettingItem _SelectedSettingItem2;
        /// <summary>
        /// 二级项操作
        /// </summary>
        public JTableSettingItem SelectedSettingItem2
        {
            get
            {
                return _SelectedSettingItem2;
            }
            set
            {
                _SelectedSettingItem2 = value;
                Notify("SelectedSettingItem2");

                // The source-data check box shows only when an item is selected and both its
                // SourceDQDM and SourceLSGXMC are non-empty. A null item, or either value null or
                // empty, hides it.
                if (value != null && !string.IsNullOrEmpty(value.SourceDQDM) && !string.IsNullOrEmpty(value.SourceLSGXMC))
                {
                    SelectedSettingItem2Visible = Visibility.Visible;
                }
                else
                {
                    SelectedSettingItem2Visible = Visibility.Collapsed;
                }
            }
        }

        private Visibility _SelectedSettingItem2Visible;
        /// <summary>
        /// 二级项不为空时源数据复选框显示
        /// </summary>
        public Visibility SelectedSettingItem2Visible
        {
            get
            {
                return _SelectedSettingItem2Visible;
            }
            set
            {
                _SelectedSettingItem2Visible = value;
                Notify("SelectedSettingItem2Visible");
            }
        }

        private string _TipContent;
        /// <summary>
        /// 提示信息
        /// </summary>
        public string TipContent
        {
            get
            {
                return _TipContent;
            }
            set
            {
                _TipContent = value;
                Notify("TipContent");
            }
        }

        private bool _LoadingVisible = false;
        /// <summary>
        /// 加载操作界面控制
        /// </summary>
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set { _LoadingVisible = value; Notify("LoadingVisible"); }
        }

        /// <summary>
        /// Static brushes shared by every instance and every view that uses them.
        /// </summary>
        public static Brush CellPropertyFontGroundBlack = new SolidColorBrush(Colors.Black);
        public static Brush CellPropertyFontGroundRed = new SolidColorBrush(Colors.Red);

        /// <summary>
        /// 统计数据
        /// </summary>
        /// <param name="tables">数据表信息集合</param>
        /// <param name="item">当前选中JTable</param>
        public DataTable[] AchieveItems(List<DataTable> tables, JTableSettingItem item)
        {
            // A null table list gives null, not an empty array.
            if (tables == null)
            {
                return null;
            }

            // Keeps the tables whose name equals the item's DataTableName, ignoring case, and
            // whose Achieve<int>(0, ...) results for zxxcfxxlb and reserved equal the item's
            // zxxcfxxlb and Reserved.
            List<DataTable> temp = tables.FindAll(itor => string.Compare(itor.TableName, item.DataTableName, true) == 0 && itor.Achieve<int>(0, "zxxcfxxlb") == item.zxxcfxxlb && itor.Achieve<int>(0, "reserved") == item.Reserved);
            // Recursion follows the Child chain, so the result lists the item's own matches first,
            // then its child's, then the grandchild's.
            if (item.Child != null)
                temp.AddRange(this.AchieveItems(tables, item.Child));

            return temp.ToArray();
        }
    }
}
