/*
 * Ranks the rows of a copied DataTable on a series of numeric indicator columns named f01, f02,
 * and so on, and writes each ranked indicator's result into columns it adds. Sort first calls
 * Init, which builds the list of excluded row indices from a global flag or from each row's
 * levelnum and dqdm values. Sort then scans the indicator columns and hands each chosen one to
 * SortZn, which adds a pos column and a sortpos column and calls InsertSort. InsertSort keeps a
 * descending list of SortDTData entries and assigns ranks in which ties share a rank. Callers read
 * the result through GetDT, and Dispose clears and drops the table and the exclusion list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;

namespace Beldevo.Module2015
{
    /// <summary>
    /// Entry in InsertSort's working list. The list stays ordered from largest to smallest
    /// sortdata, and sortpos is shifted whenever an entry is inserted ahead of it.
    /// </summary>
    public class SortDTData
    {
        public int pos;//在DT中的行位置
        public int sortpos;//行排序位置（第一）
        public double sortdata;//排序值
    }

    public class SortDT
    {
        /// <summary>
        /// Working copy owned by this instance; Sort adds columns to it and GetDT returns it.
        /// </summary>
        private System.Data.DataTable DaT;
        private int Step;
        /// <summary>
        /// Filled by Init on each Sort call; InsertSort gives excluded rows a rank of -1.
        /// </summary>
        private List<int> PosNoneed;//DT中不参与排序的行

        /// <summary>
        /// After this, GetDT returns null and Sort hits the null table, so call it only once the
        /// result is no longer needed.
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
        /// How many consecutive indicator columns Sort ranks before it jumps ahead by Step.
        /// </summary>
        private int dataCon = 1;
        /// <summary>
        /// Init compares this as text with each row's levelnum column; the value 2 also turns on
        /// the dqdm check.
        /// </summary>
        private int levelnum = -1;
        /// <summary>
        /// 排序初始化
        /// </summary>
        /// <param name="dt">待排序表</param>
        /// <param name="con">数据连续个数</param>
        /// <param name="ste">数据不连续间隔个数</param>
        public SortDT(DataTable dt, int con, int ste, int level)
        {
            levelnum = level;
            Step = ste;
            dataCon = con;
            DaT = new DataTable();
            // Copy carries the schema and the rows. The rows are then cleared and re-added from
            // each source row's ItemArray, so row i of the copy matches row i of dt, and ranking
            // never writes to the caller's table.
            DaT = dt.Copy();
            DaT.Clear();//清除行面所有数据，保留表的列信息
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DaT.Rows.Add(dt.Rows[i].ItemArray);
            }
        }

        /// <summary>
        /// 取得指标数目 数据行指标起始列
        /// </summary>
        /// <returns></returns>
        public int GetZnum()
        {
            return 0;
        }

        /// <summary>
        /// 得到已经排好序的表
        /// </summary>
        /// <returns></returns>
        public DataTable GetDT()
        {
            return DaT;
        }

        /// <summary>
        /// 对表中的数据进行排序
        /// </summary>
        /// <returns></returns>
        public bool Sort()
        {
            // Init has to run first because InsertSort reads PosNoneed.
            Init();
            int num = 0;//指标计数
            int pos = 1;
            string Zname = string.Empty;
            // Names take a leading zero below 10 (f09, then f10), and the scan ends at the first
            // name the table lacks.
            while (true)
            {//判断表中是否有该指标
                if (pos<10)
                {
                    Zname = "f0" + pos;
                }
                else
                {
                    Zname = "f" + pos;
                }
                if (!DaT.Columns.Contains(Zname))
                {
                    break;
                }
                num++;
                // Trace with dataCon 2 and Step 3: f01 and f02 are ranked; f03 makes num 3, so it
                // is skipped and pos jumps to 6; f06 and f07 are ranked; f08 sends pos to 11. With
                // Step 0 every column is ranked until the first gap.
                if (num > dataCon && Step != 0)//判断指标是否连续
                {
                    num = 0;pos += Step;
                }
                else
                {
                    pos++;
                    //插入排序
                    SortZn(Zname);
                }
            }
            return true;
        }
        /// <summary>
        /// 基数排序算法，先低位排序，然后收集，新表后重复其操作
        /// 对11指标进行排序后使得 11pos中记录的是按照11指标排序后的行位置
        /// 对12指标进行排序后使得 12pos中记录的是按照12指标排序后的行位置并且在11指标排序后选择的结果上进行的排序 11pos保持不变， 求解前先进行2级筛选
        /// 对13指标进行排序后使得 13pos中记录的是按照13指标排序后的行位置并且在11和12指标排序后选择的结果上进行的排序 12pos 11pos保持不变
        /// 将11指标排序后的对应的行数记录下，然后根据11indexpos变化表 的顺序进行数据转化
        /// </summary>
        /// <param name="ZName">要排序的指标的数据表列名</param>
        /// <returns></returns>
        bool SortZn(string ZName)
        {
            // Columns.Add rejects a name the table already has, so each indicator can be ranked
            // only once per instance; a second Sort throws here.
            string Zposname = ZName + "pos";
            string Zpossort = ZName + "sortpos";
            //需要在指标数序中增加两列显示指标的索引标识，以便准确得到先排序
            DaT.Columns.Add(Zposname, typeof(int));
            DaT.Columns.Add(Zpossort, typeof(int));

            // The pos column records each row's index in the table before ranking.
            for (int i = 0; i < DaT.Rows.Count; i++)
            {//初始化该指标序列值
                DaT.Rows[i][Zposname] = i;
            }
            InsertSort(ZName, Zpossort);
            return true;
        }


        /// <summary>
        /// 插入升序
        /// </summary>
        /// <param name="ZName"></param>
        /// <param name="ZNamepossort"></param>
        private void InsertSort(string ZName, string ZNamepossort)
        {
            List<SortDTData> List = new List<SortDTData>();
            
            #region 插入排序
            // The largest value gets rank 1, and ties share the rank of their first member, with
            // later ranks skipping by the size of the tie. For values 5, 8, 5, 3: 5 gets 1; 8 goes
            // ahead with 1 and 5 becomes 2; the second 5 ties at 2; 3 gets Count+1 = 4. Cells are
            // read with double.Parse on their text, so an empty or non-numeric cell throws.
            for (int i = 0; i < DaT.Rows.Count; i++)
            {
                if (!PosNoneed.Contains(i))//判断行是否参与排序
                {
                    if (List.Count == 0)
                    {
                        SortDTData data = new SortDTData();
                        data.pos = i;
                        data.sortpos = 1;
                        data.sortdata = double.Parse(DaT.Rows[i][ZName].ToString());
                        List.Add(data);

                        DaT.Rows[i][ZNamepossort] = data.sortpos;
                    }
                    else
                    {
                        double c = double.Parse(DaT.Rows[i][ZName].ToString());
                        // -1 is appended without any search. It shares the rank of a preceding -1,
                        // otherwise it takes Count+1. A later value above -1 still finds these
                        // entries smaller, is inserted ahead of them and pushes their ranks down.
                        if (c == -1)
                        {
                            if (List[List.Count - 1].sortdata == -1)
                            {
                                SortDTData data = new SortDTData();
                                data.pos = i;
                                data.sortpos = List[List.Count - 1].sortpos;
                                data.sortdata = c;
                                List.Add(data);

                                DaT.Rows[i][ZNamepossort] = data.sortpos;
                            }
                            else
                            {
                                SortDTData data = new SortDTData();
                                data.pos = i;
                                data.sortpos = List.Count + 1;
                                data.sortdata = c;
                                List.Add(data);

                                DaT.Rows[i][ZNamepossort] = data.sortpos;
                            }
                        }
                        else
                        {
                            bool isInsert = false;
                            for (int k = 0; k < List.Count; k++)
                            {

                                // At the first entry smaller than c, c takes that entry's rank,
                                // and every entry from k on moves down one, both in the list and
                                // in its table cell, which keeps ties tied. For example, inserting
                                // 6 into 8(1), 5(2), 5(2), 3(4) gives 6 rank 2, the fives 3, and
                                // the 3 rank 5.
                                if (List[k].sortdata < c)
                                {
                                    isInsert = true;
                                    SortDTData data = new SortDTData();
                                    data.pos = i;
                                    data.sortpos = List[k].sortpos;
                                    data.sortdata = c;

                                    for (int m = k; m < List.Count; m++)
                                    {
                                        List[m].sortpos = List[m].sortpos + 1;
                                        DaT.Rows[List[m].pos][ZNamepossort] = int.Parse(DaT.Rows[List[m].pos][ZNamepossort].ToString()) + 1;
                                    }

                                    List.Insert(k, data);
                                    DaT.Rows[i][ZNamepossort] = data.sortpos;
                                    break;
                                }
                                else if (List[k].sortdata == c)
                                {
                                    isInsert = true;
                                    bool isfindnotequal = false;
                                    for (int hh = k; hh < List.Count; hh++)
                                    {
                                        if (List[hh].sortdata < c)
                                        {
                                            isfindnotequal = true;
                                            SortDTData data = new SortDTData();
                                            data.pos = i;
                                            data.sortpos = List[k].sortpos;
                                            data.sortdata = c;

                                            for (int m = hh; m < List.Count; m++)
                                            {
                                                List[m].sortpos = List[m].sortpos + 1;
                                                DaT.Rows[List[m].pos][ZNamepossort] = int.Parse(DaT.Rows[List[m].pos][ZNamepossort].ToString()) + 1;
                                            }

                                            List.Insert(hh, data);
                                            DaT.Rows[i][ZNamepossort] = data.sortpos;
                                            break;
                                        }
                                    }
                                    if (isfindnotequal)
                                    {
                                        break;
                                    }

                                    SortDTData data1 = new SortDTData();
                                    data1.pos = i;
                                    data1.sortpos = List[k].sortpos;
                                    data1.sortdata = c;
                                    List.Add(data1);

                                    DaT.Rows[i][ZNamepossort] = data1.sortpos;

                                    break;
                                }
                            }
                            // A value smaller than every entry is appended with the rank after
                            // all entries, so ties above it count in full.
                            if (!isInsert)
                            {
                                SortDTData data = new SortDTData();
                                data.pos = i;
                                data.sortpos = List.Count + 1;
                                data.sortdata = c;
                                List.Add(data);

                                DaT.Rows[i][ZNamepossort] = data.sortpos;

                            }
                        }
                    }
                }
                else
                {
                    // Excluded rows still get a rank cell, set to -1.
                    DaT.Rows[i][ZNamepossort] = -1;
                }
            }
            #endregion
        }

        private void Init()
        {
            // When this external flag is set, only row 0 is excluded.
            if(Beldevo.Year_2017_Rep.Common.FxbHelper.PresentForXZHZ)
            {
                PosNoneed = new List<int>();
                PosNoneed.Add(0);
            }
            else
            {
                PosNoneed = new List<int>();
                string dqdm = string.Empty;
                for (int i = 0; i < DaT.Rows.Count; i++)
                {
                    // Otherwise, rows whose levelnum text differs from the configured level are
                    // excluded. At level 2, matching rows whose dqdm is nine characters ending in
                    // five zeros are excluded as well.
                    if (DaT.Rows[i]["levelnum"].ToString() == levelnum.ToString())//一级地区是合计行参与排序
                    {
                        if (levelnum == 2)
                        {
                            dqdm = DaT.Rows[i]["dqdm"].ToString();
                            if (dqdm.Length == 9 && dqdm.Substring(4, 5) == "00000")
                            {
                                PosNoneed.Add(i);
                            }
                        }
                    }
                    else //不是一级地区是合计行不参与排序
                    {
                        PosNoneed.Add(i);
                    }
                }
            }
            
        }

    }
}
