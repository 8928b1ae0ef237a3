/*
 * Distributes amounts from a one-row parent DataTable into child tables keyed 411, 413 and 61,
 * then moves value between the children so each column's child values line up with the parent and
 * stay within floor or ceiling columns. Before splitting, a caller assigns the static Setting and
 * NPJXSS, sets SourceTable and ChildTables, and calls SetMapping, because the weights, the
 * free-money test, the stored SettingValues masks and the sign indexer all read that shared state.
 * Amounts are read from SourceTable row 0 and passed to ValueSplit, which chooses a two-way or
 * three-way weighted formula from Setting's XXLBDM code; SetChildValue then writes the shares into
 * the children, and the QiZhong, Max and Adjust methods shift value between children. Problems
 * found while splitting are added to Exceptions or written to the log instead of being thrown, and
 * CheckZXXCFAviliableExceptions lists columns whose child totals no longer equal the parent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

using log4net;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using IxvoLia.Unity;
using System.Windows;

namespace IxvoLia.JTableLibCollection
{
    /// <summary>
    /// Abstract base for executors that each own one parent table, its child tables, a column
    /// mapping and an error list. The weights, Setting, DataState and Extend fields are static, so
    /// a value assigned through one executor is seen by every other executor in the process. Split
    /// is the virtual entry point a concrete executor overrides, and it receives other executors so
    /// their values can be combined through AddExecutorsValue and RemoveExecutorsValue.
    /// </summary>
    public abstract class JTableZXXCFAutoExecutor
    {
        /// <summary>
        /// Static logger shared by every executor. Checks reported here (Addition's total, the
        /// array form of SplitCellWithQiZhong, and leftovers in the floor and ceiling balancing) do
        /// not reach Exceptions, so a caller that only reads Exceptions will not see them.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(JTableZXXCFAutoExecutor));

        #region 错误处理

        /// <summary>
        /// Holds the messages recorded by AddException. The split methods append here and return
        /// instead of throwing, and nothing in this class clears the list, so messages build up for
        /// the life of the executor.
        /// </summary>
        private List<string> _Exceptions;

        /// <summary>
        /// 拆分异常
        /// </summary>
        public List<string> Exceptions
        {
            get { return _Exceptions; }
            // The private setter means only this class can replace the list, but callers can still
            // add to or clear the list they get back.
            private set { _Exceptions = value; }
        }

        /// <summary>
        /// 添加异常
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        private void AddException(string format, params object[] args)
        {
            // Formats with string.Format before adding, so an unbalanced brace in the format
            // string throws FormatException instead of recording a message. Exceptions must
            // already be set, which the constructor ensures.
            Exceptions.Add(string.Format(format, args));
        }

        /// <summary>
        /// 验证时忽略的字段
        /// </summary>
        private string[] CheckZXXCFAviliableExceptionsExcept = new string[]
        {
            "$j2_1[9,1]$","$j2_1[10,1]$","$j2_1[11,1]$",
            "$j2_1[13,1]$","$j2_1[14,1]$","$j2_1[15,1]$",
            "$j2_1[17,1]$","$j2_1[18,1]$","$j2_1[19,1]$",
            "$j2_1[21,1]$","$j2_1[22,1]$","$j2_1[23,1]$",
            "$j2_1[25,1]$","$j2_1[26,1]$","$j2_1[27,1]$",
            "$j2_1[29,1]$","$j2_1[30,1]$","$j2_1[31,1]$"
        };

        #endregion

        #region 初始化 常量 属性

        /// <summary>
        /// 初始化
        /// </summary>
        public JTableZXXCFAutoExecutor()
        {
            // Created here so that AddException can be used as soon as the object exists; a
            // subclass constructor runs after this one and keeps the empty list.
            Exceptions = new List<string>();
        }


        /// <summary>
        /// 学生人数 高中411 初中413 小学61
        /// </summary>
        private static Dictionary<int, double> _NPJXSS;
        /// <summary>
        /// Weights read by the default ValueSplit overloads, by CalcNumber and by
        /// SetXXLBDMCellValueNext. All of them index keys 411, 413 and 61 directly, so the
        /// dictionary must be assigned and hold all three keys before those methods run, or a
        /// NullReferenceException or KeyNotFoundException follows.
        /// </summary>
        public static Dictionary<int, double> NPJXSS
        {
            get { return _NPJXSS; }
            set { _NPJXSS = value; }
        }

        /// <summary>
        /// 学生人数
        /// </summary>
        private static Dictionary<int, double> _NPJSBJDXSS;
        /// <summary>
        /// Like the other static dictionaries, there is one value for all executors, and assigning
        /// it replaces the dictionary for every instance.
        /// </summary>
        public static Dictionary<int, double> NPJSBJDXSS
        {
            get { return _NPJSBJDXSS; }
            set { _NPJSBJDXSS = value; }
        }

        private static Dictionary<int, double> _WPJZGS;
        public static Dictionary<int, double> WPJZGS
        {
            get { return _WPJZGS; }
            set { _WPJZGS = value; }
        }

        private static Dictionary<int, double> _NPJJSXS;
        public static Dictionary<int, double> NPJJSXS
        {
            get { return _NPJJSXS; }
            set { _NPJJSXS = value; }
        }

        /// <summary>
        /// Jtable设置
        /// </summary>
        private static JTableSetting _Setting;
        /// <summary>
        /// Supplies the DQDM, LSGXDM and XXLBDM codes that ValueSplit uses to choose the free-money
        /// rule and the split formula. It also holds SettingValues, the three-slot arrays per field
        /// that the field/isInput overloads store and later read back as zero masks.
        /// </summary>
        public static JTableSetting Setting
        {
            get { return _Setting; }
            set { _Setting = value; }
        }

        /// <summary>
        /// 是否已经赋值
        /// </summary>
        public static bool ExtendAllreadySet = false;

        /// <summary>
        /// These Extend flags and totals are public static fields, so a value written by one
        /// executor or thread is seen by all of them.
        /// </summary>
        public static bool ExtendGaoZhongHasHuoShiBuZhu = false;

        public static bool ExtendGaoZhongHasMianFeiJiaoKeShu = false;

        public static bool ExtendGaoZhongHasJiSuShengGongYongJingfei = false;

        /// <summary>
        /// 住宿费设置值
        /// </summary>
        public static bool ExtendZhuSuFeiFree;

        /// <summary>
        /// 学费设置值
        /// </summary>
        public static bool ExtendxueFeiFree;

        public static bool ExtendshiYeFree;

        public static long ExtendGaoZhongHasHuoShiBuZhuTotalValue;

        /// <summary>
        /// 免费教科书总和
        /// </summary>
        public static long ExtendGaoZhongHasMianFeiJiaoKeShuTotalValue;

        public static long ExtendGaoZhongHasJiSuShengGongyongJingfeiValue;

        /// <summary>
        /// 住宿费
        /// </summary>
        public static long ExtendZhuSuFeiValue;

        /// <summary>
        /// 学费
        /// </summary>
        public static long ExtendxueFeiValue;

        public static long ExtendshiYeValue;

        /// <summary>
        /// 填报数据
        /// </summary>
        private static ModelJTableDataState _DataState;
        /// <summary>
        /// Static like Setting, so every executor sees the same data state.
        /// </summary>
        public static ModelJTableDataState DataState
        {
            get { return _DataState; }
            set { _DataState = value; }
        }
        #endregion

        #region 拆分方法 合并方法等

        /// <summary>
        /// 是否学费和住宿费免费 是true
        /// </summary>
        /// <param name="strDQDM"></param>
        /// <param name="lsgxdm"></param>
        /// <returns></returns>
        public bool CheckForFreeMoney(string strDQDM, short lsgxdm)
        {
            // Trim is called on strDQDM directly, so a null code throws NullReferenceException
            // before any check runs.
            var bianhao = strDQDM.Trim();
            // Each of these four LSGXDM codes returns true on its own, whatever the region code
            // is.
            if (lsgxdm == 11 || lsgxdm == 12 || lsgxdm == 21 || lsgxdm == 22)
            {
                return true;
            }
            // Substring(0, 4) needs at least four characters, so a shorter trimmed code skips the
            // prefix test and falls through to false.
            if (bianhao.Length >= 4)
            {
                string value1 = bianhao.Substring(0, 4);

                // Only these two four-character prefixes count, and == compares them ordinally and
                // case-sensitively.
                if (value1 == "6553" || value1 == "2327")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 按照高中411 初中413 小学61来拆分一个总和
        /// </summary>
        /// <param name="lgAllMoney"></param>
        /// <returns></returns>
        public Dictionary<int, long> ValueSplit(long lgAllMoney)
        {
            // Passes ignoreFree as true, so this overload never applies CheckForFreeMoney. It
            // rekeys the positional result by child-table code so that
            // SplitCellWithQiZhongAndChildren and SplitCellWithMax can look up each child's share
            // by its ChildTables key.
            var result = ValueSplit(true, lgAllMoney);
            return new Dictionary<int, long>
            {
                { 411,result[0]},
                { 413,result[1] },
                { 61, result[2] }
            };
        }

        /// <summary>
        /// 按照高中411 初中413 小学61来拆分一个总和
        /// </summary>
        /// <returns></returns>
        public long[] ValueSplit(bool ignoreFree, long lgAllMoney)
        {
            // Takes the weights from NPJXSS and the codes from Setting, so both static members
            // must be set first; a missing weight key throws before any splitting.
            return ValueSplit(ignoreFree, Setting.DQDM, Setting.LSGXDM, Setting.XXLBDM, lgAllMoney, NPJXSS[411], NPJXSS[413], NPJXSS[61]);
        }

        /// <summary>
        /// 按照高中411 初中413 小学61来拆分一个总和
        /// </summary>
        /// <returns></returns>
        public long[] ValueSplit(bool ignoreFree, long lgAllMoney, double GaoZhongStuNum, double ChuZhongStuNum, double XiaoXueStuNum)
        {
            // Same as the overload above but with counts from the caller; Setting still decides
            // the formula and the free-money test.
            return ValueSplit(ignoreFree, Setting.DQDM, Setting.LSGXDM, Setting.XXLBDM, lgAllMoney, GaoZhongStuNum, ChuZhongStuNum, XiaoXueStuNum);
        }

        /// <summary>
        /// 按学校类别拆分总金额
        /// </summary>
        /// <param name="ignoreFree">是否忽略免费判断</param>
        /// <param name="strDQDM">区域代码</param>
        /// <param name="strLSGXDM">隶属关系代码</param>
        /// <param name="xxlbdm">学校类别代码</param>
        /// <param name="lgAllMoney">总金额</param>
        /// <param name="GaoZhongStuNum">高中学生数</param>
        /// <param name="ChuZhongStuNum">初中学生数</param>
        /// <param name="XiaoXueStuNum">小学学生数</param>
        /// <returns></returns>
        public long[] ValueSplit(bool ignoreFree, string strDQDM, short strLSGXDM, short xxlbdm, long lgAllMoney, double GaoZhongStuNum, double ChuZhongStuNum, double XiaoXueStuNum)
        {
            // Each share starts at zero, so a slot the chosen branch does not assign stays zero.
            // An XXLBDM code other than 412, 414 or 415 returns {0, 0, 0}, and none of the amount
            // reaches the children.
            long lgGaoZhongMoney = 0, lgChuZhongMoney = 0, lgXiaoXueMoney = 0;
            bool blnFreeMoney = false;
            // With ignoreFree true the free-money test is skipped and blnFreeMoney stays false, so
            // only the weighted formulas apply.
            if (!ignoreFree)
            {
                blnFreeMoney = CheckForFreeMoney(strDQDM, strLSGXDM);
            }

            switch (xxlbdm)
            {
                // 412 divides the amount between the first two slots only, and the third slot
                // stays zero.
                case 412:
                    {
                        WanZhongSplit(blnFreeMoney, lgAllMoney, GaoZhongStuNum, ChuZhongStuNum, out lgGaoZhongMoney, out lgChuZhongMoney);
                    }
                    break;
                // 414 divides the amount between the second and third slots. JiuNianZhiSplit takes
                // no free-money flag, so a free region is still split by weights here.
                case 414:
                    {
                        JiuNianZhiSplit(lgAllMoney, ChuZhongStuNum, XiaoXueStuNum, out lgChuZhongMoney, out lgXiaoXueMoney);
                    }
                    break;
                // 415 divides the amount among all three slots and falls back to the two-way
                // formulas when a count is zero.
                case 415:
                    {
                        ShiErNianZhiSplit(blnFreeMoney, lgAllMoney, GaoZhongStuNum, ChuZhongStuNum, XiaoXueStuNum, out lgGaoZhongMoney, out lgChuZhongMoney, out lgXiaoXueMoney);
                    }
                    break;
                default:
                    break;
            }
            // Slot order is fixed as 411, 413, 61, the same order GetChildValue and SetChildValue
            // use, so the result can be passed to SetChildValue unchanged.
            return new long[] { lgGaoZhongMoney, lgChuZhongMoney, lgXiaoXueMoney };
        }

        /// <summary>
        /// 高中初中拆分 按学生数（高中权重6：初中权重5）
        /// </summary>
        /// <param name="lgAllMoney">总值</param>
        /// <param name="lgGaoZhongMoney">高中拆分金额</param>
        /// <param name="lgChuZhongMoney">初中拆分金额</param>
        public void WanZhongSplit(bool blnFreeMoney, long lgAllMoney, double GaoZhongStuNum, double ChuZhongStuNum, out long lgGaoZhongMoney, out long lgChuZhongMoney)
        {
            // With free money, the whole amount goes to the first slot and nothing to the second,
            // whatever the counts are.
            if (blnFreeMoney)
            {
                lgGaoZhongMoney = lgAllMoney;
                lgChuZhongMoney = 0;
                return;
            }
            // With both counts zero, both shares stay 0 and the amount is dropped, so a later
            // comparison of sums will show the difference.
            if (GaoZhongStuNum == 0 && ChuZhongStuNum == 0)
            {
                lgChuZhongMoney = 0;
                lgGaoZhongMoney = 0;
                return;
            }
            // When one count is zero the other side takes the whole amount, which also keeps a
            // zero count out of the division below.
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
            // The first share is lgAllMoney × 6g / (6g + 5c) for counts g and c, written as a
            // ratio. Example: 1100 with counts 5 and 6 gives 5×6 / (6×5) = 1, so 1100 / 2 = 550
            // goes to each side.
            double lfGaoZhongScale = lgAllMoney / (1 + (5.0 * ChuZhongStuNum) / (6.0 * GaoZhongStuNum));
            // Math.Round uses banker's rounding by default, so 2.5 becomes 2. The second share is
            // taken as the remainder, so the two shares always add up to lgAllMoney.
            lgGaoZhongMoney = (long)Math.Round(lfGaoZhongScale);
            lgChuZhongMoney = lgAllMoney - lgGaoZhongMoney;
        }

        /// <summary>
        /// 小学和初中拆分
        /// </summary>
        /// <param name="lgAllMoney">总值</param>
        /// <param name="lgChuZhongMoney">初中拆分金额</param>
        /// <param name="lgXiaoXueMoney">小学拆分金额</param>
        public void JiuNianZhiSplit(long lgAllMoney, double ChuZhongStuNum, double XiaoXueStuNum, out long lgChuZhongMoney, out long lgXiaoXueMoney)
        {
            // With both counts zero, both shares stay 0 and the amount is dropped.
            if (ChuZhongStuNum == 0 && XiaoXueStuNum == 0)
            {
                lgXiaoXueMoney = 0;
                lgChuZhongMoney = 0;
                return;
            }
            // If one count is zero the other side gets the whole amount, so the division below
            // never sees a zero denominator.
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
            // The first share is lgAllMoney × 11c / (11c + 10x) for counts c and x. Example: 2100
            // with counts 10 and 11 gives 10×11 / (11×10) = 1, so 2100 / 2 = 1050 goes to each
            // side.
            double lfChuZhongScale = lgAllMoney / (1 + (XiaoXueStuNum * 10.0) / (ChuZhongStuNum * 11.0));
            // The rounded share is computed first and the remainder goes to the other side, so the
            // pair sums exactly to lgAllMoney.
            lgChuZhongMoney = (long)Math.Round(lfChuZhongScale);
            lgXiaoXueMoney = lgAllMoney - lgChuZhongMoney;
        }

        /// <summary>
        /// 高中、初中、小学十二年制 拆分
        /// </summary>
        public void ShiErNianZhiSplit(bool blnFreeMoney, long lgAllMoney, double GaoZhongStuNum, double ChuZhongStuNum, double XiaoXueStuNum, out long lgGaoZhongMoney, out long lgChuZhongMoney, out long lgXiaoXueMoney)
        {
            // Free money sends the whole amount to the first slot before any count is looked at.
            if (blnFreeMoney)
            {
                lgGaoZhongMoney = lgAllMoney;
                lgChuZhongMoney = 0;
                lgXiaoXueMoney = 0;
                return;
            }
            // With all three counts zero the amount is dropped and every share stays zero.
            if (GaoZhongStuNum == 0 && ChuZhongStuNum == 0 && XiaoXueStuNum == 0)
            {
                lgXiaoXueMoney = 0;
                lgGaoZhongMoney = 0;
                lgChuZhongMoney = 0;
                return;
            }
            // When exactly one count is non-zero, that slot takes everything; these three checks
            // cover each possible single survivor.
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

            // With the first count zero, the task becomes JiuNianZhiSplit's two-way split between
            // the other two slots.
            if (GaoZhongStuNum == 0)
            {
                lgGaoZhongMoney = 0;
                JiuNianZhiSplit(lgAllMoney, ChuZhongStuNum, XiaoXueStuNum, out lgChuZhongMoney, out lgXiaoXueMoney);
                return;
            }
            // With the middle count zero, the first slot gets g × total × 1.32 / (x + 1.32g),
            // which matches the 66:50 ratio of the three-way formula below. Example: total 1000
            // with g 100 and x 132 gives 132000 / 264 = 500, and the last slot gets the other 500.
            if (ChuZhongStuNum == 0)
            {
                lgChuZhongMoney = 0;
                double lfGaoZhongScale1 = GaoZhongStuNum * lgAllMoney * 1.32 / (XiaoXueStuNum + GaoZhongStuNum * 1.32);
                lgGaoZhongMoney = (long)Math.Round(lfGaoZhongScale1);
                lgXiaoXueMoney = lgAllMoney - lgGaoZhongMoney;
                return;
            }

            // With the last count zero this becomes the two-way WanZhongSplit. blnFreeMoney is
            // false at this point because the free case already returned above.
            if (XiaoXueStuNum == 0)
            {
                lgXiaoXueMoney = 0;
                WanZhongSplit(blnFreeMoney, lgAllMoney, GaoZhongStuNum, ChuZhongStuNum, out lgGaoZhongMoney, out lgChuZhongMoney);
                return;
            }
            // Expanding the denominator gives weights 66g : 55c : 50x, and this line computes the
            // first slot's share. Example: total 3000 with counts 25, 30 and 33 gives ratios
            // 150/150 = 1 and 330/330 = 1, so 3000 / (1 + 1 × 2) = 1000.
            double lfGaoZhongScale = lgAllMoney / (1 + (5.0 * ChuZhongStuNum) / (6.0 * GaoZhongStuNum) * (1 + (10.0 * XiaoXueStuNum) / (11.0 * ChuZhongStuNum)));
            lgGaoZhongMoney = (long)Math.Round(lfGaoZhongScale);
            var temp = lgAllMoney - lgGaoZhongMoney;
            // The rest is split by JiuNianZhiSplit's 11:10 weighting, which is the same proportion
            // as 55:50, so the three shares add back to lgAllMoney. In the example, 2000 becomes
            // 1000 and 1000.
            JiuNianZhiSplit(temp, ChuZhongStuNum, XiaoXueStuNum, out lgChuZhongMoney, out lgXiaoXueMoney);
        }
        #endregion

        #region 父类子类以及字段映射
        /// <summary>
        /// 字段列映射词典
        /// Key：列标识；Value：列名称
        /// 列名实际与数据表的列名相同，但为了代码阅读方便，便于映射，特别指定。
        /// </summary>
        private Dictionary<string, string> mappingDic;


        /// <summary>
        /// 父类表格
        /// </summary>
        private DataTable _SourceTable;

        /// <summary>
        /// 校内类别对应表格
        /// </summary>
        private Dictionary<int, DataTable> _ChildTables;

        /// <summary>
        /// 设置字段映射
        /// </summary>
        /// <param name="mapping"></param>
        public void SetMapping(ModelJTableMapping mapping)
        {
            // A new case-insensitive dictionary replaces any earlier mapping, so sign lookups
            // through the indexer ignore letter case.
            mappingDic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var items = mapping.Items;
            for (int i = 0; i < items.Count; i++)
            {
                // Items with no OrgPos or no position array get no sign and cannot be reached
                // through the indexer.
                if (string.IsNullOrEmpty(items[i].OrgPos))
                {
                    continue;
                }
                if (items[i].OrgPosition == null)
                {
                    continue;
                }
                // Builds the sign from the mapping's Sign and the position values joined with
                // commas. For a Sign of j2_1 and positions 9 and 1 this gives $j2_1[9,1]$, the
                // same form as the entries in CheckZXXCFAviliableExceptionsExcept.
                string key = $"${mapping.Sign}[{string.Join(",", items[i].OrgPosition)}]$";
                // Dictionary.Add throws ArgumentException if two items produce the same sign,
                // which includes signs that differ only in case.
                mappingDic.Add(key, items[i].DataColumnName);
            }
        }

        /// <summary>
        /// 为了防止null指针设置，错误为零
        /// </summary>
        public void SetChildTableToZero()
        {
            // Needs SetMapping and ChildTables first. Every mapped column in every child table is
            // written with 0, so later reads find a value.
            var keys = ChildTables.Keys.ToArray();
            foreach (var regPair in mappingDic)
            {
                foreach (var key in keys)
                {
                    SetXXLBDMCellValue(key, regPair.Value, 0);
                }
            }
        }

        /// <summary>
        /// 检查各字段拆分后合计是否与总数一致
        /// </summary>
        public List<string> CheckZXXCFAviliableExceptions()
        {
            // Returns the mismatches instead of adding them to Exceptions. It reads every mapped
            // column, so SetMapping, SourceTable and ChildTables must all be set.
            List<string> result = new List<string>();

            string regName = string.Empty; long regValue = 0; long regCFTotal = 0;

            var keys = ChildTables.Keys.ToArray();

            foreach (var regPair in mappingDic)
            {
                regName = regPair.Value;

                regValue = GetSourceCellValue(regName);

                regCFTotal = 0;

                foreach (var key in keys)
                {
                    regCFTotal += GetXXLBDMCellValue(key, regName);
                }

                // A difference on one of the exempt signs is not reported; any other column whose
                // child total differs from the parent gets one message giving both sums.
                if (regValue != regCFTotal && !CheckZXXCFAviliableExceptionsExcept.Contains(regPair.Key))
                {
                    result.Add($"表格：{regPair.Key} 字段名:{regName} 总数:{regValue} 拆分后总数:{regCFTotal}");
                }
            }


            return result;
        }


        /// <summary>
        /// 父类表格
        /// </summary>
        public DataTable SourceTable
        {
            get { return _SourceTable; }
            set { _SourceTable = value; }
        }

        /// <summary>
        /// 校内类别对应表格
        /// </summary>
        public Dictionary<int, DataTable> ChildTables
        {
            get { return _ChildTables; }
            set { _ChildTables = value; }
        }

        /// <summary>
        /// 内部拆分
        /// </summary>
        public virtual void Split(params JTableZXXCFAutoExecutor[] executor)
        {

        }



        /// <summary>
        /// 根据Key值得到值
        /// </summary>
        /// <param name="cellName"></param>
        /// <returns></returns>
        public long GetSourceCellValue(string cellName)
        {
            // Parent values live in row 0 only, and every get or set on SourceTable in this class
            // uses that row.
            return SourceTable.Achieve<long>(0, cellName);
        }

        /// <summary>
        /// 根据Key值设置值
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="value"></param>
        public void SetSourceCellValue(string cellName, long value)
        {
            SourceTable.SetRow<long>(0, cellName, value);
        }

        /// <summary>
        /// 为不同校内经济科目拆分提供信息填报
        /// </summary>
        /// <param name="xxlbdm"></param>
        /// <param name="cellName"></param>
        /// <param name="value"></param>
        public void SetXXLBDMCellValue(int xxlbdm, string cellName, long value)
        {
            // A code with no child table is ignored without error, so writes to absent categories
            // are dropped.
            if (ChildTables.ContainsKey(xxlbdm))
                ChildTables[xxlbdm].SetRow<long>(0, cellName, value);
        }

        /// <summary>
        /// 为不同校内经济科目拆分提供信息填报
        /// </summary>
        /// <param name="xxlbdm"></param>
        /// <param name="cellName"></param>
        public long GetXXLBDMCellValue(int xxlbdm, string cellName)
        {
            // Absent categories read as 0, so sums over fixed codes still work when there are
            // fewer child tables.
            if (ChildTables.ContainsKey(xxlbdm))
                return ChildTables[xxlbdm].Achieve<long>(0, cellName);
            else
                return 0;
        }

        /// <summary>
        /// 指定类型 以及 取下一个有效的类型
        /// 为不同校内经济科目拆分提供信息填报
        /// </summary>
        /// <param name="xxlbdm"></param>
        /// <param name="cellName"></param>
        /// <param name="value"></param>
        public void SetXXLBDMCellValueNext(int xxlbdm, string cellName, long value)
        {
            // Nothing happens unless the starting code has a child table.
            if (!ChildTables.ContainsKey(xxlbdm))
            {
                return;
            }

            var keys = ChildTables.Keys.ToArray();

            // Starts at the given code's position in ChildTables.Keys order and moves forward. For
            // keys 411, 413, 61 and a start of 413, the value goes to 413 if its weight is
            // positive, otherwise to 61, and is dropped if neither weight is positive.
            for (int i = Array.IndexOf(keys, xxlbdm); i < keys.Length; i++)
            {
                // The weight is read from NPJXSS by child key, so every ChildTables key must also
                // be an NPJXSS key; the value is written to at most one table.
                if (_NPJXSS[keys[i]] > 0)
                {
                    ChildTables[keys[i]].SetRow<long>(0, cellName, value);
                    return;
                }
            }
        }


        #endregion

        #region  对齐方法

        /// <summary>
        /// Adds the other executors' parent and child values for executorsSignCellName into this
        /// executor's column for cellSignName, resolving each sign through its own executor's
        /// mapping, and then writes the totals back.
        /// </summary>
        public void AddExecutorsValue(string cellSignName, string executorsSignCellName, params JTableZXXCFAutoExecutor[] executors)
        {
            // The sign is resolved before the empty check, so an unmapped sign throws even when no
            // executors are passed.
            cellSignName = this[cellSignName];

            if (executors == null || executors.Length == 0)
            {
                return;
            }

            // GetChildValue returns three slots with 0 for absent categories, so the element-wise
            // addition below always lines up by category.
            var childValues = this.GetChildValue(cellSignName);
            var childSourceValue = this.GetSourceCellValue(cellSignName);

            foreach (var item in executors)
            {
                // Each executor resolves the sign with its own mapping, so different executors may
                // map the same sign to different column names.
                childSourceValue += item.GetSourceCellValue(item[executorsSignCellName]);
                var childValues2 = item.GetChildValue(item[executorsSignCellName]);
                for (int i = 0; i < childValues.Length; i++)
                {
                    childValues[i] += childValues2[i];
                }
            }

            // Children are written before the parent. SetChildValue skips absent categories, so
            // the totals for those slots are discarded.
            SetChildValue(cellSignName, childValues);
            SetSourceCellValue(cellSignName, childSourceValue);
        }

        /// <summary>
        /// Mirror of AddExecutorsValue that subtracts the other executors' parent and child values;
        /// the results are written even if they go negative.
        /// </summary>
        public void RemoveExecutorsValue(string cellSignName, string executorsSignCellName, params JTableZXXCFAutoExecutor[] executors)
        {
            cellSignName = this[cellSignName];

            if (executors == null || executors.Length == 0)
            {
                return;
            }

            var childSourceValue = this.GetSourceCellValue(cellSignName);
            var childValues = this.GetChildValue(cellSignName);

            foreach (var item in executors)
            {
                childSourceValue -= item.GetSourceCellValue(item[executorsSignCellName]);
                var childValues2 = item.GetChildValue(item[executorsSignCellName]);
                for (int i = 0; i < childValues.Length; i++)
                {
                    childValues[i] -= childValues2[i];
                }
            }

            SetChildValue(cellSignName, childValues);
            SetSourceCellValue(cellSignName, childSourceValue);
        }
        #endregion

        #region 普通单行/列拆分（基于学生数等一堆）

        /// <summary>
        /// 将一个父的值拆分到子jtable(以学生数为比例)
        /// </summary>
        /// <param name="cellName"></param>
        public void SplitCell(string cellName)
        {
            // Splits by the static weights with the free-money test skipped.
            SplitCell(cellName, true);
        }

        /// <summary>
        /// 将一个父的值拆分到子jtable(以学生数为比例)
        /// </summary>
        /// <param name="cellName"></param>
        public void SplitCell(string cellName, bool ignoreFree)
        {
            // A zero or negative parent value writes 0 to every child instead of splitting, so
            // ValueSplit only receives positive amounts here.
            long value = SourceTable.Achieve<long>(0, cellName);
            if (value <= 0)
            {
                SetChildValue(cellName, 0, 0, 0);
                return;
            }
            var result = ValueSplit(ignoreFree, value);
            SetChildValue(cellName, result);
        }

        /// <summary>
        /// 将一个父的值拆分到子jtable(以学生数为比例)
        /// </summary>
        /// <param name="cellName"></param>
        public void SplitCell(string cellName, bool ignoreFree, string field, bool isInput)
        {
            // Works like SplitCell(cellName, ignoreFree) but also records or applies the mask
            // stored per field in Setting.SettingValues.
            long value = SourceTable.Achieve<long>(0, cellName);
            if (value <= 0)
            {
                SetChildValue(cellName, 0, 0, 0);
                return;
            }
            var result = ValueSplit(ignoreFree, value);
            // In input mode the new split is stored under field as it is and written to the
            // children unchanged.
            if (isInput)
            {
                if (Setting.SettingValues.ContainsKey(field))
                    Setting.SettingValues[field] = result;
                else
                    Setting.SettingValues.Add(field, result);
            }
            else
            {
                // In output mode the stored array for field acts as a mask. A missing field gives
                // an empty array, which contains no zero and so leaves the split unchanged.
                var exists = Setting.SettingValues.ContainsKey(field) ? Setting.SettingValues[field] : new long[0];
                // The two fields share one mask. It is the nczzjzg array with nmzzjzg added
                // element-wise when both exist, or the nmzzjzg array alone when only that one
                // exists.
                if (field == "nczzjzg" || field == "nmzzjzg")
                {
                    exists = Setting.SettingValues.ContainsKey("nczzjzg") ? Setting.SettingValues["nczzjzg"] : new long[0];
                    var add = Setting.SettingValues.ContainsKey("nmzzjzg") ? Setting.SettingValues["nmzzjzg"] : new long[0];
                    if (exists.Length != 0 && add.Length != 0)
                    {
                        exists[0] += add[0];
                        exists[1] += add[1];
                        exists[2] += add[2];
                    }
                    else if (add.Length != 0)
                    {
                        exists = add;
                    }
                }

                // A zero slot in the mask means that category takes none of this value, and
                // CalcNumber moves its share to the other slots.
                if (exists.Where(l => l == 0).Count() != 0)
                {
                    result = CalcNumber(exists, result);
                }
            }
            SetChildValue(cellName, result);
        }

        /// <summary>
        /// 将一个父的值拆分到子jtable(以学生数为比例)
        /// </summary>
        /// <param name="cellName"></param>
        public void SplitCell(string cellName, bool ignoreFree, string field, bool isInput, SplitMode model)
        {

        }

        /// <summary>
        /// Redistributes a three-slot split so that slots whose entry in loc is zero end up with
        /// nothing. The total of number is kept whenever at least one slot is unmasked.
        /// </summary>
        private long[] CalcNumber(long[] loc, long[] number)
        {
            long[] result = new long[3];
            // With two or more masked slots, each unmasked slot gets the whole total. Example: loc
            // {5, 0, 0} and number {60, 30, 10} give {100, 0, 0}; with all three slots masked,
            // every slot is 0.
            if (loc.Where(l => l == 0).Count() > 1)
            {
                for (int i = 0; i < loc.Length; i++)
                {
                    result[i] = (loc[i] == 0 ? 0 : number[0] + number[1] + number[2]);
                }
                return result;
            }
            // When only the first slot is masked, its share goes to the second slot in the
            // proportion 413 / (413 + 61) of the static weights, and the rest goes to the third
            // slot.
            if (loc[0] == 0)
            {
                result[0] = 0;
                // The cast truncates and the third slot takes the remainder, so the sum is kept.
                // Example: number {100, 50, 30} with weights 413 = 30 and 61 = 70 gives p = 30 and
                // a result of {0, 80, 100}.
                var p = (long)(number[0] * (_NPJXSS[413] / (_NPJXSS[413] + _NPJXSS[61])));
                result[1] = number[1] + p;
                result[2] = number[2] + number[0] - p;

                return result;
            }
            // When only the second slot is masked, its share goes to the first slot by 411 / (411
            // + 61), and the truncated remainder goes to the third slot.
            if (loc[1] == 0)
            {
                var p = (long)(number[1] * (_NPJXSS[411] / (_NPJXSS[411] + _NPJXSS[61])));
                result[0] = number[0] + p;
                result[1] = 0;
                result[2] = number[2] + number[1] - p;
                return result;
            }

            // In the remaining case only the third slot is masked; its share goes to the first
            // slot by 411 / (411 + 413), and the remainder goes to the second slot.
            var p2 = (long)(number[2] * (_NPJXSS[411] / (_NPJXSS[413] + _NPJXSS[411])));

            result[0] = number[0] + p2;
            result[1] = number[1] + number[2] - p2;
            result[2] = 0;

            return result;
        }

        /// <summary>
        /// 将一个父的值拆分到子jtable(以学生数为比例)
        /// </summary>
        /// <param name="cellName"></param>
        public void SplitCell(string cellName, bool ignoreFree, double GaoZhongStuNum, double ChuZhongStuNum, double XiaoXueStuNum)
        {
            // The counts come from the caller instead of NPJXSS, and the free-money test applies
            // only when ignoreFree is false.
            long value = SourceTable.Achieve<long>(0, cellName);
            if (value <= 0)
            {
                SetChildValue(cellName, 0, 0, 0);
                return;
            }
            var result = ValueSplit(ignoreFree, value, GaoZhongStuNum, ChuZhongStuNum, XiaoXueStuNum);
            SetChildValue(cellName, result);
        }



        /// <summary>
        /// 将一个父的值拆分到子jtable(以学生数为比例)
        /// </summary>
        /// <param name="cellName"></param>
        public void SplitCell(string cellName, bool ignoreFree, string field, bool isInput, double GaoZhongStuNum, double ChuZhongStuNum, double XiaoXueStuNum)
        {
            // Splits with the caller's counts, then applies the stored mask for field, combining
            // the nczzjzg and nmzzjzg arrays the same way as the overload without counts.
            long value = SourceTable.Achieve<long>(0, cellName);
            if (value <= 0)
            {
                SetChildValue(cellName, 0, 0, 0);
                return;
            }
            var result = ValueSplit(ignoreFree, value, GaoZhongStuNum, ChuZhongStuNum, XiaoXueStuNum);

            var exists = Setting.SettingValues.ContainsKey(field) ? Setting.SettingValues[field] : new long[0];
            if (field == "nczzjzg" || field == "nmzzjzg")
            {
                exists = Setting.SettingValues.ContainsKey("nczzjzg") ? Setting.SettingValues["nczzjzg"] : new long[0];
                var add = Setting.SettingValues.ContainsKey("nmzzjzg") ? Setting.SettingValues["nmzzjzg"] : new long[0];
                if (exists.Length != 0 && add.Length != 0)
                {
                    exists[0] += add[0];
                    exists[1] += add[1];
                    exists[2] += add[2];
                }
                else if (add.Length != 0)
                {
                    exists = add;
                }
            }

            if (exists.Where(l => l == 0).Count() != 0)
            {
                result = CalcNumber(exists, result);
            }
            SetChildValue(cellName, result);
        }

        /// <summary>
        /// 取子jtable的值
        /// </summary>
        /// <param name="cellName"></param>
        public long[] GetChildValue(string cellName)
        {
            // Always returns three slots in 411, 413, 61 order, with 0 where that child table does
            // not exist.
            long[] result = new long[3];
            if (ChildTables.ContainsKey(411))
            {
                result[0] = ChildTables[411].Achieve<long>(0, cellName);
            }
            if (ChildTables.ContainsKey(413))
            {
                result[1] = ChildTables[413].Achieve<long>(0, cellName);
            }
            if (ChildTables.ContainsKey(61))
            {
                result[2] = ChildTables[61].Achieve<long>(0, cellName);
            }
            return result;
        }

        /// <summary>
        /// 将一个父的值拆分到子jtable
        /// </summary>
        /// <param name="cellName"></param>
        public void SetChildValue(string cellName, params long[] cfs)
        {
            // cfs is indexed by slot, so it must have three values whenever the 61 table exists.
            // Absent categories are skipped and their values dropped.
            if (ChildTables.ContainsKey(411))
            {
                ChildTables[411].SetRow<long>(0, cellName, cfs[0]);
            }
            if (ChildTables.ContainsKey(413))
            {
                ChildTables[413].SetRow<long>(0, cellName, cfs[1]);
            }
            if (ChildTables.ContainsKey(61))
            {
                ChildTables[61].SetRow<long>(0, cellName, cfs[2]);
            }
        }

        /// <summary>
        /// 将一个父的值拆分到子jtable
        /// </summary>
        /// <param name="cellName"></param>
        public void SetChildValue(string cellName, string field, bool isInput, params long[] cfs)
        {
            // Input mode records cfs under field and writes it; the stored array is the same one
            // the caller passed in.
            if (isInput)
            {
                if (Setting.SettingValues.ContainsKey(field))
                    Setting.SettingValues[field] = cfs;
                else
                    Setting.SettingValues.Add(field, cfs);

                if (ChildTables.ContainsKey(411))
                {
                    ChildTables[411].SetRow<long>(0, cellName, cfs[0]);
                }
                if (ChildTables.ContainsKey(413))
                {
                    ChildTables[413].SetRow<long>(0, cellName, cfs[1]);
                }
                if (ChildTables.ContainsKey(61))
                {
                    ChildTables[61].SetRow<long>(0, cellName, cfs[2]);
                }
            }
            else
            {
                // Output mode writes 0 to any category whose stored mask value is 0 and writes cfs
                // otherwise. The stored array needs three values for every category present; a
                // missing field yields an empty array, and indexing it throws
                // IndexOutOfRangeException.
                var exists = Setting.SettingValues.ContainsKey(field) ? Setting.SettingValues[field] : new long[0];
                if (ChildTables.ContainsKey(411))
                {
                    ChildTables[411].SetRow<long>(0, cellName, exists[0] == 0 ? 0 : cfs[0]);
                }
                if (ChildTables.ContainsKey(413))
                {
                    ChildTables[413].SetRow<long>(0, cellName, exists[1] == 0 ? 0 : cfs[1]);
                }
                if (ChildTables.ContainsKey(61))
                {
                    ChildTables[61].SetRow<long>(0, cellName, exists[2] == 0 ? 0 : cfs[2]);
                }
            }
        }

        #endregion

        #region 数据集拆分（基于学生数等一堆）

        /// <summary>
        /// 针对通用公用经费拆分
        /// 先拆分其中数，再拆分本格
        /// </summary>
        /// <param name="cellName"></param>
        public void SplitBothCellAndQiZhong(string cellName, params string[] qiZhongCellNames)
        {
            // Splits each sub-item by weight first, then splits the cell so its children hold the
            // sub-items' children plus a weighted share of what is left.
            SplitBothCellAndQiZhongAndChildren(true, cellName, qiZhongCellNames);
        }


        /// <summary>
        /// 针对通用公用经费拆分
        /// 1.将此字段（有权重）视作提前下达的
        /// 2.原始值和其中数相减的值 拆分到子表
        /// </summary>
        /// <param name="cellName"></param>
        public void SplitCellWithQiZhong(string cellName, params string[] qiZhongCellNames)
        {
            // Treats the listed cells as sub-items that are already split and only splits the
            // cell, using the static weights.
            SplitCellWithQiZhongAndChildren(true, cellName, qiZhongCellNames);
        }


        /// <summary>
        /// 指定行的拆分
        /// </summary>
        /// <param name="cellName"></param>
        public void SplitCellWithQiZhong(string cellName, string field, bool isInput, params string[] qiZhongCellNames)
        {
            // Same as above, with the field mask stored or applied when the cell is written.
            SplitCellWithQiZhongAndChildren(true, cellName, field, isInput, qiZhongCellNames);
        }

        /// <summary>
        /// 针对通用公用经费拆分
        /// 1.将此字段（有权重）视作提前下达的
        /// 2.原始值和其中数相减的值 拆分到子表
        /// </summary>
        /// <param name="cellName"></param>
        public void SplitCellWithQiZhong(string cellName, double GaoZhongStuNum, double ChuZhongStuNum, double XiaoXueStuNum, params string[] qiZhongCellNames)
        {
            // Same sub-item split, with the remainder weighted by the caller's counts instead of
            // NPJXSS.
            SplitCellWithQiZhongAndChildren(true, cellName, GaoZhongStuNum, ChuZhongStuNum, XiaoXueStuNum, qiZhongCellNames);
        }

        /// <summary>
        /// 指定行的拆分
        /// </summary>
        /// <param name="cellName"></param>
        public void SplitCellWithQiZhong(string cellName, string field, bool inPut, double GaoZhongStuNum, double ChuZhongStuNum, double XiaoXueStuNum, params string[] qiZhongCellNames)
        {
            SplitCellWithQiZhongAndChildren(true, cellName, field, inPut, GaoZhongStuNum, ChuZhongStuNum, XiaoXueStuNum, qiZhongCellNames);
        }

        /// <summary>
        /// 指定行其中数群的拆分
        /// </summary>
        /// <param name="cellName"></param>
        public void SplitCellWithQiZhong(string cellName, long qiZhongCellValue, long[] qiZhongCellCFValues)
        {
            // The caller supplies the combined sub-item value and its three-slot split directly
            // instead of naming the sub-item cells.
            long value = SourceTable.Achieve<long>(0, cellName);
            if (value <= 0)
            {
                SetChildValue(cellName, 0, 0, 0);
                return;
            }
            // Both checks only log and return, leaving the cell's children unchanged and
            // Exceptions untouched.
            if (qiZhongCellCFValues.Length != 3)
            {
                log.Error("参数qiZhongCellCFValues 错误", new ArgumentException("参数qiZhongCellCFValues 错误"));
                return;
            }
            if (qiZhongCellValue != qiZhongCellCFValues.Sum())
            {
                log.Error("其中数或分项没有拆分正确", new Exception("其中数或分项没有拆分正确"));
                return;
            }
            // Unlike the overloads that take cell names, this one splits the rest even when it is
            // zero or negative, so a negative rest lowers the given shares.
            var remaining = value - qiZhongCellValue;
            var remainingCF = ValueSplit(true, remaining);
            for (int i = 0; i < qiZhongCellCFValues.Length; i++)
            {
                // The shares are added into the caller's array, which is then written to the
                // children, so the caller sees the final values in qiZhongCellCFValues.
                qiZhongCellCFValues[i] += remainingCF[i];
            }
            SetChildValue(cellName, qiZhongCellCFValues);
        }

        /// <summary>
        /// 将一个父的值拆分到子jtable
        /// </summary>
        /// <param name="cellName"></param>
        public void SplitBothCellAndChildren(string cellName, params string[] childrenCellNames)
        {
            // Children mode: each part is split by weight, then the cell must equal their sum and
            // receives their combined children.
            SplitBothCellAndQiZhongAndChildren(false, cellName, childrenCellNames);
        }

        /// <summary>
        /// 针对通用公用经费拆分
        /// 1.将此字段（有权重，但不必统计）视作提前下达的
        /// 2.原始值和其中数相减的值 拆分到子表
        /// 3.处理其中数加子级合计
        /// </summary>
        /// <param name="cellName"></param>
        public void SplitCellWithChildren(string cellName, params string[] childrenCellNames)
        {
            // Children mode without splitting the parts first, so their children must already add
            // up to their parent values.
            SplitCellWithQiZhongAndChildren(false, cellName, childrenCellNames);
        }

        /// <summary>
        /// The parts must be split before the cell, because SplitCellWithQiZhongAndChildren rejects
        /// any part whose children do not add up to its parent value.
        /// </summary>
        public void SplitBothCellAndQiZhongAndChildren(bool isQizhongShu, string cellName, params string[] qiZhongOrChildrenCellNames)
        {
            foreach (var qiZhongOrChildrenLabel in qiZhongOrChildrenCellNames)
            {
                SplitCell(qiZhongOrChildrenLabel);
            }
            SplitCellWithQiZhongAndChildren(isQizhongShu, cellName, qiZhongOrChildrenCellNames);
        }

        /// <summary>
        /// Same order of steps, with the field mask applied to every part and to the cell.
        /// </summary>
        public void SplitBothCellAndQiZhongAndChildren(bool isQizhongShu, string cellName, string field, bool isInput, params string[] qiZhongOrChildrenCellNames)
        {
            foreach (var qiZhongOrChildrenLabel in qiZhongOrChildrenCellNames)
            {
                SplitCell(qiZhongOrChildrenLabel, true, field, isInput);
            }
            SplitCellWithQiZhongAndChildren(isQizhongShu, cellName, field, isInput, qiZhongOrChildrenCellNames);
        }

        public void SplitBothCellAndQiZhongAndChildren(bool isQizhongShu, string cellName, string field, bool isInput, SplitMode model, params string[] qiZhongOrChildrenCellNames)
        {
            // TwoSplit uses the static weights through the overload that takes no mode.
            if (model == SplitMode.TwoSplit)
            {
                foreach (var qiZhongOrChildrenLabel in qiZhongOrChildrenCellNames)
                {
                    SplitCell(qiZhongOrChildrenLabel, true, field, isInput);
                }
                SplitCellWithQiZhongAndChildren(isQizhongShu, cellName, field, isInput, qiZhongOrChildrenCellNames);
            }
            else if (model == SplitMode.ChildSplit)
            {
                foreach (var qiZhongOrChildrenLabel in qiZhongOrChildrenCellNames)
                {
                    SplitCell(qiZhongOrChildrenLabel, true, field, isInput);
                }
                // ChildSplit passes the static weights to the overload that masks the part sums
                // before it adds the remainder.
                SplitCellWithQiZhongAndChildren(isQizhongShu, cellName, field, isInput, model, NPJXSS[411], NPJXSS[413], NPJXSS[61], qiZhongOrChildrenCellNames);
            }
            else
            {
                // Every other mode, ParentSplit included, runs the same calls as ChildSplit.
                foreach (var qiZhongOrChildrenLabel in qiZhongOrChildrenCellNames)
                {
                    SplitCell(qiZhongOrChildrenLabel, true, field, isInput);
                }
                SplitCellWithQiZhongAndChildren(isQizhongShu, cellName, field, isInput, model, NPJXSS[411], NPJXSS[413], NPJXSS[61], qiZhongOrChildrenCellNames);
            }
        }

        public void SplitCellWithQiZhongAndChildren(bool isQizhongShu, string cellName, params string[] qiZhongOrChildrenCellNames)
        {
            // Takes the weights from NPJXSS, so all three keys must be present.
            SplitCellWithQiZhongAndChildren(isQizhongShu, cellName, NPJXSS[411], NPJXSS[413], NPJXSS[61], qiZhongOrChildrenCellNames);
        }

        public void SplitCellWithQiZhongAndChildren(bool isQizhongShu, string cellName, string field, bool isInput, params string[] qiZhongOrChildrenCellNames)
        {
            SplitCellWithQiZhongAndChildren(isQizhongShu, cellName, field, isInput, NPJXSS[411], NPJXSS[413], NPJXSS[61], qiZhongOrChildrenCellNames);
        }

        public void SplitCellWithQiZhongAndChildren(bool isQizhongShu, string cellName, double GaoZhongStuNum, double ChuZhongStuNum, double XiaoXueStuNum, params string[] qiZhongOrChildrenCellNames)
        {
            // A non-positive cell writes zeros to its children and skips the part checks entirely.
            long value = SourceTable.Achieve<long>(0, cellName);
            if (value <= 0)
            {
                SetChildValue(cellName, 0, 0, 0);
                return;
            }

            long qiZhongTotal = 0;
            long[] cfs = new long[3];

            // Each part's children must already sum to its parent value. The first mismatch
            // records an exception and returns, leaving the cell's children untouched.
            foreach (var item in qiZhongOrChildrenCellNames)
            {
                long qiZhon = GetSourceCellValue(item);
                var children = GetChildValue(item);
                if (qiZhon != children.Sum())
                {
                    AddException("其中数或分项没有拆分正确 SplitCellWithQiZhongAndChildren(bool isQizhongShu={0}, string cellName={1}, params string[] qiZhongOrChildrenCellNames={2})", isQizhongShu, cellName, qiZhongOrChildrenCellNames);
                    return;
                }
                // Part totals and per-slot child sums accumulate here and form the part-based
                // starting point for the cell.
                qiZhongTotal += qiZhon;
                cfs[0] += children[0];
                cfs[1] += children[1];
                cfs[2] += children[2];
            }

            // Sub-item mode: the cell may be larger than its parts, and only a positive excess is
            // split by weight and added; if the parts exceed the cell, the children get just the
            // parts' sums. Example: cell 1000 with one part of 300 split {100, 120, 80} and a rest
            // of 700 split {350, 350, 0} gives {450, 470, 80}.
            if (isQizhongShu)
            {
                var remaining = value - qiZhongTotal;
                if (remaining > 0)
                {
                    var remainingCF = ValueSplit(true, remaining, GaoZhongStuNum, ChuZhongStuNum, XiaoXueStuNum);
                    for (int i = 0; i < cfs.Length; i++)
                    {
                        cfs[i] += remainingCF[i];
                    }
                }
                SetChildValue(cellName, cfs);
            }
            else if (value == qiZhongTotal)
            {
                // Children mode writes only when the cell equals its parts exactly; otherwise the
                // cell's children keep their old values and an exception is recorded.
                SetChildValue(cellName, cfs);
            }
            else
            {
                AddException("小计不等于分项之和 SplitCellWithQiZhongAndChildren(bool isQizhongSh={0}, string cellName={1}, params string[] qiZhongOrChildrenCellNames={2})", isQizhongShu, cellName, qiZhongOrChildrenCellNames);
                return;
            }
        }

        /// <summary>
        /// Uses the same part checks and remainder as the overload without a field, but the result
        /// is then stored or masked through Setting.SettingValues. In children mode a mismatch is
        /// recorded and the children are still written.
        /// </summary>
        public void SplitCellWithQiZhongAndChildren(bool isQizhongShu, string cellName, string field, bool isInput, double GaoZhongStuNum, double ChuZhongStuNum, double XiaoXueStuNum, params string[] qiZhongOrChildrenCellNames)
        {
            long value = SourceTable.Achieve<long>(0, cellName);
            if (value <= 0)
            {
                SetChildValue(cellName, 0, 0, 0);
                return;
            }

            long qiZhongTotal = 0;
            long[] cfs = new long[3];

            foreach (var item in qiZhongOrChildrenCellNames)
            {
                long qiZhon = GetSourceCellValue(item);
                var children = GetChildValue(item);
                if (qiZhon != children.Sum())
                {
                    AddException("其中数或分项没有拆分正确 SplitCellWithQiZhongAndChildren(bool isQizhongShu={0}, string cellName={1}, params string[] qiZhongOrChildrenCellNames={2})", isQizhongShu, cellName, qiZhongOrChildrenCellNames);
                    return;
                }
                qiZhongTotal += qiZhon;
                cfs[0] += children[0];
                cfs[1] += children[1];
                cfs[2] += children[2];
            }

            if (isQizhongShu)
            {
                var remaining = value - qiZhongTotal;
                if (remaining > 0)
                {
                    var remainingCF = ValueSplit(true, remaining, GaoZhongStuNum, ChuZhongStuNum, XiaoXueStuNum);
                    for (int i = 0; i < cfs.Length; i++)
                    {
                        cfs[i] += remainingCF[i];
                    }
                }
            }
            else if (value != qiZhongTotal)
            {
                // Recorded without returning, so the part sums below are still written to the
                // cell.
                AddException("小计不等于分项之和 SplitCellWithQiZhongAndChildren(bool isQizhongSh={0}, string cellName={1}, params string[] qiZhongOrChildrenCellNames={2})", isQizhongShu, cellName, qiZhongOrChildrenCellNames);
            }

            // Input mode stores cfs, which already includes the weighted remainder, as the mask
            // for later output calls on this field.
            if (isInput)
            {
                if (Setting.SettingValues.ContainsKey(field))
                    Setting.SettingValues[field] = cfs;
                else
                    Setting.SettingValues.Add(field, cfs);
            }
            else
            {
                var exists = Setting.SettingValues.ContainsKey(field) ? Setting.SettingValues[field] : new long[0];

                if (field == "nczzjzg" || field == "nmzzjzg")
                {
                    exists = Setting.SettingValues.ContainsKey("nczzjzg") ? Setting.SettingValues["nczzjzg"] : new long[0];
                    var add = Setting.SettingValues.ContainsKey("nmzzjzg") ? Setting.SettingValues["nmzzjzg"] : new long[0];
                    if (exists.Length != 0 && add.Length != 0)
                    {
                        exists[0] += add[0];
                        exists[1] += add[1];
                        exists[2] += add[2];
                    }
                    else if (add.Length != 0)
                    {
                        exists = add;
                    }
                }

                // The mask is applied after the remainder was added, so CalcNumber moves the whole
                // cell value away from masked categories.
                if (exists.Where(l => l == 0).Count() != 0)
                {
                    cfs = CalcNumber(exists, cfs);
                }
            }
            SetChildValue(cellName, cfs);
        }

        /// <summary>
        /// Differs from the field overload above in order: the mask is applied to the part sums
        /// first and the weighted remainder is added afterwards. In children mode a mismatch leaves
        /// the cell unwritten.
        /// </summary>
        public void SplitCellWithQiZhongAndChildren(bool isQizhongShu, string cellName, string field, bool isInput, SplitMode model, double GaoZhongStuNum, double ChuZhongStuNum, double XiaoXueStuNum, params string[] qiZhongOrChildrenCellNames)
        {
            long value = SourceTable.Achieve<long>(0, cellName);
            if (value <= 0)
            {
                SetChildValue(cellName, 0, 0, 0);
                return;
            }

            long qiZhongTotal = 0;
            long[] cfs = new long[3];

            foreach (var item in qiZhongOrChildrenCellNames)
            {
                long qiZhon = GetSourceCellValue(item);
                var children = GetChildValue(item);
                if (qiZhon != children.Sum())
                {
                    AddException("其中数或分项没有拆分正确 SplitCellWithQiZhongAndChildren(bool isQizhongShu={0}, string cellName={1}, params string[] qiZhongOrChildrenCellNames={2})", isQizhongShu, cellName, qiZhongOrChildrenCellNames);
                    return;
                }
                qiZhongTotal += qiZhon;
                cfs[0] += children[0];
                cfs[1] += children[1];
                cfs[2] += children[2];
            }

            // The stored entry is this same cfs array, so the remainder added below also ends up
            // in Setting.SettingValues[field].
            if (isInput)
            {
                if (Setting.SettingValues.ContainsKey(field))
                    Setting.SettingValues[field] = cfs;
                else
                    Setting.SettingValues.Add(field, cfs);
            }
            else
            {
                var exists = Setting.SettingValues.ContainsKey(field) ? Setting.SettingValues[field] : new long[0];

                if (field == "nczzjzg" || field == "nmzzjzg")
                {
                    exists = Setting.SettingValues.ContainsKey("nczzjzg") ? Setting.SettingValues["nczzjzg"] : new long[0];
                    var add = Setting.SettingValues.ContainsKey("nmzzjzg") ? Setting.SettingValues["nmzzjzg"] : new long[0];
                    if (exists.Length != 0 && add.Length != 0)
                    {
                        exists[0] += add[0];
                        exists[1] += add[1];
                        exists[2] += add[2];
                    }
                    else if (add.Length != 0)
                    {
                        exists = add;
                    }
                }

                if (exists.Where(l => l == 0).Count() != 0)
                {
                    // CalcNumber returns a new array, so after masking the remainder goes into
                    // that new array and the stored mask is not changed.
                    cfs = CalcNumber(exists, cfs);
                }
            }

            if (isQizhongShu)
            {
                var remaining = value - qiZhongTotal;
                if (remaining > 0)
                {
                    var remainingCF = ValueSplit(true, remaining, GaoZhongStuNum, ChuZhongStuNum, XiaoXueStuNum);
                    for (int i = 0; i < cfs.Length; i++)
                    {
                        cfs[i] += remainingCF[i];
                    }
                }
                SetChildValue(cellName, cfs);
            }
            else if (value == qiZhongTotal)
            {
                SetChildValue(cellName, cfs);
            }
            else
            {
                AddException("小计不等于分项之和 SplitCellWithQiZhongAndChildren(bool isQizhongSh={0}, string cellName={1}, params string[] qiZhongOrChildrenCellNames={2})", isQizhongShu, cellName, qiZhongOrChildrenCellNames);
                return;
            }
        }

        /// <summary>
        /// Sets a cell's children to the sum of its parts' children; each part must already be
        /// split so that its children match its parent value.
        /// </summary>
        public void Addition(string cellName, params string[] additionCellNames)
        {
            long value = SourceTable.Achieve<long>(0, cellName);
            if (value <= 0)
            {
                SetChildValue(cellName, 0, 0, 0);
                return;
            }

            long sourceTotal = 0;
            long[] cfs = new long[3];

            foreach (var item in additionCellNames)
            {
                long add = GetSourceCellValue(item);

                var children = GetChildValue(item);
                // A part whose children do not add up stops the method with an exception and
                // leaves the cell unwritten.
                if (add != children.Sum())
                {
                    AddException("其中数或分项没有拆分正确 Addition(string cellName={0}, params string[] additionCellNames={1})", cellName, additionCellNames);
                    return;
                }

                sourceTotal += add;
                cfs[0] += children[0];
                cfs[1] += children[1];
                cfs[2] += children[2];
            }

            // A cell that differs from its parts' total is only logged. The children still receive
            // the parts' sums, so the child and parent totals for this cell can differ.
            if (sourceTotal != value)
            {
                log.Error("小计不等于分项之和", new Exception("小计不等于分项之和"));
            }

            SetChildValue(cellName, cfs);
        }

        #endregion

        #region 拆分公式（拆分子的值）

        /// <summary>
        /// Resolves a mapping sign such as $j2_1[9,1]$ to its column name, ignoring case. An
        /// unknown sign throws a plain Exception, so AddExecutorsValue and RemoveExecutorsValue
        /// fail on any unmapped sign.
        /// </summary>
        public string this[string orgName]
        {
            get
            {
                if (mappingDic.ContainsKey(orgName))
                    return mappingDic[orgName];
                else
                    throw new Exception("指定的字段不在字段表中");
            }
        }

        /// <summary>
        /// 以分项之和为基础拆分本格，剩余值按学生数拆分，
        /// 再依据最小值列调平本格和分项
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="qiZhongOrChildrenCellNames"></param>
        /// <param name="minCellName"></param>
        /// <param name="minQiZhongOrChildrenCellNames"></param>
        public void SplitCellWithQiZhongAndChildren(string cellName, string[] qiZhongOrChildrenCellNames, string minCellName, string[] minQiZhongOrChildrenCellNames)
        {
            // Sets each child's cell to its parts' sum plus a weighted share of any rest. It then
            // moves amounts between children so each child's cell and parts stay at or above the
            // floors read from minCellName and minQiZhongOrChildrenCellNames. Balancing works on
            // the amounts above each floor and writes floor plus amount at the end.
            long value = SourceTable.Achieve<long>(0, cellName);
            if (value <= 0)
            {
                SetChildValue(cellName, 0, 0, 0);
                return;
            }

            long minValue = GetSourceCellValue(minCellName);

            var keys = ChildTables.Keys.ToArray();
            long orgRemain = 0;
            Dictionary<int, long> tagetValues_RelSum = new Dictionary<int, long>();
            // Each child's cell starts at the sum of its own parts, and orgRemain adds these sums
            // across children.
            for (int i = 0; i < keys.Length; i++)
            {
                var key = keys[i];

                long tag_RelSum = 0;
                for (int j = 0; j < qiZhongOrChildrenCellNames.Length; j++)
                {
                    tag_RelSum += ChildTables[key].Achieve<long>(0, qiZhongOrChildrenCellNames[j]);
                }

                orgRemain += tag_RelSum;
                tagetValues_RelSum.Add(key, tag_RelSum);

                ChildTables[key].SetRow<long>(0, cellName, tag_RelSum);
            }

            var remaining = value - orgRemain;
            if (remaining > 0)
            {
                // The dictionary overload is used so each child's share can be looked up by its
                // table key, which means the ChildTables keys must be among 411, 413 and 61. A
                // non-positive rest leaves each cell at its parts' sum.
                var remainingCF = ValueSplit(remaining);
                for (int i = 0; i < keys.Length; i++)
                {
                    var key = keys[i];
                    ChildTables[key].SetRow<long>(0, cellName, tagetValues_RelSum[key] + remainingCF[key]);
                }
            }

            // Floors per child: column 0 is the cell's floor and column j + 1 is part j's floor,
            // so minQiZhongOrChildrenCellNames needs at least as many entries as the part list.
            long[,] minValues = new long[ChildTables.Count, 1 + qiZhongOrChildrenCellNames.Length];

            var n = ChildTables.Count;
            // Each loss row has column 0 for the cell's amount above its floor, column 1 for the
            // cell minus its parts' sum, and columns 2 onward for each part's amount above its
            // floor. A negative entry marks a shortfall.
            var m = 2 + qiZhongOrChildrenCellNames.Length;

            long[,] loss = new long[n, m];

            for (int i = 0; i < keys.Length; i++)
            {
                var key = keys[i];
                var orgValue = ChildTables[key].Achieve<long>(0, cellName);
                var tagValue = tagetValues_RelSum[key];
                var minValue2 = ChildTables[key].Achieve<long>(0, minCellName);

                minValues[i, 0] = minValue2;

                // Example: a child cell of 90 with a floor of 100 gives -10 here, a deficit that
                // other children must cover.
                loss[i, 0] = orgValue - minValue2;
                // Column 1 uses the parts' sum from before the rest was added, so it equals this
                // child's share of the rest, or 0 when there was none.
                loss[i, 1] = orgValue - tagValue;

                for (int j = 0; j < qiZhongOrChildrenCellNames.Length; j++)
                {
                    minValues[i, j + 1] = ChildTables[key].Achieve<long>(0, minQiZhongOrChildrenCellNames[j]);
                    loss[i, j + 2] = ChildTables[key].Achieve<long>(0, qiZhongOrChildrenCellNames[j]) - ChildTables[key].Achieve<long>(0, minQiZhongOrChildrenCellNames[j]);
                }
            }

            // Children are handled in key order, and later children see the amounts already taken
            // from them as donors.
            for (int i = 0; i < n; i++)
            {
                int lossOrder = -1;

                // Only the first negative column decides the case; a negative part column is not
                // repaired here.
                for (int j = 0; j < m; j++)
                {
                    if (loss[i, j] < 0)
                    {
                        lossOrder = j;
                        break;
                    }
                }

                // The cell is below its floor, so amounts are taken from other children whose cell
                // has both room above its floor and an amount beyond its parts.
                if (lossOrder == 0)
                {
                    long lossValue = loss[i, lossOrder];
                    // rest lists the row index of every other child; with a single child it is
                    // empty and any deficit stays.
                    int[] rest = new int[n - 1];
                    int l = 0;
                    for (int j = 0; j < n; j++)
                    {
                        if (i != j)
                        {
                            rest[l] = j;
                            l++;
                        }
                    }

                    for (int j = 0; j < rest.Length; j++)
                    {
                        if (lossValue == 0)
                        {
                            break;
                        }

                        // A donor gives at most the smaller of its room above its floor and its
                        // amount beyond its parts, capped by what is still needed. Example: need
                        // 10, donor room 50 and donor free 30 gives 10, leaving the donor at 40
                        // and 20 and raising this child's cell by 10.
                        long tagGet = Math.Min(Math.Abs(lossValue), Math.Min(loss[rest[j], 0], loss[rest[j], 1]));

                        if (tagGet > 0)
                        {
                            loss[rest[j], 0] -= tagGet;
                            loss[rest[j], 1] -= tagGet;
                            loss[i, 0] += tagGet;
                            lossValue += tagGet;
                        }
                    }

                    if (lossValue != 0)
                    {
                        // When this child's cell equals its parts, the rest of the deficit is
                        // taken from donors' parts, so part amounts move along with the cell. If
                        // this child's free column is non-zero, the leftover deficit is left as it
                        // is.
                        if (loss[i, lossOrder + 1] == 0)
                        {
                            for (int j = 0; j < rest.Length; j++)
                            {
                                if (lossValue == 0)
                                {
                                    break;
                                }

                                // tagSum is how far the donor's parts stand above their floors in
                                // total; the donor's cell room also limits the transfer.
                                long tagSum = 0;

                                for (int k = 0; k < qiZhongOrChildrenCellNames.Length; k++)
                                {
                                    if (loss[rest[j], k + 2] > 0)
                                    {
                                        tagSum += loss[rest[j], k + 2];
                                    }
                                }

                                long tagGet = Math.Min(Math.Abs(lossValue), Math.Min(loss[rest[j], 0], tagSum));

                                if (tagGet > 0)
                                {
                                    // yuShu counts down the amount still to move. It takes from
                                    // the donor's parts in order and gives each amount to the same
                                    // part of this child.
                                    long yuShu = -tagGet;

                                    for (int k = 0; k < qiZhongOrChildrenCellNames.Length; k++)
                                    {
                                        if (yuShu == 0)
                                        {
                                            break;
                                        }

                                        if (loss[rest[j], k + 2] > 0)
                                        {
                                            long realGet = Math.Min(Math.Abs(yuShu), loss[rest[j], k + 2]);

                                            loss[rest[j], 0] -= realGet;
                                            loss[rest[j], k + 2] -= realGet;
                                            loss[i, k + 2] += realGet;

                                            yuShu += realGet;
                                        }
                                    }

                                    // This child's cell rises by the whole transfer once the parts
                                    // have been moved.
                                    loss[i, 0] += tagGet;

                                    lossValue += tagGet;
                                }
                            }


                            // Any deficit left after both passes is only logged, and the children
                            // are still written with whatever was balanced.
                            if (lossValue != 0)
                            {
                                log.Error("SplitCellWithQiZhongAndChildren(string cellName, string minCellName, string[] plusCellNames, string[] minPlusCellNames) 相对于最小值对比列没有调平", new Exception("SplitCellWithQiZhongAndChildren(string cellName, string minCellName, string[] plusCellNames, string[] minPlusCellNames) 相对于最小值对比列没有调平"));
                            }
                        }
                    }
                    else
                    {
                        // The donors above covered the whole shortfall and this section was
                        // credited with it, so it now stands at its floor.
                        loss[i, lossOrder] = 0;
                        loss[i, lossOrder + 1] += -lossValue;
                    }
                }
                else if (lossOrder == 1)
                {
                    // The cell is below its parts' sum, so the gap is first closed by raising the
                    // cell with amounts from donors that have room above their floor and above
                    // their parts.
                    long lossValue = loss[i, lossOrder];
                    int[] rest = new int[n - 1];
                    int l = 0;
                    for (int j = 0; j < n; j++)
                    {
                        if (i != j)
                        {
                            rest[l] = j;
                            l++;
                        }
                    }

                    for (int j = 0; j < rest.Length; j++)
                    {
                        if (lossValue == 0)
                        {
                            break;
                        }

                        // Same donor limit as the floor case. Only this child's cell column grows,
                        // while its column 1 is tracked through lossValue.
                        long tagGet = Math.Min(Math.Abs(lossValue), Math.Min(loss[rest[j], 0], loss[rest[j], 1]));

                        if (tagGet > 0)
                        {
                            loss[rest[j], 0] -= tagGet;
                            loss[rest[j], 1] -= tagGet;
                            loss[i, 0] += tagGet;
                            lossValue += tagGet;
                        }
                    }

                    // If donors run short, this child's part amounts move to another child
                    // instead, so its parts shrink to fit the cell.
                    if (lossValue != 0)
                    {
                        for (int j = 0; j < qiZhongOrChildrenCellNames.Length; j++)
                        {
                            if (lossValue == 0)
                            {
                                break;
                            }

                            if (loss[i, j + 2] > 0)
                            {
                                long tagGet = Math.Min(Math.Abs(lossValue), loss[i, j + 2]);

                                // tagOpp is the other child with the largest positive free column.
                                // Its part receives the moved amount, and its free column shrinks
                                // by the same amount.
                                int tagOpp = -1;
                                long lastValue = 0;
                                for (int k = 0; k < rest.Length; k++)
                                {
                                    if (loss[rest[k], 1] > lastValue)
                                    {
                                        lastValue = loss[rest[k], 1];
                                        tagOpp = rest[k];
                                    }
                                }

                                var realGet = Math.Min(tagGet, lastValue);
                                loss[i, j + 2] -= realGet;

                                loss[tagOpp, j + 2] += realGet;
                                loss[tagOpp, 1] -= realGet;

                                lossValue += realGet;
                            }
                        }

                        // Any gap left here is only logged.
                        if (lossValue != 0)
                        {
                            log.Error("SplitCellWithQiZhongAndChildren(string cellName, string minCellName, string[] plusCellNames, string[] minPlusCellNames) 相对于其中数(分项) 没有调平", new Exception("SplitCellWithQiZhongAndChildren(string cellName, string minCellName, string[] plusCellNames, string[] minPlusCellNames) 相对于其中数(分项) 没有调平"));
                        }
                    }
                    else
                    {
                        // Reached only when donors closed the whole gap, so lossValue is 0 and
                        // this child's free column is reset to 0.
                        loss[i, lossOrder - 1] += -lossValue;
                        loss[i, lossOrder] = 0;
                    }
                }
            }

            // Final values are floor plus the balanced amount, so the written cell and parts
            // reflect every transfer above; the column 1 entries are not written.
            for (int i = 0; i < keys.Length; i++)
            {
                var key = keys[i];
                ChildTables[key].SetRow(0, cellName, minValues[i, 0] + loss[i, 0]);
                for (int j = 0; j < qiZhongOrChildrenCellNames.Length; j++)
                {
                    ChildTables[key].SetRow(0, qiZhongOrChildrenCellNames[j], minValues[i, j + 1] + loss[i, j + 2]);
                }
            }


        }
        /// <summary>
        /// 以分项之和为基础拆分本格，剩余值按学生数拆分，
        /// 再依据最大值列调平本格和分项
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="qiZhongOrChildrenCellNames"></param>
        /// <param name="maxCellName"></param>
        /// <param name="maxQiZhongOrChildrenCellNames"></param>
        public void SplitCellWithMax(string cellName, string[] qiZhongOrChildrenCellNames, string maxCellName, string[] maxQiZhongOrChildrenCellNames)
        {
            // Mirror of the floor version using ceilings from maxCellName and
            // maxQiZhongOrChildrenCellNames. Here the loss columns hold the room below each
            // ceiling, and the final value is the ceiling minus that room.
            long value = SourceTable.Achieve<long>(0, cellName);
            if (value <= 0)
            {
                SetChildValue(cellName, 0, 0, 0);
                return;
            }

            long minValue = GetSourceCellValue(maxCellName);

            var keys = ChildTables.Keys.ToArray();
            long orgRemain = 0;
            Dictionary<int, long> tagetValues_RelSum = new Dictionary<int, long>();
            for (int i = 0; i < keys.Length; i++)
            {
                var key = keys[i];

                long tag_RelSum = 0;
                for (int j = 0; j < qiZhongOrChildrenCellNames.Length; j++)
                {
                    tag_RelSum += ChildTables[key].Achieve<long>(0, qiZhongOrChildrenCellNames[j]);
                }

                orgRemain += tag_RelSum;
                tagetValues_RelSum.Add(key, tag_RelSum);

                ChildTables[key].SetRow<long>(0, cellName, tag_RelSum);
            }

            var remaining = value - orgRemain;
            if (remaining > 0)
            {
                var remainingCF = ValueSplit(remaining);
                for (int i = 0; i < keys.Length; i++)
                {
                    var key = keys[i];
                    ChildTables[key].SetRow<long>(0, cellName, tagetValues_RelSum[key] + remainingCF[key]);
                }
            }

            long[,] minValues = new long[ChildTables.Count, 1 + qiZhongOrChildrenCellNames.Length];

            var n = ChildTables.Count;
            var m = 2 + qiZhongOrChildrenCellNames.Length;

            long[,] loss = new long[n, m];

            for (int i = 0; i < keys.Length; i++)
            {
                var key = keys[i];
                var orgValue = ChildTables[key].Achieve<long>(0, cellName);

                var tagValue = tagetValues_RelSum[key];
                var minValue2 = ChildTables[key].Achieve<long>(0, maxCellName);

                minValues[i, 0] = minValue2;

                // Room below the cell's ceiling; a negative value means the cell is over its
                // ceiling by that amount. Example: ceiling 100 and cell 120 give -20.
                loss[i, 0] = minValue2 - orgValue;
                // Column 1 is still the cell minus its parts' sum, as in the floor version.
                loss[i, 1] = orgValue - tagValue;

                for (int j = 0; j < qiZhongOrChildrenCellNames.Length; j++)
                {
                    minValues[i, j + 1] = ChildTables[key].Achieve<long>(0, maxQiZhongOrChildrenCellNames[j]);
                    // Part columns hold each part's room below its own ceiling.
                    loss[i, j + 2] = ChildTables[key].Achieve<long>(0, maxQiZhongOrChildrenCellNames[j]) - ChildTables[key].Achieve<long>(0, qiZhongOrChildrenCellNames[j]);
                }
            }

            for (int i = 0; i < n; i++)
            {
                int lossOrder = -1;
                for (int j = 0; j < m; j++)
                {
                    if (loss[i, j] < 0)
                    {
                        lossOrder = j;
                        break;
                    }
                }

                // The cell is over its ceiling, so the excess is shifted to children that have
                // room below their ceiling.
                if (lossOrder == 0)
                {
                    long lossValue = loss[i, lossOrder];
                    int[] rest = new int[n - 1];
                    int l = 0;
                    for (int j = 0; j < n; j++)
                    {
                        if (i != j)
                        {
                            rest[l] = j;
                            l++;
                        }
                    }

                    for (int j = 0; j < rest.Length; j++)
                    {
                        if (lossValue == 0)
                        {
                            break;
                        }

                        if (loss[rest[j], 0] > 0)
                        {
                            // The transfer is capped by this child's amount beyond its parts, so
                            // this pass moves nothing when the cell does not exceed its parts.
                            // Example: excess 20, this child's free 30 and donor room 50 move 20,
                            // leaving this cell at 100 and raising the donor's cell by 20.
                            long tagGet = Math.Min(loss[i, 1], Math.Min(Math.Abs(lossValue), loss[rest[j], 0]));

                            if (tagGet > 0)
                            {
                                loss[rest[j], 0] -= tagGet;
                                loss[rest[j], 1] += tagGet;
                                loss[i, 0] += tagGet;
                                loss[i, 1] -= tagGet;
                                lossValue += tagGet;
                            }
                        }
                    }

                    // Any remaining excess moves part amounts as well: the donor's cell and parts
                    // rise, and this child's cell and parts fall by the same amounts.
                    if (lossValue != 0)
                    {
                        for (int j = 0; j < rest.Length; j++)
                        {
                            if (lossValue == 0)
                            {
                                break;
                            }

                            long tagSum = 0;

                            for (int k = 0; k < qiZhongOrChildrenCellNames.Length; k++)
                            {
                                if (loss[rest[j], k + 2] > 0)
                                {
                                    tagSum += loss[rest[j], k + 2];
                                }
                            }

                            // Limited by the donor's cell room and by the total room of its parts.
                            long tagGet = Math.Min(Math.Abs(lossValue), Math.Min(loss[rest[j], 0], tagSum));

                            if (tagGet > 0)
                            {
                                long yuShu = -tagGet;

                                for (int k = 0; k < qiZhongOrChildrenCellNames.Length; k++)
                                {
                                    if (yuShu == 0)
                                    {
                                        break;
                                    }

                                    if (loss[rest[j], k + 2] > 0)
                                    {
                                        long realGet = Math.Min(Math.Abs(yuShu), loss[rest[j], k + 2]);

                                        loss[rest[j], 0] -= realGet;
                                        loss[rest[j], k + 2] -= realGet;
                                        loss[i, 0] += realGet;
                                        loss[i, k + 2] += realGet;

                                        yuShu += realGet;
                                        lossValue += realGet;
                                    }
                                }


                            }
                        }

                        // Any excess left here is only logged, and the children are still written.
                        if (lossValue != 0)
                        {
                            log.Error("SplitCellWithQiZhongAndChildren(string cellName, string minCellName, string[] plusCellNames, string[] minPlusCellNames) 相对于最小值对比列没有调平", new Exception("SplitCellWithQiZhongAndChildren(string cellName, string minCellName, string[] plusCellNames, string[] minPlusCellNames) 相对于最小值对比列没有调平"));
                        }
                    }
                }
                else if (lossOrder == 1)
                {
                    // The parts are over the cell, so the method first works with donors that have
                    // room below their ceiling and a positive free column.
                    long lossValue = loss[i, lossOrder];
                    int[] rest = new int[n - 1];
                    int l = 0;
                    for (int j = 0; j < n; j++)
                    {
                        if (i != j)
                        {
                            rest[l] = j;
                            l++;
                        }
                    }

                    for (int j = 0; j < rest.Length; j++)
                    {
                        if (lossValue == 0)
                        {
                            break;
                        }

                        long tagGet = Math.Min(Math.Abs(lossValue), Math.Min(loss[rest[j], 0], loss[rest[j], 1]));

                        if (tagGet > 0)
                        {
                            // Both of the donor's columns rise by tagGet, which lowers its written
                            // cell; the loop stops once lossValue reaches 0.
                            loss[rest[j], 0] += tagGet;
                            loss[rest[j], 1] += tagGet;
                            lossValue += tagGet;
                        }
                    }

                    if (lossValue != 0)
                    {
                        for (int j = 0; j < qiZhongOrChildrenCellNames.Length; j++)
                        {
                            if (lossValue == 0)
                            {
                                break;
                            }

                            if (loss[i, j + 2] > 0)
                            {
                                // For each of this child's parts that has room below its ceiling,
                                // an amount up to the need moves against the child with the
                                // largest free column. This child's part room grows, and that
                                // child's part room shrinks while its free column grows.
                                long tagGet = Math.Min(Math.Abs(lossValue), loss[i, j + 2]);

                                int tagOpp = -1;
                                long lastValue = 0;
                                for (int k = 0; k < rest.Length; k++)
                                {
                                    if (loss[rest[k], 1] > lastValue)
                                    {
                                        lastValue = loss[rest[k], 1];
                                        tagOpp = rest[k];
                                    }
                                }

                                var realGet = Math.Min(tagGet, lastValue);
                                loss[i, j + 2] += realGet;
                                loss[tagOpp, j + 2] -= realGet;
                                loss[tagOpp, 1] += realGet;
                                lossValue += realGet;
                            }
                        }

                        if (lossValue != 0)
                        {
                            log.Error("SplitCellWithQiZhongAndChildren(string cellName, string minCellName, string[] plusCellNames, string[] minPlusCellNames) 相对于其中数(分项) 没有调平", new Exception("SplitCellWithQiZhongAndChildren(string cellName, string minCellName, string[] plusCellNames, string[] minPlusCellNames) 相对于其中数(分项) 没有调平"));
                        }
                    }
                    else
                    {
                        // Reached only when donors closed the whole gap, so this child's free
                        // column is reset to 0.
                        loss[i, lossOrder - 1] += -lossValue;
                        loss[i, lossOrder] = 0;
                    }
                }
            }

            for (int i = 0; i < keys.Length; i++)
            {
                var key = keys[i];
                // The written cell and parts are each ceiling minus its remaining room.
                ChildTables[key].SetRow(0, cellName, minValues[i, 0] - loss[i, 0]);
                for (int j = 0; j < qiZhongOrChildrenCellNames.Length; j++)
                {
                    ChildTables[key].SetRow(0, qiZhongOrChildrenCellNames[j], minValues[i, j + 1] - loss[i, j + 2]);
                }
            }


        }



        /// <summary>
        /// 按其中数拆分本格，再依据最大值列调平
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="qiZhongCellName"></param>
        /// <param name="maxCellName"></param>
        public void SpliteCellWithQiZhongAndMax(string cellName, string qiZhongCellName, string maxCellName)
        {
            // Splits a cell whose value lies between its single part and a ceiling cell, then
            // moves cell amounts from children over their ceiling to children below it.
            long value = SourceTable.Achieve<long>(0, cellName);
            if (value <= 0)
            {
                SetChildValue(cellName, 0, 0, 0);
                return;
            }

            var qiZhongValue = GetSourceCellValue(qiZhongCellName);

            var maxValue = GetSourceCellValue(maxCellName);

            // The parent values must satisfy part ≤ cell ≤ ceiling; otherwise an exception is
            // recorded and nothing is split.
            if (maxValue < value || value < qiZhongValue)
            {
                AddException("最大值应该大于本值，本值应该大于其中值 SpliteCellWithQiZhongAndMax(string cellName={0}, string qiZhongCellName={1}, string maxCellName={2})", cellName, qiZhongCellName, maxCellName);
                return;
            }

            // Uses the sub-item split. If the part's children do not match its parent value, an
            // exception is recorded there, and this method then works on whatever cell values the
            // children already hold.
            SplitCellWithQiZhong(cellName, qiZhongCellName);

            var keys = ChildTables.Keys.ToArray();

            long[,] targetValues = new long[ChildTables.Count, 3];

            for (int i = 0; i < keys.Length; i++)
            {
                var key = keys[i];
                targetValues[i, 0] = ChildTables[key].Achieve<long>(0, maxCellName);
                targetValues[i, 1] = ChildTables[key].Achieve<long>(0, cellName);
                targetValues[i, 2] = ChildTables[key].Achieve<long>(0, qiZhongCellName);

                // A child whose ceiling is below its part cannot hold a cell between the two, so
                // the method records this and stops before writing.
                if (targetValues[i, 0] < targetValues[i, 2])
                {
                    AddException("最大值应该大于其中值,否则当前值做为中间值无法调平 SpliteCellWithQiZhongAndMax(string cellName={0}, string qiZhongCellName={1}, string maxCellName={2})", cellName, qiZhongCellName, maxCellName);
                    return;
                }
            }

            for (int i = 0; i < keys.Length; i++)
            {
                // Of the two conditions, only a cell over its ceiling leads to a transfer below.
                if (targetValues[i, 0] < targetValues[i, 1] || targetValues[i, 1] < targetValues[i, 2])
                {
                    int[] rest = new int[keys.Length - 1];
                    int n = 0;
                    for (int j = 0; j < keys.Length; j++)
                    {
                        if (i != j)
                        {
                            rest[n] = j;
                            n++;
                        }
                    }
                    if (targetValues[i, 0] < targetValues[i, 1])
                    {
                        var redunantValue = targetValues[i, 0] - targetValues[i, 1];
                        for (int j = 0; j < rest.Length; j++)
                        {
                            if (redunantValue == 0)
                            {
                                break;
                            }
                            // A donor's room is its ceiling minus its cell, and it takes up to
                            // that much. Example: ceilings {100, 300} and cells {130, 200} move
                            // 30, giving {100, 230}.
                            long redundant = targetValues[rest[j], 0] - targetValues[rest[j], 1];
                            if (redundant > 0)
                            {
                                // 正剩余
                                long chai = Math.Min(redundant, Math.Abs(redunantValue));

                                targetValues[rest[j], 1] += chai;
                                targetValues[i, 1] -= chai;
                                redunantValue += chai;
                            }
                        }

                        // If the other children cannot absorb the excess, the method returns
                        // without writing any child, so earlier transfers are discarded.
                        if (redunantValue != 0)
                        {
                            AddException("最大值依然小于当前值，没有调平 SpliteCellWithQiZhongAndMax(string cellName={0}, string qiZhongCellName={1}, string maxCellName={2})", cellName, qiZhongCellName, maxCellName);
                            return;
                        }


                    }
                }
            }

            for (int i = 0; i < keys.Length; i++)
            {
                // Only the cell column is written; parts and ceilings keep the values that were
                // read.
                ChildTables[keys[i]].SetRow(0, cellName, targetValues[i, 1]);
            }
        }

        /// <summary>
        /// 调整本格，使本格与其最大值之差不小于调整格与其最大值之差
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="cellMaxName"></param>
        /// <param name="adjustCellName"></param>
        /// <param name="adjustCellMaxName"></param>
        /// <param name="adjustEqualCellName"></param>
        public void Adjust(string cellName, string cellMaxName, string adjustCellName, string adjustCellMaxName, string adjustEqualCellName)
        {
            // Moves cell amounts between children so that in each child, the cell's room below
            // cellMaxName is at least the adjust cell's room below adjustCellMaxName. Only
            // cellName is written.
            var keys = ChildTables.Keys.ToArray();
            long[,] targetValues = new long[ChildTables.Count, 5];
            for (int i = 0; i < keys.Length; i++)
            {
                var key = keys[i];

                targetValues[i, 0] = ChildTables[key].Achieve<long>(0, cellName);
                targetValues[i, 1] = ChildTables[key].Achieve<long>(0, cellMaxName);
                targetValues[i, 2] = ChildTables[key].Achieve<long>(0, adjustCellName);
                targetValues[i, 3] = ChildTables[key].Achieve<long>(0, adjustCellMaxName);

                if (!string.IsNullOrEmpty(adjustEqualCellName))
                {
                    targetValues[i, 4] = ChildTables[key].Achieve<long>(0, adjustEqualCellName);
                }
            }

            for (int i = 0; i < keys.Length; i++)
            {
                // Room is ceiling minus value; a child whose cell room is smaller needs its cell
                // lowered by the difference.
                if (targetValues[i, 1] - targetValues[i, 0] < targetValues[i, 3] - targetValues[i, 2])
                {
                    // Example: a cell room of 100 - 90 = 10 and an adjust room of 50 - 30 = 20
                    // give -10.
                    long lossValue = (targetValues[i, 1] - targetValues[i, 0]) - (targetValues[i, 3] - targetValues[i, 2]);
                    int[] rest = new int[keys.Length - 1];
                    int n = 0;
                    for (int j = 0; j < keys.Length; j++)
                    {
                        if (i != j)
                        {
                            rest[n] = j;
                            n++;
                        }
                    }

                    for (int j = 0; j < rest.Length; j++)
                    {
                        if (lossValue == 0)
                        {
                            break;
                        }

                        // A donor has surplus when its cell room exceeds its adjust room, and
                        // amounts already moved in this pass count. Example: donor rooms 40 and 10
                        // give 30, so 10 moves; the donor's cell rises, leaving room 30, and this
                        // child's cell drops to 80.
                        long tagValue = (targetValues[rest[j], 1] - targetValues[rest[j], 0]) - (targetValues[rest[j], 3] - targetValues[rest[j], 2]);

                        if (tagValue > 0)
                        {
                            tagValue = Math.Min(Math.Abs(lossValue), tagValue);

                            targetValues[rest[j], 0] += tagValue;
                            targetValues[i, 0] -= tagValue;
                            lossValue += tagValue;
                        }
                    }

                    // Any shortfall is recorded, but the loop goes on and the partial moves are
                    // kept.
                    if (lossValue != 0)
                    {
                        AddException("调整没有调平 Adjust(string cellName={0}, string cellMaxName={1}, string adjustCellName={2}, string adjustCellMaxName={3}, string adjustEqualCellName={4})", cellName, cellMaxName, adjustCellName, adjustCellMaxName, adjustEqualCellName);
                    }
                }
            }

            for (int i = 0; i < keys.Length; i++)
            {
                // Writes every child's cell, moved or not; the transfers leave the total of
                // cellName over the children unchanged.
                ChildTables[keys[i]].SetRow(0, cellName, targetValues[i, 0]);
            }
        }

        /// <summary>
        /// Splits by the static weights with free money ignored, then moves any child's excess over
        /// its ceiling into other children that have room, in key order.
        /// </summary>
        public void SplitCellWithMax(string cellName, string maxCellName)
        {
            if (SourceTable.Achieve<long>(0, cellName) <= 0)
            {
                SetChildValue(cellName, 0, 0, 0);
                return;
            }

            // SplitCell writes the weighted shares first, and the loop below then corrects them in
            // place.
            SplitCell(cellName);

            var keys = ChildTables.Keys.ToArray();

            for (int i = 0; i < keys.Length; i++)
            {
                var key = keys[i];
                var cur = ChildTables[key].Achieve<long>(0, cellName);
                var max = ChildTables[key].Achieve<long>(0, maxCellName);

                if (cur > max)
                {
                    // 多出去值
                    var remaining = cur - max;

                    for (int j = 0; j < keys.Length; j++)
                    {
                        if (i != j)
                        {
                            if (remaining == 0)
                            {
                                break;
                            }
                            var tagKey = keys[j];
                            var tcur = ChildTables[tagKey].Achieve<long>(0, cellName);
                            // Room is read again each time, so earlier transfers in this loop
                            // reduce what a child can still take.
                            var tremaining = (ChildTables[tagKey].Achieve<long>(0, maxCellName) - tcur);
                            if (tremaining > 0)
                            {
                                tremaining = Math.Min(remaining, tremaining);

                                // Each transfer is written to both tables at once, so a later
                                // child sees the updated value.
                                ChildTables[tagKey].SetRow(0, cellName, tcur + tremaining);
                                cur -= tremaining;
                                ChildTables[key].SetRow(0, cellName, cur);
                                remaining -= tremaining;
                            }
                        }
                    }

                    // Any excess that could not be placed is recorded, and the loop carries on
                    // with the next child, keeping the partial moves.
                    if (remaining != 0)
                    {
                        AddException("拆分带最大格的当前格值时，没有拆平 SplitCellWithMax(string cellName={0}, string maxCellName={1})", cellName, maxCellName);

                    }
                }
            }
        }

        /// <summary>
        /// Same as above, but the initial split uses counts from the caller.
        /// </summary>
        public void SplitCellWithMax(string cellName, string maxCellName, double GaoZhongStuNum, double ChuZhongStuNum, double XiaoXueStuNum)
        {
            if (SourceTable.Achieve<long>(0, cellName) <= 0)
            {
                SetChildValue(cellName, 0, 0, 0);
                return;
            }

            // Free money is ignored, so the caller's counts alone decide the shares before the
            // ceiling correction.
            SplitCell(cellName, true, GaoZhongStuNum, ChuZhongStuNum, XiaoXueStuNum);

            var keys = ChildTables.Keys.ToArray();

            for (int i = 0; i < keys.Length; i++)
            {
                var key = keys[i];
                var cur = ChildTables[key].Achieve<long>(0, cellName);
                var max = ChildTables[key].Achieve<long>(0, maxCellName);
                if (cur > max)
                {
                    // 多出去值
                    var remaining = cur - max;

                    for (int j = 0; j < keys.Length; j++)
                    {
                        if (i != j)
                        {
                            if (remaining == 0)
                            {
                                break;
                            }
                            var tagKey = keys[j];
                            var tcur = ChildTables[tagKey].Achieve<long>(0, cellName);
                            var tremaining = (ChildTables[tagKey].Achieve<long>(0, maxCellName) - tcur);
                            if (tremaining > 0)
                            {
                                tremaining = Math.Min(remaining, tremaining);

                                ChildTables[tagKey].SetRow(0, cellName, tcur + tremaining);
                                cur -= tremaining;
                                ChildTables[key].SetRow(0, cellName, cur);
                                remaining -= tremaining;
                            }
                        }
                    }

                    if (remaining != 0)
                    {
                        AddException("拆分带最大格的当前格值时，没有拆平 SplitCellWithMax(string cellName={0}, string maxCellName={1})", cellName, maxCellName);
                    }
                }
            }
        }

        #endregion

        #region 拆分模式

        /// <summary>
        /// Chooses how SplitBothCellAndQiZhongAndChildren splits: TwoSplit goes through the
        /// overload without a mode, and the other values go through the overload that applies the
        /// mask before adding the remainder.
        /// </summary>
        public enum SplitMode
        {
            /// <summary>
            /// 父格 2分法
            /// </summary>
            TwoSplit,
            /// <summary>
            /// 子格
            /// </summary>
            ChildSplit,
            /// <summary>
            /// 父级
            /// </summary>
            ParentSplit,
        }

        /// <summary>
        /// Asks a Yes/No question on the application's main window and returns true only for Yes;
        /// Application.Current must exist.
        /// </summary>
        public bool MessageBoxShow(string msg)
        {
            // 非UI线程时通过Dispatcher调用
            if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
            {
                // The apartment state is the test used: a thread that is not STA sends the call
                // through the application dispatcher.
                bool r = false;
                // Dispatcher.Invoke runs the delegate and waits for it to finish, so r holds the
                // answer when Invoke returns.
                Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                r = MessageBox.Show(Application.Current.MainWindow,
                          msg, "设置", MessageBoxButton.YesNo) == MessageBoxResult.Yes;
            }));
                return r;
            }
            else
            {
                // An STA thread shows the box directly.
                return MessageBox.Show(Application.Current.MainWindow,
                                                msg, "设置", MessageBoxButton.YesNo) == MessageBoxResult.Yes;
            }
        }



        #endregion


    }
}
