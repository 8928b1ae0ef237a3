/*
 * Splits money amounts from a one-row source table into three child tables, keyed 411, 413 and 61,
 * in proportion to weighted headcounts, and then keeps related cells consistent across those child
 * tables. The static state is shared by every executor and must be assigned before any split: the
 * per-key student counts in NPJXSS and the Setting with its region, affiliation and school-type
 * codes. SetMapping must run before the indexer that turns sign names into column names.
 * ValueSplit picks a ratio formula from the school-type code, and the SplitCell family builds on
 * it, splitting parts first and then the totals whose children are checked against those parts.
 * The balancing methods shift amounts between child tables so that limits hold while each cell's
 * sum over the child tables is unchanged; failures are collected in Exceptions or logged rather
 * than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Unity;
using Beldevo.Model._2015;
using IxvoLia.Model;
using log4net;

namespace Beldevo.JTableLibCollection
{
    /// <summary>
    /// Abstract base type. Each instance owns its source table, child tables, column mapping and
    /// exception list, while the student counts, Setting, DataState and the Extend flags and totals
    /// are static and shared by every instance and derived type. Derived executors put their own
    /// work in Split.
    /// </summary>
    public abstract class JTableZXXCFAutoExecutor
    {
        /// <summary>
        /// 各类型人均学生数
        /// </summary>
        private static Dictionary<int, Double> _NPJXSS;
        /// <summary>
        /// 各地市本级人均学生数
        /// </summary>
        private static Dictionary<int, Double> _NPJSBJDXSS;
        /// <summary>
        /// 各学校类别的武初比
        /// </summary>
        private static Dictionary<int, Double> _WPJZGS;
        /// <summary>
        /// 某地该单位的设置
        /// </summary>
        private static JTableSetting _Setting;

        /// <summary>
        /// 标记某值
        /// </summary>
        public static bool ExtendAllreadySet = false;

        /// <summary>
        /// 一次值
        /// </summary>
        public static bool ExtendGaoZhongHasHuoShiBuZhu = false;

        /// <summary>
        /// 一次值
        /// </summary>
        public static bool ExtendGaoZhongHasMianFeiJiaoKeShu = false;

        /// <summary>
        /// 住宿费-中学
        /// </summary>
        public static bool ExtendZhuSuFeiFree = false;
        /// <summary>
        /// 学费-高中
        /// </summary>
        public static bool ExtendxueFeiFree = false;
        /// <summary>
        /// 事业费-高中
        /// </summary>
        public static bool ExtendshiYeFree = false;

        /// <summary>
        /// 某个值
        /// </summary>
        public static long ExtendGaoZhongHasHuoShiBuZhuTotalValue = 0;

        /// <summary>
        /// 某个值
        /// </summary>
        public static long ExtendGaoZhongHasMianFeiJiaoKeShuTotalValue = 0;
        /// <summary>
        /// 某个值
        /// </summary>
        public static long ExtendZhuSuFeiValue = 0;
        /// <summary>
        /// 某个值
        /// </summary>
        public static long ExtendxueFeiValue = 0;
        /// <summary>
        /// 某个值
        /// </summary>
        public static long ExtendshiYeValue = 0;

        /// <summary>
        /// 记录某些值
        /// </summary>
        private static ModelJTableDataState _DataState;

        /// <summary>
        /// Case-insensitive map from keys of the form $Sign[p1,p2]$ to data column names. It stays
        /// null until SetMapping runs, so the indexer fails if it is used before then.
        /// </summary>
        private Dictionary<string, string> mappingDic;

        /// <summary>
        /// One-row table of totals; every read and write in this class uses row 0.
        /// </summary>
        private DataTable _SourceTable;

        /// <summary>
        /// 从那个表中拆分
        /// </summary>
        private Dictionary<int, DataTable> _ChildTables;

        /// <summary>
        /// Collects messages for splits or adjustments that could not be completed. Methods append
        /// here and return or carry on instead of throwing, so callers should inspect it after a
        /// run.
        /// </summary>
        private List<string> _Exceptions;

        public List<string> Exceptions
        {
            // Created once by the constructor and never replaced, because the setter is private
            // and this class does not call it.
            get { return _Exceptions; }
            private set { _Exceptions = value; }
        }

        /// <summary>
        /// The message goes through string.Format, so any literal braces in the format would be
        /// read as placeholders.
        /// </summary>
        private void AddException(string format, params object[] args)
        {
            Exceptions.Add(string.Format(format, args));
        }

        /// <summary>
        /// Only the exception list is created here; SourceTable, ChildTables and the mapping stay
        /// null until a caller assigns them.
        /// </summary>
        public JTableZXXCFAutoExecutor()
        {
            Exceptions = new List<string>();
        }


        /// <summary>
        /// 各类型人均学生数
        /// </summary>
        public static Dictionary<int, Double> NPJXSS
        {
            // Must hold keys 411, 413 and 61 before any overload that uses the default counts
            // runs, because those overloads index it directly and a missing key throws
            // KeyNotFoundException.
            get { return _NPJXSS; }
            set { _NPJXSS = value; }
        }

        /// <summary>
        /// 各地市本级人均学生数
        /// </summary>
        public static Dictionary<int, Double> NPJSBJDXSS
        {
            // Stored for shared use; no method in this class reads it.
            get { return _NPJSBJDXSS; }
            set { _NPJSBJDXSS = value; }
        }

        /// <summary>
        /// 各学校类别的武初比
        /// </summary>
        public static Dictionary<int, Double> WPJZGS
        {
            // Stored for shared use; no method in this class reads it.
            get { return _WPJZGS; }
            set { _WPJZGS = value; }
        }

        /// <summary>
        /// 某地该单位的设置
        /// </summary>
        public static JTableSetting Setting
        {
            // The ValueSplit overloads without explicit codes read DQDM, LSGXDM and XXLBDM from
            // here, so it must be set before any of them runs, even when the free check is
            // skipped.
            get { return _Setting; }
            set { _Setting = value; }
        }

        /// <summary>
        /// 记录某些值
        /// </summary>
        public static ModelJTableDataState DataState
        {
            // Shared by all executors; this class stores it but never reads it.
            get { return _DataState; }
            set { _DataState = value; }
        }

        /// <summary>
        /// 是否免费
        /// </summary>
        /// <param name="strDQDM"></param>
        /// <param name="lsgxdm"></param>
        /// <returns></returns>
        public bool CheckForFreeMoney(string strDQDM, short lsgxdm)
        {
            // Trim is called on the code, so a null strDQDM throws NullReferenceException.
            string deqy = strDQDM.Trim();

            // Any of these four affiliation codes counts as free on its own, before the region
            // code is looked at.
            if (lsgxdm == 11 || lsgxdm == 12
                || lsgxdm == 21 || lsgxdm == 22)
            {
                return true;
            }

            // Codes shorter than four characters skip the prefix test and fall through to false.
            if (deqy.Length >= 4)
            {
                string qy = deqy.Substring(0, 4);

                // A match on either four-character prefix also counts as free.
                if (qy == "6553" || qy == "2327")
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Skips the free check and keys the three amounts 411, 413 and 61, matching slot order 0,
        /// 1 and 2 of the array overloads. The min-based SplitCellWithQiZhongAndChildren overload
        /// looks up these keys once for each child table.
        /// </summary>
        public Dictionary<int,long> ValueSplit( long lgAllMoney)
        {
            long[] arrRet = ValueSplit(true , lgAllMoney);

            return new Dictionary<int, long>(){
                {411,arrRet[0]},
                {413,arrRet[1]},
                {61,arrRet[2]}
            };
        }
       // 按人数折分
        public long[] ValueSplit(bool ignoreFree,long lgAllMoney)
        { 
            // Uses the shared counts for 411, 413 and 61 as GaoZhongStuNum, ChuZhongStuNum and
            // XiaoXueStuNum, in that order.
            return ValueSplit(ignoreFree, Setting.DQDM, Setting.LSGXDM, Setting.XXLBDM, lgAllMoney, NPJXSS[411], NPJXSS[413], NPJXSS[61]);
        }


        public long[] ValueSplit(bool ignoreFree, long lgAllMoney,double GaoZhongStuNum,double ChuZhongStuNum,double XiaoXueStuNum)
        {
            // Takes codes from the shared Setting but headcounts from the caller, so a split can
            // use counts other than NPJXSS.
            return ValueSplit(ignoreFree, Setting.DQDM, Setting.LSGXDM, Setting.XXLBDM, lgAllMoney, GaoZhongStuNum, ChuZhongStuNum, XiaoXueStuNum);
        }
        // 按人数折分
        public long[] ValueSplit(bool ignoreFree, string strDQDM, short strLSGXDM, short xxlbdm, long lgAllMoney,double GaoZhongStuNum,double ChuZhongStuNum,double XiaoXueStuNum)
        {
            // Levels that the chosen formula does not fill stay zero. For a school-type code other
            // than 412, 414 or 415, all three slots come back zero and the amount is not
            // distributed.
            long lgGaoZhongMoney = 0; 
            long lgChuZhongMoney = 0;
            long lgXiaoXueMoney = 0;


            bool blnFreeMoney = false;
            
           // With ignoreFree true, the region and affiliation codes are never consulted and
           // blnFreeMoney stays false.
           if (!ignoreFree)
            {
                blnFreeMoney = CheckForFreeMoney(strDQDM, strLSGXDM);
            }
             
           
            // 412 and 415 take the free flag into account; 414 never does, so a free unit of that
            // type is still split by ratio.
            switch (xxlbdm)
            {
                case 412:
                    WanZhongSplit(blnFreeMoney, lgAllMoney, GaoZhongStuNum, ChuZhongStuNum, out lgGaoZhongMoney, out lgChuZhongMoney);
                    break;
                case 414:
                    JiuNianZhiSplit(lgAllMoney, ChuZhongStuNum, XiaoXueStuNum, out lgChuZhongMoney, out lgXiaoXueMoney);
                    
                    break;
                case 415:
                    ShiErNianZhiSplit(blnFreeMoney, lgAllMoney, GaoZhongStuNum, ChuZhongStuNum, XiaoXueStuNum, out lgGaoZhongMoney, out lgChuZhongMoney, out lgXiaoXueMoney);
                    
                    break;
            }
            
            // Slot order is GaoZhong, ChuZhong, XiaoXue, the same order in which GetChildValue and
            // SetChildValue map to keys 411, 413 and 61.
            return new long[] { lgGaoZhongMoney , lgChuZhongMoney , lgXiaoXueMoney  } ;
        }

        /// <summary>
        /// Weights each ChuZhong student at 5/6 of a GaoZhong student. The GaoZhong share is
        /// truncated to long and ChuZhong gets the rest, so the two parts always add up to
        /// lgAllMoney.
        /// </summary>
        public void WanZhongSplit(bool blnFreeMoney, long lgAllMoney,double GaoZhongStuNum,double ChuZhongStuNum, out long lgGaoZhongMoney, out long lgChuZhongMoney)
        {
            // When free, the whole amount goes to GaoZhong and nothing is split.
            if (blnFreeMoney)
            {
                lgGaoZhongMoney = lgAllMoney;
                lgChuZhongMoney = 0;
                return;
            }

            // With no students at either level both outputs are zero, so the amount is not placed
            // anywhere.
            if (GaoZhongStuNum == 0 && ChuZhongStuNum == 0)
            {
                lgChuZhongMoney = 0;
                lgGaoZhongMoney = 0;
                return;
            }
            // If only one level has students, that level takes the whole amount.
            if (GaoZhongStuNum == 0)
            {
                lgChuZhongMoney = lgAllMoney;
                lgGaoZhongMoney = 0;
                return;
            }
            if (ChuZhongStuNum == 0)
            {
                lgGaoZhongMoney = lgAllMoney;
                lgChuZhongMoney = 0;
                return;
            }

            // Example: 10 GaoZhong and 12 ChuZhong students give 5*12/(6*10) = 1, so 1100 / (1 +
            // 1) = 550 for GaoZhong and the remaining 550 for ChuZhong.
            lgGaoZhongMoney = (long)(lgAllMoney / (1 + (5.0 * ChuZhongStuNum) / (6.0 * GaoZhongStuNum)));
            lgChuZhongMoney = lgAllMoney - lgGaoZhongMoney;
        }

        /// <summary>
        /// Weights each XiaoXue student at 10/11 of a ChuZhong student. The ChuZhong share is
        /// truncated and XiaoXue takes the remainder, so the parts sum to lgAllMoney; there is no
        /// free case here.
        /// </summary>
        public void JiuNianZhiSplit(long lgAllMoney, double ChuZhongStuNum,double XiaoXueStuNum,out long lgChuZhongMoney, out long lgXiaoXueMoney)
        {
            // With no students at either level the amount is dropped and both outputs are zero.
            if (ChuZhongStuNum == 0 && XiaoXueStuNum == 0)
            {
                lgXiaoXueMoney = 0;
                lgChuZhongMoney = 0;
                return;
            }
            if (ChuZhongStuNum == 0)
            {
                lgXiaoXueMoney = lgAllMoney;
                lgChuZhongMoney = 0;
                return;
            }
            if (XiaoXueStuNum == 0)
            {
                lgChuZhongMoney = lgAllMoney;
                lgXiaoXueMoney = 0;
                return;
            }

            // Example: 10 ChuZhong and 11 XiaoXue students give 11*10/(10*11) = 1, so 1000 splits
            // into 500 and 500.
            lgChuZhongMoney = (long)(lgAllMoney / (1 + (XiaoXueStuNum * 10.0) / (ChuZhongStuNum * 11.0)));
            lgXiaoXueMoney = lgAllMoney - lgChuZhongMoney;
        }

        /// <summary>
        /// Chains the two ratios: GaoZhong against ChuZhong at 6:5 per student, and ChuZhong
        /// against XiaoXue at 11:10. Each combination of empty levels is resolved first, so that
        /// the general formula never divides by a zero count.
        /// </summary>
        public void ShiErNianZhiSplit(bool blnFreeMoney, long lgAllMoney, double GaoZhongStuNum, double ChuZhongStuNum, double XiaoXueStuNum, out long lgGaoZhongMoney, out long lgChuZhongMoney, out long lgXiaoXueMoney)
        {
            // When free, everything goes to GaoZhong, as in WanZhongSplit.
            if (blnFreeMoney)
            {
                lgGaoZhongMoney = lgAllMoney;
                lgChuZhongMoney = 0;
                lgXiaoXueMoney = 0;
                return;
            }

            // If all three counts are zero, every output is zero and the amount is not
            // distributed.
            if (GaoZhongStuNum == 0 && ChuZhongStuNum == 0 && XiaoXueStuNum == 0)
            {
                lgXiaoXueMoney = 0;
                lgGaoZhongMoney = 0;
                lgChuZhongMoney = 0;
                return;
            }
            if (GaoZhongStuNum == 0 && ChuZhongStuNum == 0)
            {
                lgXiaoXueMoney = lgAllMoney;
                lgGaoZhongMoney = 0;
                lgChuZhongMoney = 0;
                return;
            }
            if (GaoZhongStuNum == 0 && XiaoXueStuNum == 0)
            {
                lgChuZhongMoney = lgAllMoney;
                lgGaoZhongMoney = 0;
                lgXiaoXueMoney = 0;
                return;
            }
            if (ChuZhongStuNum == 0 && XiaoXueStuNum == 0)
            {
                lgGaoZhongMoney = lgAllMoney;
                lgChuZhongMoney = 0;
                lgXiaoXueMoney = 0;
                return;
            }
            // With no GaoZhong students this reduces exactly to the 414 split of the whole amount.
            if (GaoZhongStuNum == 0)
            {
                lgGaoZhongMoney = 0;
                JiuNianZhiSplit(lgAllMoney, ChuZhongStuNum, XiaoXueStuNum, out lgChuZhongMoney, out lgXiaoXueMoney);
                return;
            }
            if (ChuZhongStuNum == 0)
            {
                lgChuZhongMoney = 0;
                // Here the weighting is GaoZhong against XiaoXue at 1.32 per student. Example: 10
                // GaoZhong and 13.2 XiaoXue students give 1000*13.2/(13.2+13.2) = 500, and the
                // remaining 500 goes to XiaoXue.
                lgGaoZhongMoney = (long)(GaoZhongStuNum * lgAllMoney * 1.32 / (XiaoXueStuNum + GaoZhongStuNum * 1.32));
                lgXiaoXueMoney = lgAllMoney - lgGaoZhongMoney;
                return;
            }
            if (XiaoXueStuNum == 0)
            {
                lgXiaoXueMoney = 0;
                // blnFreeMoney is already known to be false at this point, so this is the plain
                // ratio split between GaoZhong and ChuZhong.
                WanZhongSplit(blnFreeMoney, lgAllMoney,GaoZhongStuNum, ChuZhongStuNum, out lgGaoZhongMoney, out lgChuZhongMoney);
                return;
            }

            // Example: 10 GaoZhong, 12 ChuZhong and 13.2 XiaoXue students give 5*12/(6*10) = 1 and
            // 10*13.2/(11*12) = 1, so the divisor is 1 + 1*(1+1) = 3 and 900 gives 300 to
            // GaoZhong.
            lgGaoZhongMoney = (long)(lgAllMoney / (1 + 5.0 * ChuZhongStuNum / (6.0 * GaoZhongStuNum) * (1 + 10.0 * XiaoXueStuNum / (11.0 * ChuZhongStuNum))));
            long lgMoneyAfterGZ = lgAllMoney - lgGaoZhongMoney;

            // The remainder left after the truncated GaoZhong share goes through the two-level
            // split, so all three parts still add up to lgAllMoney. In the example above, 600
            // splits into 300 and 300.
            JiuNianZhiSplit(lgMoneyAfterGZ, ChuZhongStuNum, XiaoXueStuNum, out lgChuZhongMoney, out lgXiaoXueMoney);
        }

        
        /// <summary>
        /// Replaces any earlier mapping. Only items with both OrgPos and OrgPosition produce a key,
        /// built from Sign and the comma-joined positions. A duplicate key, even one differing only
        /// in case, makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public void SetMapping(ModelJTableMapping mapping)
        {
            this.mappingDic = new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase);
            List<ModelJTableMappingItem> items = mapping.Items;

            for (int i = 0; i < items.Count; i++)
            {
                if (!string.IsNullOrEmpty(items[i].OrgPos)
                    && items[i].OrgPosition != null)
                {
                    string cellName = string.Format("${0}[{1}]$", mapping.Sign, string.Join(",", items[i].OrgPosition));
                    mappingDic.Add(cellName, items[i].DataColumnName);
                }
            }
        }

        public DataTable SourceTable
        {
            // Must be assigned, with at least one row, before any read or split.
            get { return _SourceTable; }
            set { _SourceTable = value; }
        }

        /// <summary>
        /// 从那个表中拆分
        /// </summary>
        public Dictionary<int, DataTable> ChildTables
        {
            // Keyed by school-type code. GetChildValue and SetChildValue touch only keys 411, 413
            // and 61, while the balancing methods walk whatever keys are present, in the
            // dictionary's enumeration order.
            get { return _ChildTables; }
            set { _ChildTables = value; }
        }

        /// <summary>
        /// Does nothing in the base class. Derived executors override it and may receive other
        /// executors to combine with, as AddExecutorsValue and RemoveExecutorsValue do.
        /// </summary>
        public virtual void Split(params JTableZXXCFAutoExecutor[] executor)
        {
        }

        public long GetSourceCellValue(string cellName)
        {
            // Reads row 0 of SourceTable through the Achieve extension; cellName is a column name,
            // not a mapped sign name.
            return this.SourceTable.Achieve<long>(0 , cellName);
        }

        public void SetSourceCellValue(string cellName,long value)
        {
            this.SourceTable.SetRow(0, cellName, value);
        }

        public void SetXXLBDMCellValue(int xxlbdm,string cellName,long value)
        {
            // A school-type code without a child table is silently ignored.
            if (this.ChildTables.ContainsKey(xxlbdm))
            {
                this.ChildTables[xxlbdm].SetRow(0, cellName, value);
            }
        }

        public long GetXXLBDMCellValue(int xxlbdm,string cellName)
        {
            if (this.ChildTables.ContainsKey(xxlbdm))
            {
                return this.ChildTables[xxlbdm].Achieve<long>(0, cellName);
            }
            // Returns 0 when no child table exists for the code, which a caller cannot tell apart
            // from a stored zero.
            return 0;
        }

        public void SetXXLBDMCellValueNext(int xxlbdm, string cellName, long value)
        {
            if (!this.ChildTables.ContainsKey(xxlbdm))
            {
                return;
            }

            // Keys come in dictionary enumeration order, and the scan starts at xxlbdm's position
            // in that order. Every key scanned must exist in NPJXSS, or the lookup throws.
            int[] keys = this.ChildTables.Keys.ToArray();

            for (int i = Array.IndexOf(keys,xxlbdm); i < keys.Length; i++)
            {
                // The value goes to the first level from xxlbdm onward that has students, so at
                // most one write happens.
                if (NPJXSS[keys[i]] > 0)
                {
                    this.ChildTables[keys[i]].SetRow(0, cellName, value);
                    break;
                }
            }
        }

        /// <summary>
        /// 添加其中数到指定单元格
        /// </summary>
        /// <param name="cellSignName">添加的单元格名字</param>
        /// <param name="executorsSignCellName">要添加子单元格名字</param>
        /// <param name="executors"></param>
        public void AddExecutorsValue(string cellSignName, string executorsSignCellName, params JTableZXXCFAutoExecutor[] executors)
        {
            // 转换走映射到实际单元格名字
            cellSignName = this[cellSignName];

            // The sign mapping above has already run at this point and throws on an unknown name
            // even when no executors are given; with none, nothing is written. Each executor
            // resolves executorsSignCellName through its own mapping. Example: this source 100
            // with children [50,30,20], plus one executor holding 40 and [20,10,10], writes 140
            // and [70,40,30].
            if (executors != null && executors.Length > 0)
            {
                // Children are read once before the loop and accumulated in this local array, so
                // each executor's slots add position by position.
                long[] cfs = this.GetChildValue(cellSignName);

                long src = this.GetSourceCellValue(cellSignName);

                foreach (var executor in executors)
                {
                    src += executor.GetSourceCellValue(executor[executorsSignCellName]);
                    long[] scfs = executor.GetChildValue(executor[executorsSignCellName]);

                    for (int i = 0; i < cfs.Length; i++)
                    {
                        cfs[i] += scfs[i] ;
                    }
                }

                // Child values are written before the source value; both writes go to the mapped
                // column in this executor's own tables.
                this.SetChildValue(cellSignName, cfs);
                this.SetSourceCellValue(cellSignName, src);
            }
        }

        /// <summary>
        /// 从合计中扣除其中数
        /// </summary>
        /// <param name="cellSignName"></param>
        /// <param name="executorsSignCellName"></param>
        /// <param name="executors"></param>
        public void RemoveExecutorsValue(string cellSignName, string executorsSignCellName, params JTableZXXCFAutoExecutor[] executors)
        {
            // 转换走映射到实际单元格名字
            cellSignName = this[cellSignName];

            // Mirrors AddExecutorsValue with subtraction. Both the total and each child slot are
            // reduced by the executors' mapped cells, and nothing stops the results from going
            // negative. As in the add case, the mapping above runs even when no executors are
            // given.
            if (executors != null && executors.Length > 0)
            {
                long src = GetSourceCellValue(cellSignName);
                long[] cfs = GetChildValue(cellSignName);

                foreach (var executor in executors)
                {
                    src -= executor.GetSourceCellValue(executor[executorsSignCellName]);

                    long[] scfs = executor.GetChildValue(executor[executorsSignCellName]);
                    for (int i = 0; i < cfs.Length; i++)
                    {
                        cfs[i] -= scfs[i];
                    }
                }


                this.SetChildValue(cellSignName, cfs);
                this.SetSourceCellValue(cellSignName, src);
            }
        }

        /// <summary>
        /// 将单元格的值按人数比例直接拆分到子表中
        /// </summary>
        /// <param name="cellName"></param>
        public void SplitCell(string cellName)
        {
            // Defaults to skipping the free check, so the split depends only on the shared counts
            // and the school-type code.
            SplitCell(cellName, true);
        }

        public void SplitCell(string cellName , bool ignoreFree)
        {
            long srcValue = this.SourceTable.Achieve<long>(0, cellName);

            // A zero or negative total is not split; all three child slots are set to zero
            // instead.
            if (srcValue <= 0)
            {
                this.SetChildValue(cellName, new long[3]);
                return;
            }


            // Uses Setting and the shared NPJXSS counts.
            long[] cfs= this.ValueSplit(ignoreFree, srcValue);

            this.SetChildValue(cellName,cfs);
        }

        public void SplitCell(string cellName, bool ignoreFree ,double GaoZhongStuNum,double ChuZhongStuNum,double XiaoXueStuNum)
        {
            long srcValue = this.SourceTable.Achieve<long>(0, cellName);


            // Same guard as the other overload: a non-positive total zeroes the children.
            if (srcValue <= 0)
            {
                this.SetChildValue(cellName, new long[3]);
                return;
            }


            // Uses the caller's headcounts in place of NPJXSS, with the codes still taken from
            // Setting.
            long[] cfs = this.ValueSplit(ignoreFree, srcValue, GaoZhongStuNum, ChuZhongStuNum, XiaoXueStuNum);

            this.SetChildValue(cellName, cfs);
            
        }

        public long[] GetChildValue(string cellName)
        {
            // A slot whose child table is missing stays 0, so the result always has three
            // elements.
            long[] values = new long[3];

            if (this.ChildTables.ContainsKey(411))
            {
                values[0] = this.ChildTables[411].Achieve<long>(0 , cellName);
            }

            if (this.ChildTables.ContainsKey(413))
            {
                values[1] = this.ChildTables[413].Achieve<long>(0 , cellName);
            }

            if (this.ChildTables.ContainsKey(61))
            {
                values[2] = this.ChildTables[61].Achieve<long>(0 , cellName);
            }

            return values;
        }
        /// <summary>
        /// 将子值填入单元格
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="cfs"></param>
        public void SetChildValue(string cellName , params long[] cfs)
        {
            // cfs needs an element for every slot whose table exists. Each slot is written only if
            // its table is present, so the amount for a missing table is simply not stored.
            if (this.ChildTables.ContainsKey(411))
            {
                this.ChildTables[411].SetRow(0 , cellName , cfs[0]);
            }

            if (this.ChildTables.ContainsKey(413))
            {
                this.ChildTables[413].SetRow(0 , cellName , cfs[1]);
            }

            if (this.ChildTables.ContainsKey(61))
            {
                this.ChildTables[61].SetRow(0 , cellName , cfs[2]);
            }
        }

        /// <summary>
        /// 拆分有其中数的单元格和其中数
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="qiZhongCellNames"></param>
        public void SplitBothCellAndQiZhong(string cellName , params string[] qiZhongCellNames)
        {
            // Passes true for isQizhongShu: the named cells are a subset of the total, and
            // whatever the total has beyond them is split by headcount.
            SplitBothCellAndQiZhongAndChildren(true , cellName , qiZhongCellNames);
        }

        /// <summary>
        /// 拆分有其中数的单元格
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="qiZhongCellNames"></param>
        public void SplitCellWithQiZhong(string cellName , params string[] qiZhongCellNames)
        {
            // Assumes the parts are already split; only the total is computed here.
            SplitCellWithQiZhongAndChildren(true ,cellName , qiZhongCellNames);
        }

        /// <summary>
        /// 拆分有其中数的单元格,开了教控处
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="qiZhongCellNames"></param>
        public void SplitCellWithQiZhong(string cellName,double GaoZhongStuNum,double ChuZhongStuNum,double XiaoXueStuNum, params string[] qiZhongCellNames)
        {
            // Same as the overload above, but the remainder is split with the given headcounts
            // instead of NPJXSS.
            SplitCellWithQiZhongAndChildren(true, cellName, GaoZhongStuNum,ChuZhongStuNum,XiaoXueStuNum, qiZhongCellNames);
        }

        /// <summary>
        /// 拆分有其中数的单元格
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="qiZhongCellValue"></param>
        /// <param name="qiZhongCellCFValues"></param>
        public void SplitCellWithQiZhong(string cellName, long qiZhongCellValue, long[] qiZhongCellCFValues)
        {

            long srcValue = this.SourceTable.Achieve<long>(0, cellName);


            // A non-positive total zeroes the children before the part arguments are checked.
            if (srcValue <= 0)
            {
                this.SetChildValue(cellName, new long[3]);
                return;
            }

            // On a wrong array length, or a sum that does not match qiZhongCellValue, the method
            // logs and returns without writing child values, and nothing is added to Exceptions.
            if (qiZhongCellCFValues.Length != 3)
            {
                log.Error("参数qiZhongCellCFValues 错误", new ArgumentException("参数qiZhongCellCFValues 错误"));
                return;
            }

            if (qiZhongCellValue != qiZhongCellCFValues.Sum())
            {
                log.Error("其中数或分项没有拆分正确" ,
                    new Exception("其中数或分项没有拆分正确"));
                return;
            }

            
            long unSplitValue = srcValue - qiZhongCellValue;
            // The remainder is split with the shared counts and Setting, with the free check
            // skipped.
            long[] remainSplitValue = ValueSplit(true, unSplitValue);


            // Adds into the caller's array, so qiZhongCellCFValues holds the final split
            // afterwards. Example: total 1000, part 400 split as [200,100,100], remainder 600
            // split as [300,200,100], gives [500,300,200].
            for (int i = 0; i < qiZhongCellCFValues.Length; i++)
            {
                qiZhongCellCFValues[i] +=  remainSplitValue[i];
            }

            this.SetChildValue(cellName , qiZhongCellCFValues);
        }

        /// <summary>
        /// 拆分有某个列及其子列的单元格
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="childrenCellNames"></param>
        public void SplitBothCellAndChildren(string cellName , params string[] childrenCellNames)
        {
            // Passes false: the named cells must make up the total exactly, or an exception is
            // recorded and nothing is written for the total.
            SplitBothCellAndQiZhongAndChildren(false, cellName , childrenCellNames);
        }


        /// <summary>
        /// 拆分有某个列及其子列的单元格
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="childrenCellNames"></param>
        public void SplitCellWithChildren(string cellName , params string[] childrenCellNames)
        {
            SplitCellWithQiZhongAndChildren(false ,  cellName , childrenCellNames);
        }

        /// <summary>
        /// 拆分某个列及其子列的单元格
        /// </summary>
        /// <param name="isQizhongShu"></param>
        /// <param name="cellName"></param>
        /// <param name="qiZhongOrChildrenCellNames"></param>
        public void SplitBothCellAndQiZhongAndChildren(bool isQizhongShu, string cellName , params string[] qiZhongOrChildrenCellNames)
        {
            // Parts are split by headcount first so that the total can then be built from their
            // child values. Without this step the consistency check below would compare against
            // child values left from earlier.
            foreach (string _cellName in qiZhongOrChildrenCellNames)
            {
                this.SplitCell(_cellName);
            }

            SplitCellWithQiZhongAndChildren(isQizhongShu, cellName , qiZhongOrChildrenCellNames);
        }


        public void SplitCellWithQiZhongAndChildren(bool isQizhongShu, string cellName , params string[] qiZhongOrChildrenCellNames)
        {
            // Falls back to the shared counts for keys 411, 413 and 61.
            SplitCellWithQiZhongAndChildren(isQizhongShu,cellName,NPJXSS[411],NPJXSS[413],NPJXSS[61],qiZhongOrChildrenCellNames);
        }


        /// <summary>
        /// 拆分子值不全的单元格
        /// </summary>
        /// <param name="isQizhongShu"></param>
        /// <param name="cellName"></param>
        /// <param name="qiZhongOrChildrenCellNames"></param>
        public void SplitCellWithQiZhongAndChildren(bool isQizhongShu, string cellName,double GaoZhongStuNum,double ChuZhongStuNum,double XiaoXueStuNum, params string[] qiZhongOrChildrenCellNames)
        {
            long srcValue = this.SourceTable.Achieve<long>(0, cellName);

            // A non-positive total zeroes the children and skips the part checks entirely.
            if (srcValue <= 0)
            {
                this.SetChildValue(cellName, new long[3]);
                return;
            }

            long AllPartValue = 0;
            long[] AllPartCF = new long[3];
            

            // Each part must already be split, with its source value equal to the sum of its three
            // children. The first mismatch records an exception and returns, leaving the total's
            // children untouched.
            foreach (string name in qiZhongOrChildrenCellNames)
            {
               long PartValue = GetSourceCellValue(name);
               long[] PartCF = GetChildValue(name);

                if (PartValue != PartCF.Sum())
                {
                    AddException(
                        "其中数或分项没有拆分正确 SplitCellWithQiZhongAndChildren(bool isQizhongShu={0}, string cellName={1}, params string[] qiZhongOrChildrenCellNames={2})",
                        isQizhongShu, cellName, qiZhongOrChildrenCellNames);
                    return;
                }

                AllPartValue += PartValue;
                AllPartCF[0] += PartCF[0];
                AllPartCF[1] += PartCF[1];
                AllPartCF[2] += PartCF[2];
            }

            if (isQizhongShu)
            {

                // Example: a total of 1000 with parts summing to 600 as [300,200,100] leaves 400.
                // If that splits as [200,100,100] by the given counts, the result is
                // [500,300,200]. A zero or negative remainder adds nothing, and the part sums are
                // written as they are.
                long unSplitCFValue = srcValue - AllPartValue;


                if (unSplitCFValue > 0)
                {
                    long[] remainCFValues = this.ValueSplit(true, unSplitCFValue,GaoZhongStuNum, ChuZhongStuNum, XiaoXueStuNum);

                    for (int i = 0; i < AllPartCF.Length; i++)
                    {
                        AllPartCF[i] += remainCFValues[i];
                    }
                }

                this.SetChildValue(cellName, AllPartCF);

            }
            else
            {
                // When the parts are the full breakdown, the total's children are simply the
                // summed part children, and they are written only on an exact match.
                if (srcValue == AllPartValue)
                {
                    this.SetChildValue(cellName, AllPartCF);
                }
                else
                {
                    AddException(
                        "小计不等于分项之和 SplitCellWithQiZhongAndChildren(bool isQizhongSh={0}, string cellName={1}, params string[] qiZhongOrChildrenCellNames={2})",
                        isQizhongShu, cellName, qiZhongOrChildrenCellNames);
                }
            }
        }

        /// <summary>
        /// 主要用在高中 其中数作为合计数 ，其他数作为合计数 表现类似于中职
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="additionCellNames"></param>
        public void Addition(string cellName , params string[] additionCellNames)
        {
            long srcValue = this.SourceTable.Achieve<long>(0, cellName);

            if (srcValue <= 0)
            {
                this.SetChildValue(cellName, new long[3]);
                return;
            }

            long AllPartValue = 0;
            long[] AllPartCF = new long[3];


            // Each part must already be consistently split; otherwise an exception is recorded and
            // nothing is written.
            foreach (string name in additionCellNames)
            {
                long PartValue = GetSourceCellValue(name);
                long[] PartCF = GetChildValue(name);

                if (PartValue != PartCF.Sum())
                {
                    AddException(
                        "其中数或分项没有拆分正确 Addition(string cellName={0}, params string[] additionCellNames={1})" ,
                        cellName , additionCellNames);
                    return;
                }

                AllPartValue += PartValue;
                AllPartCF[0] += PartCF[0];
                AllPartCF[1] += PartCF[1];
                AllPartCF[2] += PartCF[2];
            }

            // Unlike the isQizhongShu false path, a mismatch between the total and its parts is
            // only logged, and the summed part children are still written.
            if (AllPartValue != srcValue)
            {
                log.Error("小计不等于分项之和", new Exception("小计不等于分项之和"));
            }
            this.SetChildValue(cellName, AllPartCF);
        }


        /// <summary>
        /// 自定义步骤，用于高中的特殊情况处理
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="qiZhongOrChildrenCellNames"></param>
        /// <param name="minCellName"></param>
        /// <param name="minQiZhongOrChildrenCellNames"></param>
        public void SplitCellWithQiZhongAndChildren(string cellName, string[] qiZhongOrChildrenCellNames,
            string minCellName, params string[] minQiZhongOrChildrenCellNames)
        {
            // The children of cellName are first built from their parts and topped up by
            // headcount, then shifted between child tables as offsets above the children of
            // minCellName and its parts. Both name arrays are indexed together, so
            // minQiZhongOrChildrenCellNames needs at least as many names as
            // qiZhongOrChildrenCellNames.
            long value = this.SourceTable.Achieve<long>(0, cellName);

            // 合计数小于0时，直接将值设置为3个类型的值都未0
            if (value <= 0)
            {
                
                this.SetChildValue(cellName, new long[3]);
                return;
            }

            long minValue = this.GetSourceCellValue(minCellName);

            // Row i of every work array below belongs to xxlxdms[i], in dictionary enumeration
            // order.
            int[] xxlxdms = this.ChildTables.Keys.ToArray();

            // 第一步，计算所有其中数的和
            long sumQiZhongValue = 0;

            Dictionary<int, long> qzFirstSumDic = new Dictionary<int, long>();


            for (int i = 0; i < xxlxdms.Length; i++)
            {
                int xxlxdm = xxlxdms[i];
                long qzValue = 0;
                for (int j = 0; j < qiZhongOrChildrenCellNames.Length; j++)
                {
                    // Sums the already-split part values in this child table; that sum becomes the
                    // child's first total.
                    qzValue += ChildTables[xxlxdm].Achieve<long>(0, qiZhongOrChildrenCellNames[j]);
                }
                sumQiZhongValue += qzValue;

                // Keeps each child's part sum so the top-up below and the column 1 offset can
                // refer to it.
                qzFirstSumDic.Add(xxlxdm, qzValue);

                // 以最大值作为合计值
                ChildTables[xxlxdm].SetRow(0, cellName, qzValue);
            }

            // 第2步，当各类型的值拆分时，考虑到免费和人数不一致的情况，可能sumQiZhongValue >
            // ，将需要把多余的补齐

            // 中值需要补齐的
            long unMinCFValue = value - sumQiZhongValue;

            if (unMinCFValue > 0)
            {
                // ValueSplit(long) returns only keys 411, 413 and 61, so every child table key
                // must be one of these for the lookup below. Example: child part sums
                // [300,200,100] with a total of 900 leave 300, which is split and added on top of
                // each part sum.
                Dictionary<int, long> qzSecondSumDic = ValueSplit(unMinCFValue);

                for (int i = 0; i < xxlxdms.Length; i++)
                {
                    int xxlxdm = xxlxdms[i];

                    // 以最大值作为合计值
                    ChildTables[xxlxdm].SetRow(0, cellName, qzFirstSumDic[xxlxdm] + qzSecondSumDic[xxlxdm]);
                }
            }

            // 第二步中 重新计算出第2其中值 
            // 第三步 调整 当最大值小于 当前值，则将最大值调整到与当前值相同，同时，需要调的minCellName和其子儿子要调整
            // 格式为二维数组 [ [当前值-最大值] ,[其中项-其中值]] [ [当前值-最大值] ,minCellName其中项-minCellName-其中值]
            long[,] qzAllValues = new long[ChildTables.Count, qiZhongOrChildrenCellNames.Length + 1];

            // 调整量与调整格子的区分 [ [当前值-最小值] ,[其中项-其中值]]
            int spliteValueRes = ChildTables.Count;
            int spliteValueRow = 2 + qiZhongOrChildrenCellNames.Length;
            // For each child row: column 0 is the child total minus minCellName's child value,
            // column 1 is the child total minus its part sum, and column j+2 is part j minus the
            // matching min part. qzAllValues holds the min values those offsets are measured from.
            long[,] adjustValues = new long[spliteValueRes, spliteValueRow];



            for (int i = 0; i < xxlxdms.Length; i++)
            {
                int xxlxdm = xxlxdms[i];
                long srcValue = ChildTables[xxlxdm].Achieve<long>(0, cellName);
                long qzsrcValue = qzFirstSumDic[xxlxdm];
                long minSrcValue = ChildTables[xxlxdm].Achieve<long>(0,minCellName);

                // Column 0 of qzAllValues is the base that column 0 of adjustValues is added back
                // to when writing.
                qzAllValues[i, 0] = minSrcValue;


                adjustValues[i, 0] = srcValue - minSrcValue;
                adjustValues[i, 1] = srcValue - qzsrcValue;

                for (int j = 0; j < qiZhongOrChildrenCellNames.Length; j++)
                {
                    qzAllValues[i, j + 1]= ChildTables[xxlxdm].Achieve<long>(0, minQiZhongOrChildrenCellNames[j]);
                                         
                    adjustValues[i, j + 2] = 
                        ChildTables[xxlxdm].Achieve<long>(0,qiZhongOrChildrenCellNames[j])-
                        ChildTables[xxlxdm].Achieve<long>(0, minQiZhongOrChildrenCellNames[j]);
                }
            }

            // 开始调整
            for (int i = 0; i < spliteValueRes; i++)
            {
                // Only the first negative column in a row is handled, and only a first negative in
                // column 0 or column 1 triggers balancing. A row whose first negative is a part
                // column is left as it is.
                int negIndex = -1;
                for (int j = 0; j < spliteValueRow; j++)
                {
                    if (adjustValues[i, j] < 0)
                    {
                        negIndex = j;
                        break;
                    }
                }

                // Column 0 is negative: this child's total lies below minCellName's child value.
                if (negIndex == 0)
                {
                    // 相对于最小值一列没有调平说明
                    // 最小值及分项之和减去当前值及分项之和为负数

                    long negValue = adjustValues[i, negIndex];


                    // Lists every other row index so that donors can be tried in order.
                    int[] otherAllRows = new int[spliteValueRes - 1];

                    int otherAllRowIdex = 0;
                    for (int j = 0; j < spliteValueRes; j++)
                    {
                        if (i != j)//排除当前行
                        {
                            otherAllRows[otherAllRowIdex] = j;
                            otherAllRowIdex++;
                        }
                    }

                    // 直接从所有对象中减去值
                    for (int j = 0; j < otherAllRows.Length; j++)
                    {
                        if (negValue == 0)
                        {
                            break;
                        }


                        // A donor can give no more than its headroom over the min total and over
                        // its own part sum, so neither of its offsets goes below zero. The amount
                        // leaves both donor columns and raises this row's column 0.
                        long minusValue = Math.Min(Math.Abs(negValue), Math.Min(adjustValues[otherAllRows[j], 0],
                            adjustValues[otherAllRows[j], 1]));

                        if (minusValue > 0)
                        {
                            adjustValues[otherAllRows[j], 0] -= minusValue;
                            adjustValues[otherAllRows[j], 1] -= minusValue;
                            adjustValues[i, 0] += minusValue;
                            negValue += minusValue;
                        }
                    }

                    // 如果调整不完，则使用其中项调整 
                    if (negValue != 0)
                    {
                        // 这种情况下，如果其他类型有其中数大于  当前类型的减去量，则 从当前类型的的其中数减去
                        long csValue = adjustValues[i, negIndex + 1];

                        // The part-based fallback is tried only when this row's column 1 is zero,
                        // meaning its total equals its part sum.
                        if (csValue == 0)
                        {
                            for (int j = 0; j < otherAllRows.Length; j++)
                            {
                                if (negValue == 0)
                                {
                                    break;
                                }


                                long allOtherAdjustQZValue = 0;

                                // 但是这里只使用其中数和其中分项的调整情况
                                for (int k = 0; k < qiZhongOrChildrenCellNames.Length; k++)
                                {
                                    // 只加上正值，负值不可用
                                    if (adjustValues[otherAllRows[j], k + 2] > 0)
                                    {
                                        allOtherAdjustQZValue += adjustValues[otherAllRows[j], k + 2];
                                    }
                                }

                                // A donor's usable amount is capped by its column 0 and by the sum
                                // of its positive part offsets; negative offsets are not counted.
                                long minusValue = Math.Min(Math.Abs(negValue),
                                    Math.Min(adjustValues[otherAllRows[j], 0], allOtherAdjustQZValue));

                                if (minusValue > 0)
                                {
                                    long minusValue2 = -minusValue;

                                    // 使用匹配的居中数去匹配当前项的递减数,这个处理过程不能从某一项的其中数取值，而是从每一项的其中数的调整值接近原则匹配
                                    for (int k = 0; k < qiZhongOrChildrenCellNames.Length; k++)
                                    {
                                        if (minusValue2 == 0)
                                        {
                                            break;
                                        }

                                        if (adjustValues[otherAllRows[j], k + 2] > 0)
                                        {
                                            // 需要匹配的值
                                            long matchedCFValue = Math.Min(Math.Abs(minusValue2), adjustValues[otherAllRows[j], k + 2]);


                                            //1.表格值减去
                                            //2.调整值减去
                                            //3.本项调整值加上
                                            adjustValues[otherAllRows[j], 0] -= matchedCFValue;
                                            // The moved amount is taken from the donor's part
                                            // offsets in part order and added to this row's
                                            // matching part, so the part structure moves together
                                            // with the total.
                                            adjustValues[otherAllRows[j], k + 2] -= matchedCFValue;
                                            adjustValues[i, k + 2] += matchedCFValue;

                                            minusValue2 += matchedCFValue;
                                        }
                                    }

                                    //  调整完的值添加上去
                                    adjustValues[i, 0] += minusValue;
                                    // This row's total offset rises by the full amount, even
                                    // though the inner loop can stop early once minusValue2
                                    // reaches zero.
                                    negValue += minusValue;
                                }
                            }

                            if (negValue != 0)
                            {
                                // An uncovered shortfall is only logged; the partly adjusted
                                // values are still written back below.
                                log.Error(
                                    "SplitCellWithQiZhongAndChildren(string cellName, string minCellName, string[] plusCellNames, string[] minPlusCellNames) 相对于最小值对比列没有调平",
                                    new Exception(
                                        "SplitCellWithQiZhongAndChildren(string cellName, string minCellName, string[] plusCellNames, string[] minPlusCellNames) 相对于最小值对比列没有调平"));
                            }
                        }
                    }
                    else
                    {
                        // Reached only when the borrowing loop has already brought negValue to
                        // zero, so column 0 is set to zero and nothing is added to column 1.
                        adjustValues[i, negIndex] = 0;
                        adjustValues[i, negIndex + 1] += -negValue;
                    }
                }
                else if (negIndex == 1)
                {
                    //"相对于其中数（或分项）没有调平说明
                    //1、当前其中数及分项之和小于当前值及分项之和
                    //2、当前其中数及分项之和大于等于当前值

                    //1、其中数等于当前值及分项之和

                    //2、其实质分项大于当前值及分项
                    //     a、其他列有其中数（或分项差值）大于等于（当前其中数-其中数当前值及分项差值）
                    //     b、其他列都没有减量，此时从其他类型的某项中拿出一相对应的值

                    //1、找到其他行的最小差值


                    long negValue = adjustValues[i, negIndex];


                    int[] otherAllRows = new int[spliteValueRes - 1];

                    int otherAllRowIdex = 0;
                    for (int j = 0; j < spliteValueRes; j++)
                    {
                        if (i != j)//排除当前行
                        {
                            otherAllRows[otherAllRowIdex] = j;
                            otherAllRowIdex++;
                        }
                    }

                    // 直接从所有对象中减去值
                    for (int j = 0; j < otherAllRows.Length; j++)
                    {
                        if (negValue == 0)
                        {
                            break;
                        }


                        // Same donor cap as in the column 0 case: a donor gives no more than its
                        // column 0 and column 1, and the amount raises this row's column 0.
                        long min2Value = Math.Min(Math.Abs(negValue), Math.Min(adjustValues[otherAllRows[j], 0],
                            adjustValues[otherAllRows[j], 1]));

                        if (min2Value > 0)
                        {
                            adjustValues[otherAllRows[j], 0] -= min2Value;
                            adjustValues[otherAllRows[j], 1] -= min2Value;
                            adjustValues[i, 0] += min2Value;
                            negValue += min2Value;
                        }
                    }

                    // 如果还没有调平则直接竟第一项减去 
                    if (negValue != 0)
                    {
                        // 按顺序每项其中数减去对应的值

                        for (int j = 0; j < qiZhongOrChildrenCellNames.Length; j++)
                        {
                            if (negValue == 0)
                            {
                                break;
                            }

                            // 需要匹配的值
                            if (adjustValues[i, j + 2] > 0)
                            {
                                // Moves part amounts, in part order, from this row to the other
                                // row with the largest positive column 1. Each move is capped by
                                // this row's part offset and by that row's column 1, and lowers
                                // that row's column 1.
                                long cfMatchedValue = Math.Min(Math.Abs(negValue), adjustValues[i, j + 2]);

                                // 找到匹配值最大的其他类型行，然后将其值匹配到指定的行上
                                // 此时值一定大于0
                                long maxMatchedCFValueForMatedRow = 0;
                                int maxMatchedRowForMatedRow = -1;

                                for (int k = 0; k < otherAllRows.Length; k++)
                                {
                                    //先将被匹配的减去相应的值
                                    //1.将当前行的分项减少量
                                    //2.需要补充的行的其中项量
                                    //3.需要补充的行的调整量

                                    if (adjustValues[otherAllRows[k], 1] > maxMatchedCFValueForMatedRow)
                                    {
                                        maxMatchedCFValueForMatedRow = adjustValues[otherAllRows[k], 1];
                                        maxMatchedRowForMatedRow = otherAllRows[k];
                                    }
                                }

                                long matchedForMatedRow =
                                    Math.Min(cfMatchedValue, maxMatchedCFValueForMatedRow);


                                adjustValues[i, j + 2] -= matchedForMatedRow;
                                adjustValues[maxMatchedRowForMatedRow, j + 2] += matchedForMatedRow;
                                adjustValues[maxMatchedRowForMatedRow, 1] -= matchedForMatedRow;
                                negValue += matchedForMatedRow;
                            }
                        }

                        if (negValue != 0)
                        {
                            // A remaining shortfall is logged and the values are still written
                            // back.
                            log.Error(
                                "SplitCellWithQiZhongAndChildren(string cellName, string minCellName, string[] plusCellNames, string[] minPlusCellNames) 相对于其中数(分项) 没有调平",
                                new
                                    Exception(
                                        "SplitCellWithQiZhongAndChildren(string cellName, string minCellName, string[] plusCellNames, string[] minPlusCellNames) 相对于其中数(分项) 没有调平"));
                        }
                    }
                    else
                    {
                        // negValue is zero here, so column 0 is unchanged and column 1 is set to
                        // zero.
                        adjustValues[i, negIndex-1] +=-negValue;
                        adjustValues[i, negIndex] = 0 ;
                    }
                }
            }

            // 写回表格
            for (int i = 0; i < xxlxdms.Length; i++)
            {
                int xxlbdm = xxlxdms[i];
                // Final values are minCellName's child value plus the adjusted column 0, and each
                // min part plus its column j+2; column 1 is only a working figure and is never
                // written.
                this.ChildTables[xxlbdm].SetRow(0, cellName, qzAllValues[i, 0] + adjustValues[i, 0]);
                for (int j = 0; j < qiZhongOrChildrenCellNames.Length; j++)
                {
                    this.ChildTables[xxlbdm].SetRow(0, qiZhongOrChildrenCellNames[j],
                        qzAllValues[i, j + 1] + adjustValues[i, j + 2]);
                }
            }
        }

        #region this[]

        public string this[string orgName]
        {
            get
            {
                // Lookups are case-insensitive. An unmapped name throws a plain Exception rather
                // than returning null.
                if (this.mappingDic.ContainsKey(orgName))
                {
                    return this.mappingDic[orgName];
                }
                else
                {
                    throw new Exception("指定的字段不在字段表中");
                }
            }
        }
        #endregion

        /// <summary>
        /// 按从大到小
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="qiZhongCellName"></param>
        /// <param name="maxCellName"></param>
        public void SpliteCellWithQiZhongAndMax(string cellName, string qiZhongCellName, string maxCellName)
        {
            long value = SourceTable.Achieve<long>(0,cellName);

            // A non-positive value zeroes the children before any of the limits are checked.
            if (value <= 0)
            {
                this.SetChildValue(cellName, new long[3]);
                return;
            }

            long qiZhongValue = this.GetSourceCellValue(qiZhongCellName);
            long maxValue = this.GetSourceCellValue(maxCellName);

            // 判断是否满足最大值 大于当前值 ，当前值大于其中值，否则无法调平
            if (maxValue < value || value < qiZhongValue)
            {
                AddException(
                    "最大值应该大于本值，本值应该大于其中值 SpliteCellWithQiZhongAndMax(string cellName={0}, string qiZhongCellName={1}, string maxCellName={2})" ,
                    cellName , qiZhongCellName , maxCellName);
                return;
            }

            // Splits the value with qiZhongCellName as its only part, using the shared counts.
            // These child values stay written even if a later check returns early.
            this.SplitCellWithQiZhong(cellName,new string[]{qiZhongCellName});
            
            // 第二步获取拆分后的对象，包括value,maxValue,qiZhongValue
            int[] xxlbdms = ChildTables.Keys.ToArray();

            // Column 0 holds maxCellName's child value, column 1 cellName's, and column 2
            // qiZhongCellName's.
            long[,] valueKeyAndMaxValueKeyAndQiZhongValueKey = new long[ChildTables.Count, 3];
            for (int i = 0; i < xxlbdms.Length; i++)
            {
                int xxlbdm = xxlbdms[i];
                
                valueKeyAndMaxValueKeyAndQiZhongValueKey[i, 0] = ChildTables[xxlbdm].Achieve<long>(0, maxCellName);
                valueKeyAndMaxValueKeyAndQiZhongValueKey[i, 1] = ChildTables[xxlbdm].Achieve<long>(0 ,cellName);
                valueKeyAndMaxValueKeyAndQiZhongValueKey[i, 2] = ChildTables[xxlbdm].Achieve<long>(0,qiZhongCellName);

                // 最大值 大于其中值
                if (valueKeyAndMaxValueKeyAndQiZhongValueKey[i, 0] < valueKeyAndMaxValueKeyAndQiZhongValueKey[i, 2])
                {
                    AddException(
                        "最大值应该大于其中值,否则当前值做为中间值无法调平 SpliteCellWithQiZhongAndMax(string cellName={0}, string qiZhongCellName={1}, string maxCellName={2})" ,
                        cellName , qiZhongCellName , maxCellName);
                    return;
                }
            }

            // 第三步计算调平值并调平 
            for (int i = 0; i < xxlbdms.Length; i++)
            {
                // The test also admits rows whose value is below their qiZhong part, but only the
                // over-max case below moves anything.
                if (valueKeyAndMaxValueKeyAndQiZhongValueKey[i, 0] < valueKeyAndMaxValueKeyAndQiZhongValueKey[i, 1] ||
                    valueKeyAndMaxValueKeyAndQiZhongValueKey[i, 1] < valueKeyAndMaxValueKeyAndQiZhongValueKey[i, 2])
                {
                    // 其他行适合的行
                    int[] otherAllRows = new int[xxlbdms.Length - 1];

                    int otherAllRowIdex = 0;
                    for (int j = 0; j < xxlbdms.Length; j++)
                    {
                        if (i != j)//排除当前行
                        {
                            otherAllRows[otherAllRowIdex] = j;
                            otherAllRowIdex++;
                        }
                    }


                    //第一种情况，计算本值大于最大值时，将当前值进行更正，此时，直接从其他类型中扣除
                    if (valueKeyAndMaxValueKeyAndQiZhongValueKey[i, 0] < valueKeyAndMaxValueKeyAndQiZhongValueKey[i, 1])
                    {
                        // 负值
                        long negValue = valueKeyAndMaxValueKeyAndQiZhongValueKey[i, 0] - valueKeyAndMaxValueKeyAndQiZhongValueKey[i, 1];

                        // 从其他类型中取值

                        for (int j = 0; j < otherAllRows.Length; j++)
                        {
                            if (negValue == 0)
                            {
                                break;
                            }

                            // A donor's spare is its max minus its value. Example: a row at 600
                            // with max 500 and a donor at 300 with max 400 move 100, leaving 500
                            // and 400 with the same total.
                            long tempLeftValue = valueKeyAndMaxValueKeyAndQiZhongValueKey[otherAllRows[j], 0] - valueKeyAndMaxValueKeyAndQiZhongValueKey[otherAllRows[j], 1];


                            if (tempLeftValue > 0)
                            {
                                long matchedValue = Math.Min(tempLeftValue, Math.Abs(negValue));


                                valueKeyAndMaxValueKeyAndQiZhongValueKey[otherAllRows[j], 1] += matchedValue;
                                valueKeyAndMaxValueKeyAndQiZhongValueKey[i, 1] -= matchedValue;

                                negValue += matchedValue;
                            }

                        }


                        // 二、当取值后，如果还是不能调平
                        //1、当前项大于最大项值 ，则将本项调平为最大值，其他项无法调整
                        //2、当前项等于或小于最大项值  值，则将 当前项调平为当前项大于 其他项值
                        if (negValue != 0)
                        {
                            AddException(
                                "最大值依然小于当前值，没有调平 SpliteCellWithQiZhongAndMax(string cellName={0}, string qiZhongCellName={1}, string maxCellName={2})" ,
                                cellName , qiZhongCellName , maxCellName);
                            // Returning here skips the write-back below, so all balancing done by
                            // this method is dropped while the child values from the earlier split
                            // remain.
                            return;
                        }
                    }
                }
            }

            // 将值填入格子
            for (int i = 0; i < xxlbdms.Length; i++)
            {
                // Only cellName is rewritten; the max and qiZhong child values are read and never
                // changed.
                this.ChildTables[xxlbdms[i]].SetRow(0,cellName,valueKeyAndMaxValueKeyAndQiZhongValueKey[i,1]);
            }

        }

        /// <summary>
        /// 调整\平各类型
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="cellMaxName"></param>
        /// <param name="adjustCellName"></param>
        /// <param name="adjustCellMaxName"></param>
        public void Adjust(string cellName , string cellMaxName ,
                           string adjustCellName ,string adjustCellMaxName,string adjustEqualCellName)
        {
            // Compares, for each child row, the headroom of cellName under cellMaxName with that
            // of adjustCellName under adjustCellMaxName. A row whose cell headroom is the smaller
            // one moves cellName value to rows with surplus, and the sum over all rows stays the
            // same.
            int[] xxlbdms = ChildTables.Keys.ToArray();

            // Columns: 0 cellName, 1 cellMaxName, 2 adjustCellName, 3 adjustCellMaxName, 4
            // adjustEqualCellName.
            long[,] cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals = new long[ChildTables.Count,5];
            for (int i = 0; i < xxlbdms.Length; i++)
            {
                int xxlbdm = xxlbdms[i];

                cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[i, 0] = ChildTables[xxlbdm].Achieve<long>(0,cellName);
                cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[i, 1] = ChildTables[xxlbdm].Achieve<long>(0, cellMaxName);
                cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[i, 2] = ChildTables[xxlbdm].Achieve<long>(0, adjustCellName);
                cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[i, 3] = ChildTables[xxlbdm].Achieve<long>(0, adjustCellMaxName);

                if (!string.IsNullOrEmpty(adjustEqualCellName))
                {
                    // Column 4 is filled only when a name is given and otherwise stays zero.
                    cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[i, 4] = ChildTables[xxlbdm].Achieve<long>(0, adjustEqualCellName);
                }

            }

            for (int i = 0; i < xxlbdms.Length; i++)
            {
                if (cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[i, 1] - cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[i, 0] <
                    cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[i, 3] - cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[i, 2])
                {
                    // Example: cell 80 under max 100 has headroom 20, and adjust 50 under 80 has
                    // headroom 30, so negValue = -10. A donor whose headroom exceeds its adjust
                    // headroom by 30 takes 10, leaving this cell at 70 with headroom 30.
                    long negValue = cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[i, 1] - cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[i, 0] -
                                    (cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[i, 3] - cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[i, 2]);

                    // 其他行适合的行
                    int[] otherAllRows = new int[xxlbdms.Length - 1];

                    int otherAllRowIdex = 0;
                    for (int j = 0; j < xxlbdms.Length; j++)
                    {
                        if (i != j)//排除当前行
                        {
                            otherAllRows[otherAllRowIdex] = j;
                            otherAllRowIdex++;
                        }
                    }

                    // 从取值行中取值
                    for (int j = 0; j < otherAllRows.Length; j++)
                    {
                        if (negValue == 0)
                        {
                            break;
                        }

                        long tempLeftValue = cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[otherAllRows[j], 1] 
                            - cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[otherAllRows[j], 0]
                            - (cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[otherAllRows[j], 3] - cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[otherAllRows[j], 2]);

                        

                        // Only donors whose cell headroom exceeds their adjust headroom give
                        // anything, and never more than that surplus, so a donor does not fall
                        // into the same shortfall.
                        if (tempLeftValue>0)
                        {
                            tempLeftValue = Math.Min(Math.Abs(negValue), tempLeftValue);
                            cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[otherAllRows[j], 0] += tempLeftValue;
                            cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[i, 0] -= tempLeftValue;

                            negValue += tempLeftValue;
                        }


                    }

                    // 二、当取值后，如果还是不能调平
                    //1、当前项大于最大项值 ，则将本项调平为最大值，其他项无法调整
                    //2、当前项等于或小于最大项值  值，则将 当前项调平为当前项大于 其他项值
                    if (negValue != 0)
                    {
                        // Unlike SpliteCellWithQiZhongAndMax, this does not return, so partial
                        // moves are still written below.
                        AddException(
                            "调整没有调平 Adjust(string cellName={0}, string cellMaxName={1}, string adjustCellName={2}, string adjustCellMaxName={3}, string adjustEqualCellName={4})",
                            cellName , cellMaxName , adjustCellName , adjustCellMaxName , adjustEqualCellName);                        
                    }

                }
            }

            // 将值填入格子
            for (int i = 0; i < xxlbdms.Length; i++)
            {
                // Only cellName is written back; the max and adjust cells are left unchanged.
                this.ChildTables[xxlbdms[i]].SetRow(0,cellName,cfAndCellMaxAndAdjustCFAndAdjustMaxAndAdjustEquals[i,0]);
            }
        }

        /// <summary>
        /// 将单元格按最大值进行拆分
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="maxCellName"></param>
        public void SplitCellWithMax(string cellName, string maxCellName)
        {
            long value = this.SourceTable.Achieve<long>(0, cellName) ;

            // A non-positive value zeroes the children and skips the headcount split.
            if (value <= 0)
            {
                
                this.SetChildValue(cellName, new long[3]);
                return;
            }
            // 按默认方式拆分
            this.SplitCell(cellName);

            // Starts from the headcount split with the free check skipped, then walks the child
            // tables in enumeration order.
            int[] xxlxdms = this.ChildTables.Keys.ToArray();

            // 第二步, 调整某些类型拆分后的值大于给定值
            for (int i = 0; i < xxlxdms.Length; i++)
            {
                int xxlxdm = xxlxdms[i];

                long cfValue = ChildTables[xxlxdm].Achieve<long>(0, cellName);
                long maxValue = ChildTables[xxlxdm].Achieve<long>(0, maxCellName);
                // Example: a split of [600,300,100] with maxima [500,400,300] puts 100 over the
                // limit in the first row; the second row has 100 spare, so the result is
                // [500,400,100].
                if (cfValue > maxValue)
                {
                    long needAdjustValue = cfValue - maxValue;

                    for (int j = 0; j < xxlxdms.Length; j++)
                    {
                        if (i != j)
                        {
                            if (needAdjustValue == 0)
                            {
                                break;
                            }

                            int xxlxdm2 = xxlxdms[j];

                            long cfValue2 = ChildTables[xxlxdm2].Achieve<long>(0, cellName);
                            long maxValue2 = ChildTables[xxlxdm2].Achieve<long>(0, maxCellName);

                            long moreValue2 = maxValue2 - cfValue2;

                            if (moreValue2 > 0)
                            {
                                moreValue2 = Math.Min(needAdjustValue, moreValue2);

                                // Each move is written to both child tables straight away, so
                                // later rows read the updated values and the total is kept.
                                ChildTables[xxlxdm2].SetRow(0, cellName, cfValue2 + moreValue2);
                                cfValue -= moreValue2;
                                ChildTables[xxlxdm].SetRow(0,cellName,cfValue);
                                needAdjustValue -= moreValue2;
                            }
                        }
                    }

                    // If no other row has enough spare, an exception is recorded and the over-max
                    // value stays as far as it was reduced.
                    if (needAdjustValue != 0)
                    {
                        AddException(
                            "拆分带最大格的当前格值时，没有拆平 SplitCellWithMax(string cellName={0}, string maxCellName={1})" ,
                            cellName , maxCellName);
                    }
                }
            }
        }



        #region 记录器

        /// <summary>
        /// Shared static logger behind the log.Error calls. Those paths return or carry on instead
        /// of throwing, and they do not add to Exceptions.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(JTableZXXCFAutoExecutor));

        #endregion
        
    }
}
