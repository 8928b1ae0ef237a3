/*
 * Ranks the rows of a copied DataTable column by column. Sort first lets Init decide which rows
 * are left out, then walks columns named f01, f02, and so on. For each column it picks, SortZn
 * adds a "<col>pos" column holding the row index and a "<col>sortpos" column, which InsertSort
 * fills with a rank where the highest value gets rank 1. The copy, the excluded-row list and the
 * added columns all live in shared fields, so Init must run before InsertSort, and Sort keeps that
 * order. GetDT hands back the working table with the rank columns, and Dispose empties and
 * releases it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Beldevo.Year_2017_Rep.View
{
    public class SortDTData
    {
        /// <summary>
        /// Row index in the working table, used to write rank changes back to that row.
        /// </summary>
        public int pos;
        /// <summary>
        /// Current rank. Equal values share one rank and the next rank skips past the tie, so 8, 5,
        /// 5, 3 give 1, 2, 2, 4.
        /// </summary>
        public int sortpos;
        /// <summary>
        /// Value parsed from the ranked column, compared against each later row to find its place.
        /// </summary>
        public double sortdata;
    }

    public class SortDT
    {
        /// <summary>
        /// Working copy of the caller's table; ranks are written here, never into the table passed
        /// in.
        /// </summary>
        private DataTable DaT;
        /// <summary>
        /// Number of columns skipped after each group of dataCon ranked columns; 0 ranks every
        /// column.
        /// </summary>
        private int Step;
        /// <summary>
        /// Row indexes Init marks as left out; InsertSort writes -1 as their rank and gives them no
        /// place in the ranking.
        /// </summary>
        private List<int> PosNoneed;

        /// <summary>
        /// After this GetDT returns null, and Sort must not be called again because Init reads
        /// DaT.Rows.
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
        /// Number of consecutive f-columns ranked before Step columns are skipped.
        /// </summary>
        int dataCon = 1;
        /// <summary>
        /// Value the "levelnum" column must match, compared as text, for a row to be ranked.
        /// </summary>
        private int levelnum = -1;
        public SortDT(System.Data.DataTable dt, int con, int ste, int level)
        {
            levelnum = level;
            Step = ste;
            dataCon = con;
            DaT = new DataTable();
            // Copy takes schema and rows, Clear empties it, and the loop re-adds every source row
            // by value, so the result has the same columns and values.
            DaT = dt.Copy();
            DaT.Clear();
            string temp = String.Empty;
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
        /// Includes the pos and sortpos columns added by Sort.
        /// </summary>
        public DataTable GetDT()
        {
            return DaT;
        }

        public bool Sort()
        {
            Init();
            int z = 0;
            int i = 1;
            string strZName = string.Empty;
            while (true)
            {
                strZName = string.Format("f{0:D2}", i);
                // The walk stops at the first absent name, even one that would only be skipped, so
                // a gap ends ranking of every later column.
                if (!DaT.Columns.Contains(strZName))
                {
                    break;
                }
                z++;
                // Each group of dataCon + Step columns has its first dataCon ranked. With dataCon
                // 1 and Step 2: f01 is ranked; f02 pushes z past 1, so i jumps to 4; f04 is
                // ranked; f05 jumps to 7; the ranked columns are f01, f04, f07 and so on.
                if (z > dataCon && Step != 0)
                {
                    z = 0;
                    i = i + Step;
                }
                else
                {
                    i++;
                    SortZn(strZName);
                }
            }
            return true;
        }
        /// <summary>
        /// Numbers every row, excluded ones too, in the pos column. Columns.Add throws if a column
        /// name already exists, so Sort can rank a given instance only once. Always returns true.
        /// </summary>
        private bool SortZn(string ZName)
        {
            string ZNamepos = ZName + "pos";
            string ZNamepossort = ZName + "sortpos";
            DaT.Columns.Add(ZNamepos, typeof(int));
            DaT.Columns.Add(ZNamepossort, typeof(int));
            string temp = String.Empty;
            for (int i = 0; i < DaT.Rows.Count; i++)
            {
                DaT.Rows[i][ZNamepos] = i;
            }
            InsertSort(ZName, ZNamepossort);

            return true;

        }
        /// <summary>
        /// 添加排序号
        /// </summary>
        /// <param name="ZName"></param>
        /// <param name="ZNamepossort"></param>
        private void InsertSort(string ZName, string ZNamepossort)
        {
            // Ranks by insertion. sortdatas stays ordered highest first, and each new row does one
            // of three things: it takes the rank of the first smaller entry, pushing that entry
            // and all after it down by one in both the list and the table; it ties with an equal
            // entry; or it goes to the end.
            List<SortDTData> sortdatas = new List<SortDTData>();
            for (int i = 0; i < DaT.Rows.Count; i++)
            {
                // Excluded rows drop to the else branch and get -1 in the rank column.
                if (!PosNoneed.Contains(i))
                {
                    // The first included row gets rank 1 whatever its value; later rows re-rank it
                    // as needed.
                    if (sortdatas.Count == 0)
                    {
                        SortDTData da0 = new SortDTData();
                        da0.pos = i;
                        da0.sortpos = 1;
                        // Double.Parse of the cell text throws when the text is not a number,
                        // which ends the whole Sort.
                        da0.sortdata = Double.Parse(DaT.Rows[i][ZName].ToString());
                        sortdatas.Add(da0);
                        DaT.Rows[i][ZNamepossort] = da0.sortpos;
                        continue;

                    }

                    double sdata = Double.Parse(DaT.Rows[i][ZName].ToString());
                    // -1 is never compared. It goes to the end, sharing the last rank when the
                    // entry before it is also -1 and taking Count + 1 otherwise. With 5, -1, -1
                    // the ranks are 1, 2, 2, and a later 7 pushes them to 2, 3, 3.
                    if (sdata == -1)
                    {
                        if (sortdatas[sortdatas.Count - 1].sortdata == -1)
                        {
                            SortDTData da0 = new SortDTData();
                            da0.pos = i;
                            da0.sortpos = sortdatas[sortdatas.Count - 1].sortpos;
                            da0.sortdata = sdata;
                            sortdatas.Add(da0);
                            DaT.Rows[i][ZNamepossort] = da0.sortpos;



                        }
                        else
                        {
                            SortDTData da0 = new SortDTData();
                            da0.pos = i;
                            da0.sortpos = sortdatas.Count + 1;
                            da0.sortdata = sdata;
                            sortdatas.Add(da0);
                            DaT.Rows[i][ZNamepossort] = da0.sortpos;

                        }
                        continue;

                    }
                    bool bIns = false;
                    for (int si = 0; si < sortdatas.Count; si++)
                    {
                        // First smaller entry found, so the new row takes its rank. For a list
                        // holding 5(1), a new 8 gets rank 1 and the 5 row becomes 2.
                        if (sortdatas[si].sortdata < sdata)
                        {
                            bIns = true;
                            SortDTData da0 = new SortDTData();
                            da0.pos = i;
                            da0.sortpos = sortdatas[si].sortpos;
                            da0.sortdata = sdata;

                            for (int ssi = si; ssi < sortdatas.Count; ssi++)
                            {
                                sortdatas[ssi].sortpos = sortdatas[ssi].sortpos + 1;
                                // Reads the stored rank back from the table and adds one, so the
                                // table stays in step with the list.
                                DaT.Rows[sortdatas[ssi].pos][ZNamepossort] = int.Parse(DaT.Rows[sortdatas[ssi].pos][ZNamepossort].ToString()) + 1;
                            }
                            sortdatas.Insert(si, da0);
                            DaT.Rows[i][ZNamepossort] = da0.sortpos;

                            break;

                        }
                        else if (sortdatas[si].sortdata == sdata)
                        {
                            // On a tie the new row shares the equal entry's rank. It is placed
                            // before the first smaller entry after it, shifting that entry and
                            // later ones down, or appended if none is smaller. A list of 8(1),
                            // 5(2) plus a new 5 becomes 8(1), 5(2), 5(2).
                            bIns = true;
                            bool isadd = false;
                            for (int sii = si; sii < sortdatas.Count; sii++)
                            {
                                if (sortdatas[sii].sortdata < sdata)
                                {
                                    isadd = true;
                                    SortDTData da0 = new SortDTData();
                                    da0.pos = i;
                                    da0.sortpos = sortdatas[si].sortpos;
                                    da0.sortdata = sdata;

                                    for (int ssi = sii; ssi < sortdatas.Count; ssi++)
                                    {
                                        sortdatas[ssi].sortpos = sortdatas[ssi].sortpos + 1;
                                        DaT.Rows[sortdatas[ssi].pos][ZNamepossort] = int.Parse(DaT.Rows[sortdatas[ssi].pos][ZNamepossort].ToString()) + 1;
                                    }
                                    sortdatas.Insert(sii, da0);
                                    DaT.Rows[i][ZNamepossort] = da0.sortpos;
                                    break;

                                }

                            }
                            if (isadd)
                            {
                                break;
                            }
                            else
                            {
                                SortDTData da0 = new SortDTData();
                                da0.pos = i;
                                da0.sortpos = sortdatas[si].sortpos;
                                da0.sortdata = sdata;
                                sortdatas.Add(da0);
                                DaT.Rows[i][ZNamepossort] = da0.sortpos;
                                break;
                            }


                        }


                    }
                    // Smaller than every entry, so it ranks after all of them at Count + 1; this
                    // is where ties leave a gap, as when 3 follows 8, 5, 5 and gets 4.
                    if (!bIns)
                    {
                        SortDTData da0 = new SortDTData();
                        da0.pos = i;
                        da0.sortpos = sortdatas.Count + 1;
                        da0.sortdata = sdata;
                        sortdatas.Add(da0);
                        DaT.Rows[i][ZNamepossort] = da0.sortpos;
                    }
                }
                else
                {
                    DaT.Rows[i][ZNamepossort] = -1;
                }

            }

        }
        //初始化
        private void Init()
        {
            // When this global flag is set, only row 0 is left out and the level checks are
            // skipped.
            if (Beldevo.Year_2017_Rep.Common.FxbHelper.PresentForXZHZ)
            {
                PosNoneed = new List<int>();
                PosNoneed.Add(0);
                return;
            }
            PosNoneed = new List<int>();
            var dqdm = string.Empty;
            for (int i = 0; i < DaT.Rows.Count; i++)
            {
                // Rows of another level are left out. At level 2, rows whose dqdm has nine
                // characters with the last five all "0" are left out as well.
                if (DaT.Rows[i]["levelnum"].ToString() == levelnum.ToString())
                {
                    if (levelnum == 2)
                    {
                        dqdm = DaT.Rows[i]["dqdm"].ToString();
                        if (dqdm.Length == 9 && dqdm.Substring(4, 5) == "00000")
                            PosNoneed.Add(i);
                    }
                }
                else
                {
                    PosNoneed.Add(i);
                }
            }
        }


    }
}
