/*
 * Holds the state of the partial class ZBBase. Each instance gets its own string-keyed
 * dictionaries of tables, rows and ZBInfodetial entries, DataTable fields that stay null until
 * assigned, two counters, and a data-access object and a connection built through
 * DALResolver.Instance and ConnectionManager.Instance. The mutable static fields (the two level
 * strings and the template-table dictionary) are shared by all instances in the process. The
 * protected static readonly strings are fixed text: filter brackets and joiners, single codes,
 * quote-separated code lists, name and code tails, and indicator names in a table, row, column
 * pattern. Instance initializers run before any constructor body.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using log4net;

using IxvoLia.BusinessRelatedControl;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.DataAccess;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// 维护指标数据,计算指标值,指标值保存
    /// </summary>
    public partial class ZBBase
    {
        // The logger is declared in ZBBase.StaticConstructor.cs and set in its static constructor, named after ZBBase.

        private string _ZBBH;
        /// <summary>
        /// A bool field with no initializer starts false, and the string field just above it starts
        /// null, so both read as unset until some other member of ZBBase assigns them. Unlike the
        /// two static strings below, these belong to one object: a second ZBBase instance starts
        /// again from false and null, whatever the first one holds.
        /// </summary>
        private bool _IsXZHZ;
        /// <summary>
        /// Static, so the value is shared by all instances and stays set for later runs in the same
        /// process.
        /// </summary>
        private static string _GuoLulevel;
        /// <summary>
        /// Static like the field above, so setting it from one instance changes it for all of them.
        /// </summary>
        private static string _SchoolOrXiangjiGuoLuLevel;

        /// <summary>
        /// Starts at zero for each new instance.
        /// </summary>
        protected int Znum = 0;//表头序号
        /// <summary>
        /// A second counter beside Znum, kept apart from it so the two can advance on their own.
        /// Both are instance fields whose initializers set them to zero each time an object is
        /// built, so a count never carries from one ZBBase to the next. Being protected, derived
        /// classes can read and change them. As plain ints in the default unchecked context, a
        /// counter that only grows would wrap from 2147483647 to -2147483648 rather than throw.
        /// </summary>
        protected int Znumf = 0;//表头序号


        #region 变量声明

        //_ZBBH ZBBH是(表号+填报日期+用来区分的数值组成的) ex.zb114010009102312 | zb221010109300012
        //表号 (调用方法字段ZBFlag)+层次码+填报日期

        /// <summary>
        /// Z表
        /// </summary>
        protected Dictionary<string, DataTable> DataSave = new Dictionary<string, DataTable>();

        /// <summary>
        /// 独立单位单行表存储临时表
        /// </summary>
        protected Dictionary<string, DataRow> DJDataRow = new Dictionary<string, DataRow>();
        /// <summary>
        /// Holds whole tables beside the single rows kept in DJDataRow.
        /// </summary>
        protected Dictionary<string, DataTable> DJDataTable = new Dictionary<string, DataTable>();


        /// <summary>
        /// ZBBUILDINFO
        /// </summary>
        protected Dictionary<string, ZBInfodetial> ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();

        /// <summary>
        /// A separate map from ZbbuildinfoZ, so the same key can hold different details in each.
        /// </summary>
        protected Dictionary<string, ZBInfodetial> ZbbuildinfoZF = new Dictionary<string, ZBInfodetial>();

        /// <summary>
        /// 模板缓存-用于计算
        /// </summary>
        private static Dictionary<string, DataTable> tableTempleteCache = new Dictionary<string, DataTable>();

        #region 五套表+表B变量声明

        //多行表
        protected DataTable j1_3f1table = null, j1_1table = null, j2_1table = null;
        /// <summary>
        /// The _nodj tables sit beside their plain counterparts and hold separate data; an
        /// assignment to one leaves the other unchanged.
        /// </summary>
        protected DataTable j2_4table = null, j1_4table = null, j1_2f1table = null, j1_2table_nodj = null, j1_3table_nodj = null;
        /// <summary>
        /// j3table_nodj and j4table_nodj have no plain partner declared in this class, while
        /// jb1table_nodj pairs with jb1table in the single-row group below. j1_2f1table_nodj and
        /// j1_2f1table_nodjlike1 both sit beside j1_2f1table. All of them are separate reference
        /// fields, so assigning a DataTable to one of them leaves the others null or pointing where
        /// they pointed before.
        /// </summary>
        protected DataTable j3table_nodj = null, j4table_nodj = null, jb1table_nodj = null, j1_2f1table_nodj = null, j1_2f1table_nodjlike1 = null;
        /// <summary>
        /// All table fields start as null, so any use before loading must allow for null.
        /// </summary>
        protected DataTable j1_3f2_all_z4table = null, j2_3f_all_z4table = null;

        //单行表
        protected DataTable j1_2table = null, j2_2table = null, j1_2f2table = null, j2_2ftable = null, jb1table = null;
        /// <summary>
        /// Second line of the single-row group. j1_3table and j2_3table here are different fields
        /// from j1_3table_nodj in the multi-row group, and j1_3f2table is different from
        /// j1_3f2_all_z4table, so similar names never mean a shared table unless some code assigns
        /// the same DataTable to both.
        /// </summary>
        protected DataTable j1_3table = null, j1_3f2table = null, j2_3table = null, j2_3ftable = null;

        //单行表独立不关联
        protected DataTable j5table_nodj = null;
        /// <summary>
        /// Like the single-row tables above, this starts as null until it is loaded.
        /// </summary>
        protected DataTable z1table = null;


        /// <summary>
        /// Two more fields in the _all_ form, ending in z1_z2 where the multi-row pair ends in z4.
        /// DataTable is a reference type, so assigning one of these from another table field makes
        /// both names refer to one object, and rows added or changed through either name show
        /// through the other.
        /// </summary>
        protected DataTable j1_2f2_all_z1_z2table = null, j2_2f_all_z1_z2table = null;
        #endregion

        #region 常量声明

        /// <summary>
        /// Bracket and joiner text for building filter expressions piece by piece.
        /// </summary>
        protected static readonly string leftbra = "(";
        /// <summary>
        /// rightbra closes what leftbra opens. Joined in order they group a condition: leftbra + "a
        /// = '1'" + or + "b = '2'" + rightbra gives (a = '1' or b = '2'). Using one without the
        /// other leaves the built expression with unbalanced brackets.
        /// </summary>
        protected static readonly string rightbra = ")";

        /// <summary>
        /// The spaces on both sides keep the keyword apart from the terms it joins, so no extra
        /// spacing is needed when concatenating.
        /// </summary>
        protected static readonly string or = " or ";
        /// <summary>
        /// The counterpart of or, padded the same way, so x + and + y gives x and y. Grouping
        /// matters once both joiners are mixed: "p" + and + leftbra + "q" + or + "r" + rightbra
        /// reads p and (q or r), while leaving out the brackets gives p and q or r, which under the
        /// usual rule that and binds tighter than or means (p and q) or r.
        /// </summary>
        protected static readonly string and = " and ";
        /// <summary>
        /// Category codes used in filters. A single code is put inside the caller's quotes. For
        /// example, "'" + xxlbdm111 + "'" gives '111'.
        /// </summary>
        protected static readonly string xxlbdm111 = "111";
        /// <summary>
        /// Same one-code form as xxlbdm111. Both 112 and 111 also appear, in that order, inside the
        /// list xxlbdm11, so a filter can name either code alone with these constants or both at
        /// once with the list. The order of entries inside an IN list does not change which values
        /// match.
        /// </summary>
        protected static readonly string xxlbdm112 = "112";
        /// <summary>
        /// Lists hold the inner quotes and separators but leave off the outer pair. The caller's
        /// quotes close them, so "in ('" + xxlbdm11 + "')" becomes in ('112', '111'). Adding a
        /// quote at either end would break the list.
        /// </summary>
        protected static readonly string xxlbdm11 = "112', '111";
        /// <summary>
        /// 113 is not part of xxlbdm11, so a filter built from that list leaves 113 out. To include
        /// it, xxlbdm113 has to be quoted and joined in as its own test, for example with or.
        /// </summary>
        protected static readonly string xxlbdm113 = "113";
        /// <summary>
        /// Six codes. Wrapped in outer quotes they give '121', '122', '123', '124', '125', '126'.
        /// </summary>
        protected static readonly string xxlbdm12 = "121', '122', '123', '124', '125', '126";
        /// <summary>
        /// No space after the comma here. The result, '211','212', is the same list once it is
        /// inside an IN clause.
        /// </summary>
        protected static readonly string xxlbdm21 = "211','212";
        /// <summary>
        /// Six codes, 221 to 226, with no space after any comma. Wrapped as "'" + xxlbdm22 + "'" it
        /// gives '221','222','223','224','225','226'. The missing spaces change nothing once the
        /// text sits inside an IN list.
        /// </summary>
        protected static readonly string xxlbdm22 = "221','222','223','224','225','226";
        /// <summary>
        /// Four codes, 231 to 234, spaced like xxlbdm22. Quoted it yields '231','232','233','234'.
        /// A further code has to go inside the value in the same form, the value ending 234','235
        /// for example, so that the caller's closing quote still ends the last entry.
        /// </summary>
        protected static readonly string xxlbdm23 = "231','232','233','234";
        /// <summary>
        /// Four codes, 241 to 244. The lists xxlbdm21, xxlbdm22, xxlbdm23 and xxlbdm24 share no
        /// code, since the second digit is 1, 2, 3 or 4 in each, so a value can match at most one
        /// of them.
        /// </summary>
        protected static readonly string xxlbdm24 = "241','242','243','244";
        /// <summary>
        /// The single codes 411 to 416 each have a constant of their own, split over two groups in
        /// the order 411, 412, 415, 414 here and 413, 416 further down. None of them is in
        /// xxlbdm42, which covers only 421 to 429.
        /// </summary>
        protected static readonly string xxlbdm411 = "411";
        protected static readonly string xxlbdm412 = "412";
        protected static readonly string xxlbdm415 = "415";
        /// <summary>
        /// 414 is declared after 415. Declaration order has no effect on any of these static
        /// readonly strings, because each is set from a literal and none reads another field, so
        /// reordering them changes no value.
        /// </summary>
        protected static readonly string xxlbdm414 = "414";
        /// <summary>
        /// Two-digit codes, unlike the three-digit single codes around it. Leading-digit grouping
        /// therefore differs between these constants.
        /// </summary>
        protected static readonly string xxlbdm7 = "71', '72', '73', '74";
        /// <summary>
        /// Lists 91 and 92, the same two values held singly in xxlbdm91 and xxlbdm92 further down.
        /// So "in ('" + xxlbdm9 + "')" covers the same codes as two equality tests on the same
        /// column joined with or. The code 93 is not here; it is in xxlbdm8.
        /// </summary>
        protected static readonly string xxlbdm9 = "91', '92";
        /// <summary>
        /// 421 and 422 have single constants and are also members of xxlbdm42. A filter that
        /// already uses xxlbdm42 includes them, so adding either single with or beside that list
        /// changes nothing.
        /// </summary>
        protected static readonly string xxlbdm421 = "421";
        protected static readonly string xxlbdm422 = "422";
        /// <summary>
        /// 413 and 416 complete the single codes 411 to 416 begun above. Like those four, they lie
        /// outside xxlbdm42.
        /// </summary>
        protected static readonly string xxlbdm413 = "413";
        protected static readonly string xxlbdm416 = "416";
        /// <summary>
        /// Nine codes from 421 to 429, which includes xxlbdm421 and xxlbdm422 as well.
        /// </summary>
        protected static readonly string xxlbdm42 = "421', '422', '423', '424', '425', '426', '427', '428', '429";
        /// <summary>
        /// 61 and 62 are two-character codes, like the entries of xxlbdm7 and xxlbdm9, not
        /// three-character ones. Compared as text '61' does not equal '611', so these match only
        /// values of exactly two characters.
        /// </summary>
        protected static readonly string xxlbdm61 = "61";
        protected static readonly string xxlbdm62 = "62";
        /// <summary>
        /// The value is 711, three characters long, so it is not the 71 inside xxlbdm7. Quoted as
        /// '711', it matches only that exact text.
        /// </summary>
        protected static readonly string xxlbdm71 = "711";
        /// <summary>
        /// Three codes, 721 to 723. Like xxlbdm71, this list sits beside the two-character 72 of
        /// xxlbdm7 without containing it, so a value matched by one of them is never matched by the
        /// other.
        /// </summary>
        protected static readonly string xxlbdm72 = "721', '722', '723";
        /// <summary>
        /// This list mixes the 8x codes with 93, while the 93x constants below are three digits
        /// long.
        /// </summary>
        protected static readonly string xxlbdm8 = "81', '82', '93";
        /// <summary>
        /// 91 and 92 as single codes, each equal to one entry of xxlbdm9.
        /// </summary>
        protected static readonly string xxlbdm91 = "91";
        protected static readonly string xxlbdm92 = "92";
        /// <summary>
        /// Four single three-digit codes, 931 to 934. None of them equals the two-character 93
        /// inside xxlbdm8, so a filter on that list does not pick up these values, and the reverse
        /// holds as well.
        /// </summary>
        protected static readonly string xxlbdm931 = "931";
        protected static readonly string xxlbdm932 = "932";
        protected static readonly string xxlbdm933 = "933";
        protected static readonly string xxlbdm934 = "934";
        /// <summary>
        /// 941 is the only code beginning with 94 among these constants, and no list constant
        /// contains it, so a filter wanting it must add it on its own.
        /// </summary>
        protected static readonly string xxlbdm941 = "941";

        /// <summary>
        /// Used as one code inside the caller's quotes, the same way as the category codes.
        /// </summary>
        protected static readonly string cxfldmnot11 = "10";

        /// <summary>
        /// The names, lsjbdm codes (1 公办, 2 民办) and region-code tails the z4j tables test, as the sibling
        /// tables (z4ja, z4jb, z4a…) write them out.
        /// </summary>
        protected static readonly string table_z4j_1_2 = "z4j_1_2";
        /// <summary>
        /// The two table names differ only by the final f, and table_z4j_1_2 is a prefix of
        /// table_z4j_1_2f. An exact string comparison tells them apart, but a StartsWith or
        /// Contains test with the shorter name is also true for the longer one.
        /// </summary>
        protected static readonly string table_z4j_1_2f = "z4j_1_2f";
        /// <summary>
        /// One-character strings, the same text as jb1_12 and jb1_22 further down. Compared as
        /// text, "1" does not equal "01" or "1 ", so a stored value must be exactly that one
        /// character to be equal.
        /// </summary>
        protected static readonly string lsjbdm1 = "1";
        protected static readonly string lsjbdm2 = "2";
        /// <summary>
        /// Tails of four, five and seven zeros. A value ending in seven zeros also ends in five and
        /// in four, so "1230000000" ends with all three. When the tails are tested one after
        /// another to choose between cases, the longest has to be checked first, or the shorter
        /// test would also take the values meant for the longer one.
        /// </summary>
        protected static readonly string dqdm0000 = "0000";
        protected static readonly string dqdm00000 = "00000";
        protected static readonly string dqdm0000000 = "0000000";

        /// <summary>
        /// 高职院校
        /// </summary>
        //院校培养形式  
        protected static readonly string lsgxdm11 = "11";

        /// <summary>
        /// 高职院校
        /// </summary>
        //学院和非学院
        protected static readonly string lsgxdm12 = "12";

        //学院和非学院本部 科研
        protected static readonly string lsgxdm21 = "21";

        //其中：重点建设专业
        protected static readonly string lsgxdm12Zb = "12";
        /// <summary>
        /// Has the same value as lsgxdm22.
        /// </summary>
        protected static readonly string lsgxdm22Zb = "22";

        /// <summary>
        /// Holds "22", the same text as lsgxdm22Zb, just as lsgxdm12Zb holds the same "12" as
        /// lsgxdm12. Each of these is a separate field, so filters that should stay in step need
        /// both fields of a pair changed together.
        /// </summary>
        protected static readonly string lsgxdm22 = "22";
        //学院和非学院 直接生均
        //筹措情况  学院和非学院 年度预算(学院和非学院)
        protected static readonly string lsgxdm14 = "14";

        //具有五年制高职教育资格学校   
        //校均基建  学院和非学院
        protected static readonly string lsgxdm24 = "24";

        /// <summary>
        /// Its value 25 also appears in the list j1_2f2_21_22_24_25 and in the singles j1_2_25 to
        /// j2_2f_25, which are separate fields holding equal text.
        /// </summary>
        protected static readonly string lsgxdm25 = "25";


        //学院和非学院
        //校均基建  
        protected static readonly string sourcelsgxdm21 = "21";
        /// <summary>
        /// The sourcelsgxdm constants repeat the text of the matching lsgxdm ones: 21, 22, 24 and
        /// 25 here, 11, 12 and 14 below. They are separate fields, so a filter built from
        /// sourcelsgxdm24 keeps using 24 even if lsgxdm24 is changed.
        /// </summary>
        protected static readonly string sourcelsgxdm22 = "22";
        protected static readonly string sourcelsgxdm24 = "24";
        protected static readonly string sourcelsgxdm25 = "25";

        //学院和非学院教育事业支出  

        //校均筹措
        protected static readonly string sourcelsgxdm11 = "11";
        /// <summary>
        /// sourcelsgxdm12 and sourcelsgxdm14 finish the set 11, 12, 14 begun by sourcelsgxdm11, the
        /// same three codes held together in the list j1_2f2_11_12_14.
        /// </summary>
        protected static readonly string sourcelsgxdm12 = "12";
        protected static readonly string sourcelsgxdm14 = "14";

        /// <summary>
        /// A SQL LIKE pattern. Each underscore matches exactly one character, so the pattern
        /// matches only 10-character values whose fourth character is 1. For example, "abc1xxxxxx"
        /// matches and "abc2xxxxxx" does not. Changing the length changes which values match.
        /// </summary>
        protected static readonly string lsgxdmlike1 = "___1______";//[1][2][0..9]
        /// <summary>
        /// Same ten-place pattern, but here the fourth character must be 2.
        /// </summary>
        protected static readonly string lsgxdmlike2 = "___2______";

        /// <summary>
        /// A single-character code. It compares as text, not as a number.
        /// </summary>
        protected static readonly string jb1_12 = "1";
        /// <summary>
        /// Pairs with jb1_12. The names end in 12 and 22, while the values are "1" and "2", so any
        /// comparison sees "1" or "2".
        /// </summary>
        protected static readonly string jb1_22 = "2";

        //学院和非学院
        protected static readonly string j1_2_11_12_21_22 = "11', '12', '21', '22";
        /// <summary>
        /// The sets for the two groups are kept apart. Combining them into one filter would merge
        /// the 1x and 2x groups.
        /// </summary>
        protected static readonly string j1_2f2_11_12_14 = "11', '12', '14";
        /// <summary>
        /// Four codes, 21, 22, 24 and 25. Quoted as "'" + j1_2f2_21_22_24_25 + "'" it gives '21',
        /// '22', '24', '25'. It shares no code with j1_2f2_11_12_14, so a value matches one list or
        /// the other, never both.
        /// </summary>
        protected static readonly string j1_2f2_21_22_24_25 = "21', '22', '24', '25";
        /// <summary>
        /// One code from each group, 14 and 24. Every value it matches also matches one of the two
        /// lists above: 14 is in j1_2f2_11_12_14 and 24 in j1_2f2_21_22_24_25.
        /// </summary>
        protected static readonly string j1_2_14_24 = "14', '24";
        /// <summary>
        /// Again one code from each group, 11 and 21. j1_2_11_12_21_22 holds both of these as well,
        /// so that list matches everything this one matches and also 12 and 22.
        /// </summary>
        protected static readonly string j1_2_11_21 = "11', '21";
        /// <summary>
        /// Several constants below share the same value under different table prefixes, so each
        /// table's filter can be changed on its own.
        /// </summary>
        protected static readonly string j1_2_11_12 = "11', '12";
        /// <summary>
        /// Quoted, this gives '11', '12', the first two entries of j1_2_11_12_21_22, and so matches
        /// a subset of what that longer list matches.
        /// </summary>
        protected static readonly string j2_2_11_12 = "11', '12";
        protected static readonly string j1_2f2_11_12 = "11', '12";
        protected static readonly string j2_2f_11_12 = "11', '12";

        /// <summary>
        /// A single code. It needs quotes around it just like the lists.
        /// </summary>
        protected static readonly string j1_2_11 = "11";
        /// <summary>
        /// The *_11 singles all hold "11". Quoted, the same text works in an equality test as =
        /// '11' or inside an IN list as in ('11'), and either form matches the same values.
        /// </summary>
        protected static readonly string j2_2_11 = "11";
        protected static readonly string j1_2f2_11 = "11";
        protected static readonly string j2_2f_11 = "11";

        /// <summary>
        /// The *_21 singles hold "21", which is the first code of j1_2f2_21_22_24_25 and of each
        /// *_21_22 list below, so a test on one of these singles is narrower than a test on any of
        /// those lists.
        /// </summary>
        protected static readonly string j1_2_21 = "21";
        protected static readonly string j2_2_21 = "21";
        protected static readonly string j1_2f2_21 = "21";
        protected static readonly string j2_2f_21 = "21";

        /// <summary>
        /// Two codes, 21 and 22, which quoted give '21', '22'. Each table prefix keeps its own
        /// copy, so j1_2_21_22 and j2_2_21_22 hold equal text in separate fields.
        /// </summary>
        protected static readonly string j1_2_21_22 = "21', '22";
        protected static readonly string j2_2_21_22 = "21', '22";
        protected static readonly string j1_2f2_21_22 = "21', '22";
        protected static readonly string j2_2f_21_22 = "21', '22";

        /// <summary>
        /// A single-character code, not a two-digit affiliation code.
        /// </summary>
        protected static readonly string j5 = "5";
        /// <summary>
        /// The *_14 singles hold "14", which is in j1_2f2_11_12_14 and j1_2_14_24 but not in
        /// j1_2_11_12_21_22.
        /// </summary>
        protected static readonly string j1_2_14 = "14";
        protected static readonly string j2_2_14 = "14";
        protected static readonly string j1_2f2_14 = "14";
        protected static readonly string j2_2f_14 = "14";

        /// <summary>
        /// The *_24 singles hold "24", a member of j1_2f2_21_22_24_25 and j1_2_14_24 but not of any
        /// *_21_22 list.
        /// </summary>
        protected static readonly string j1_2_24 = "24";
        protected static readonly string j2_2_24 = "24";
        protected static readonly string j1_2f2_24 = "24";
        protected static readonly string j2_2f_24 = "24";

        /// <summary>
        /// The *_25 singles hold "25". Of the lists above, only j1_2f2_21_22_24_25 contains it.
        /// </summary>
        protected static readonly string j1_2_25 = "25";
        protected static readonly string j2_2_25 = "25";
        protected static readonly string j1_2f2_25 = "25";
        protected static readonly string j2_2f_25 = "25";

        /// <summary>
        /// Each string below is the name of an indicator variable. The constant's name is the same
        /// text in lower case, with "var_" and "_var" added around it.
        /// </summary>
        protected static readonly string var_jb1_1_1_var = "JB1_1_1";
        /// <summary>
        /// The JB1 names cover rows 1 to 4, all in column 1, written row first and column last, so
        /// JB1_3_1 is row 3, column 1.
        /// </summary>
        protected static readonly string var_jb1_2_1_var = "JB1_2_1";
        protected static readonly string var_jb1_3_1_var = "JB1_3_1";
        protected static readonly string var_jb1_4_1_var = "JB1_4_1";


        /// <summary>
        /// Numbering skips some values, such as 14 to 18 and 20. Only the names that exist here can
        /// be referred to through a constant.
        /// </summary>
        protected static readonly string var_j1_1_1_1_var = "J1_1_1_1";
        protected static readonly string var_j1_1_2_1_var = "J1_1_2_1";
        protected static readonly string var_j1_1_3_1_var = "J1_1_3_1";
        protected static readonly string var_j1_1_4_1_var = "J1_1_4_1";
        protected static readonly string var_j1_1_5_1_var = "J1_1_5_1";
        protected static readonly string var_j1_1_6_1_var = "J1_1_6_1";
        protected static readonly string var_j1_1_7_1_var = "J1_1_7_1";
        protected static readonly string var_j1_1_8_1_var = "J1_1_8_1";
        protected static readonly string var_j1_1_9_1_var = "J1_1_9_1";
        protected static readonly string var_j1_1_10_1_var = "J1_1_10_1";
        protected static readonly string var_j1_1_11_1_var = "J1_1_11_1";
        protected static readonly string var_j1_1_12_1_var = "J1_1_12_1";
        protected static readonly string var_j1_1_13_1_var = "J1_1_13_1";
        /// <summary>
        /// Row 19 follows row 13 directly. Counting every J1_1 column-1 group in the class, the
        /// rows present are 1 to 13, 19, 21, 26 to 36 and 38 to 52, and no constant names rows 14
        /// to 18, 20, 22 to 25 or 37.
        /// </summary>
        protected static readonly string var_j1_1_19_1_var = "J1_1_19_1";
        protected static readonly string var_j1_1_26_1_var = "J1_1_26_1";
        /// <summary>
        /// Rows 51 and 52 are declared before row 27, and rows 21, 28 and 29 follow in a later
        /// group. Declaration order has no effect here, because each field is a literal that reads
        /// no other field.
        /// </summary>
        protected static readonly string var_j1_1_51_1_var = "J1_1_51_1";
        protected static readonly string var_j1_1_52_1_var = "J1_1_52_1";
        protected static readonly string var_j1_1_27_1_var = "J1_1_27_1";

        /// <summary>
        /// J2_1 column-1 names start here. With the later run beginning at J2_1_24_1, the rows
        /// present are 1 to 8, 12, 16, 20, 24 to 30, 32 to 40 and 42 to 48.
        /// </summary>
        protected static readonly string var_j2_1_1_1_var = "J2_1_1_1";
        protected static readonly string var_j2_1_2_1_var = "J2_1_2_1";
        protected static readonly string var_j2_1_3_1_var = "J2_1_3_1";
        protected static readonly string var_j2_1_4_1_var = "J2_1_4_1";
        protected static readonly string var_j2_1_5_1_var = "J2_1_5_1";
        protected static readonly string var_j2_1_6_1_var = "J2_1_6_1";
        protected static readonly string var_j2_1_7_1_var = "J2_1_7_1";
        protected static readonly string var_j2_1_8_1_var = "J2_1_8_1";
        protected static readonly string var_j2_1_12_1_var = "J2_1_12_1";
        protected static readonly string var_j2_1_16_1_var = "J2_1_16_1";
        protected static readonly string var_j2_1_20_1_var = "J2_1_20_1";

        /// <summary>
        /// Three more J1_1 column-1 rows, declared in the order 21, 29, 28. They share the J1_1
        /// prefix with the first group, so J1_1_21_1 and J1_1_19_1 are rows of the same table.
        /// </summary>
        protected static readonly string var_j1_1_21_1_var = "J1_1_21_1";
        protected static readonly string var_j1_1_29_1_var = "J1_1_29_1";
        protected static readonly string var_j1_1_28_1_var = "J1_1_28_1";

        /// <summary>
        /// These names end in an _AVG suffix instead of a row and column pair.
        /// </summary>
        protected static readonly string var_j1_1_jzg_avg_var = "J1_1_JZG_AVG";
        /// <summary>
        /// The stem letters stay upper case in each value while the constant names use lower case,
        /// so any comparison that is case-sensitive must use the value as written. J1_1 has nine
        /// _AVG names in all.
        /// </summary>
        protected static readonly string var_j1_1_zrjs_avg_var = "J1_1_ZRJS_AVG";
        protected static readonly string var_j1_1_kyry_avg_var = "J1_1_KYRY_AVG";
        protected static readonly string var_j1_1_xzry_avg_var = "J1_1_XZRY_AVG";
        protected static readonly string var_j1_1_hqry_avg_var = "J1_1_HQRY_AVG";
        protected static readonly string var_j1_1_zhxss_avg_var = "J1_1_ZHXSS_AVG";
        protected static readonly string var_j1_1_hsyds_avg_var = "J1_1_HSYDS_AVG";
        protected static readonly string var_j1_1_xss_avg_var = "J1_1_XSS_AVG";
        protected static readonly string var_j1_1_sbjd_avg_var = "J1_1_SBJD_AVG";

        /// <summary>
        /// J2_1 has four _AVG names, each with a J1_1 counterpart of the same stem, such as
        /// J2_1_XSS_AVG and J1_1_XSS_AVG. The other five J1_1 stems, KYRY, XZRY, HQRY, ZHXSS and
        /// HSYDS, have no J2_1 form here.
        /// </summary>
        protected static readonly string var_j2_1_jzg_avg_var = "J2_1_JZG_AVG";
        protected static readonly string var_j2_1_zrjs_avg_var = "J2_1_ZRJS_AVG";
        protected static readonly string var_j2_1_xss_avg_var = "J2_1_XSS_AVG";
        protected static readonly string var_j2_1_sbjd_avg_var = "J2_1_SBJD_AVG";


        /// <summary>
        /// J1_1 column 1 continues from row 30 to row 50, and row 37 is the only gap in this run.
        /// Rows 51 and 52 were declared earlier, beside row 26.
        /// </summary>
        protected static readonly string var_j1_1_30_1_var = "J1_1_30_1";
        protected static readonly string var_j1_1_31_1_var = "J1_1_31_1";
        protected static readonly string var_j1_1_32_1_var = "J1_1_32_1";
        protected static readonly string var_j1_1_33_1_var = "J1_1_33_1";
        protected static readonly string var_j1_1_34_1_var = "J1_1_34_1";
        protected static readonly string var_j1_1_35_1_var = "J1_1_35_1";
        protected static readonly string var_j1_1_36_1_var = "J1_1_36_1";
        protected static readonly string var_j1_1_38_1_var = "J1_1_38_1";
        protected static readonly string var_j1_1_39_1_var = "J1_1_39_1";
        protected static readonly string var_j1_1_40_1_var = "J1_1_40_1";
        protected static readonly string var_j1_1_41_1_var = "J1_1_41_1";
        protected static readonly string var_j1_1_42_1_var = "J1_1_42_1";
        protected static readonly string var_j1_1_43_1_var = "J1_1_43_1";
        protected static readonly string var_j1_1_44_1_var = "J1_1_44_1";
        protected static readonly string var_j1_1_45_1_var = "J1_1_45_1";
        protected static readonly string var_j1_1_46_1_var = "J1_1_46_1";
        protected static readonly string var_j1_1_47_1_var = "J1_1_47_1";
        protected static readonly string var_j1_1_48_1_var = "J1_1_48_1";
        protected static readonly string var_j1_1_49_1_var = "J1_1_49_1";
        protected static readonly string var_j1_1_50_1_var = "J1_1_50_1";


        /// <summary>
        /// J2_1 column 1 from row 24 to row 48, with rows 31 and 41 absent. Together with the first
        /// J2_1 group, the highest row named is 48, four below the 52 of J1_1.
        /// </summary>
        protected static readonly string var_j2_1_24_1_var = "J2_1_24_1";
        protected static readonly string var_j2_1_25_1_var = "J2_1_25_1";
        protected static readonly string var_j2_1_26_1_var = "J2_1_26_1";
        protected static readonly string var_j2_1_27_1_var = "J2_1_27_1";
        protected static readonly string var_j2_1_28_1_var = "J2_1_28_1";
        protected static readonly string var_j2_1_29_1_var = "J2_1_29_1";
        protected static readonly string var_j2_1_30_1_var = "J2_1_30_1";
        protected static readonly string var_j2_1_32_1_var = "J2_1_32_1";
        protected static readonly string var_j2_1_33_1_var = "J2_1_33_1";
        protected static readonly string var_j2_1_34_1_var = "J2_1_34_1";
        protected static readonly string var_j2_1_35_1_var = "J2_1_35_1";
        protected static readonly string var_j2_1_36_1_var = "J2_1_36_1";
        protected static readonly string var_j2_1_37_1_var = "J2_1_37_1";
        protected static readonly string var_j2_1_38_1_var = "J2_1_38_1";
        protected static readonly string var_j2_1_39_1_var = "J2_1_39_1";
        protected static readonly string var_j2_1_40_1_var = "J2_1_40_1";
        protected static readonly string var_j2_1_42_1_var = "J2_1_42_1";
        protected static readonly string var_j2_1_43_1_var = "J2_1_43_1";
        protected static readonly string var_j2_1_44_1_var = "J2_1_44_1";
        protected static readonly string var_j2_1_45_1_var = "J2_1_45_1";
        protected static readonly string var_j2_1_46_1_var = "J2_1_46_1";
        protected static readonly string var_j2_1_47_1_var = "J2_1_47_1";
        protected static readonly string var_j2_1_48_1_var = "J2_1_48_1";

        /// <summary>
        /// Names for table 1_2 and table 1_3 start here.
        /// </summary>
        protected static readonly string var_j1_2_16_1_var = "J1_2_16_1";
        /// <summary>
        /// J1_2 column-1 rows 16, 18 and 20 are kept here, apart from the other J1_2 column-1 names
        /// from J1_2_3_1 onward. Only together do the two groups cover every row from 3 to 36.
        /// </summary>
        protected static readonly string var_j1_2_18_1_var = "J1_2_18_1";
        protected static readonly string var_j1_2_20_1_var = "J1_2_20_1";
        /// <summary>
        /// J1_3_2_1 and J1_3_63_1 are the first J1_3 names declared, and the rest of J1_3 column 1
        /// comes much later. Counting all groups, J1_3 column 1 has rows 2 to 93 and row 95, with
        /// 94 absent.
        /// </summary>
        protected static readonly string var_j1_3_2_1_var = "J1_3_2_1";
        protected static readonly string var_j1_3_63_1_var = "J1_3_63_1";

        /// <summary>
        /// Names for tables 3 and 4 have just two numbers after the table number.
        /// </summary>
        protected static readonly string var_j3_1_1_var = "J3_1_1";
        /// <summary>
        /// J3 names run from row 1 to row 8 with no gap, all column 1; J3_5_1, for example, is row
        /// 5, column 1.
        /// </summary>
        protected static readonly string var_j3_2_1_var = "J3_2_1";
        protected static readonly string var_j3_3_1_var = "J3_3_1";
        protected static readonly string var_j3_4_1_var = "J3_4_1";
        protected static readonly string var_j3_5_1_var = "J3_5_1";
        protected static readonly string var_j3_6_1_var = "J3_6_1";
        protected static readonly string var_j3_7_1_var = "J3_7_1";
        protected static readonly string var_j3_8_1_var = "J3_8_1";

        /// <summary>
        /// J4 names cover rows 1 to 13 of column 1 with no gap. From row 10 the row number has two
        /// digits, so J4_1_1 and J4_10_1 differ in length as well as text.
        /// </summary>
        protected static readonly string var_j4_1_1_var = "J4_1_1";
        protected static readonly string var_j4_2_1_var = "J4_2_1";
        protected static readonly string var_j4_3_1_var = "J4_3_1";
        protected static readonly string var_j4_4_1_var = "J4_4_1";
        protected static readonly string var_j4_5_1_var = "J4_5_1";
        protected static readonly string var_j4_6_1_var = "J4_6_1";
        protected static readonly string var_j4_7_1_var = "J4_7_1";
        protected static readonly string var_j4_8_1_var = "J4_8_1";
        protected static readonly string var_j4_9_1_var = "J4_9_1";
        protected static readonly string var_j4_10_1_var = "J4_10_1";
        protected static readonly string var_j4_11_1_var = "J4_11_1";
        protected static readonly string var_j4_12_1_var = "J4_12_1";
        protected static readonly string var_j4_13_1_var = "J4_13_1";

        /// <summary>
        /// J5 column-1 rows 1, 2, 3, 5, 7 and 9 to 12 are declared here. Rows 4, 6 and 8, along
        /// with 16 and 20, come later beside J5_16_1, so together the rows present are 1 to 12, 16
        /// and 20.
        /// </summary>
        protected static readonly string var_j5_1_1_var = "J5_1_1";
        protected static readonly string var_j5_2_1_var = "J5_2_1";
        protected static readonly string var_j5_3_1_var = "J5_3_1";

        protected static readonly string var_j5_5_1_var = "J5_5_1";
        protected static readonly string var_j5_7_1_var = "J5_7_1";
        protected static readonly string var_j5_9_1_var = "J5_9_1";
        protected static readonly string var_j5_10_1_var = "J5_10_1";
        protected static readonly string var_j5_11_1_var = "J5_11_1";
        protected static readonly string var_j5_12_1_var = "J5_12_1";

        /// <summary>
        /// Names ending in _1 and _2 belong to different columns of the same row.
        /// </summary>
        protected static readonly string var_j1_4_2_1_var = "J1_4_2_1";

        /// <summary>
        /// J1_4 column 1 continues with rows 3 to 7 and, after a blank line, 9 to 12, 14 and 15.
        /// Rows 8 and 13 have no name in either column, and the same twelve-row set repeats for
        /// J2_4 and for column 2 of both tables.
        /// </summary>
        protected static readonly string var_j1_4_3_1_var = "J1_4_3_1";
        protected static readonly string var_j1_4_4_1_var = "J1_4_4_1";
        protected static readonly string var_j1_4_5_1_var = "J1_4_5_1";
        protected static readonly string var_j1_4_6_1_var = "J1_4_6_1";
        protected static readonly string var_j1_4_7_1_var = "J1_4_7_1";

        protected static readonly string var_j1_4_9_1_var = "J1_4_9_1";
        protected static readonly string var_j1_4_10_1_var = "J1_4_10_1";
        protected static readonly string var_j1_4_11_1_var = "J1_4_11_1";
        protected static readonly string var_j1_4_12_1_var = "J1_4_12_1";
        protected static readonly string var_j1_4_14_1_var = "J1_4_14_1";
        protected static readonly string var_j1_4_15_1_var = "J1_4_15_1";

        /// <summary>
        /// J2_4 column 1 uses the same rows as J1_4: 2 to 7, 9 to 12, 14 and 15. Because the
        /// layouts match, J1_4_9_1 and J2_4_9_1 name the same row and column, each in its own
        /// table.
        /// </summary>
        protected static readonly string var_j2_4_2_1_var = "J2_4_2_1";

        protected static readonly string var_j2_4_3_1_var = "J2_4_3_1";
        protected static readonly string var_j2_4_4_1_var = "J2_4_4_1";
        protected static readonly string var_j2_4_5_1_var = "J2_4_5_1";
        protected static readonly string var_j2_4_6_1_var = "J2_4_6_1";
        protected static readonly string var_j2_4_7_1_var = "J2_4_7_1";

        protected static readonly string var_j2_4_9_1_var = "J2_4_9_1";
        protected static readonly string var_j2_4_10_1_var = "J2_4_10_1";
        protected static readonly string var_j2_4_11_1_var = "J2_4_11_1";
        protected static readonly string var_j2_4_12_1_var = "J2_4_12_1";
        protected static readonly string var_j2_4_14_1_var = "J2_4_14_1";
        protected static readonly string var_j2_4_15_1_var = "J2_4_15_1";

        /// <summary>
        /// J1_4 column 2 matches column 1 row for row; J1_4_2_1 and J1_4_2_2 are row 2 in the two
        /// columns.
        /// </summary>
        protected static readonly string var_j1_4_2_2_var = "J1_4_2_2";

        protected static readonly string var_j1_4_3_2_var = "J1_4_3_2";
        protected static readonly string var_j1_4_4_2_var = "J1_4_4_2";
        protected static readonly string var_j1_4_5_2_var = "J1_4_5_2";
        protected static readonly string var_j1_4_6_2_var = "J1_4_6_2";
        protected static readonly string var_j1_4_7_2_var = "J1_4_7_2";

        protected static readonly string var_j1_4_9_2_var = "J1_4_9_2";
        protected static readonly string var_j1_4_10_2_var = "J1_4_10_2";
        protected static readonly string var_j1_4_11_2_var = "J1_4_11_2";
        protected static readonly string var_j1_4_12_2_var = "J1_4_12_2";
        protected static readonly string var_j1_4_14_2_var = "J1_4_14_2";
        protected static readonly string var_j1_4_15_2_var = "J1_4_15_2";

        /// <summary>
        /// J2_4 column 2 completes the four matching sets, J1_4 and J2_4 in columns 1 and 2, each
        /// with twelve names.
        /// </summary>
        protected static readonly string var_j2_4_2_2_var = "J2_4_2_2";

        protected static readonly string var_j2_4_3_2_var = "J2_4_3_2";
        protected static readonly string var_j2_4_4_2_var = "J2_4_4_2";
        protected static readonly string var_j2_4_5_2_var = "J2_4_5_2";
        protected static readonly string var_j2_4_6_2_var = "J2_4_6_2";
        protected static readonly string var_j2_4_7_2_var = "J2_4_7_2";

        protected static readonly string var_j2_4_9_2_var = "J2_4_9_2";
        protected static readonly string var_j2_4_10_2_var = "J2_4_10_2";
        protected static readonly string var_j2_4_11_2_var = "J2_4_11_2";
        protected static readonly string var_j2_4_12_2_var = "J2_4_12_2";
        protected static readonly string var_j2_4_14_2_var = "J2_4_14_2";
        protected static readonly string var_j2_4_15_2_var = "J2_4_15_2";




        /// <summary>
        /// Inside the value the suffix f stays lower case, as in "J1_2f1". The constant's value has
        /// to match the stored name exactly as written.
        /// </summary>
        protected static readonly string var_j1_2f1_3_1_var = "J1_2f1_3_1";
        /// <summary>
        /// J1_2f1 column 1 covers rows 3 to 8, 10 to 12, 14, 15, 17, 18 and 20 to 28, so rows 9,
        /// 13, 16 and 19 are absent.
        /// </summary>
        protected static readonly string var_j1_2f1_4_1_var = "J1_2f1_4_1";
        /// <summary>
        /// Row 2, column 2, with no row-2 name in column 1. The column-2 names are rows 2, 4, 6, 7,
        /// 8, 14 and 17, and row 4 is declared apart, after row 28.
        /// </summary>
        protected static readonly string var_j1_2f1_2_2_var = "J1_2f1_2_2";
        protected static readonly string var_j1_2f1_5_1_var = "J1_2f1_5_1";
        protected static readonly string var_j1_2f1_6_1_var = "J1_2f1_6_1";
        protected static readonly string var_j1_2f1_6_2_var = "J1_2f1_6_2";
        protected static readonly string var_j1_2f1_7_1_var = "J1_2f1_7_1";
        protected static readonly string var_j1_2f1_7_2_var = "J1_2f1_7_2";
        protected static readonly string var_j1_2f1_8_1_var = "J1_2f1_8_1";
        protected static readonly string var_j1_2f1_8_2_var = "J1_2f1_8_2";
        protected static readonly string var_j1_2f1_10_1_var = "J1_2f1_10_1";
        protected static readonly string var_j1_2f1_11_1_var = "J1_2f1_11_1";
        protected static readonly string var_j1_2f1_12_1_var = "J1_2f1_12_1";
        protected static readonly string var_j1_2f1_14_1_var = "J1_2f1_14_1";
        protected static readonly string var_j1_2f1_14_2_var = "J1_2f1_14_2";
        protected static readonly string var_j1_2f1_15_1_var = "J1_2f1_15_1";
        protected static readonly string var_j1_2f1_17_1_var = "J1_2f1_17_1";
        protected static readonly string var_j1_2f1_17_2_var = "J1_2f1_17_2";
        protected static readonly string var_j1_2f1_18_1_var = "J1_2f1_18_1";
        protected static readonly string var_j1_2f1_20_1_var = "J1_2f1_20_1";
        protected static readonly string var_j1_2f1_21_1_var = "J1_2f1_21_1";
        protected static readonly string var_j1_2f1_22_1_var = "J1_2f1_22_1";
        protected static readonly string var_j1_2f1_23_1_var = "J1_2f1_23_1";
        protected static readonly string var_j1_2f1_24_1_var = "J1_2f1_24_1";
        protected static readonly string var_j1_2f1_25_1_var = "J1_2f1_25_1";
        protected static readonly string var_j1_2f1_26_1_var = "J1_2f1_26_1";
        protected static readonly string var_j1_2f1_27_1_var = "J1_2f1_27_1";
        protected static readonly string var_j1_2f1_28_1_var = "J1_2f1_28_1";


        /// <summary>
        /// Row 4, column 2, declared on its own after J1_2f1_28_1. It pairs with J1_2f1_4_1 in the
        /// same row.
        /// </summary>
        protected static readonly string var_j1_2f1_4_2_var = "J1_2f1_4_2";

        /// <summary>
        /// The last number gives the column. The _2 to _6 groups for table 1_3 and table 2_3 follow
        /// below.
        /// </summary>
        protected static readonly string var_j1_3_3_2_var = "J1_3_3_2";
        /// <summary>
        /// J1_3f2_3_1 sits among J1_3 column-2 names. In most of the mixed groups that follow, a
        /// J1_3f2 name in column k is placed beside the J1_3 name in column k+1, as here and with
        /// J1_3_3_4 beside J1_3f2_3_3, so neighbouring names in these groups do not share a column
        /// number.
        /// </summary>
        protected static readonly string var_j1_3f2_3_1_var = "J1_3f2_3_1";
        protected static readonly string var_j1_3_12_2_var = "J1_3_12_2";
        protected static readonly string var_j1_3_30_2_var = "J1_3_30_2";

        /// <summary>
        /// Rows 62 to 73 of J1_3 column 2, except 72, with 64 and 67 listed after 71. J1_3_72_2
        /// lies far below, declared among the J2_3 column-5 names.
        /// </summary>
        protected static readonly string var_j1_3_62_2_var = "J1_3_62_2";
        protected static readonly string var_j1_3_63_2_var = "J1_3_63_2";
        protected static readonly string var_j1_3_65_2_var = "J1_3_65_2";
        protected static readonly string var_j1_3_66_2_var = "J1_3_66_2";
        protected static readonly string var_j1_3_68_2_var = "J1_3_68_2";
        protected static readonly string var_j1_3_69_2_var = "J1_3_69_2";
        protected static readonly string var_j1_3_70_2_var = "J1_3_70_2";
        protected static readonly string var_j1_3_71_2_var = "J1_3_71_2";
        protected static readonly string var_j1_3_64_2_var = "J1_3_64_2";
        protected static readonly string var_j1_3_67_2_var = "J1_3_67_2";
        protected static readonly string var_j1_3_73_2_var = "J1_3_73_2";

        /// <summary>
        /// Rows 74, 75, 79 to 83, 85, 86, 88 to 92 and 95 of J1_3 column 2, followed by 84, 87, 93,
        /// then 77 and 78. With the run from J1_3_4_2 to J1_3_61_2, column 2 holds rows 3 to 75, 77
        /// to 93 and 95, lacking only 76 and 94.
        /// </summary>
        protected static readonly string var_j1_3_74_2_var = "J1_3_74_2";
        protected static readonly string var_j1_3_75_2_var = "J1_3_75_2";
        protected static readonly string var_j1_3_79_2_var = "J1_3_79_2";
        protected static readonly string var_j1_3_80_2_var = "J1_3_80_2";
        protected static readonly string var_j1_3_81_2_var = "J1_3_81_2";
        protected static readonly string var_j1_3_82_2_var = "J1_3_82_2";
        protected static readonly string var_j1_3_83_2_var = "J1_3_83_2";
        protected static readonly string var_j1_3_85_2_var = "J1_3_85_2";
        protected static readonly string var_j1_3_86_2_var = "J1_3_86_2";
        protected static readonly string var_j1_3_88_2_var = "J1_3_88_2";
        protected static readonly string var_j1_3_89_2_var = "J1_3_89_2";
        protected static readonly string var_j1_3_90_2_var = "J1_3_90_2";
        protected static readonly string var_j1_3_91_2_var = "J1_3_91_2";
        protected static readonly string var_j1_3_92_2_var = "J1_3_92_2";
        protected static readonly string var_j1_3_95_2_var = "J1_3_95_2";

        protected static readonly string var_j1_3_84_2_var = "J1_3_84_2";
        protected static readonly string var_j1_3_87_2_var = "J1_3_87_2";
        protected static readonly string var_j1_3_93_2_var = "J1_3_93_2";

        protected static readonly string var_j1_3_77_2_var = "J1_3_77_2";
        protected static readonly string var_j1_3_78_2_var = "J1_3_78_2";

        /// <summary>
        /// J2_3 column 2 starts with rows 3, 12 and 30, then 68 onward in mixed order. With the run
        /// from J2_3_4_2 to J2_3_78_2 below, column 2 holds rows 3 to 81, 83 to 99 and 101, so rows
        /// 82 and 100 are absent.
        /// </summary>
        protected static readonly string var_j2_3_3_2_var = "J2_3_3_2";
        protected static readonly string var_j2_3_12_2_var = "J2_3_12_2";
        protected static readonly string var_j2_3_30_2_var = "J2_3_30_2";
        protected static readonly string var_j2_3_68_2_var = "J2_3_68_2";
        protected static readonly string var_j2_3_69_2_var = "J2_3_69_2";
        protected static readonly string var_j2_3_71_2_var = "J2_3_71_2";
        protected static readonly string var_j2_3_72_2_var = "J2_3_72_2";
        protected static readonly string var_j2_3_74_2_var = "J2_3_74_2";
        protected static readonly string var_j2_3_75_2_var = "J2_3_75_2";
        /// <summary>
        /// Here the f form sits among the plain J2_3 names of the same column.
        /// </summary>
        protected static readonly string var_j2_3f_76_2_var = "J2_3f_76_2";
        protected static readonly string var_j2_3_77_2_var = "J2_3_77_2";

        protected static readonly string var_j2_3_70_2_var = "J2_3_70_2";
        protected static readonly string var_j2_3_73_2_var = "J2_3_73_2";
        protected static readonly string var_j2_3_79_2_var = "J2_3_79_2";

        protected static readonly string var_j2_3_80_2_var = "J2_3_80_2";
        protected static readonly string var_j2_3_81_2_var = "J2_3_81_2";

        protected static readonly string var_j2_3_85_2_var = "J2_3_85_2";
        /// <summary>
        /// Row 101 sits between rows 85 and 86. J2_3 row numbers go from 99 to 101 in every column
        /// declared here, so no J2_3 name uses row 100.
        /// </summary>
        protected static readonly string var_j2_3_101_2_var = "J2_3_101_2";
        protected static readonly string var_j2_3_86_2_var = "J2_3_86_2";
        protected static readonly string var_j2_3_87_2_var = "J2_3_87_2";
        protected static readonly string var_j2_3_88_2_var = "J2_3_88_2";
        protected static readonly string var_j2_3_89_2_var = "J2_3_89_2";
        protected static readonly string var_j2_3_91_2_var = "J2_3_91_2";
        protected static readonly string var_j2_3_92_2_var = "J2_3_92_2";
        protected static readonly string var_j2_3_94_2_var = "J2_3_94_2";
        protected static readonly string var_j2_3_95_2_var = "J2_3_95_2";
        protected static readonly string var_j2_3_96_2_var = "J2_3_96_2";
        protected static readonly string var_j2_3_97_2_var = "J2_3_97_2";
        protected static readonly string var_j2_3_98_2_var = "J2_3_98_2";

        protected static readonly string var_j2_3_90_2_var = "J2_3_90_2";
        protected static readonly string var_j2_3_93_2_var = "J2_3_93_2";
        protected static readonly string var_j2_3_99_2_var = "J2_3_99_2";

        protected static readonly string var_j2_3_83_2_var = "J2_3_83_2";
        protected static readonly string var_j2_3_84_2_var = "J2_3_84_2";

        /// <summary>
        /// J1_3_3_3 opens column 3 of J1_3, while the J1_3f2 names after it are column 2. This
        /// group covers J1_3f2 rows 12, 30, 62 to 71, 73, 77 to 79, 82, 83 and 85 to 88.
        /// </summary>
        protected static readonly string var_j1_3_3_3_var = "J1_3_3_3";
        protected static readonly string var_j1_3f2_12_2_var = "J1_3f2_12_2";
        protected static readonly string var_j1_3f2_30_2_var = "J1_3f2_30_2";
        protected static readonly string var_j1_3f2_62_2_var = "J1_3f2_62_2";
        protected static readonly string var_j1_3f2_63_2_var = "J1_3f2_63_2";
        protected static readonly string var_j1_3f2_65_2_var = "J1_3f2_65_2";
        protected static readonly string var_j1_3f2_66_2_var = "J1_3f2_66_2";
        protected static readonly string var_j1_3f2_68_2_var = "J1_3f2_68_2";
        protected static readonly string var_j1_3f2_69_2_var = "J1_3f2_69_2";
        protected static readonly string var_j1_3f2_70_2_var = "J1_3f2_70_2";
        protected static readonly string var_j1_3f2_71_2_var = "J1_3f2_71_2";
        protected static readonly string var_j1_3f2_64_2_var = "J1_3f2_64_2";
        protected static readonly string var_j1_3f2_67_2_var = "J1_3f2_67_2";
        protected static readonly string var_j1_3f2_73_2_var = "J1_3f2_73_2";
        protected static readonly string var_j1_3f2_77_2_var = "J1_3f2_77_2";
        protected static readonly string var_j1_3f2_78_2_var = "J1_3f2_78_2";
        protected static readonly string var_j1_3f2_79_2_var = "J1_3f2_79_2";
        protected static readonly string var_j1_3f2_82_2_var = "J1_3f2_82_2";
        protected static readonly string var_j1_3f2_83_2_var = "J1_3f2_83_2";
        protected static readonly string var_j1_3f2_85_2_var = "J1_3f2_85_2";
        protected static readonly string var_j1_3f2_86_2_var = "J1_3f2_86_2";
        protected static readonly string var_j1_3f2_87_2_var = "J1_3f2_87_2";
        protected static readonly string var_j1_3f2_88_2_var = "J1_3f2_88_2";

        /// <summary>
        /// More J1_3f2 column-2 rows: 81, 84, 90, 74 to 76, 80, 89 and 92. With J1_3f2_3_2 and the
        /// run from J1_3f2_4_2 to J1_3f2_72_2, column 2 holds every row from 3 to 90 plus row 92,
        /// so 91 is the one row in that range with no name.
        /// </summary>
        protected static readonly string var_j1_3f2_81_2_var = "J1_3f2_81_2";
        protected static readonly string var_j1_3f2_84_2_var = "J1_3f2_84_2";
        protected static readonly string var_j1_3f2_90_2_var = "J1_3f2_90_2";
        protected static readonly string var_j1_3f2_74_2_var = "J1_3f2_74_2";
        protected static readonly string var_j1_3f2_75_2_var = "J1_3f2_75_2";
        protected static readonly string var_j1_3f2_76_2_var = "J1_3f2_76_2";
        protected static readonly string var_j1_3f2_80_2_var = "J1_3f2_80_2";
        protected static readonly string var_j1_3f2_89_2_var = "J1_3f2_89_2";
        protected static readonly string var_j1_3f2_92_2_var = "J1_3f2_92_2";

        /// <summary>
        /// J2_3f column 2, rows 3, 12, 30, 68, 71, 72, 74, 75 and 77 here: the J2_3f forms of rows
        /// that the J2_3 column-2 group above also lists.
        /// </summary>
        protected static readonly string var_j2_3f_3_2_var = "J2_3f_3_2";
        protected static readonly string var_j2_3f_12_2_var = "J2_3f_12_2";
        protected static readonly string var_j2_3f_30_2_var = "J2_3f_30_2";
        protected static readonly string var_j2_3f_68_2_var = "J2_3f_68_2";
        protected static readonly string var_j2_3f_71_2_var = "J2_3f_71_2";
        protected static readonly string var_j2_3f_72_2_var = "J2_3f_72_2";
        protected static readonly string var_j2_3f_74_2_var = "J2_3f_74_2";
        protected static readonly string var_j2_3f_75_2_var = "J2_3f_75_2";
        protected static readonly string var_j2_3f_77_2_var = "J2_3f_77_2";

        /// <summary>
        /// Further J2_3f column-2 rows: 70, 73, 79, 83 to 85, 88, 89 and 91 to 94. The groups below
        /// add 87, 90, 96, 80, 81, 69, 86, 95, 82 and 98.
        /// </summary>
        protected static readonly string var_j2_3f_70_2_var = "J2_3f_70_2";
        protected static readonly string var_j2_3f_73_2_var = "J2_3f_73_2";
        protected static readonly string var_j2_3f_79_2_var = "J2_3f_79_2";
        protected static readonly string var_j2_3f_83_2_var = "J2_3f_83_2";
        protected static readonly string var_j2_3f_84_2_var = "J2_3f_84_2";
        protected static readonly string var_j2_3f_85_2_var = "J2_3f_85_2";
        protected static readonly string var_j2_3f_88_2_var = "J2_3f_88_2";
        protected static readonly string var_j2_3f_89_2_var = "J2_3f_89_2";
        protected static readonly string var_j2_3f_91_2_var = "J2_3f_91_2";
        protected static readonly string var_j2_3f_92_2_var = "J2_3f_92_2";
        protected static readonly string var_j2_3f_93_2_var = "J2_3f_93_2";
        protected static readonly string var_j2_3f_94_2_var = "J2_3f_94_2";

        protected static readonly string var_j2_3f_87_2_var = "J2_3f_87_2";
        protected static readonly string var_j2_3f_90_2_var = "J2_3f_90_2";
        protected static readonly string var_j2_3f_96_2_var = "J2_3f_96_2";

        protected static readonly string var_j2_3f_80_2_var = "J2_3f_80_2";
        protected static readonly string var_j2_3f_81_2_var = "J2_3f_81_2";

        /// <summary>
        /// With this group, J2_3f column 2 covers rows 3 to 96 and row 98, counting J2_3f_76_2
        /// among the J2_3 names and the run from J2_3f_4_2 onward. Row 97 has no column-2 name, and
        /// column 1 has the same row set.
        /// </summary>
        protected static readonly string var_j2_3f_69_2_var = "J2_3f_69_2";
        protected static readonly string var_j2_3f_86_2_var = "J2_3f_86_2";
        protected static readonly string var_j2_3f_95_2_var = "J2_3f_95_2";
        protected static readonly string var_j2_3f_82_2_var = "J2_3f_82_2";
        protected static readonly string var_j2_3f_98_2_var = "J2_3f_98_2";

        /// <summary>
        /// J1_3f2_3_2 stands among J1_3 column-3 names. With J1_3_3_3 and the run from J1_3_4_3,
        /// J1_3 column 3 holds rows 3 to 75, 77 to 93 and 95, the same set as its column 2, lacking
        /// 76 and 94.
        /// </summary>
        protected static readonly string var_j1_3f2_3_2_var = "J1_3f2_3_2";
        protected static readonly string var_j1_3_12_3_var = "J1_3_12_3";
        protected static readonly string var_j1_3_30_3_var = "J1_3_30_3";
        protected static readonly string var_j1_3_62_3_var = "J1_3_62_3";
        protected static readonly string var_j1_3_63_3_var = "J1_3_63_3";
        protected static readonly string var_j1_3_65_3_var = "J1_3_65_3";
        protected static readonly string var_j1_3_66_3_var = "J1_3_66_3";
        protected static readonly string var_j1_3_68_3_var = "J1_3_68_3";
        protected static readonly string var_j1_3_69_3_var = "J1_3_69_3";
        protected static readonly string var_j1_3_70_3_var = "J1_3_70_3";
        protected static readonly string var_j1_3_71_3_var = "J1_3_71_3";
        protected static readonly string var_j1_3_64_3_var = "J1_3_64_3";
        protected static readonly string var_j1_3_67_3_var = "J1_3_67_3";
        protected static readonly string var_j1_3_73_3_var = "J1_3_73_3";

        protected static readonly string var_j1_3_74_3_var = "J1_3_74_3";
        protected static readonly string var_j1_3_75_3_var = "J1_3_75_3";
        protected static readonly string var_j1_3_79_3_var = "J1_3_79_3";
        protected static readonly string var_j1_3_80_3_var = "J1_3_80_3";
        protected static readonly string var_j1_3_81_3_var = "J1_3_81_3";
        protected static readonly string var_j1_3_82_3_var = "J1_3_82_3";
        protected static readonly string var_j1_3_83_3_var = "J1_3_83_3";
        protected static readonly string var_j1_3_92_3_var = "J1_3_92_3";
        protected static readonly string var_j1_3_95_3_var = "J1_3_95_3";
        protected static readonly string var_j1_3_85_3_var = "J1_3_85_3";
        protected static readonly string var_j1_3_86_3_var = "J1_3_86_3";
        protected static readonly string var_j1_3_88_3_var = "J1_3_88_3";
        protected static readonly string var_j1_3_89_3_var = "J1_3_89_3";
        protected static readonly string var_j1_3_90_3_var = "J1_3_90_3";
        protected static readonly string var_j1_3_91_3_var = "J1_3_91_3";
        protected static readonly string var_j1_3_84_3_var = "J1_3_84_3";
        protected static readonly string var_j1_3_87_3_var = "J1_3_87_3";
        protected static readonly string var_j1_3_93_3_var = "J1_3_93_3";
        protected static readonly string var_j1_3_77_3_var = "J1_3_77_3";
        protected static readonly string var_j1_3_78_3_var = "J1_3_78_3";

        /// <summary>
        /// J2_3 column 3 in mixed order. J2_3f_76_3 takes a place in this sequence, while plain
        /// J2_3_76_3 comes with the run from J2_3_4_3. In all, column 3 holds rows 3 to 81, 83 to
        /// 99 and 101, the same set as column 2.
        /// </summary>
        protected static readonly string var_j2_3_3_3_var = "J2_3_3_3";
        protected static readonly string var_j2_3_12_3_var = "J2_3_12_3";
        protected static readonly string var_j2_3_30_3_var = "J2_3_30_3";
        protected static readonly string var_j2_3_68_3_var = "J2_3_68_3";
        protected static readonly string var_j2_3_71_3_var = "J2_3_71_3";
        protected static readonly string var_j2_3_72_3_var = "J2_3_72_3";
        protected static readonly string var_j2_3_74_3_var = "J2_3_74_3";
        protected static readonly string var_j2_3_75_3_var = "J2_3_75_3";
        protected static readonly string var_j2_3f_76_3_var = "J2_3f_76_3";
        protected static readonly string var_j2_3_77_3_var = "J2_3_77_3";

        protected static readonly string var_j2_3_70_3_var = "J2_3_70_3";
        protected static readonly string var_j2_3_73_3_var = "J2_3_73_3";
        protected static readonly string var_j2_3_79_3_var = "J2_3_79_3";
        protected static readonly string var_j2_3_86_3_var = "J2_3_86_3";
        protected static readonly string var_j2_3_87_3_var = "J2_3_87_3";
        protected static readonly string var_j2_3_88_3_var = "J2_3_88_3";
        protected static readonly string var_j2_3_91_3_var = "J2_3_91_3";
        protected static readonly string var_j2_3_92_3_var = "J2_3_92_3";
        protected static readonly string var_j2_3_94_3_var = "J2_3_94_3";
        protected static readonly string var_j2_3_95_3_var = "J2_3_95_3";
        protected static readonly string var_j2_3_96_3_var = "J2_3_96_3";
        protected static readonly string var_j2_3_97_3_var = "J2_3_97_3";

        protected static readonly string var_j2_3_90_3_var = "J2_3_90_3";
        protected static readonly string var_j2_3_93_3_var = "J2_3_93_3";
        protected static readonly string var_j2_3_99_3_var = "J2_3_99_3";

        /// <summary>
        /// Rows 83, 84, 80, 69, 81, 85, 89, 98 and 101 finish this column-3 group. There is still
        /// no row 82 here, although J2_3_82_1 exists in column 1.
        /// </summary>
        protected static readonly string var_j2_3_83_3_var = "J2_3_83_3";
        protected static readonly string var_j2_3_84_3_var = "J2_3_84_3";
        protected static readonly string var_j2_3_80_3_var = "J2_3_80_3";
        protected static readonly string var_j2_3_69_3_var = "J2_3_69_3";

        protected static readonly string var_j2_3_81_3_var = "J2_3_81_3";
        protected static readonly string var_j2_3_85_3_var = "J2_3_85_3";
        protected static readonly string var_j2_3_89_3_var = "J2_3_89_3";
        protected static readonly string var_j2_3_98_3_var = "J2_3_98_3";
        protected static readonly string var_j2_3_101_3_var = "J2_3_101_3";

        /// <summary>
        /// From here, J1_3 column-4 names and J1_3f2 column-3 names alternate where both rows
        /// exist, as with J1_3_12_4 next to J1_3f2_12_3, keeping the one-apart column pairing.
        /// </summary>
        protected static readonly string var_j1_3_3_4_var = "J1_3_3_4";
        protected static readonly string var_j1_3f2_3_3_var = "J1_3f2_3_3";
        protected static readonly string var_j1_3_12_4_var = "J1_3_12_4";
        protected static readonly string var_j1_3f2_12_3_var = "J1_3f2_12_3";
        protected static readonly string var_j1_3_30_4_var = "J1_3_30_4";

        protected static readonly string var_j1_3_62_4_var = "J1_3_62_4";
        protected static readonly string var_j1_3_63_4_var = "J1_3_63_4";

        protected static readonly string var_j1_3f2_30_3_var = "J1_3f2_30_3";

        protected static readonly string var_j1_3f2_62_3_var = "J1_3f2_62_3";
        protected static readonly string var_j1_3f2_63_3_var = "J1_3f2_63_3";
        protected static readonly string var_j1_3_65_4_var = "J1_3_65_4";
        protected static readonly string var_j1_3_66_4_var = "J1_3_66_4";
        protected static readonly string var_j1_3_68_4_var = "J1_3_68_4";
        protected static readonly string var_j1_3_69_4_var = "J1_3_69_4";
        protected static readonly string var_j1_3_70_4_var = "J1_3_70_4";
        protected static readonly string var_j1_3_71_4_var = "J1_3_71_4";

        protected static readonly string var_j1_3f2_65_3_var = "J1_3f2_65_3";
        protected static readonly string var_j1_3f2_66_3_var = "J1_3f2_66_3";
        protected static readonly string var_j1_3f2_68_3_var = "J1_3f2_68_3";
        protected static readonly string var_j1_3f2_69_3_var = "J1_3f2_69_3";
        protected static readonly string var_j1_3f2_70_3_var = "J1_3f2_70_3";
        protected static readonly string var_j1_3f2_71_3_var = "J1_3f2_71_3";
        protected static readonly string var_j1_3_64_4_var = "J1_3_64_4";
        protected static readonly string var_j1_3_67_4_var = "J1_3_67_4";
        protected static readonly string var_j1_3f2_64_3_var = "J1_3f2_64_3";
        protected static readonly string var_j1_3f2_67_3_var = "J1_3f2_67_3";
        protected static readonly string var_j1_3_73_4_var = "J1_3_73_4";

        protected static readonly string var_j1_3f2_73_3_var = "J1_3f2_73_3";
        protected static readonly string var_j1_3_74_4_var = "J1_3_74_4";
        protected static readonly string var_j1_3_75_4_var = "J1_3_75_4";
        protected static readonly string var_j1_3_79_4_var = "J1_3_79_4";
        protected static readonly string var_j1_3_80_4_var = "J1_3_80_4";
        protected static readonly string var_j1_3f2_77_3_var = "J1_3f2_77_3";

        protected static readonly string var_j1_3_81_4_var = "J1_3_81_4";
        protected static readonly string var_j1_3f2_78_3_var = "J1_3f2_78_3";
        protected static readonly string var_j1_3_82_4_var = "J1_3_82_4";
        protected static readonly string var_j1_3f2_79_3_var = "J1_3f2_79_3";
        protected static readonly string var_j1_3_85_4_var = "J1_3_85_4";
        protected static readonly string var_j1_3_86_4_var = "J1_3_86_4";
        protected static readonly string var_j1_3_88_4_var = "J1_3_88_4";
        protected static readonly string var_j1_3_89_4_var = "J1_3_89_4";
        protected static readonly string var_j1_3_90_4_var = "J1_3_90_4";
        protected static readonly string var_j1_3_91_4_var = "J1_3_91_4";
        protected static readonly string var_j1_3f2_82_3_var = "J1_3f2_82_3";
        protected static readonly string var_j1_3f2_83_3_var = "J1_3f2_83_3";
        protected static readonly string var_j1_3f2_85_3_var = "J1_3f2_85_3";
        protected static readonly string var_j1_3f2_86_3_var = "J1_3f2_86_3";
        protected static readonly string var_j1_3f2_87_3_var = "J1_3f2_87_3";
        protected static readonly string var_j1_3f2_88_3_var = "J1_3f2_88_3";


        protected static readonly string var_j1_3_84_4_var = "J1_3_84_4";
        protected static readonly string var_j1_3_87_4_var = "J1_3_87_4";
        protected static readonly string var_j1_3f2_81_3_var = "J1_3f2_81_3";
        protected static readonly string var_j1_3f2_84_3_var = "J1_3f2_84_3";
        protected static readonly string var_j1_3_93_4_var = "J1_3_93_4";
        protected static readonly string var_j1_3f2_90_3_var = "J1_3f2_90_3";
        protected static readonly string var_j1_3_77_4_var = "J1_3_77_4";
        protected static readonly string var_j1_3f2_74_3_var = "J1_3f2_74_3";
        protected static readonly string var_j1_3_78_4_var = "J1_3_78_4";
        protected static readonly string var_j1_3f2_75_3_var = "J1_3f2_75_3";
        protected static readonly string var_j1_3f2_76_3_var = "J1_3f2_76_3";

        protected static readonly string var_j1_3_83_4_var = "J1_3_83_4";
        protected static readonly string var_j1_3_92_4_var = "J1_3_92_4";
        protected static readonly string var_j1_3_95_4_var = "J1_3_95_4";
        protected static readonly string var_j1_3f2_80_3_var = "J1_3f2_80_3";
        protected static readonly string var_j1_3f2_89_3_var = "J1_3f2_89_3";
        protected static readonly string var_j1_3f2_92_3_var = "J1_3f2_92_3";


        /// <summary>
        /// J2_3 column 4 interleaved with J2_3f column 3: J2_3_3_4 beside J2_3f_3_3, and J2_3f_76_4
        /// among the plain column-4 names. As in columns 2 and 3, J2_3 column 4 has no row 82 or
        /// 100.
        /// </summary>
        protected static readonly string var_j2_3_3_4_var = "J2_3_3_4";
        protected static readonly string var_j2_3f_3_3_var = "J2_3f_3_3";
        protected static readonly string var_j2_3_12_4_var = "J2_3_12_4";
        protected static readonly string var_j2_3f_12_3_var = "J2_3f_12_3";
        protected static readonly string var_j2_3_30_4_var = "J2_3_30_4";
        protected static readonly string var_j2_3_68_4_var = "J2_3_68_4";
        protected static readonly string var_j2_3_69_4_var = "J2_3_69_4";
        protected static readonly string var_j2_3_81_4_var = "J2_3_81_4";
        protected static readonly string var_j2_3_85_4_var = "J2_3_85_4";
        protected static readonly string var_j2_3f_30_3_var = "J2_3f_30_3";
        protected static readonly string var_j2_3f_68_3_var = "J2_3f_68_3";
        protected static readonly string var_j2_3_71_4_var = "J2_3_71_4";
        protected static readonly string var_j2_3_72_4_var = "J2_3_72_4";
        protected static readonly string var_j2_3_74_4_var = "J2_3_74_4";
        protected static readonly string var_j2_3_75_4_var = "J2_3_75_4";
        protected static readonly string var_j2_3f_76_4_var = "J2_3f_76_4";
        protected static readonly string var_j2_3_77_4_var = "J2_3_77_4";
        protected static readonly string var_j2_3f_71_3_var = "J2_3f_71_3";
        protected static readonly string var_j2_3f_72_3_var = "J2_3f_72_3";
        protected static readonly string var_j2_3f_74_3_var = "J2_3f_74_3";
        protected static readonly string var_j2_3f_75_3_var = "J2_3f_75_3";
        protected static readonly string var_j2_3f_77_3_var = "J2_3f_77_3";

        protected static readonly string var_j2_3_70_4_var = "J2_3_70_4";
        protected static readonly string var_j2_3_73_4_var = "J2_3_73_4";
        protected static readonly string var_j2_3f_70_3_var = "J2_3f_70_3";
        protected static readonly string var_j2_3f_73_3_var = "J2_3f_73_3";
        protected static readonly string var_j2_3_79_4_var = "J2_3_79_4";
        protected static readonly string var_j2_3_80_4_var = "J2_3_80_4";

        /// <summary>
        /// J2_3f column 3 here and below reaches rows 79 to 96 and 98. With the run from J2_3f_4_3,
        /// it matches the J2_3f column-1 and column-2 set, 3 to 96 and 98.
        /// </summary>
        protected static readonly string var_j2_3f_79_3_var = "J2_3f_79_3";
        protected static readonly string var_j2_3_86_4_var = "J2_3_86_4";
        protected static readonly string var_j2_3f_83_3_var = "J2_3f_83_3";
        protected static readonly string var_j2_3_87_4_var = "J2_3_87_4";
        protected static readonly string var_j2_3f_84_3_var = "J2_3f_84_3";
        protected static readonly string var_j2_3_88_4_var = "J2_3_88_4";

        protected static readonly string var_j2_3f_85_3_var = "J2_3f_85_3";
        protected static readonly string var_j2_3_91_4_var = "J2_3_91_4";
        protected static readonly string var_j2_3_92_4_var = "J2_3_92_4";
        protected static readonly string var_j2_3_94_4_var = "J2_3_94_4";
        protected static readonly string var_j2_3_95_4_var = "J2_3_95_4";
        protected static readonly string var_j2_3_96_4_var = "J2_3_96_4";
        protected static readonly string var_j2_3_97_4_var = "J2_3_97_4";

        protected static readonly string var_j2_3f_88_3_var = "J2_3f_88_3";
        protected static readonly string var_j2_3f_89_3_var = "J2_3f_89_3";
        protected static readonly string var_j2_3f_91_3_var = "J2_3f_91_3";
        protected static readonly string var_j2_3f_92_3_var = "J2_3f_92_3";
        protected static readonly string var_j2_3f_93_3_var = "J2_3f_93_3";
        protected static readonly string var_j2_3f_94_3_var = "J2_3f_94_3";

        protected static readonly string var_j2_3_90_4_var = "J2_3_90_4";
        protected static readonly string var_j2_3_93_4_var = "J2_3_93_4";
        protected static readonly string var_j2_3f_87_3_var = "J2_3f_87_3";
        protected static readonly string var_j2_3f_90_3_var = "J2_3f_90_3";
        protected static readonly string var_j2_3_99_4_var = "J2_3_99_4";

        protected static readonly string var_j2_3f_96_3_var = "J2_3f_96_3";
        protected static readonly string var_j2_3_83_4_var = "J2_3_83_4";
        protected static readonly string var_j2_3f_80_3_var = "J2_3f_80_3";
        protected static readonly string var_j2_3_84_4_var = "J2_3_84_4";
        protected static readonly string var_j2_3f_81_3_var = "J2_3f_81_3";

        protected static readonly string var_j2_3f_82_3_var = "J2_3f_82_3";
        protected static readonly string var_j2_3f_69_3_var = "J2_3f_69_3";
        protected static readonly string var_j2_3_89_4_var = "J2_3_89_4";
        protected static readonly string var_j2_3_98_4_var = "J2_3_98_4";
        protected static readonly string var_j2_3_101_4_var = "J2_3_101_4";

        protected static readonly string var_j2_3f_86_3_var = "J2_3f_86_3";
        protected static readonly string var_j2_3f_95_3_var = "J2_3f_95_3";
        protected static readonly string var_j2_3f_98_3_var = "J2_3f_98_3";
        /// <summary>
        /// J1_3 column 5 placed beside J1_3f2 column 4, with the same one-apart pairing; J1_3_3_5
        /// and J1_3f2_3_4 share row 3.
        /// </summary>
        protected static readonly string var_j1_3_3_5_var = "J1_3_3_5";
        protected static readonly string var_j1_3f2_3_4_var = "J1_3f2_3_4";
        protected static readonly string var_j1_3_12_5_var = "J1_3_12_5";
        protected static readonly string var_j1_3f2_12_4_var = "J1_3f2_12_4";
        protected static readonly string var_j1_3_30_5_var = "J1_3_30_5";

        protected static readonly string var_j1_3_62_5_var = "J1_3_62_5";

        protected static readonly string var_j1_3f2_30_4_var = "J1_3f2_30_4";

        protected static readonly string var_j1_3f2_62_4_var = "J1_3f2_62_4";

        protected static readonly string var_j1_3_65_5_var = "J1_3_65_5";
        protected static readonly string var_j1_3_66_5_var = "J1_3_66_5";
        protected static readonly string var_j1_3_68_5_var = "J1_3_68_5";
        protected static readonly string var_j1_3_69_5_var = "J1_3_69_5";
        protected static readonly string var_j1_3_70_5_var = "J1_3_70_5";
        protected static readonly string var_j1_3_71_5_var = "J1_3_71_5";
        protected static readonly string var_j1_3f2_65_4_var = "J1_3f2_65_4";
        protected static readonly string var_j1_3f2_66_4_var = "J1_3f2_66_4";
        protected static readonly string var_j1_3f2_68_4_var = "J1_3f2_68_4";
        protected static readonly string var_j1_3f2_69_4_var = "J1_3f2_69_4";
        protected static readonly string var_j1_3f2_70_4_var = "J1_3f2_70_4";
        protected static readonly string var_j1_3f2_71_4_var = "J1_3f2_71_4";
        protected static readonly string var_j1_3_64_5_var = "J1_3_64_5";
        protected static readonly string var_j1_3_67_5_var = "J1_3_67_5";
        protected static readonly string var_j1_3f2_64_4_var = "J1_3f2_64_4";
        protected static readonly string var_j1_3f2_67_4_var = "J1_3f2_67_4";
        protected static readonly string var_j1_3_73_5_var = "J1_3_73_5";

        protected static readonly string var_j1_3f2_73_4_var = "J1_3f2_73_4";
        /// <summary>
        /// Row 80 of J1_3 column 5 follows row 73. Rows 74, 75 and 79 of that column are declared
        /// later, after J1_3f2_75_4.
        /// </summary>
        protected static readonly string var_j1_3_80_5_var = "J1_3_80_5";

        protected static readonly string var_j1_3f2_77_4_var = "J1_3f2_77_4";

        protected static readonly string var_j1_3_81_5_var = "J1_3_81_5";
        protected static readonly string var_j1_3f2_78_4_var = "J1_3f2_78_4";
        protected static readonly string var_j1_3_82_5_var = "J1_3_82_5";
        protected static readonly string var_j1_3_83_5_var = "J1_3_83_5";
        protected static readonly string var_j1_3_92_5_var = "J1_3_92_5";
        protected static readonly string var_j1_3_95_5_var = "J1_3_95_5";

        protected static readonly string var_j1_3f2_79_4_var = "J1_3f2_79_4";
        protected static readonly string var_j1_3f2_80_4_var = "J1_3f2_80_4";
        protected static readonly string var_j1_3f2_89_4_var = "J1_3f2_89_4";
        protected static readonly string var_j1_3f2_92_4_var = "J1_3f2_92_4";


        protected static readonly string var_j1_3_85_5_var = "J1_3_85_5";
        protected static readonly string var_j1_3_86_5_var = "J1_3_86_5";
        protected static readonly string var_j1_3_88_5_var = "J1_3_88_5";
        protected static readonly string var_j1_3_89_5_var = "J1_3_89_5";
        protected static readonly string var_j1_3_90_5_var = "J1_3_90_5";
        protected static readonly string var_j1_3_91_5_var = "J1_3_91_5";
        protected static readonly string var_j1_3f2_82_4_var = "J1_3f2_82_4";
        protected static readonly string var_j1_3f2_83_4_var = "J1_3f2_83_4";
        protected static readonly string var_j1_3f2_85_4_var = "J1_3f2_85_4";
        protected static readonly string var_j1_3f2_86_4_var = "J1_3f2_86_4";
        protected static readonly string var_j1_3f2_87_4_var = "J1_3f2_87_4";
        protected static readonly string var_j1_3f2_88_4_var = "J1_3f2_88_4";
        protected static readonly string var_j1_3_84_5_var = "J1_3_84_5";
        protected static readonly string var_j1_3_87_5_var = "J1_3_87_5";
        protected static readonly string var_j1_3f2_81_4_var = "J1_3f2_81_4";
        protected static readonly string var_j1_3f2_84_4_var = "J1_3f2_84_4";
        protected static readonly string var_j1_3_93_5_var = "J1_3_93_5";
        protected static readonly string var_j1_3f2_90_4_var = "J1_3f2_90_4";
        protected static readonly string var_j1_3_77_5_var = "J1_3_77_5";
        protected static readonly string var_j1_3f2_74_4_var = "J1_3f2_74_4";
        protected static readonly string var_j1_3_78_5_var = "J1_3_78_5";
        protected static readonly string var_j1_3f2_75_4_var = "J1_3f2_75_4";

        /// <summary>
        /// Rows 63, 74, 75 and 79 of J1_3 column 5 are gathered here after the main sequence, with
        /// J1_3f2_63_4 among them.
        /// </summary>
        protected static readonly string var_j1_3_63_5_var = "J1_3_63_5";
        protected static readonly string var_j1_3_74_5_var = "J1_3_74_5";
        protected static readonly string var_j1_3_75_5_var = "J1_3_75_5";
        protected static readonly string var_j1_3_79_5_var = "J1_3_79_5";
        protected static readonly string var_j1_3f2_63_4_var = "J1_3f2_63_4";

        protected static readonly string var_j1_3f2_76_4_var = "J1_3f2_76_4";
        /// <summary>
        /// J2_3 column 5 beside J2_3f column 4, in the same mixed order as the column-4 and
        /// column-3 groups. J2_3f_76_5 again stands among the plain names.
        /// </summary>
        protected static readonly string var_j2_3_3_5_var = "J2_3_3_5";
        protected static readonly string var_j2_3f_3_4_var = "J2_3f_3_4";
        protected static readonly string var_j2_3_12_5_var = "J2_3_12_5";
        protected static readonly string var_j2_3f_12_4_var = "J2_3f_12_4";
        protected static readonly string var_j2_3_30_5_var = "J2_3_30_5";
        protected static readonly string var_j2_3_68_5_var = "J2_3_68_5";
        protected static readonly string var_j2_3f_30_4_var = "J2_3f_30_4";
        protected static readonly string var_j2_3f_68_4_var = "J2_3f_68_4";
        protected static readonly string var_j2_3_71_5_var = "J2_3_71_5";
        protected static readonly string var_j2_3_72_5_var = "J2_3_72_5";
        protected static readonly string var_j2_3_74_5_var = "J2_3_74_5";
        protected static readonly string var_j2_3_75_5_var = "J2_3_75_5";
        protected static readonly string var_j2_3f_76_5_var = "J2_3f_76_5";
        protected static readonly string var_j2_3_77_5_var = "J2_3_77_5";
        protected static readonly string var_j2_3f_71_4_var = "J2_3f_71_4";
        protected static readonly string var_j2_3f_72_4_var = "J2_3f_72_4";
        protected static readonly string var_j2_3f_74_4_var = "J2_3f_74_4";
        protected static readonly string var_j2_3f_75_4_var = "J2_3f_75_4";
        protected static readonly string var_j2_3f_77_4_var = "J2_3f_77_4";

        protected static readonly string var_j2_3_70_5_var = "J2_3_70_5";
        protected static readonly string var_j2_3_73_5_var = "J2_3_73_5";
        protected static readonly string var_j2_3f_70_4_var = "J2_3f_70_4";
        protected static readonly string var_j2_3f_73_4_var = "J2_3f_73_4";
        protected static readonly string var_j2_3_79_5_var = "J2_3_79_5";
        protected static readonly string var_j2_3_80_5_var = "J2_3_80_5";

        protected static readonly string var_j2_3f_79_4_var = "J2_3f_79_4";
        protected static readonly string var_j2_3_86_5_var = "J2_3_86_5";
        protected static readonly string var_j2_3f_83_4_var = "J2_3f_83_4";
        protected static readonly string var_j2_3_87_5_var = "J2_3_87_5";
        protected static readonly string var_j2_3f_84_4_var = "J2_3f_84_4";
        protected static readonly string var_j2_3_88_5_var = "J2_3_88_5";
        protected static readonly string var_j2_3_89_5_var = "J2_3_89_5";
        protected static readonly string var_j2_3_98_5_var = "J2_3_98_5";
        protected static readonly string var_j2_3_101_5_var = "J2_3_101_5";

        /// <summary>
        /// J2_3f column-4 rows 85, 86, 95 and 98. Counting all its groups and J2_3f_76_4, that
        /// column holds rows 3 to 96 and 98, like columns 1 to 3.
        /// </summary>
        protected static readonly string var_j2_3f_85_4_var = "J2_3f_85_4";
        protected static readonly string var_j2_3f_86_4_var = "J2_3f_86_4";
        protected static readonly string var_j2_3f_95_4_var = "J2_3f_95_4";
        protected static readonly string var_j2_3f_98_4_var = "J2_3f_98_4";

        protected static readonly string var_j2_3_91_5_var = "J2_3_91_5";
        protected static readonly string var_j2_3_92_5_var = "J2_3_92_5";
        protected static readonly string var_j2_3_94_5_var = "J2_3_94_5";
        protected static readonly string var_j2_3_95_5_var = "J2_3_95_5";
        protected static readonly string var_j2_3_96_5_var = "J2_3_96_5";
        protected static readonly string var_j2_3_97_5_var = "J2_3_97_5";

        protected static readonly string var_j2_3f_88_4_var = "J2_3f_88_4";
        protected static readonly string var_j2_3f_89_4_var = "J2_3f_89_4";
        protected static readonly string var_j2_3f_91_4_var = "J2_3f_91_4";
        protected static readonly string var_j2_3f_92_4_var = "J2_3f_92_4";
        protected static readonly string var_j2_3f_93_4_var = "J2_3f_93_4";
        protected static readonly string var_j2_3f_94_4_var = "J2_3f_94_4";

        protected static readonly string var_j2_3_90_5_var = "J2_3_90_5";
        protected static readonly string var_j2_3_93_5_var = "J2_3_93_5";
        protected static readonly string var_j2_3f_87_4_var = "J2_3f_87_4";
        protected static readonly string var_j2_3f_90_4_var = "J2_3f_90_4";
        protected static readonly string var_j2_3_99_5_var = "J2_3_99_5";

        protected static readonly string var_j2_3f_96_4_var = "J2_3f_96_4";
        protected static readonly string var_j2_3_83_5_var = "J2_3_83_5";
        protected static readonly string var_j2_3f_80_4_var = "J2_3f_80_4";
        protected static readonly string var_j2_3_84_5_var = "J2_3_84_5";
        protected static readonly string var_j2_3f_81_4_var = "J2_3f_81_4";

        protected static readonly string var_j2_3_69_5_var = "J2_3_69_5";
        protected static readonly string var_j2_3_81_5_var = "J2_3_81_5";
        protected static readonly string var_j2_3_85_5_var = "J2_3_85_5";
        protected static readonly string var_j2_3f_69_4_var = "J2_3f_69_4";
        protected static readonly string var_j2_3f_82_4_var = "J2_3f_82_4";


        /// <summary>
        /// J1_2 column 1 rows 3 to 15, 17, 19 and 21 to 36. Rows 16, 18 and 20 are the ones
        /// declared near J1_3_2_1, and with them every row from 3 to 36 is covered.
        /// </summary>
        protected static readonly string var_j1_2_3_1_var = "J1_2_3_1";
        protected static readonly string var_j1_2_4_1_var = "J1_2_4_1";
        protected static readonly string var_j1_2_5_1_var = "J1_2_5_1";
        protected static readonly string var_j1_2_6_1_var = "J1_2_6_1";
        protected static readonly string var_j1_2_7_1_var = "J1_2_7_1";
        protected static readonly string var_j1_2_8_1_var = "J1_2_8_1";
        protected static readonly string var_j1_2_9_1_var = "J1_2_9_1";
        protected static readonly string var_j1_2_10_1_var = "J1_2_10_1";
        protected static readonly string var_j1_2_11_1_var = "J1_2_11_1";
        protected static readonly string var_j1_2_12_1_var = "J1_2_12_1";
        protected static readonly string var_j1_2_13_1_var = "J1_2_13_1";
        protected static readonly string var_j1_2_14_1_var = "J1_2_14_1";
        protected static readonly string var_j1_2_15_1_var = "J1_2_15_1";
        protected static readonly string var_j1_2_17_1_var = "J1_2_17_1";
        protected static readonly string var_j1_2_19_1_var = "J1_2_19_1";
        protected static readonly string var_j1_2_21_1_var = "J1_2_21_1";
        protected static readonly string var_j1_2_22_1_var = "J1_2_22_1";
        protected static readonly string var_j1_2_23_1_var = "J1_2_23_1";
        protected static readonly string var_j1_2_24_1_var = "J1_2_24_1";
        protected static readonly string var_j1_2_25_1_var = "J1_2_25_1";
        protected static readonly string var_j1_2_26_1_var = "J1_2_26_1";
        protected static readonly string var_j1_2_27_1_var = "J1_2_27_1";
        protected static readonly string var_j1_2_28_1_var = "J1_2_28_1";
        protected static readonly string var_j1_2_29_1_var = "J1_2_29_1";
        protected static readonly string var_j1_2_30_1_var = "J1_2_30_1";
        protected static readonly string var_j1_2_31_1_var = "J1_2_31_1";
        protected static readonly string var_j1_2_32_1_var = "J1_2_32_1";
        protected static readonly string var_j1_2_33_1_var = "J1_2_33_1";
        protected static readonly string var_j1_2_34_1_var = "J1_2_34_1";
        protected static readonly string var_j1_2_35_1_var = "J1_2_35_1";
        protected static readonly string var_j1_2_36_1_var = "J1_2_36_1";

        /// <summary>
        /// A calculated name, with no row and column numbers.
        /// </summary>
        protected static readonly string var_j1_2_calculate1_var = "J1_2_calculate1";


        /// <summary>
        /// J1_2f2 column 1, rows 3 to 10 with no gaps; J2_2f below has the same eight rows.
        /// </summary>
        protected static readonly string var_j1_2f2_3_1_var = "J1_2f2_3_1";
        protected static readonly string var_j1_2f2_4_1_var = "J1_2f2_4_1";
        protected static readonly string var_j1_2f2_5_1_var = "J1_2f2_5_1";
        protected static readonly string var_j1_2f2_6_1_var = "J1_2f2_6_1";
        protected static readonly string var_j1_2f2_7_1_var = "J1_2f2_7_1";
        protected static readonly string var_j1_2f2_8_1_var = "J1_2f2_8_1";
        protected static readonly string var_j1_2f2_9_1_var = "J1_2f2_9_1";
        protected static readonly string var_j1_2f2_10_1_var = "J1_2f2_10_1";

        /// <summary>
        /// J2_2 column 1 rows 3 to 13 and 15 to 31. Row 14 is its only gap, while J1_2 has every
        /// row from 3 to 36, so the two tables do not line up beyond row 13.
        /// </summary>
        protected static readonly string var_j2_2_3_1_var = "J2_2_3_1";
        protected static readonly string var_j2_2_4_1_var = "J2_2_4_1";
        protected static readonly string var_j2_2_5_1_var = "J2_2_5_1";
        protected static readonly string var_j2_2_6_1_var = "J2_2_6_1";
        protected static readonly string var_j2_2_7_1_var = "J2_2_7_1";
        protected static readonly string var_j2_2_8_1_var = "J2_2_8_1";
        protected static readonly string var_j2_2_9_1_var = "J2_2_9_1";
        protected static readonly string var_j2_2_10_1_var = "J2_2_10_1";
        protected static readonly string var_j2_2_11_1_var = "J2_2_11_1";
        protected static readonly string var_j2_2_12_1_var = "J2_2_12_1";
        protected static readonly string var_j2_2_13_1_var = "J2_2_13_1";
        protected static readonly string var_j2_2_15_1_var = "J2_2_15_1";
        protected static readonly string var_j2_2_16_1_var = "J2_2_16_1";
        protected static readonly string var_j2_2_17_1_var = "J2_2_17_1";
        protected static readonly string var_j2_2_18_1_var = "J2_2_18_1";
        protected static readonly string var_j2_2_19_1_var = "J2_2_19_1";
        protected static readonly string var_j2_2_20_1_var = "J2_2_20_1";
        protected static readonly string var_j2_2_21_1_var = "J2_2_21_1";
        protected static readonly string var_j2_2_22_1_var = "J2_2_22_1";
        protected static readonly string var_j2_2_23_1_var = "J2_2_23_1";
        protected static readonly string var_j2_2_24_1_var = "J2_2_24_1";
        protected static readonly string var_j2_2_25_1_var = "J2_2_25_1";
        protected static readonly string var_j2_2_26_1_var = "J2_2_26_1";
        protected static readonly string var_j2_2_27_1_var = "J2_2_27_1";
        protected static readonly string var_j2_2_28_1_var = "J2_2_28_1";
        protected static readonly string var_j2_2_29_1_var = "J2_2_29_1";
        protected static readonly string var_j2_2_30_1_var = "J2_2_30_1";
        protected static readonly string var_j2_2_31_1_var = "J2_2_31_1";




        /// <summary>
        /// A calculated name for table 2_2, matching J1_2_calculate1.
        /// </summary>
        protected static readonly string var_j2_2_calculate1_var = "J2_2_calculate1";

        /// <summary>
        /// J2_2f column 1, rows 3 to 10, row for row the same as J1_2f2, so J1_2f2_7_1 and
        /// J2_2f_7_1 name the same row and column in their two tables.
        /// </summary>
        protected static readonly string var_j2_2f_3_1_var = "J2_2f_3_1";
        protected static readonly string var_j2_2f_4_1_var = "J2_2f_4_1";
        protected static readonly string var_j2_2f_5_1_var = "J2_2f_5_1";
        protected static readonly string var_j2_2f_6_1_var = "J2_2f_6_1";
        protected static readonly string var_j2_2f_7_1_var = "J2_2f_7_1";
        protected static readonly string var_j2_2f_8_1_var = "J2_2f_8_1";
        protected static readonly string var_j2_2f_9_1_var = "J2_2f_9_1";
        protected static readonly string var_j2_2f_10_1_var = "J2_2f_10_1";

        /// <summary>
        /// The remaining J5 column-1 rows: 16 and 20, then 4, 6 and 8, which fill the gaps left
        /// between rows 3 and 9 in the first J5 group.
        /// </summary>
        protected static readonly string var_j5_16_1_var = "J5_16_1";
        protected static readonly string var_j5_20_1_var = "J5_20_1";
        protected static readonly string var_j5_4_1_var = "J5_4_1";
        protected static readonly string var_j5_6_1_var = "J5_6_1";
        protected static readonly string var_j5_8_1_var = "J5_8_1";

        /// <summary>
        /// J1_3 and J1_3f2 column-1 names in pairs by row, starting at row 4. Here both use column
        /// 1 and the same row, unlike the mixed groups above where the J1_3f2 column number is one
        /// lower.
        /// </summary>
        protected static readonly string var_j1_3_4_1_var = "J1_3_4_1";
        protected static readonly string var_j1_3f2_4_1_var = "J1_3f2_4_1";
        protected static readonly string var_j1_3_5_1_var = "J1_3_5_1";
        protected static readonly string var_j1_3f2_5_1_var = "J1_3f2_5_1";
        protected static readonly string var_j1_3_6_1_var = "J1_3_6_1";
        protected static readonly string var_j1_3f2_6_1_var = "J1_3f2_6_1";
        protected static readonly string var_j1_3_7_1_var = "J1_3_7_1";
        protected static readonly string var_j1_3f2_7_1_var = "J1_3f2_7_1";
        protected static readonly string var_j1_3_8_1_var = "J1_3_8_1";
        protected static readonly string var_j1_3f2_8_1_var = "J1_3f2_8_1";
        protected static readonly string var_j1_3_9_1_var = "J1_3_9_1";
        protected static readonly string var_j1_3f2_9_1_var = "J1_3f2_9_1";
        protected static readonly string var_j1_3_10_1_var = "J1_3_10_1";
        protected static readonly string var_j1_3f2_10_1_var = "J1_3f2_10_1";
        protected static readonly string var_j1_3_11_1_var = "J1_3_11_1";
        protected static readonly string var_j1_3f2_11_1_var = "J1_3f2_11_1";
        protected static readonly string var_j1_3_13_1_var = "J1_3_13_1";
        protected static readonly string var_j1_3f2_13_1_var = "J1_3f2_13_1";
        protected static readonly string var_j1_3_14_1_var = "J1_3_14_1";
        protected static readonly string var_j1_3f2_14_1_var = "J1_3f2_14_1";
        protected static readonly string var_j1_3_15_1_var = "J1_3_15_1";
        protected static readonly string var_j1_3f2_15_1_var = "J1_3f2_15_1";
        protected static readonly string var_j1_3_16_1_var = "J1_3_16_1";
        protected static readonly string var_j1_3f2_16_1_var = "J1_3f2_16_1";
        protected static readonly string var_j1_3_17_1_var = "J1_3_17_1";
        protected static readonly string var_j1_3f2_17_1_var = "J1_3f2_17_1";
        protected static readonly string var_j1_3_18_1_var = "J1_3_18_1";
        protected static readonly string var_j1_3f2_18_1_var = "J1_3f2_18_1";
        protected static readonly string var_j1_3_19_1_var = "J1_3_19_1";
        protected static readonly string var_j1_3f2_19_1_var = "J1_3f2_19_1";
        protected static readonly string var_j1_3_20_1_var = "J1_3_20_1";
        protected static readonly string var_j1_3f2_20_1_var = "J1_3f2_20_1";
        protected static readonly string var_j1_3_21_1_var = "J1_3_21_1";
        protected static readonly string var_j1_3f2_21_1_var = "J1_3f2_21_1";
        protected static readonly string var_j1_3_22_1_var = "J1_3_22_1";
        protected static readonly string var_j1_3f2_22_1_var = "J1_3f2_22_1";
        protected static readonly string var_j1_3_23_1_var = "J1_3_23_1";
        protected static readonly string var_j1_3f2_23_1_var = "J1_3f2_23_1";
        protected static readonly string var_j1_3_24_1_var = "J1_3_24_1";
        protected static readonly string var_j1_3f2_24_1_var = "J1_3f2_24_1";
        protected static readonly string var_j1_3_25_1_var = "J1_3_25_1";
        protected static readonly string var_j1_3f2_25_1_var = "J1_3f2_25_1";
        protected static readonly string var_j1_3_26_1_var = "J1_3_26_1";
        protected static readonly string var_j1_3f2_26_1_var = "J1_3f2_26_1";
        protected static readonly string var_j1_3_27_1_var = "J1_3_27_1";
        protected static readonly string var_j1_3f2_27_1_var = "J1_3f2_27_1";
        protected static readonly string var_j1_3_28_1_var = "J1_3_28_1";
        protected static readonly string var_j1_3f2_28_1_var = "J1_3f2_28_1";
        protected static readonly string var_j1_3_29_1_var = "J1_3_29_1";
        protected static readonly string var_j1_3f2_29_1_var = "J1_3f2_29_1";
        protected static readonly string var_j1_3_31_1_var = "J1_3_31_1";
        protected static readonly string var_j1_3f2_31_1_var = "J1_3f2_31_1";
        protected static readonly string var_j1_3_32_1_var = "J1_3_32_1";
        protected static readonly string var_j1_3f2_32_1_var = "J1_3f2_32_1";
        protected static readonly string var_j1_3_33_1_var = "J1_3_33_1";
        protected static readonly string var_j1_3f2_33_1_var = "J1_3f2_33_1";
        protected static readonly string var_j1_3_34_1_var = "J1_3_34_1";
        protected static readonly string var_j1_3f2_34_1_var = "J1_3f2_34_1";
        protected static readonly string var_j1_3_35_1_var = "J1_3_35_1";
        protected static readonly string var_j1_3f2_35_1_var = "J1_3f2_35_1";
        protected static readonly string var_j1_3_36_1_var = "J1_3_36_1";
        protected static readonly string var_j1_3f2_36_1_var = "J1_3f2_36_1";
        protected static readonly string var_j1_3_37_1_var = "J1_3_37_1";
        protected static readonly string var_j1_3f2_37_1_var = "J1_3f2_37_1";
        protected static readonly string var_j1_3_38_1_var = "J1_3_38_1";
        protected static readonly string var_j1_3f2_38_1_var = "J1_3f2_38_1";
        protected static readonly string var_j1_3_39_1_var = "J1_3_39_1";
        protected static readonly string var_j1_3f2_39_1_var = "J1_3f2_39_1";
        protected static readonly string var_j1_3_40_1_var = "J1_3_40_1";
        protected static readonly string var_j1_3f2_40_1_var = "J1_3f2_40_1";
        protected static readonly string var_j1_3_41_1_var = "J1_3_41_1";
        protected static readonly string var_j1_3f2_41_1_var = "J1_3f2_41_1";
        protected static readonly string var_j1_3_42_1_var = "J1_3_42_1";
        protected static readonly string var_j1_3f2_42_1_var = "J1_3f2_42_1";
        protected static readonly string var_j1_3_43_1_var = "J1_3_43_1";
        protected static readonly string var_j1_3f2_43_1_var = "J1_3f2_43_1";
        protected static readonly string var_j1_3_44_1_var = "J1_3_44_1";
        protected static readonly string var_j1_3f2_44_1_var = "J1_3f2_44_1";
        protected static readonly string var_j1_3_45_1_var = "J1_3_45_1";
        protected static readonly string var_j1_3f2_45_1_var = "J1_3f2_45_1";
        protected static readonly string var_j1_3_46_1_var = "J1_3_46_1";
        protected static readonly string var_j1_3f2_46_1_var = "J1_3f2_46_1";
        protected static readonly string var_j1_3_47_1_var = "J1_3_47_1";
        protected static readonly string var_j1_3f2_47_1_var = "J1_3f2_47_1";
        protected static readonly string var_j1_3_48_1_var = "J1_3_48_1";
        protected static readonly string var_j1_3f2_48_1_var = "J1_3f2_48_1";
        protected static readonly string var_j1_3_49_1_var = "J1_3_49_1";
        protected static readonly string var_j1_3f2_49_1_var = "J1_3f2_49_1";
        protected static readonly string var_j1_3_50_1_var = "J1_3_50_1";
        protected static readonly string var_j1_3f2_50_1_var = "J1_3f2_50_1";
        protected static readonly string var_j1_3_51_1_var = "J1_3_51_1";
        protected static readonly string var_j1_3f2_51_1_var = "J1_3f2_51_1";
        protected static readonly string var_j1_3_52_1_var = "J1_3_52_1";
        protected static readonly string var_j1_3f2_52_1_var = "J1_3f2_52_1";
        protected static readonly string var_j1_3_53_1_var = "J1_3_53_1";
        protected static readonly string var_j1_3f2_53_1_var = "J1_3f2_53_1";
        protected static readonly string var_j1_3_54_1_var = "J1_3_54_1";
        protected static readonly string var_j1_3f2_54_1_var = "J1_3f2_54_1";
        protected static readonly string var_j1_3_55_1_var = "J1_3_55_1";
        protected static readonly string var_j1_3f2_55_1_var = "J1_3f2_55_1";
        protected static readonly string var_j1_3_56_1_var = "J1_3_56_1";
        protected static readonly string var_j1_3f2_56_1_var = "J1_3f2_56_1";
        protected static readonly string var_j1_3_57_1_var = "J1_3_57_1";
        protected static readonly string var_j1_3f2_57_1_var = "J1_3f2_57_1";
        protected static readonly string var_j1_3_58_1_var = "J1_3_58_1";
        protected static readonly string var_j1_3f2_58_1_var = "J1_3f2_58_1";
        protected static readonly string var_j1_3_60_1_var = "J1_3_60_1";
        protected static readonly string var_j1_3f2_60_1_var = "J1_3f2_60_1";
        protected static readonly string var_j1_3_61_1_var = "J1_3_61_1";
        protected static readonly string var_j1_3f2_61_1_var = "J1_3f2_61_1";
        protected static readonly string var_j1_3_65_1_var = "J1_3_65_1";
        protected static readonly string var_j1_3f2_65_1_var = "J1_3f2_65_1";
        protected static readonly string var_j1_3_66_1_var = "J1_3_66_1";
        protected static readonly string var_j1_3f2_66_1_var = "J1_3f2_66_1";
        protected static readonly string var_j1_3_68_1_var = "J1_3_68_1";
        protected static readonly string var_j1_3f2_68_1_var = "J1_3f2_68_1";
        protected static readonly string var_j1_3_69_1_var = "J1_3_69_1";
        protected static readonly string var_j1_3f2_69_1_var = "J1_3f2_69_1";
        protected static readonly string var_j1_3_70_1_var = "J1_3_70_1";
        protected static readonly string var_j1_3f2_70_1_var = "J1_3f2_70_1";
        protected static readonly string var_j1_3_71_1_var = "J1_3_71_1";
        protected static readonly string var_j1_3f2_71_1_var = "J1_3f2_71_1";
        /// <summary>
        /// The comment on this row and the rows that follow marks a replacement value used for the
        /// classified statistics.
        /// </summary>
        protected static readonly string var_j1_3_72_1_var = "J1_3_72_1";//分类统计替换实践教学
        protected static readonly string var_j1_3f2_72_1_var = "J1_3f2_72_1";//分类统计替换实践教学

        /// <summary>
        /// Rows 64, 67 and 73 follow row 72 for both prefixes. From row 74 on, J1_3 rows 74 to 79
        /// are matched by just J1_3f2 rows 74 and 75, so the two prefixes stop sharing row numbers
        /// here.
        /// </summary>
        protected static readonly string var_j1_3_64_1_var = "J1_3_64_1";
        protected static readonly string var_j1_3f2_64_1_var = "J1_3f2_64_1";
        protected static readonly string var_j1_3_67_1_var = "J1_3_67_1";
        protected static readonly string var_j1_3f2_67_1_var = "J1_3f2_67_1";
        protected static readonly string var_j1_3_73_1_var = "J1_3_73_1";
        protected static readonly string var_j1_3f2_73_1_var = "J1_3f2_73_1";
        protected static readonly string var_j1_3_74_1_var = "J1_3_74_1";
        protected static readonly string var_j1_3_75_1_var = "J1_3_75_1";
        protected static readonly string var_j1_3_76_1_var = "J1_3_76_1";
        protected static readonly string var_j1_3_77_1_var = "J1_3_77_1";
        protected static readonly string var_j1_3f2_74_1_var = "J1_3f2_74_1";

        protected static readonly string var_j1_3_78_1_var = "J1_3_78_1";
        protected static readonly string var_j1_3_79_1_var = "J1_3_79_1";
        protected static readonly string var_j1_3f2_75_1_var = "J1_3f2_75_1";

        /// <summary>
        /// Rows 59 and 62 for J1_3 and rows 59, 62 and 63 for J1_3f2, out of sequence. J1_3_63_1 is
        /// declared instead near J1_2_20_1.
        /// </summary>
        protected static readonly string var_j1_3_59_1_var = "J1_3_59_1";
        protected static readonly string var_j1_3_62_1_var = "J1_3_62_1";
        protected static readonly string var_j1_3f2_59_1_var = "J1_3f2_59_1";
        protected static readonly string var_j1_3f2_62_1_var = "J1_3f2_62_1";
        protected static readonly string var_j1_3f2_63_1_var = "J1_3f2_63_1";


        /// <summary>
        /// J2_3 and J2_3f column-1 names in pairs by row, from row 4 up to 81. Unlike J1_3 and
        /// J1_3f2, both prefixes here share the same row numbers through most of the run.
        /// </summary>
        protected static readonly string var_j2_3_4_1_var = "J2_3_4_1";
        protected static readonly string var_j2_3f_4_1_var = "J2_3f_4_1";
        protected static readonly string var_j2_3_5_1_var = "J2_3_5_1";
        protected static readonly string var_j2_3f_5_1_var = "J2_3f_5_1";
        protected static readonly string var_j2_3_6_1_var = "J2_3_6_1";
        protected static readonly string var_j2_3f_6_1_var = "J2_3f_6_1";
        protected static readonly string var_j2_3_7_1_var = "J2_3_7_1";
        protected static readonly string var_j2_3f_7_1_var = "J2_3f_7_1";
        protected static readonly string var_j2_3_8_1_var = "J2_3_8_1";
        protected static readonly string var_j2_3f_8_1_var = "J2_3f_8_1";
        protected static readonly string var_j2_3_9_1_var = "J2_3_9_1";
        protected static readonly string var_j2_3f_9_1_var = "J2_3f_9_1";
        protected static readonly string var_j2_3_10_1_var = "J2_3_10_1";
        protected static readonly string var_j2_3f_10_1_var = "J2_3f_10_1";
        protected static readonly string var_j2_3_11_1_var = "J2_3_11_1";
        protected static readonly string var_j2_3f_11_1_var = "J2_3f_11_1";
        protected static readonly string var_j2_3_13_1_var = "J2_3_13_1";
        protected static readonly string var_j2_3f_13_1_var = "J2_3f_13_1";
        protected static readonly string var_j2_3_14_1_var = "J2_3_14_1";
        protected static readonly string var_j2_3f_14_1_var = "J2_3f_14_1";
        protected static readonly string var_j2_3_15_1_var = "J2_3_15_1";
        protected static readonly string var_j2_3f_15_1_var = "J2_3f_15_1";
        protected static readonly string var_j2_3_16_1_var = "J2_3_16_1";
        protected static readonly string var_j2_3f_16_1_var = "J2_3f_16_1";
        protected static readonly string var_j2_3_17_1_var = "J2_3_17_1";
        protected static readonly string var_j2_3f_17_1_var = "J2_3f_17_1";
        protected static readonly string var_j2_3_18_1_var = "J2_3_18_1";
        protected static readonly string var_j2_3f_18_1_var = "J2_3f_18_1";
        protected static readonly string var_j2_3_19_1_var = "J2_3_19_1";
        protected static readonly string var_j2_3f_19_1_var = "J2_3f_19_1";
        protected static readonly string var_j2_3_20_1_var = "J2_3_20_1";
        protected static readonly string var_j2_3f_20_1_var = "J2_3f_20_1";
        protected static readonly string var_j2_3_21_1_var = "J2_3_21_1";
        protected static readonly string var_j2_3f_21_1_var = "J2_3f_21_1";
        protected static readonly string var_j2_3_22_1_var = "J2_3_22_1";
        protected static readonly string var_j2_3f_22_1_var = "J2_3f_22_1";
        protected static readonly string var_j2_3_23_1_var = "J2_3_23_1";
        protected static readonly string var_j2_3f_23_1_var = "J2_3f_23_1";
        protected static readonly string var_j2_3_24_1_var = "J2_3_24_1";
        protected static readonly string var_j2_3f_24_1_var = "J2_3f_24_1";
        protected static readonly string var_j2_3_25_1_var = "J2_3_25_1";
        protected static readonly string var_j2_3f_25_1_var = "J2_3f_25_1";
        protected static readonly string var_j2_3_26_1_var = "J2_3_26_1";
        protected static readonly string var_j2_3f_26_1_var = "J2_3f_26_1";
        protected static readonly string var_j2_3_27_1_var = "J2_3_27_1";
        protected static readonly string var_j2_3f_27_1_var = "J2_3f_27_1";
        protected static readonly string var_j2_3_28_1_var = "J2_3_28_1";
        protected static readonly string var_j2_3f_28_1_var = "J2_3f_28_1";
        protected static readonly string var_j2_3_29_1_var = "J2_3_29_1";
        protected static readonly string var_j2_3f_29_1_var = "J2_3f_29_1";
        protected static readonly string var_j2_3_31_1_var = "J2_3_31_1";
        protected static readonly string var_j2_3f_31_1_var = "J2_3f_31_1";
        protected static readonly string var_j2_3_32_1_var = "J2_3_32_1";
        protected static readonly string var_j2_3f_32_1_var = "J2_3f_32_1";
        protected static readonly string var_j2_3_33_1_var = "J2_3_33_1";
        protected static readonly string var_j2_3f_33_1_var = "J2_3f_33_1";
        protected static readonly string var_j2_3_34_1_var = "J2_3_34_1";
        protected static readonly string var_j2_3f_34_1_var = "J2_3f_34_1";
        protected static readonly string var_j2_3_35_1_var = "J2_3_35_1";
        protected static readonly string var_j2_3f_35_1_var = "J2_3f_35_1";
        protected static readonly string var_j2_3_36_1_var = "J2_3_36_1";
        protected static readonly string var_j2_3f_36_1_var = "J2_3f_36_1";
        protected static readonly string var_j2_3_37_1_var = "J2_3_37_1";
        protected static readonly string var_j2_3f_37_1_var = "J2_3f_37_1";
        protected static readonly string var_j2_3_38_1_var = "J2_3_38_1";
        protected static readonly string var_j2_3f_38_1_var = "J2_3f_38_1";
        protected static readonly string var_j2_3_39_1_var = "J2_3_39_1";
        protected static readonly string var_j2_3f_39_1_var = "J2_3f_39_1";
        protected static readonly string var_j2_3_40_1_var = "J2_3_40_1";
        protected static readonly string var_j2_3f_40_1_var = "J2_3f_40_1";
        protected static readonly string var_j2_3_41_1_var = "J2_3_41_1";
        protected static readonly string var_j2_3f_41_1_var = "J2_3f_41_1";
        protected static readonly string var_j2_3_42_1_var = "J2_3_42_1";
        protected static readonly string var_j2_3f_42_1_var = "J2_3f_42_1";
        protected static readonly string var_j2_3_43_1_var = "J2_3_43_1";
        protected static readonly string var_j2_3f_43_1_var = "J2_3f_43_1";
        protected static readonly string var_j2_3_44_1_var = "J2_3_44_1";
        protected static readonly string var_j2_3f_44_1_var = "J2_3f_44_1";
        protected static readonly string var_j2_3_45_1_var = "J2_3_45_1";
        protected static readonly string var_j2_3f_45_1_var = "J2_3f_45_1";
        protected static readonly string var_j2_3_46_1_var = "J2_3_46_1";
        protected static readonly string var_j2_3f_46_1_var = "J2_3f_46_1";
        protected static readonly string var_j2_3_47_1_var = "J2_3_47_1";
        protected static readonly string var_j2_3f_47_1_var = "J2_3f_47_1";
        protected static readonly string var_j2_3_48_1_var = "J2_3_48_1";
        protected static readonly string var_j2_3f_48_1_var = "J2_3f_48_1";
        protected static readonly string var_j2_3_49_1_var = "J2_3_49_1";
        protected static readonly string var_j2_3f_49_1_var = "J2_3f_49_1";
        protected static readonly string var_j2_3_50_1_var = "J2_3_50_1";
        protected static readonly string var_j2_3f_50_1_var = "J2_3f_50_1";
        protected static readonly string var_j2_3_51_1_var = "J2_3_51_1";
        protected static readonly string var_j2_3f_51_1_var = "J2_3f_51_1";
        protected static readonly string var_j2_3_52_1_var = "J2_3_52_1";
        protected static readonly string var_j2_3f_52_1_var = "J2_3f_52_1";
        protected static readonly string var_j2_3_53_1_var = "J2_3_53_1";
        protected static readonly string var_j2_3f_53_1_var = "J2_3f_53_1";
        protected static readonly string var_j2_3_54_1_var = "J2_3_54_1";
        protected static readonly string var_j2_3f_54_1_var = "J2_3f_54_1";
        protected static readonly string var_j2_3_55_1_var = "J2_3_55_1";
        protected static readonly string var_j2_3f_55_1_var = "J2_3f_55_1";
        protected static readonly string var_j2_3_56_1_var = "J2_3_56_1";
        protected static readonly string var_j2_3f_56_1_var = "J2_3f_56_1";
        protected static readonly string var_j2_3_57_1_var = "J2_3_57_1";
        protected static readonly string var_j2_3f_57_1_var = "J2_3f_57_1";
        protected static readonly string var_j2_3_58_1_var = "J2_3_58_1";
        protected static readonly string var_j2_3f_58_1_var = "J2_3f_58_1";
        protected static readonly string var_j2_3_59_1_var = "J2_3_59_1";
        protected static readonly string var_j2_3f_59_1_var = "J2_3f_59_1";
        protected static readonly string var_j2_3_60_1_var = "J2_3_60_1";
        protected static readonly string var_j2_3f_60_1_var = "J2_3f_60_1";
        protected static readonly string var_j2_3_61_1_var = "J2_3_61_1";
        protected static readonly string var_j2_3f_61_1_var = "J2_3f_61_1";
        protected static readonly string var_j2_3_62_1_var = "J2_3_62_1";
        protected static readonly string var_j2_3f_62_1_var = "J2_3f_62_1";
        protected static readonly string var_j2_3_63_1_var = "J2_3_63_1";
        protected static readonly string var_j2_3f_63_1_var = "J2_3f_63_1";
        protected static readonly string var_j2_3_64_1_var = "J2_3_64_1";
        protected static readonly string var_j2_3f_64_1_var = "J2_3f_64_1";
        protected static readonly string var_j2_3_65_1_var = "J2_3_65_1";
        protected static readonly string var_j2_3f_65_1_var = "J2_3f_65_1";
        /// <summary>
        /// Row 68 is declared before 66 and 67. Order does not affect any value, since each field
        /// is a literal that reads no other field.
        /// </summary>
        protected static readonly string var_j2_3_68_1_var = "J2_3_68_1";
        protected static readonly string var_j2_3f_68_1_var = "J2_3f_68_1";
        protected static readonly string var_j2_3_66_1_var = "J2_3_66_1";
        protected static readonly string var_j2_3f_66_1_var = "J2_3f_66_1";
        protected static readonly string var_j2_3_67_1_var = "J2_3_67_1";
        protected static readonly string var_j2_3f_67_1_var = "J2_3f_67_1";
        protected static readonly string var_j2_3_69_1_var = "J2_3_69_1";
        protected static readonly string var_j2_3f_69_1_var = "J2_3f_69_1";
        protected static readonly string var_j2_3_71_1_var = "J2_3_71_1";
        protected static readonly string var_j2_3f_71_1_var = "J2_3f_71_1";
        protected static readonly string var_j2_3_72_1_var = "J2_3_72_1";
        protected static readonly string var_j2_3f_72_1_var = "J2_3f_72_1";
        protected static readonly string var_j2_3_74_1_var = "J2_3_74_1";
        protected static readonly string var_j2_3f_74_1_var = "J2_3f_74_1";
        protected static readonly string var_j2_3_75_1_var = "J2_3_75_1";
        protected static readonly string var_j2_3f_75_1_var = "J2_3f_75_1";
        protected static readonly string var_j2_3_76_1_var = "J2_3_76_1";
        protected static readonly string var_j2_3f_76_1_var = "J2_3f_76_1";
        protected static readonly string var_j2_3_77_1_var = "J2_3_77_1";
        protected static readonly string var_j2_3f_77_1_var = "J2_3f_77_1";
        protected static readonly string var_j2_3_78_1_var = "J2_3_78_1";
        protected static readonly string var_j2_3f_78_1_var = "J2_3f_78_1";

        protected static readonly string var_j2_3_70_1_var = "J2_3_70_1";
        protected static readonly string var_j2_3f_70_1_var = "J2_3f_70_1";
        protected static readonly string var_j2_3_73_1_var = "J2_3_73_1";
        protected static readonly string var_j2_3f_73_1_var = "J2_3f_73_1";
        protected static readonly string var_j2_3_79_1_var = "J2_3_79_1";
        protected static readonly string var_j2_3f_79_1_var = "J2_3f_79_1";
        /// <summary>
        /// J2_3 rows 80 to 84 are listed before J2_3f rows 80 and 81; J2_3f rows 82 onward come in
        /// a later group.
        /// </summary>
        protected static readonly string var_j2_3_80_1_var = "J2_3_80_1";
        protected static readonly string var_j2_3_81_1_var = "J2_3_81_1";
        protected static readonly string var_j2_3_82_1_var = "J2_3_82_1";
        protected static readonly string var_j2_3_83_1_var = "J2_3_83_1";
        protected static readonly string var_j2_3f_80_1_var = "J2_3f_80_1";
        protected static readonly string var_j2_3_84_1_var = "J2_3_84_1";
        protected static readonly string var_j2_3f_81_1_var = "J2_3f_81_1";


        /// <summary>
        /// Rows 3, 12 and 30 for column 1, which the paired runs from row 4 skipped. J1_3_3_1
        /// stands beside J1_3f2_2_1, one row lower, while J1_3_12_1 and J1_3f2_12_1 share row 12.
        /// </summary>
        protected static readonly string var_j1_3_3_1_var = "J1_3_3_1";
        protected static readonly string var_j1_3f2_2_1_var = "J1_3f2_2_1";
        protected static readonly string var_j1_3_12_1_var = "J1_3_12_1";
        protected static readonly string var_j1_3f2_12_1_var = "J1_3f2_12_1";
        protected static readonly string var_j1_3_30_1_var = "J1_3_30_1";
        protected static readonly string var_j1_3f2_30_1_var = "J1_3f2_30_1";

        /// <summary>
        /// J1_3 rows 80 to 95 and J1_3f2 rows 76 to 88 mixed in one run. The prefixes no longer
        /// share row numbers side by side, so J1_3_80_1 stands beside J1_3f2_76_1.
        /// </summary>
        protected static readonly string var_j1_3_80_1_var = "J1_3_80_1";
        protected static readonly string var_j1_3f2_76_1_var = "J1_3f2_76_1";
        protected static readonly string var_j1_3f2_77_1_var = "J1_3f2_77_1";
        protected static readonly string var_j1_3_81_1_var = "J1_3_81_1";
        protected static readonly string var_j1_3f2_78_1_var = "J1_3f2_78_1";
        protected static readonly string var_j1_3_82_1_var = "J1_3_82_1";
        protected static readonly string var_j1_3f2_79_1_var = "J1_3f2_79_1";
        protected static readonly string var_j1_3_83_1_var = "J1_3_83_1";
        protected static readonly string var_j1_3f2_80_1_var = "J1_3f2_80_1";
        protected static readonly string var_j1_3_85_1_var = "J1_3_85_1";
        protected static readonly string var_j1_3_86_1_var = "J1_3_86_1";
        protected static readonly string var_j1_3_88_1_var = "J1_3_88_1";
        protected static readonly string var_j1_3_89_1_var = "J1_3_89_1";
        protected static readonly string var_j1_3_90_1_var = "J1_3_90_1";
        protected static readonly string var_j1_3_91_1_var = "J1_3_91_1";
        protected static readonly string var_j1_3_92_1_var = "J1_3_92_1";
        protected static readonly string var_j1_3_95_1_var = "J1_3_95_1";
        protected static readonly string var_j1_3f2_82_1_var = "J1_3f2_82_1";
        protected static readonly string var_j1_3f2_83_1_var = "J1_3f2_83_1";
        protected static readonly string var_j1_3f2_85_1_var = "J1_3f2_85_1";
        protected static readonly string var_j1_3f2_86_1_var = "J1_3f2_86_1";
        protected static readonly string var_j1_3f2_87_1_var = "J1_3f2_87_1";
        protected static readonly string var_j1_3f2_88_1_var = "J1_3f2_88_1";

        /// <summary>
        /// Rows 84, 87 and 93 of J1_3 and rows 81, 84, 89 and 90 of J1_3f2 complete their column-1
        /// sets, except for J1_3f2_92_1 below.
        /// </summary>
        protected static readonly string var_j1_3_84_1_var = "J1_3_84_1";
        protected static readonly string var_j1_3_87_1_var = "J1_3_87_1";
        protected static readonly string var_j1_3f2_81_1_var = "J1_3f2_81_1";
        protected static readonly string var_j1_3f2_84_1_var = "J1_3f2_84_1";
        protected static readonly string var_j1_3_93_1_var = "J1_3_93_1";
        protected static readonly string var_j1_3f2_89_1_var = "J1_3f2_89_1";
        protected static readonly string var_j1_3f2_90_1_var = "J1_3f2_90_1";



        /// <summary>
        /// J1_3f2_92_1 ends J1_3f2 column 1. There is no J1_3f2_91_1, so that column runs from row
        /// 2 to row 90 and then jumps to 92.
        /// </summary>
        protected static readonly string var_j1_3f2_92_1_var = "J1_3f2_92_1";

        /// <summary>
        /// Rows 3, 12 and 30 for J2_3 and J2_3f column 1, which the row-4 run above skipped; here
        /// both prefixes share row numbers.
        /// </summary>
        protected static readonly string var_j2_3_3_1_var = "J2_3_3_1";
        protected static readonly string var_j2_3f_3_1_var = "J2_3f_3_1";
        protected static readonly string var_j2_3_12_1_var = "J2_3_12_1";
        protected static readonly string var_j2_3f_12_1_var = "J2_3f_12_1";
        protected static readonly string var_j2_3_30_1_var = "J2_3_30_1";
        protected static readonly string var_j2_3f_30_1_var = "J2_3f_30_1";

        /// <summary>
        /// J2_3 rows 85 to 101 and J2_3f rows 82 to 98 in one mixed run. J2_3 skips 100, and J2_3f
        /// has no row 97 in column 1.
        /// </summary>
        protected static readonly string var_j2_3_86_1_var = "J2_3_86_1";
        protected static readonly string var_j2_3_85_1_var = "J2_3_85_1";
        protected static readonly string var_j2_3f_82_1_var = "J2_3f_82_1";
        protected static readonly string var_j2_3f_83_1_var = "J2_3f_83_1";
        protected static readonly string var_j2_3_87_1_var = "J2_3_87_1";
        protected static readonly string var_j2_3f_84_1_var = "J2_3f_84_1";
        protected static readonly string var_j2_3_88_1_var = "J2_3_88_1";
        protected static readonly string var_j2_3f_85_1_var = "J2_3f_85_1";
        protected static readonly string var_j2_3f_86_1_var = "J2_3f_86_1";
        protected static readonly string var_j2_3_91_1_var = "J2_3_91_1";
        protected static readonly string var_j2_3_92_1_var = "J2_3_92_1";
        protected static readonly string var_j2_3_94_1_var = "J2_3_94_1";
        protected static readonly string var_j2_3_95_1_var = "J2_3_95_1";
        protected static readonly string var_j2_3_96_1_var = "J2_3_96_1";
        protected static readonly string var_j2_3_97_1_var = "J2_3_97_1";
        protected static readonly string var_j2_3_98_1_var = "J2_3_98_1";
        protected static readonly string var_j2_3_101_1_var = "J2_3_101_1";
        protected static readonly string var_j2_3_89_1_var = "J2_3_89_1";
        protected static readonly string var_j2_3f_88_1_var = "J2_3f_88_1";
        protected static readonly string var_j2_3f_89_1_var = "J2_3f_89_1";
        protected static readonly string var_j2_3f_91_1_var = "J2_3f_91_1";
        protected static readonly string var_j2_3f_92_1_var = "J2_3f_92_1";
        protected static readonly string var_j2_3f_93_1_var = "J2_3f_93_1";
        protected static readonly string var_j2_3f_94_1_var = "J2_3f_94_1";
        protected static readonly string var_j2_3f_95_1_var = "J2_3f_95_1";
        protected static readonly string var_j2_3f_98_1_var = "J2_3f_98_1";
        protected static readonly string var_j2_3_90_1_var = "J2_3_90_1";
        protected static readonly string var_j2_3_93_1_var = "J2_3_93_1";
        protected static readonly string var_j2_3f_87_1_var = "J2_3f_87_1";
        protected static readonly string var_j2_3f_90_1_var = "J2_3f_90_1";
        protected static readonly string var_j2_3_99_1_var = "J2_3_99_1";
        protected static readonly string var_j2_3f_96_1_var = "J2_3f_96_1";


        /// <summary>
        /// J1_3 column 2 from row 4 to row 61, leaving out 12 and 30, which are declared with
        /// J1_3_3_2 higher up.
        /// </summary>
        protected static readonly string var_j1_3_4_2_var = "J1_3_4_2";
        protected static readonly string var_j1_3_5_2_var = "J1_3_5_2";
        protected static readonly string var_j1_3_6_2_var = "J1_3_6_2";
        protected static readonly string var_j1_3_7_2_var = "J1_3_7_2";
        protected static readonly string var_j1_3_8_2_var = "J1_3_8_2";
        protected static readonly string var_j1_3_9_2_var = "J1_3_9_2";
        protected static readonly string var_j1_3_10_2_var = "J1_3_10_2";
        protected static readonly string var_j1_3_11_2_var = "J1_3_11_2";
        protected static readonly string var_j1_3_13_2_var = "J1_3_13_2";
        protected static readonly string var_j1_3_14_2_var = "J1_3_14_2";
        protected static readonly string var_j1_3_15_2_var = "J1_3_15_2";
        protected static readonly string var_j1_3_16_2_var = "J1_3_16_2";
        protected static readonly string var_j1_3_17_2_var = "J1_3_17_2";
        protected static readonly string var_j1_3_18_2_var = "J1_3_18_2";
        protected static readonly string var_j1_3_19_2_var = "J1_3_19_2";
        protected static readonly string var_j1_3_20_2_var = "J1_3_20_2";
        protected static readonly string var_j1_3_21_2_var = "J1_3_21_2";
        protected static readonly string var_j1_3_22_2_var = "J1_3_22_2";
        protected static readonly string var_j1_3_23_2_var = "J1_3_23_2";
        protected static readonly string var_j1_3_24_2_var = "J1_3_24_2";
        protected static readonly string var_j1_3_25_2_var = "J1_3_25_2";
        protected static readonly string var_j1_3_26_2_var = "J1_3_26_2";
        protected static readonly string var_j1_3_27_2_var = "J1_3_27_2";
        protected static readonly string var_j1_3_28_2_var = "J1_3_28_2";
        protected static readonly string var_j1_3_29_2_var = "J1_3_29_2";
        protected static readonly string var_j1_3_31_2_var = "J1_3_31_2";
        protected static readonly string var_j1_3_32_2_var = "J1_3_32_2";
        protected static readonly string var_j1_3_33_2_var = "J1_3_33_2";
        protected static readonly string var_j1_3_34_2_var = "J1_3_34_2";
        protected static readonly string var_j1_3_35_2_var = "J1_3_35_2";
        protected static readonly string var_j1_3_36_2_var = "J1_3_36_2";
        protected static readonly string var_j1_3_37_2_var = "J1_3_37_2";
        protected static readonly string var_j1_3_38_2_var = "J1_3_38_2";
        protected static readonly string var_j1_3_39_2_var = "J1_3_39_2";
        protected static readonly string var_j1_3_40_2_var = "J1_3_40_2";
        protected static readonly string var_j1_3_41_2_var = "J1_3_41_2";
        protected static readonly string var_j1_3_42_2_var = "J1_3_42_2";
        protected static readonly string var_j1_3_43_2_var = "J1_3_43_2";
        protected static readonly string var_j1_3_44_2_var = "J1_3_44_2";
        protected static readonly string var_j1_3_45_2_var = "J1_3_45_2";
        protected static readonly string var_j1_3_46_2_var = "J1_3_46_2";
        protected static readonly string var_j1_3_47_2_var = "J1_3_47_2";
        protected static readonly string var_j1_3_48_2_var = "J1_3_48_2";
        protected static readonly string var_j1_3_49_2_var = "J1_3_49_2";
        protected static readonly string var_j1_3_50_2_var = "J1_3_50_2";
        protected static readonly string var_j1_3_51_2_var = "J1_3_51_2";
        protected static readonly string var_j1_3_52_2_var = "J1_3_52_2";
        protected static readonly string var_j1_3_53_2_var = "J1_3_53_2";
        protected static readonly string var_j1_3_54_2_var = "J1_3_54_2";
        protected static readonly string var_j1_3_55_2_var = "J1_3_55_2";
        protected static readonly string var_j1_3_56_2_var = "J1_3_56_2";
        protected static readonly string var_j1_3_57_2_var = "J1_3_57_2";
        protected static readonly string var_j1_3_58_2_var = "J1_3_58_2";
        protected static readonly string var_j1_3_59_2_var = "J1_3_59_2";
        protected static readonly string var_j1_3_60_2_var = "J1_3_60_2";
        protected static readonly string var_j1_3_61_2_var = "J1_3_61_2";

        /// <summary>
        /// J2_3 column 2 rows 4 to 67 without 12 and 30, then rows 76 and 78, the two plain forms
        /// the earlier column-2 group did not declare.
        /// </summary>
        protected static readonly string var_j2_3_4_2_var = "J2_3_4_2";
        protected static readonly string var_j2_3_5_2_var = "J2_3_5_2";
        protected static readonly string var_j2_3_6_2_var = "J2_3_6_2";
        protected static readonly string var_j2_3_7_2_var = "J2_3_7_2";
        protected static readonly string var_j2_3_8_2_var = "J2_3_8_2";
        protected static readonly string var_j2_3_9_2_var = "J2_3_9_2";
        protected static readonly string var_j2_3_10_2_var = "J2_3_10_2";
        protected static readonly string var_j2_3_11_2_var = "J2_3_11_2";
        protected static readonly string var_j2_3_13_2_var = "J2_3_13_2";
        protected static readonly string var_j2_3_14_2_var = "J2_3_14_2";
        protected static readonly string var_j2_3_15_2_var = "J2_3_15_2";
        protected static readonly string var_j2_3_16_2_var = "J2_3_16_2";
        protected static readonly string var_j2_3_17_2_var = "J2_3_17_2";
        protected static readonly string var_j2_3_18_2_var = "J2_3_18_2";
        protected static readonly string var_j2_3_19_2_var = "J2_3_19_2";
        protected static readonly string var_j2_3_20_2_var = "J2_3_20_2";
        protected static readonly string var_j2_3_21_2_var = "J2_3_21_2";
        protected static readonly string var_j2_3_22_2_var = "J2_3_22_2";
        protected static readonly string var_j2_3_23_2_var = "J2_3_23_2";
        protected static readonly string var_j2_3_24_2_var = "J2_3_24_2";
        protected static readonly string var_j2_3_25_2_var = "J2_3_25_2";
        protected static readonly string var_j2_3_26_2_var = "J2_3_26_2";
        protected static readonly string var_j2_3_27_2_var = "J2_3_27_2";
        protected static readonly string var_j2_3_28_2_var = "J2_3_28_2";
        protected static readonly string var_j2_3_29_2_var = "J2_3_29_2";
        protected static readonly string var_j2_3_31_2_var = "J2_3_31_2";
        protected static readonly string var_j2_3_32_2_var = "J2_3_32_2";
        protected static readonly string var_j2_3_33_2_var = "J2_3_33_2";
        protected static readonly string var_j2_3_34_2_var = "J2_3_34_2";
        protected static readonly string var_j2_3_35_2_var = "J2_3_35_2";
        protected static readonly string var_j2_3_36_2_var = "J2_3_36_2";
        protected static readonly string var_j2_3_37_2_var = "J2_3_37_2";
        protected static readonly string var_j2_3_38_2_var = "J2_3_38_2";
        protected static readonly string var_j2_3_39_2_var = "J2_3_39_2";
        protected static readonly string var_j2_3_40_2_var = "J2_3_40_2";
        protected static readonly string var_j2_3_41_2_var = "J2_3_41_2";
        protected static readonly string var_j2_3_42_2_var = "J2_3_42_2";
        protected static readonly string var_j2_3_43_2_var = "J2_3_43_2";
        protected static readonly string var_j2_3_44_2_var = "J2_3_44_2";
        protected static readonly string var_j2_3_45_2_var = "J2_3_45_2";
        protected static readonly string var_j2_3_46_2_var = "J2_3_46_2";
        protected static readonly string var_j2_3_47_2_var = "J2_3_47_2";
        protected static readonly string var_j2_3_48_2_var = "J2_3_48_2";
        protected static readonly string var_j2_3_49_2_var = "J2_3_49_2";
        protected static readonly string var_j2_3_50_2_var = "J2_3_50_2";
        protected static readonly string var_j2_3_51_2_var = "J2_3_51_2";
        protected static readonly string var_j2_3_52_2_var = "J2_3_52_2";
        protected static readonly string var_j2_3_53_2_var = "J2_3_53_2";
        protected static readonly string var_j2_3_54_2_var = "J2_3_54_2";
        protected static readonly string var_j2_3_55_2_var = "J2_3_55_2";
        protected static readonly string var_j2_3_56_2_var = "J2_3_56_2";
        protected static readonly string var_j2_3_57_2_var = "J2_3_57_2";
        protected static readonly string var_j2_3_58_2_var = "J2_3_58_2";
        protected static readonly string var_j2_3_59_2_var = "J2_3_59_2";
        protected static readonly string var_j2_3_60_2_var = "J2_3_60_2";
        protected static readonly string var_j2_3_61_2_var = "J2_3_61_2";
        protected static readonly string var_j2_3_62_2_var = "J2_3_62_2";
        protected static readonly string var_j2_3_63_2_var = "J2_3_63_2";
        protected static readonly string var_j2_3_64_2_var = "J2_3_64_2";
        protected static readonly string var_j2_3_65_2_var = "J2_3_65_2";
        protected static readonly string var_j2_3_66_2_var = "J2_3_66_2";
        protected static readonly string var_j2_3_67_2_var = "J2_3_67_2";
        protected static readonly string var_j2_3_76_2_var = "J2_3_76_2";
        protected static readonly string var_j2_3_78_2_var = "J2_3_78_2";

        /// <summary>
        /// J1_3 column 3 rows 4 to 61, skipping 12 and 30, plus row 72 at the end.
        /// </summary>
        protected static readonly string var_j1_3_4_3_var = "J1_3_4_3";
        protected static readonly string var_j1_3_5_3_var = "J1_3_5_3";
        protected static readonly string var_j1_3_6_3_var = "J1_3_6_3";
        protected static readonly string var_j1_3_7_3_var = "J1_3_7_3";
        protected static readonly string var_j1_3_8_3_var = "J1_3_8_3";
        protected static readonly string var_j1_3_9_3_var = "J1_3_9_3";
        protected static readonly string var_j1_3_10_3_var = "J1_3_10_3";
        protected static readonly string var_j1_3_11_3_var = "J1_3_11_3";
        protected static readonly string var_j1_3_13_3_var = "J1_3_13_3";
        protected static readonly string var_j1_3_14_3_var = "J1_3_14_3";
        protected static readonly string var_j1_3_15_3_var = "J1_3_15_3";
        protected static readonly string var_j1_3_16_3_var = "J1_3_16_3";
        protected static readonly string var_j1_3_17_3_var = "J1_3_17_3";
        protected static readonly string var_j1_3_18_3_var = "J1_3_18_3";
        protected static readonly string var_j1_3_19_3_var = "J1_3_19_3";
        protected static readonly string var_j1_3_20_3_var = "J1_3_20_3";
        protected static readonly string var_j1_3_21_3_var = "J1_3_21_3";
        protected static readonly string var_j1_3_22_3_var = "J1_3_22_3";
        protected static readonly string var_j1_3_23_3_var = "J1_3_23_3";
        protected static readonly string var_j1_3_24_3_var = "J1_3_24_3";
        protected static readonly string var_j1_3_25_3_var = "J1_3_25_3";
        protected static readonly string var_j1_3_26_3_var = "J1_3_26_3";
        protected static readonly string var_j1_3_27_3_var = "J1_3_27_3";
        protected static readonly string var_j1_3_28_3_var = "J1_3_28_3";
        protected static readonly string var_j1_3_29_3_var = "J1_3_29_3";
        protected static readonly string var_j1_3_31_3_var = "J1_3_31_3";
        protected static readonly string var_j1_3_32_3_var = "J1_3_32_3";
        protected static readonly string var_j1_3_33_3_var = "J1_3_33_3";
        protected static readonly string var_j1_3_34_3_var = "J1_3_34_3";
        protected static readonly string var_j1_3_35_3_var = "J1_3_35_3";
        protected static readonly string var_j1_3_36_3_var = "J1_3_36_3";
        protected static readonly string var_j1_3_37_3_var = "J1_3_37_3";
        protected static readonly string var_j1_3_38_3_var = "J1_3_38_3";
        protected static readonly string var_j1_3_39_3_var = "J1_3_39_3";
        protected static readonly string var_j1_3_40_3_var = "J1_3_40_3";
        protected static readonly string var_j1_3_41_3_var = "J1_3_41_3";
        protected static readonly string var_j1_3_42_3_var = "J1_3_42_3";
        protected static readonly string var_j1_3_43_3_var = "J1_3_43_3";
        protected static readonly string var_j1_3_44_3_var = "J1_3_44_3";
        protected static readonly string var_j1_3_45_3_var = "J1_3_45_3";
        protected static readonly string var_j1_3_46_3_var = "J1_3_46_3";
        protected static readonly string var_j1_3_47_3_var = "J1_3_47_3";
        protected static readonly string var_j1_3_48_3_var = "J1_3_48_3";
        protected static readonly string var_j1_3_49_3_var = "J1_3_49_3";
        protected static readonly string var_j1_3_50_3_var = "J1_3_50_3";
        protected static readonly string var_j1_3_51_3_var = "J1_3_51_3";
        protected static readonly string var_j1_3_52_3_var = "J1_3_52_3";
        protected static readonly string var_j1_3_53_3_var = "J1_3_53_3";
        protected static readonly string var_j1_3_54_3_var = "J1_3_54_3";
        protected static readonly string var_j1_3_55_3_var = "J1_3_55_3";
        protected static readonly string var_j1_3_56_3_var = "J1_3_56_3";
        protected static readonly string var_j1_3_57_3_var = "J1_3_57_3";
        protected static readonly string var_j1_3_58_3_var = "J1_3_58_3";
        protected static readonly string var_j1_3_59_3_var = "J1_3_59_3";
        protected static readonly string var_j1_3_60_3_var = "J1_3_60_3";
        protected static readonly string var_j1_3_61_3_var = "J1_3_61_3";
        protected static readonly string var_j1_3_72_3_var = "J1_3_72_3";//分类替换实践教学

        /// <summary>
        /// J1_3f2 column 2 rows 4 to 61, skipping 12 and 30, plus 72. This is the same row set as
        /// the J1_3 column-3 run just above, in keeping with the one-apart column pairing.
        /// </summary>
        protected static readonly string var_j1_3f2_4_2_var = "J1_3f2_4_2";
        protected static readonly string var_j1_3f2_5_2_var = "J1_3f2_5_2";
        protected static readonly string var_j1_3f2_6_2_var = "J1_3f2_6_2";
        protected static readonly string var_j1_3f2_7_2_var = "J1_3f2_7_2";
        protected static readonly string var_j1_3f2_8_2_var = "J1_3f2_8_2";
        protected static readonly string var_j1_3f2_9_2_var = "J1_3f2_9_2";
        protected static readonly string var_j1_3f2_10_2_var = "J1_3f2_10_2";
        protected static readonly string var_j1_3f2_11_2_var = "J1_3f2_11_2";
        protected static readonly string var_j1_3f2_13_2_var = "J1_3f2_13_2";
        protected static readonly string var_j1_3f2_14_2_var = "J1_3f2_14_2";
        protected static readonly string var_j1_3f2_15_2_var = "J1_3f2_15_2";
        protected static readonly string var_j1_3f2_16_2_var = "J1_3f2_16_2";
        protected static readonly string var_j1_3f2_17_2_var = "J1_3f2_17_2";
        protected static readonly string var_j1_3f2_18_2_var = "J1_3f2_18_2";
        protected static readonly string var_j1_3f2_19_2_var = "J1_3f2_19_2";
        protected static readonly string var_j1_3f2_20_2_var = "J1_3f2_20_2";
        protected static readonly string var_j1_3f2_21_2_var = "J1_3f2_21_2";
        protected static readonly string var_j1_3f2_22_2_var = "J1_3f2_22_2";
        protected static readonly string var_j1_3f2_23_2_var = "J1_3f2_23_2";
        protected static readonly string var_j1_3f2_24_2_var = "J1_3f2_24_2";
        protected static readonly string var_j1_3f2_25_2_var = "J1_3f2_25_2";
        protected static readonly string var_j1_3f2_26_2_var = "J1_3f2_26_2";
        protected static readonly string var_j1_3f2_27_2_var = "J1_3f2_27_2";
        protected static readonly string var_j1_3f2_28_2_var = "J1_3f2_28_2";
        protected static readonly string var_j1_3f2_29_2_var = "J1_3f2_29_2";
        protected static readonly string var_j1_3f2_31_2_var = "J1_3f2_31_2";
        protected static readonly string var_j1_3f2_32_2_var = "J1_3f2_32_2";
        protected static readonly string var_j1_3f2_33_2_var = "J1_3f2_33_2";
        protected static readonly string var_j1_3f2_34_2_var = "J1_3f2_34_2";
        protected static readonly string var_j1_3f2_35_2_var = "J1_3f2_35_2";
        protected static readonly string var_j1_3f2_36_2_var = "J1_3f2_36_2";
        protected static readonly string var_j1_3f2_37_2_var = "J1_3f2_37_2";
        protected static readonly string var_j1_3f2_38_2_var = "J1_3f2_38_2";
        protected static readonly string var_j1_3f2_39_2_var = "J1_3f2_39_2";
        protected static readonly string var_j1_3f2_40_2_var = "J1_3f2_40_2";
        protected static readonly string var_j1_3f2_41_2_var = "J1_3f2_41_2";
        protected static readonly string var_j1_3f2_42_2_var = "J1_3f2_42_2";
        protected static readonly string var_j1_3f2_43_2_var = "J1_3f2_43_2";
        protected static readonly string var_j1_3f2_44_2_var = "J1_3f2_44_2";
        protected static readonly string var_j1_3f2_45_2_var = "J1_3f2_45_2";
        protected static readonly string var_j1_3f2_46_2_var = "J1_3f2_46_2";
        protected static readonly string var_j1_3f2_47_2_var = "J1_3f2_47_2";
        protected static readonly string var_j1_3f2_48_2_var = "J1_3f2_48_2";
        protected static readonly string var_j1_3f2_49_2_var = "J1_3f2_49_2";
        protected static readonly string var_j1_3f2_50_2_var = "J1_3f2_50_2";
        protected static readonly string var_j1_3f2_51_2_var = "J1_3f2_51_2";
        protected static readonly string var_j1_3f2_52_2_var = "J1_3f2_52_2";
        protected static readonly string var_j1_3f2_53_2_var = "J1_3f2_53_2";
        protected static readonly string var_j1_3f2_54_2_var = "J1_3f2_54_2";
        protected static readonly string var_j1_3f2_55_2_var = "J1_3f2_55_2";
        protected static readonly string var_j1_3f2_56_2_var = "J1_3f2_56_2";
        protected static readonly string var_j1_3f2_57_2_var = "J1_3f2_57_2";
        protected static readonly string var_j1_3f2_58_2_var = "J1_3f2_58_2";
        protected static readonly string var_j1_3f2_59_2_var = "J1_3f2_59_2";
        protected static readonly string var_j1_3f2_60_2_var = "J1_3f2_60_2";
        protected static readonly string var_j1_3f2_61_2_var = "J1_3f2_61_2";
        protected static readonly string var_j1_3f2_72_2_var = "J1_3f2_72_2";//分类替换实践教学

        /// <summary>
        /// J2_3 column 3 rows 4 to 67, skipping 12 and 30, then 76 and 78, the same shape as the
        /// column-2 run.
        /// </summary>
        protected static readonly string var_j2_3_4_3_var = "J2_3_4_3";
        protected static readonly string var_j2_3_5_3_var = "J2_3_5_3";
        protected static readonly string var_j2_3_6_3_var = "J2_3_6_3";
        protected static readonly string var_j2_3_7_3_var = "J2_3_7_3";
        protected static readonly string var_j2_3_8_3_var = "J2_3_8_3";
        protected static readonly string var_j2_3_9_3_var = "J2_3_9_3";
        protected static readonly string var_j2_3_10_3_var = "J2_3_10_3";
        protected static readonly string var_j2_3_11_3_var = "J2_3_11_3";
        protected static readonly string var_j2_3_13_3_var = "J2_3_13_3";
        protected static readonly string var_j2_3_14_3_var = "J2_3_14_3";
        protected static readonly string var_j2_3_15_3_var = "J2_3_15_3";
        protected static readonly string var_j2_3_16_3_var = "J2_3_16_3";
        protected static readonly string var_j2_3_17_3_var = "J2_3_17_3";
        protected static readonly string var_j2_3_18_3_var = "J2_3_18_3";
        protected static readonly string var_j2_3_19_3_var = "J2_3_19_3";
        protected static readonly string var_j2_3_20_3_var = "J2_3_20_3";
        protected static readonly string var_j2_3_21_3_var = "J2_3_21_3";
        protected static readonly string var_j2_3_22_3_var = "J2_3_22_3";
        protected static readonly string var_j2_3_23_3_var = "J2_3_23_3";
        protected static readonly string var_j2_3_24_3_var = "J2_3_24_3";
        protected static readonly string var_j2_3_25_3_var = "J2_3_25_3";
        protected static readonly string var_j2_3_26_3_var = "J2_3_26_3";
        protected static readonly string var_j2_3_27_3_var = "J2_3_27_3";
        protected static readonly string var_j2_3_28_3_var = "J2_3_28_3";
        protected static readonly string var_j2_3_29_3_var = "J2_3_29_3";
        protected static readonly string var_j2_3_31_3_var = "J2_3_31_3";
        protected static readonly string var_j2_3_32_3_var = "J2_3_32_3";
        protected static readonly string var_j2_3_33_3_var = "J2_3_33_3";
        protected static readonly string var_j2_3_34_3_var = "J2_3_34_3";
        protected static readonly string var_j2_3_35_3_var = "J2_3_35_3";
        protected static readonly string var_j2_3_36_3_var = "J2_3_36_3";
        protected static readonly string var_j2_3_37_3_var = "J2_3_37_3";
        protected static readonly string var_j2_3_38_3_var = "J2_3_38_3";
        protected static readonly string var_j2_3_39_3_var = "J2_3_39_3";
        protected static readonly string var_j2_3_40_3_var = "J2_3_40_3";
        protected static readonly string var_j2_3_41_3_var = "J2_3_41_3";
        protected static readonly string var_j2_3_42_3_var = "J2_3_42_3";
        protected static readonly string var_j2_3_43_3_var = "J2_3_43_3";
        protected static readonly string var_j2_3_44_3_var = "J2_3_44_3";
        protected static readonly string var_j2_3_45_3_var = "J2_3_45_3";
        protected static readonly string var_j2_3_46_3_var = "J2_3_46_3";
        protected static readonly string var_j2_3_47_3_var = "J2_3_47_3";
        protected static readonly string var_j2_3_48_3_var = "J2_3_48_3";
        protected static readonly string var_j2_3_49_3_var = "J2_3_49_3";
        protected static readonly string var_j2_3_50_3_var = "J2_3_50_3";
        protected static readonly string var_j2_3_51_3_var = "J2_3_51_3";
        protected static readonly string var_j2_3_52_3_var = "J2_3_52_3";
        protected static readonly string var_j2_3_53_3_var = "J2_3_53_3";
        protected static readonly string var_j2_3_54_3_var = "J2_3_54_3";
        protected static readonly string var_j2_3_55_3_var = "J2_3_55_3";
        protected static readonly string var_j2_3_56_3_var = "J2_3_56_3";
        protected static readonly string var_j2_3_57_3_var = "J2_3_57_3";
        protected static readonly string var_j2_3_58_3_var = "J2_3_58_3";
        protected static readonly string var_j2_3_59_3_var = "J2_3_59_3";
        protected static readonly string var_j2_3_60_3_var = "J2_3_60_3";
        protected static readonly string var_j2_3_61_3_var = "J2_3_61_3";
        protected static readonly string var_j2_3_62_3_var = "J2_3_62_3";
        protected static readonly string var_j2_3_63_3_var = "J2_3_63_3";
        protected static readonly string var_j2_3_64_3_var = "J2_3_64_3";
        protected static readonly string var_j2_3_65_3_var = "J2_3_65_3";
        protected static readonly string var_j2_3_66_3_var = "J2_3_66_3";
        protected static readonly string var_j2_3_67_3_var = "J2_3_67_3";
        protected static readonly string var_j2_3_76_3_var = "J2_3_76_3";
        protected static readonly string var_j2_3_78_3_var = "J2_3_78_3";

        /// <summary>
        /// J2_3f column 2 from row 4 to 67 except 12 and 30, with row 65 declared first and row 78
        /// last; J2_3f_76_2 stands among the J2_3 names.
        /// </summary>
        protected static readonly string var_j2_3f_65_2_var = "J2_3f_65_2";
        protected static readonly string var_j2_3f_4_2_var = "J2_3f_4_2";
        protected static readonly string var_j2_3f_5_2_var = "J2_3f_5_2";
        protected static readonly string var_j2_3f_6_2_var = "J2_3f_6_2";
        protected static readonly string var_j2_3f_7_2_var = "J2_3f_7_2";
        protected static readonly string var_j2_3f_8_2_var = "J2_3f_8_2";
        protected static readonly string var_j2_3f_9_2_var = "J2_3f_9_2";
        protected static readonly string var_j2_3f_10_2_var = "J2_3f_10_2";
        protected static readonly string var_j2_3f_11_2_var = "J2_3f_11_2";
        protected static readonly string var_j2_3f_13_2_var = "J2_3f_13_2";
        protected static readonly string var_j2_3f_14_2_var = "J2_3f_14_2";
        protected static readonly string var_j2_3f_15_2_var = "J2_3f_15_2";
        protected static readonly string var_j2_3f_16_2_var = "J2_3f_16_2";
        protected static readonly string var_j2_3f_17_2_var = "J2_3f_17_2";
        protected static readonly string var_j2_3f_18_2_var = "J2_3f_18_2";
        protected static readonly string var_j2_3f_19_2_var = "J2_3f_19_2";
        protected static readonly string var_j2_3f_20_2_var = "J2_3f_20_2";
        protected static readonly string var_j2_3f_21_2_var = "J2_3f_21_2";
        protected static readonly string var_j2_3f_22_2_var = "J2_3f_22_2";
        protected static readonly string var_j2_3f_23_2_var = "J2_3f_23_2";
        protected static readonly string var_j2_3f_24_2_var = "J2_3f_24_2";
        protected static readonly string var_j2_3f_25_2_var = "J2_3f_25_2";
        protected static readonly string var_j2_3f_26_2_var = "J2_3f_26_2";
        protected static readonly string var_j2_3f_27_2_var = "J2_3f_27_2";
        protected static readonly string var_j2_3f_28_2_var = "J2_3f_28_2";
        protected static readonly string var_j2_3f_29_2_var = "J2_3f_29_2";
        protected static readonly string var_j2_3f_31_2_var = "J2_3f_31_2";
        protected static readonly string var_j2_3f_32_2_var = "J2_3f_32_2";
        protected static readonly string var_j2_3f_33_2_var = "J2_3f_33_2";
        protected static readonly string var_j2_3f_34_2_var = "J2_3f_34_2";
        protected static readonly string var_j2_3f_35_2_var = "J2_3f_35_2";
        protected static readonly string var_j2_3f_36_2_var = "J2_3f_36_2";
        protected static readonly string var_j2_3f_37_2_var = "J2_3f_37_2";
        protected static readonly string var_j2_3f_38_2_var = "J2_3f_38_2";
        protected static readonly string var_j2_3f_39_2_var = "J2_3f_39_2";
        protected static readonly string var_j2_3f_40_2_var = "J2_3f_40_2";
        protected static readonly string var_j2_3f_41_2_var = "J2_3f_41_2";
        protected static readonly string var_j2_3f_42_2_var = "J2_3f_42_2";
        protected static readonly string var_j2_3f_43_2_var = "J2_3f_43_2";
        protected static readonly string var_j2_3f_44_2_var = "J2_3f_44_2";
        protected static readonly string var_j2_3f_45_2_var = "J2_3f_45_2";
        protected static readonly string var_j2_3f_46_2_var = "J2_3f_46_2";
        protected static readonly string var_j2_3f_47_2_var = "J2_3f_47_2";
        protected static readonly string var_j2_3f_48_2_var = "J2_3f_48_2";
        protected static readonly string var_j2_3f_49_2_var = "J2_3f_49_2";
        protected static readonly string var_j2_3f_50_2_var = "J2_3f_50_2";
        protected static readonly string var_j2_3f_51_2_var = "J2_3f_51_2";
        protected static readonly string var_j2_3f_52_2_var = "J2_3f_52_2";
        protected static readonly string var_j2_3f_53_2_var = "J2_3f_53_2";
        protected static readonly string var_j2_3f_54_2_var = "J2_3f_54_2";
        protected static readonly string var_j2_3f_55_2_var = "J2_3f_55_2";
        protected static readonly string var_j2_3f_56_2_var = "J2_3f_56_2";
        protected static readonly string var_j2_3f_57_2_var = "J2_3f_57_2";
        protected static readonly string var_j2_3f_58_2_var = "J2_3f_58_2";
        protected static readonly string var_j2_3f_59_2_var = "J2_3f_59_2";
        protected static readonly string var_j2_3f_60_2_var = "J2_3f_60_2";
        protected static readonly string var_j2_3f_61_2_var = "J2_3f_61_2";
        protected static readonly string var_j2_3f_62_2_var = "J2_3f_62_2";
        protected static readonly string var_j2_3f_63_2_var = "J2_3f_63_2";
        protected static readonly string var_j2_3f_64_2_var = "J2_3f_64_2";
        protected static readonly string var_j2_3f_66_2_var = "J2_3f_66_2";
        protected static readonly string var_j2_3f_67_2_var = "J2_3f_67_2";
        protected static readonly string var_j2_3f_78_2_var = "J2_3f_78_2";





        /// <summary>
        /// J1_3 column 4 rows 4 to 61 and 72, the same shape as the runs for columns 2 and 3.
        /// </summary>
        protected static readonly string var_j1_3_4_4_var = "J1_3_4_4";
        protected static readonly string var_j1_3_5_4_var = "J1_3_5_4";
        protected static readonly string var_j1_3_6_4_var = "J1_3_6_4";
        protected static readonly string var_j1_3_7_4_var = "J1_3_7_4";
        protected static readonly string var_j1_3_8_4_var = "J1_3_8_4";
        protected static readonly string var_j1_3_9_4_var = "J1_3_9_4";
        protected static readonly string var_j1_3_10_4_var = "J1_3_10_4";
        protected static readonly string var_j1_3_11_4_var = "J1_3_11_4";
        protected static readonly string var_j1_3_13_4_var = "J1_3_13_4";
        protected static readonly string var_j1_3_14_4_var = "J1_3_14_4";
        protected static readonly string var_j1_3_15_4_var = "J1_3_15_4";
        protected static readonly string var_j1_3_16_4_var = "J1_3_16_4";
        protected static readonly string var_j1_3_17_4_var = "J1_3_17_4";
        protected static readonly string var_j1_3_18_4_var = "J1_3_18_4";
        protected static readonly string var_j1_3_19_4_var = "J1_3_19_4";
        protected static readonly string var_j1_3_20_4_var = "J1_3_20_4";
        protected static readonly string var_j1_3_21_4_var = "J1_3_21_4";
        protected static readonly string var_j1_3_22_4_var = "J1_3_22_4";
        protected static readonly string var_j1_3_23_4_var = "J1_3_23_4";
        protected static readonly string var_j1_3_24_4_var = "J1_3_24_4";
        protected static readonly string var_j1_3_25_4_var = "J1_3_25_4";
        protected static readonly string var_j1_3_26_4_var = "J1_3_26_4";
        protected static readonly string var_j1_3_27_4_var = "J1_3_27_4";
        protected static readonly string var_j1_3_28_4_var = "J1_3_28_4";
        protected static readonly string var_j1_3_29_4_var = "J1_3_29_4";
        protected static readonly string var_j1_3_31_4_var = "J1_3_31_4";
        protected static readonly string var_j1_3_32_4_var = "J1_3_32_4";
        protected static readonly string var_j1_3_33_4_var = "J1_3_33_4";
        protected static readonly string var_j1_3_34_4_var = "J1_3_34_4";
        protected static readonly string var_j1_3_35_4_var = "J1_3_35_4";
        protected static readonly string var_j1_3_36_4_var = "J1_3_36_4";
        protected static readonly string var_j1_3_37_4_var = "J1_3_37_4";
        protected static readonly string var_j1_3_38_4_var = "J1_3_38_4";
        protected static readonly string var_j1_3_39_4_var = "J1_3_39_4";
        protected static readonly string var_j1_3_40_4_var = "J1_3_40_4";
        protected static readonly string var_j1_3_41_4_var = "J1_3_41_4";
        protected static readonly string var_j1_3_42_4_var = "J1_3_42_4";
        protected static readonly string var_j1_3_43_4_var = "J1_3_43_4";
        protected static readonly string var_j1_3_44_4_var = "J1_3_44_4";
        protected static readonly string var_j1_3_45_4_var = "J1_3_45_4";
        protected static readonly string var_j1_3_46_4_var = "J1_3_46_4";
        protected static readonly string var_j1_3_47_4_var = "J1_3_47_4";
        protected static readonly string var_j1_3_48_4_var = "J1_3_48_4";
        protected static readonly string var_j1_3_49_4_var = "J1_3_49_4";
        protected static readonly string var_j1_3_50_4_var = "J1_3_50_4";
        protected static readonly string var_j1_3_51_4_var = "J1_3_51_4";
        protected static readonly string var_j1_3_52_4_var = "J1_3_52_4";
        protected static readonly string var_j1_3_53_4_var = "J1_3_53_4";
        protected static readonly string var_j1_3_54_4_var = "J1_3_54_4";
        protected static readonly string var_j1_3_55_4_var = "J1_3_55_4";
        protected static readonly string var_j1_3_56_4_var = "J1_3_56_4";
        protected static readonly string var_j1_3_57_4_var = "J1_3_57_4";
        protected static readonly string var_j1_3_58_4_var = "J1_3_58_4";
        protected static readonly string var_j1_3_59_4_var = "J1_3_59_4";
        protected static readonly string var_j1_3_60_4_var = "J1_3_60_4";
        protected static readonly string var_j1_3_61_4_var = "J1_3_61_4";
        protected static readonly string var_j1_3_72_4_var = "J1_3_72_4";//分类替换实践教学

        /// <summary>
        /// J1_3f2 column 3 with the same rows as J1_3 column 4 above: 4 to 61 without 12 and 30,
        /// plus 72.
        /// </summary>
        protected static readonly string var_j1_3f2_4_3_var = "J1_3f2_4_3";
        protected static readonly string var_j1_3f2_5_3_var = "J1_3f2_5_3";
        protected static readonly string var_j1_3f2_6_3_var = "J1_3f2_6_3";
        protected static readonly string var_j1_3f2_7_3_var = "J1_3f2_7_3";
        protected static readonly string var_j1_3f2_8_3_var = "J1_3f2_8_3";
        protected static readonly string var_j1_3f2_9_3_var = "J1_3f2_9_3";
        protected static readonly string var_j1_3f2_10_3_var = "J1_3f2_10_3";
        protected static readonly string var_j1_3f2_11_3_var = "J1_3f2_11_3";
        protected static readonly string var_j1_3f2_13_3_var = "J1_3f2_13_3";
        protected static readonly string var_j1_3f2_14_3_var = "J1_3f2_14_3";
        protected static readonly string var_j1_3f2_15_3_var = "J1_3f2_15_3";
        protected static readonly string var_j1_3f2_16_3_var = "J1_3f2_16_3";
        protected static readonly string var_j1_3f2_17_3_var = "J1_3f2_17_3";
        protected static readonly string var_j1_3f2_18_3_var = "J1_3f2_18_3";
        protected static readonly string var_j1_3f2_19_3_var = "J1_3f2_19_3";
        protected static readonly string var_j1_3f2_20_3_var = "J1_3f2_20_3";
        protected static readonly string var_j1_3f2_21_3_var = "J1_3f2_21_3";
        protected static readonly string var_j1_3f2_22_3_var = "J1_3f2_22_3";
        protected static readonly string var_j1_3f2_23_3_var = "J1_3f2_23_3";
        protected static readonly string var_j1_3f2_24_3_var = "J1_3f2_24_3";
        protected static readonly string var_j1_3f2_25_3_var = "J1_3f2_25_3";
        protected static readonly string var_j1_3f2_26_3_var = "J1_3f2_26_3";
        protected static readonly string var_j1_3f2_27_3_var = "J1_3f2_27_3";
        protected static readonly string var_j1_3f2_28_3_var = "J1_3f2_28_3";
        protected static readonly string var_j1_3f2_29_3_var = "J1_3f2_29_3";
        protected static readonly string var_j1_3f2_31_3_var = "J1_3f2_31_3";
        protected static readonly string var_j1_3f2_32_3_var = "J1_3f2_32_3";
        protected static readonly string var_j1_3f2_33_3_var = "J1_3f2_33_3";
        protected static readonly string var_j1_3f2_34_3_var = "J1_3f2_34_3";
        protected static readonly string var_j1_3f2_35_3_var = "J1_3f2_35_3";
        protected static readonly string var_j1_3f2_36_3_var = "J1_3f2_36_3";
        protected static readonly string var_j1_3f2_37_3_var = "J1_3f2_37_3";
        protected static readonly string var_j1_3f2_38_3_var = "J1_3f2_38_3";
        protected static readonly string var_j1_3f2_39_3_var = "J1_3f2_39_3";
        protected static readonly string var_j1_3f2_40_3_var = "J1_3f2_40_3";
        protected static readonly string var_j1_3f2_41_3_var = "J1_3f2_41_3";
        protected static readonly string var_j1_3f2_42_3_var = "J1_3f2_42_3";
        protected static readonly string var_j1_3f2_43_3_var = "J1_3f2_43_3";
        protected static readonly string var_j1_3f2_44_3_var = "J1_3f2_44_3";
        protected static readonly string var_j1_3f2_45_3_var = "J1_3f2_45_3";
        protected static readonly string var_j1_3f2_46_3_var = "J1_3f2_46_3";
        protected static readonly string var_j1_3f2_47_3_var = "J1_3f2_47_3";
        protected static readonly string var_j1_3f2_48_3_var = "J1_3f2_48_3";
        protected static readonly string var_j1_3f2_49_3_var = "J1_3f2_49_3";
        protected static readonly string var_j1_3f2_50_3_var = "J1_3f2_50_3";
        protected static readonly string var_j1_3f2_51_3_var = "J1_3f2_51_3";
        protected static readonly string var_j1_3f2_52_3_var = "J1_3f2_52_3";
        protected static readonly string var_j1_3f2_53_3_var = "J1_3f2_53_3";
        protected static readonly string var_j1_3f2_54_3_var = "J1_3f2_54_3";
        protected static readonly string var_j1_3f2_55_3_var = "J1_3f2_55_3";
        protected static readonly string var_j1_3f2_56_3_var = "J1_3f2_56_3";
        protected static readonly string var_j1_3f2_57_3_var = "J1_3f2_57_3";
        protected static readonly string var_j1_3f2_58_3_var = "J1_3f2_58_3";
        protected static readonly string var_j1_3f2_59_3_var = "J1_3f2_59_3";
        protected static readonly string var_j1_3f2_60_3_var = "J1_3f2_60_3";
        protected static readonly string var_j1_3f2_61_3_var = "J1_3f2_61_3";
        protected static readonly string var_j1_3f2_72_3_var = "J1_3f2_72_3";//分类替换实践教学

        /// <summary>
        /// J2_3 column 4 rows 4 to 67 without 12 and 30, plus 76 and 78.
        /// </summary>
        protected static readonly string var_j2_3_4_4_var = "J2_3_4_4";
        protected static readonly string var_j2_3_5_4_var = "J2_3_5_4";
        protected static readonly string var_j2_3_6_4_var = "J2_3_6_4";
        protected static readonly string var_j2_3_7_4_var = "J2_3_7_4";
        protected static readonly string var_j2_3_8_4_var = "J2_3_8_4";
        protected static readonly string var_j2_3_9_4_var = "J2_3_9_4";
        protected static readonly string var_j2_3_10_4_var = "J2_3_10_4";
        protected static readonly string var_j2_3_11_4_var = "J2_3_11_4";
        protected static readonly string var_j2_3_13_4_var = "J2_3_13_4";
        protected static readonly string var_j2_3_14_4_var = "J2_3_14_4";
        protected static readonly string var_j2_3_15_4_var = "J2_3_15_4";
        protected static readonly string var_j2_3_16_4_var = "J2_3_16_4";
        protected static readonly string var_j2_3_17_4_var = "J2_3_17_4";
        protected static readonly string var_j2_3_18_4_var = "J2_3_18_4";
        protected static readonly string var_j2_3_19_4_var = "J2_3_19_4";
        protected static readonly string var_j2_3_20_4_var = "J2_3_20_4";
        protected static readonly string var_j2_3_21_4_var = "J2_3_21_4";
        protected static readonly string var_j2_3_22_4_var = "J2_3_22_4";
        protected static readonly string var_j2_3_23_4_var = "J2_3_23_4";
        protected static readonly string var_j2_3_24_4_var = "J2_3_24_4";
        protected static readonly string var_j2_3_25_4_var = "J2_3_25_4";
        protected static readonly string var_j2_3_26_4_var = "J2_3_26_4";
        protected static readonly string var_j2_3_27_4_var = "J2_3_27_4";
        protected static readonly string var_j2_3_28_4_var = "J2_3_28_4";
        protected static readonly string var_j2_3_29_4_var = "J2_3_29_4";
        protected static readonly string var_j2_3_31_4_var = "J2_3_31_4";
        protected static readonly string var_j2_3_32_4_var = "J2_3_32_4";
        protected static readonly string var_j2_3_33_4_var = "J2_3_33_4";
        protected static readonly string var_j2_3_34_4_var = "J2_3_34_4";
        protected static readonly string var_j2_3_35_4_var = "J2_3_35_4";
        protected static readonly string var_j2_3_36_4_var = "J2_3_36_4";
        protected static readonly string var_j2_3_37_4_var = "J2_3_37_4";
        protected static readonly string var_j2_3_38_4_var = "J2_3_38_4";
        protected static readonly string var_j2_3_39_4_var = "J2_3_39_4";
        protected static readonly string var_j2_3_40_4_var = "J2_3_40_4";
        protected static readonly string var_j2_3_41_4_var = "J2_3_41_4";
        protected static readonly string var_j2_3_42_4_var = "J2_3_42_4";
        protected static readonly string var_j2_3_43_4_var = "J2_3_43_4";
        protected static readonly string var_j2_3_44_4_var = "J2_3_44_4";
        protected static readonly string var_j2_3_45_4_var = "J2_3_45_4";
        protected static readonly string var_j2_3_46_4_var = "J2_3_46_4";
        protected static readonly string var_j2_3_47_4_var = "J2_3_47_4";
        protected static readonly string var_j2_3_48_4_var = "J2_3_48_4";
        protected static readonly string var_j2_3_49_4_var = "J2_3_49_4";
        protected static readonly string var_j2_3_50_4_var = "J2_3_50_4";
        protected static readonly string var_j2_3_51_4_var = "J2_3_51_4";
        protected static readonly string var_j2_3_52_4_var = "J2_3_52_4";
        protected static readonly string var_j2_3_53_4_var = "J2_3_53_4";
        protected static readonly string var_j2_3_54_4_var = "J2_3_54_4";
        protected static readonly string var_j2_3_55_4_var = "J2_3_55_4";
        protected static readonly string var_j2_3_56_4_var = "J2_3_56_4";
        protected static readonly string var_j2_3_57_4_var = "J2_3_57_4";
        protected static readonly string var_j2_3_58_4_var = "J2_3_58_4";
        protected static readonly string var_j2_3_59_4_var = "J2_3_59_4";
        protected static readonly string var_j2_3_60_4_var = "J2_3_60_4";
        protected static readonly string var_j2_3_61_4_var = "J2_3_61_4";
        protected static readonly string var_j2_3_62_4_var = "J2_3_62_4";
        protected static readonly string var_j2_3_63_4_var = "J2_3_63_4";
        protected static readonly string var_j2_3_64_4_var = "J2_3_64_4";
        protected static readonly string var_j2_3_65_4_var = "J2_3_65_4";
        protected static readonly string var_j2_3_66_4_var = "J2_3_66_4";
        protected static readonly string var_j2_3_67_4_var = "J2_3_67_4";
        protected static readonly string var_j2_3_76_4_var = "J2_3_76_4";
        protected static readonly string var_j2_3_78_4_var = "J2_3_78_4";

        /// <summary>
        /// J2_3f column 3 rows 4 to 67 without 12 and 30, plus 78.
        /// </summary>
        protected static readonly string var_j2_3f_4_3_var = "J2_3f_4_3";
        protected static readonly string var_j2_3f_5_3_var = "J2_3f_5_3";
        protected static readonly string var_j2_3f_6_3_var = "J2_3f_6_3";
        protected static readonly string var_j2_3f_7_3_var = "J2_3f_7_3";
        protected static readonly string var_j2_3f_8_3_var = "J2_3f_8_3";
        protected static readonly string var_j2_3f_9_3_var = "J2_3f_9_3";
        protected static readonly string var_j2_3f_10_3_var = "J2_3f_10_3";
        protected static readonly string var_j2_3f_11_3_var = "J2_3f_11_3";
        protected static readonly string var_j2_3f_13_3_var = "J2_3f_13_3";
        protected static readonly string var_j2_3f_14_3_var = "J2_3f_14_3";
        protected static readonly string var_j2_3f_15_3_var = "J2_3f_15_3";
        protected static readonly string var_j2_3f_16_3_var = "J2_3f_16_3";
        protected static readonly string var_j2_3f_17_3_var = "J2_3f_17_3";
        protected static readonly string var_j2_3f_18_3_var = "J2_3f_18_3";
        protected static readonly string var_j2_3f_19_3_var = "J2_3f_19_3";
        protected static readonly string var_j2_3f_20_3_var = "J2_3f_20_3";
        protected static readonly string var_j2_3f_21_3_var = "J2_3f_21_3";
        protected static readonly string var_j2_3f_22_3_var = "J2_3f_22_3";
        protected static readonly string var_j2_3f_23_3_var = "J2_3f_23_3";
        protected static readonly string var_j2_3f_24_3_var = "J2_3f_24_3";
        protected static readonly string var_j2_3f_25_3_var = "J2_3f_25_3";
        protected static readonly string var_j2_3f_26_3_var = "J2_3f_26_3";
        protected static readonly string var_j2_3f_27_3_var = "J2_3f_27_3";
        protected static readonly string var_j2_3f_28_3_var = "J2_3f_28_3";
        protected static readonly string var_j2_3f_29_3_var = "J2_3f_29_3";
        protected static readonly string var_j2_3f_31_3_var = "J2_3f_31_3";
        protected static readonly string var_j2_3f_32_3_var = "J2_3f_32_3";
        protected static readonly string var_j2_3f_33_3_var = "J2_3f_33_3";
        protected static readonly string var_j2_3f_34_3_var = "J2_3f_34_3";
        protected static readonly string var_j2_3f_35_3_var = "J2_3f_35_3";
        protected static readonly string var_j2_3f_36_3_var = "J2_3f_36_3";
        protected static readonly string var_j2_3f_37_3_var = "J2_3f_37_3";
        protected static readonly string var_j2_3f_38_3_var = "J2_3f_38_3";
        protected static readonly string var_j2_3f_39_3_var = "J2_3f_39_3";
        protected static readonly string var_j2_3f_40_3_var = "J2_3f_40_3";
        protected static readonly string var_j2_3f_41_3_var = "J2_3f_41_3";
        protected static readonly string var_j2_3f_42_3_var = "J2_3f_42_3";
        protected static readonly string var_j2_3f_43_3_var = "J2_3f_43_3";
        protected static readonly string var_j2_3f_44_3_var = "J2_3f_44_3";
        protected static readonly string var_j2_3f_45_3_var = "J2_3f_45_3";
        protected static readonly string var_j2_3f_46_3_var = "J2_3f_46_3";
        protected static readonly string var_j2_3f_47_3_var = "J2_3f_47_3";
        protected static readonly string var_j2_3f_48_3_var = "J2_3f_48_3";
        protected static readonly string var_j2_3f_49_3_var = "J2_3f_49_3";
        protected static readonly string var_j2_3f_50_3_var = "J2_3f_50_3";
        protected static readonly string var_j2_3f_51_3_var = "J2_3f_51_3";
        protected static readonly string var_j2_3f_52_3_var = "J2_3f_52_3";
        protected static readonly string var_j2_3f_53_3_var = "J2_3f_53_3";
        protected static readonly string var_j2_3f_54_3_var = "J2_3f_54_3";
        protected static readonly string var_j2_3f_55_3_var = "J2_3f_55_3";
        protected static readonly string var_j2_3f_56_3_var = "J2_3f_56_3";
        protected static readonly string var_j2_3f_57_3_var = "J2_3f_57_3";
        protected static readonly string var_j2_3f_58_3_var = "J2_3f_58_3";
        protected static readonly string var_j2_3f_59_3_var = "J2_3f_59_3";
        protected static readonly string var_j2_3f_60_3_var = "J2_3f_60_3";
        protected static readonly string var_j2_3f_61_3_var = "J2_3f_61_3";
        protected static readonly string var_j2_3f_62_3_var = "J2_3f_62_3";
        protected static readonly string var_j2_3f_63_3_var = "J2_3f_63_3";
        protected static readonly string var_j2_3f_64_3_var = "J2_3f_64_3";
        protected static readonly string var_j2_3f_65_3_var = "J2_3f_65_3";
        protected static readonly string var_j2_3f_66_3_var = "J2_3f_66_3";
        protected static readonly string var_j2_3f_67_3_var = "J2_3f_67_3";
        protected static readonly string var_j2_3f_78_3_var = "J2_3f_78_3";



        /// <summary>
        /// J1_3 column 5 rows 4 to 61 and 72, the last of the split runs for J1_3; column 6 below
        /// is declared in one piece.
        /// </summary>
        protected static readonly string var_j1_3_4_5_var = "J1_3_4_5";
        protected static readonly string var_j1_3_5_5_var = "J1_3_5_5";
        protected static readonly string var_j1_3_6_5_var = "J1_3_6_5";
        protected static readonly string var_j1_3_7_5_var = "J1_3_7_5";
        protected static readonly string var_j1_3_8_5_var = "J1_3_8_5";
        protected static readonly string var_j1_3_9_5_var = "J1_3_9_5";
        protected static readonly string var_j1_3_10_5_var = "J1_3_10_5";
        protected static readonly string var_j1_3_11_5_var = "J1_3_11_5";
        protected static readonly string var_j1_3_13_5_var = "J1_3_13_5";
        protected static readonly string var_j1_3_14_5_var = "J1_3_14_5";
        protected static readonly string var_j1_3_15_5_var = "J1_3_15_5";
        protected static readonly string var_j1_3_16_5_var = "J1_3_16_5";
        protected static readonly string var_j1_3_17_5_var = "J1_3_17_5";
        protected static readonly string var_j1_3_18_5_var = "J1_3_18_5";
        protected static readonly string var_j1_3_19_5_var = "J1_3_19_5";
        protected static readonly string var_j1_3_20_5_var = "J1_3_20_5";
        protected static readonly string var_j1_3_21_5_var = "J1_3_21_5";
        protected static readonly string var_j1_3_22_5_var = "J1_3_22_5";
        protected static readonly string var_j1_3_23_5_var = "J1_3_23_5";
        protected static readonly string var_j1_3_24_5_var = "J1_3_24_5";
        protected static readonly string var_j1_3_25_5_var = "J1_3_25_5";
        protected static readonly string var_j1_3_26_5_var = "J1_3_26_5";
        protected static readonly string var_j1_3_27_5_var = "J1_3_27_5";
        protected static readonly string var_j1_3_28_5_var = "J1_3_28_5";
        protected static readonly string var_j1_3_29_5_var = "J1_3_29_5";
        protected static readonly string var_j1_3_31_5_var = "J1_3_31_5";
        protected static readonly string var_j1_3_32_5_var = "J1_3_32_5";
        protected static readonly string var_j1_3_33_5_var = "J1_3_33_5";
        protected static readonly string var_j1_3_34_5_var = "J1_3_34_5";
        protected static readonly string var_j1_3_35_5_var = "J1_3_35_5";
        protected static readonly string var_j1_3_36_5_var = "J1_3_36_5";
        protected static readonly string var_j1_3_37_5_var = "J1_3_37_5";
        protected static readonly string var_j1_3_38_5_var = "J1_3_38_5";
        protected static readonly string var_j1_3_39_5_var = "J1_3_39_5";
        protected static readonly string var_j1_3_40_5_var = "J1_3_40_5";
        protected static readonly string var_j1_3_41_5_var = "J1_3_41_5";
        protected static readonly string var_j1_3_42_5_var = "J1_3_42_5";
        protected static readonly string var_j1_3_43_5_var = "J1_3_43_5";
        protected static readonly string var_j1_3_44_5_var = "J1_3_44_5";
        protected static readonly string var_j1_3_45_5_var = "J1_3_45_5";
        protected static readonly string var_j1_3_46_5_var = "J1_3_46_5";
        protected static readonly string var_j1_3_47_5_var = "J1_3_47_5";
        protected static readonly string var_j1_3_48_5_var = "J1_3_48_5";
        protected static readonly string var_j1_3_49_5_var = "J1_3_49_5";
        protected static readonly string var_j1_3_50_5_var = "J1_3_50_5";
        protected static readonly string var_j1_3_51_5_var = "J1_3_51_5";
        protected static readonly string var_j1_3_52_5_var = "J1_3_52_5";
        protected static readonly string var_j1_3_53_5_var = "J1_3_53_5";
        protected static readonly string var_j1_3_54_5_var = "J1_3_54_5";
        protected static readonly string var_j1_3_55_5_var = "J1_3_55_5";
        protected static readonly string var_j1_3_56_5_var = "J1_3_56_5";
        protected static readonly string var_j1_3_57_5_var = "J1_3_57_5";
        protected static readonly string var_j1_3_58_5_var = "J1_3_58_5";
        protected static readonly string var_j1_3_59_5_var = "J1_3_59_5";
        protected static readonly string var_j1_3_60_5_var = "J1_3_60_5";
        protected static readonly string var_j1_3_61_5_var = "J1_3_61_5";
        protected static readonly string var_j1_3_72_5_var = "J1_3_72_5";//分类替换实践教学

        /// <summary>
        /// J1_3f2 column 4 rows 4 to 61 and 72, paired by placement with J1_3 column 5 above.
        /// </summary>
        protected static readonly string var_j1_3f2_4_4_var = "J1_3f2_4_4";
        protected static readonly string var_j1_3f2_5_4_var = "J1_3f2_5_4";
        protected static readonly string var_j1_3f2_6_4_var = "J1_3f2_6_4";
        protected static readonly string var_j1_3f2_7_4_var = "J1_3f2_7_4";
        protected static readonly string var_j1_3f2_8_4_var = "J1_3f2_8_4";
        protected static readonly string var_j1_3f2_9_4_var = "J1_3f2_9_4";
        protected static readonly string var_j1_3f2_10_4_var = "J1_3f2_10_4";
        protected static readonly string var_j1_3f2_11_4_var = "J1_3f2_11_4";
        protected static readonly string var_j1_3f2_13_4_var = "J1_3f2_13_4";
        protected static readonly string var_j1_3f2_14_4_var = "J1_3f2_14_4";
        protected static readonly string var_j1_3f2_15_4_var = "J1_3f2_15_4";
        protected static readonly string var_j1_3f2_16_4_var = "J1_3f2_16_4";
        protected static readonly string var_j1_3f2_17_4_var = "J1_3f2_17_4";
        protected static readonly string var_j1_3f2_18_4_var = "J1_3f2_18_4";
        protected static readonly string var_j1_3f2_19_4_var = "J1_3f2_19_4";
        protected static readonly string var_j1_3f2_20_4_var = "J1_3f2_20_4";
        protected static readonly string var_j1_3f2_21_4_var = "J1_3f2_21_4";
        protected static readonly string var_j1_3f2_22_4_var = "J1_3f2_22_4";
        protected static readonly string var_j1_3f2_23_4_var = "J1_3f2_23_4";
        protected static readonly string var_j1_3f2_24_4_var = "J1_3f2_24_4";
        protected static readonly string var_j1_3f2_25_4_var = "J1_3f2_25_4";
        protected static readonly string var_j1_3f2_26_4_var = "J1_3f2_26_4";
        protected static readonly string var_j1_3f2_27_4_var = "J1_3f2_27_4";
        protected static readonly string var_j1_3f2_28_4_var = "J1_3f2_28_4";
        protected static readonly string var_j1_3f2_29_4_var = "J1_3f2_29_4";
        protected static readonly string var_j1_3f2_31_4_var = "J1_3f2_31_4";
        protected static readonly string var_j1_3f2_32_4_var = "J1_3f2_32_4";
        protected static readonly string var_j1_3f2_33_4_var = "J1_3f2_33_4";
        protected static readonly string var_j1_3f2_34_4_var = "J1_3f2_34_4";
        protected static readonly string var_j1_3f2_35_4_var = "J1_3f2_35_4";
        protected static readonly string var_j1_3f2_36_4_var = "J1_3f2_36_4";
        protected static readonly string var_j1_3f2_37_4_var = "J1_3f2_37_4";
        protected static readonly string var_j1_3f2_38_4_var = "J1_3f2_38_4";
        protected static readonly string var_j1_3f2_39_4_var = "J1_3f2_39_4";
        protected static readonly string var_j1_3f2_40_4_var = "J1_3f2_40_4";
        protected static readonly string var_j1_3f2_41_4_var = "J1_3f2_41_4";
        protected static readonly string var_j1_3f2_42_4_var = "J1_3f2_42_4";
        protected static readonly string var_j1_3f2_43_4_var = "J1_3f2_43_4";
        protected static readonly string var_j1_3f2_44_4_var = "J1_3f2_44_4";
        protected static readonly string var_j1_3f2_45_4_var = "J1_3f2_45_4";
        protected static readonly string var_j1_3f2_46_4_var = "J1_3f2_46_4";
        protected static readonly string var_j1_3f2_47_4_var = "J1_3f2_47_4";
        protected static readonly string var_j1_3f2_48_4_var = "J1_3f2_48_4";
        protected static readonly string var_j1_3f2_49_4_var = "J1_3f2_49_4";
        protected static readonly string var_j1_3f2_50_4_var = "J1_3f2_50_4";
        protected static readonly string var_j1_3f2_51_4_var = "J1_3f2_51_4";
        protected static readonly string var_j1_3f2_52_4_var = "J1_3f2_52_4";
        protected static readonly string var_j1_3f2_53_4_var = "J1_3f2_53_4";
        protected static readonly string var_j1_3f2_54_4_var = "J1_3f2_54_4";
        protected static readonly string var_j1_3f2_55_4_var = "J1_3f2_55_4";
        protected static readonly string var_j1_3f2_56_4_var = "J1_3f2_56_4";
        protected static readonly string var_j1_3f2_57_4_var = "J1_3f2_57_4";
        protected static readonly string var_j1_3f2_58_4_var = "J1_3f2_58_4";
        protected static readonly string var_j1_3f2_59_4_var = "J1_3f2_59_4";
        protected static readonly string var_j1_3f2_60_4_var = "J1_3f2_60_4";
        protected static readonly string var_j1_3f2_61_4_var = "J1_3f2_61_4";
        protected static readonly string var_j1_3f2_72_4_var = "J1_3f2_72_4";//分类统计替换实践教学

        /// <summary>
        /// J2_3 column 5 rows 4 to 67, then 76 and 78, with J1_3_72_2 set in among them.
        /// </summary>
        protected static readonly string var_j2_3_4_5_var = "J2_3_4_5";
        protected static readonly string var_j2_3_5_5_var = "J2_3_5_5";
        protected static readonly string var_j2_3_6_5_var = "J2_3_6_5";
        protected static readonly string var_j2_3_7_5_var = "J2_3_7_5";
        protected static readonly string var_j2_3_8_5_var = "J2_3_8_5";
        protected static readonly string var_j2_3_9_5_var = "J2_3_9_5";
        protected static readonly string var_j2_3_10_5_var = "J2_3_10_5";
        protected static readonly string var_j2_3_11_5_var = "J2_3_11_5";
        protected static readonly string var_j2_3_13_5_var = "J2_3_13_5";
        protected static readonly string var_j2_3_14_5_var = "J2_3_14_5";
        protected static readonly string var_j2_3_15_5_var = "J2_3_15_5";
        protected static readonly string var_j2_3_16_5_var = "J2_3_16_5";
        protected static readonly string var_j2_3_17_5_var = "J2_3_17_5";
        protected static readonly string var_j2_3_18_5_var = "J2_3_18_5";
        protected static readonly string var_j2_3_19_5_var = "J2_3_19_5";
        protected static readonly string var_j2_3_20_5_var = "J2_3_20_5";
        protected static readonly string var_j2_3_21_5_var = "J2_3_21_5";
        protected static readonly string var_j2_3_22_5_var = "J2_3_22_5";
        protected static readonly string var_j2_3_23_5_var = "J2_3_23_5";
        protected static readonly string var_j2_3_24_5_var = "J2_3_24_5";
        protected static readonly string var_j2_3_25_5_var = "J2_3_25_5";
        protected static readonly string var_j2_3_26_5_var = "J2_3_26_5";
        protected static readonly string var_j2_3_27_5_var = "J2_3_27_5";
        protected static readonly string var_j2_3_28_5_var = "J2_3_28_5";
        protected static readonly string var_j2_3_29_5_var = "J2_3_29_5";
        protected static readonly string var_j2_3_31_5_var = "J2_3_31_5";
        protected static readonly string var_j2_3_32_5_var = "J2_3_32_5";
        protected static readonly string var_j2_3_33_5_var = "J2_3_33_5";
        protected static readonly string var_j2_3_34_5_var = "J2_3_34_5";
        protected static readonly string var_j2_3_35_5_var = "J2_3_35_5";
        protected static readonly string var_j2_3_36_5_var = "J2_3_36_5";
        protected static readonly string var_j2_3_37_5_var = "J2_3_37_5";
        protected static readonly string var_j2_3_38_5_var = "J2_3_38_5";
        protected static readonly string var_j2_3_39_5_var = "J2_3_39_5";
        protected static readonly string var_j2_3_40_5_var = "J2_3_40_5";
        protected static readonly string var_j2_3_41_5_var = "J2_3_41_5";
        protected static readonly string var_j2_3_42_5_var = "J2_3_42_5";
        protected static readonly string var_j2_3_43_5_var = "J2_3_43_5";
        protected static readonly string var_j2_3_44_5_var = "J2_3_44_5";
        protected static readonly string var_j2_3_45_5_var = "J2_3_45_5";
        protected static readonly string var_j2_3_46_5_var = "J2_3_46_5";
        protected static readonly string var_j2_3_47_5_var = "J2_3_47_5";
        protected static readonly string var_j2_3_48_5_var = "J2_3_48_5";
        protected static readonly string var_j2_3_49_5_var = "J2_3_49_5";
        protected static readonly string var_j2_3_50_5_var = "J2_3_50_5";
        protected static readonly string var_j2_3_51_5_var = "J2_3_51_5";
        protected static readonly string var_j2_3_52_5_var = "J2_3_52_5";
        protected static readonly string var_j2_3_53_5_var = "J2_3_53_5";
        protected static readonly string var_j2_3_54_5_var = "J2_3_54_5";
        protected static readonly string var_j2_3_55_5_var = "J2_3_55_5";
        protected static readonly string var_j2_3_56_5_var = "J2_3_56_5";
        protected static readonly string var_j2_3_57_5_var = "J2_3_57_5";
        protected static readonly string var_j2_3_58_5_var = "J2_3_58_5";
        protected static readonly string var_j2_3_59_5_var = "J2_3_59_5";
        protected static readonly string var_j2_3_60_5_var = "J2_3_60_5";
        protected static readonly string var_j2_3_61_5_var = "J2_3_61_5";
        protected static readonly string var_j2_3_62_5_var = "J2_3_62_5";
        protected static readonly string var_j2_3_63_5_var = "J2_3_63_5";
        protected static readonly string var_j2_3_64_5_var = "J2_3_64_5";
        protected static readonly string var_j2_3_65_5_var = "J2_3_65_5";
        /// <summary>
        /// This one sits among the J2_3 column-5 names, but it belongs to J1_3 column 2.
        /// </summary>
        protected static readonly string var_j1_3_72_2_var = "J1_3_72_2";//分类统计替代实践到学时
        protected static readonly string var_j2_3_66_5_var = "J2_3_66_5";
        protected static readonly string var_j2_3_67_5_var = "J2_3_67_5";
        protected static readonly string var_j2_3_76_5_var = "J2_3_76_5";

        /// <summary>
        /// J2_3_78_5 closes column 5 of J2_3, set apart by a blank line after row 76.
        /// </summary>
        protected static readonly string var_j2_3_78_5_var = "J2_3_78_5";

        /// <summary>
        /// J2_3f column 4 rows 4 to 67 without 12 and 30, plus 78.
        /// </summary>
        protected static readonly string var_j2_3f_4_4_var = "J2_3f_4_4";
        protected static readonly string var_j2_3f_5_4_var = "J2_3f_5_4";
        protected static readonly string var_j2_3f_6_4_var = "J2_3f_6_4";
        protected static readonly string var_j2_3f_7_4_var = "J2_3f_7_4";
        protected static readonly string var_j2_3f_8_4_var = "J2_3f_8_4";
        protected static readonly string var_j2_3f_9_4_var = "J2_3f_9_4";
        protected static readonly string var_j2_3f_10_4_var = "J2_3f_10_4";
        protected static readonly string var_j2_3f_11_4_var = "J2_3f_11_4";
        protected static readonly string var_j2_3f_13_4_var = "J2_3f_13_4";
        protected static readonly string var_j2_3f_14_4_var = "J2_3f_14_4";
        protected static readonly string var_j2_3f_15_4_var = "J2_3f_15_4";
        protected static readonly string var_j2_3f_16_4_var = "J2_3f_16_4";
        protected static readonly string var_j2_3f_17_4_var = "J2_3f_17_4";
        protected static readonly string var_j2_3f_18_4_var = "J2_3f_18_4";
        protected static readonly string var_j2_3f_19_4_var = "J2_3f_19_4";
        protected static readonly string var_j2_3f_20_4_var = "J2_3f_20_4";
        protected static readonly string var_j2_3f_21_4_var = "J2_3f_21_4";
        protected static readonly string var_j2_3f_22_4_var = "J2_3f_22_4";
        protected static readonly string var_j2_3f_23_4_var = "J2_3f_23_4";
        protected static readonly string var_j2_3f_24_4_var = "J2_3f_24_4";
        protected static readonly string var_j2_3f_25_4_var = "J2_3f_25_4";
        protected static readonly string var_j2_3f_26_4_var = "J2_3f_26_4";
        protected static readonly string var_j2_3f_27_4_var = "J2_3f_27_4";
        protected static readonly string var_j2_3f_28_4_var = "J2_3f_28_4";
        protected static readonly string var_j2_3f_29_4_var = "J2_3f_29_4";
        protected static readonly string var_j2_3f_31_4_var = "J2_3f_31_4";
        protected static readonly string var_j2_3f_32_4_var = "J2_3f_32_4";
        protected static readonly string var_j2_3f_33_4_var = "J2_3f_33_4";
        protected static readonly string var_j2_3f_34_4_var = "J2_3f_34_4";
        protected static readonly string var_j2_3f_35_4_var = "J2_3f_35_4";
        protected static readonly string var_j2_3f_36_4_var = "J2_3f_36_4";
        protected static readonly string var_j2_3f_37_4_var = "J2_3f_37_4";
        protected static readonly string var_j2_3f_38_4_var = "J2_3f_38_4";
        protected static readonly string var_j2_3f_39_4_var = "J2_3f_39_4";
        protected static readonly string var_j2_3f_40_4_var = "J2_3f_40_4";
        protected static readonly string var_j2_3f_41_4_var = "J2_3f_41_4";
        protected static readonly string var_j2_3f_42_4_var = "J2_3f_42_4";
        protected static readonly string var_j2_3f_43_4_var = "J2_3f_43_4";
        protected static readonly string var_j2_3f_44_4_var = "J2_3f_44_4";
        protected static readonly string var_j2_3f_45_4_var = "J2_3f_45_4";
        protected static readonly string var_j2_3f_46_4_var = "J2_3f_46_4";
        protected static readonly string var_j2_3f_47_4_var = "J2_3f_47_4";
        protected static readonly string var_j2_3f_48_4_var = "J2_3f_48_4";
        protected static readonly string var_j2_3f_49_4_var = "J2_3f_49_4";
        protected static readonly string var_j2_3f_50_4_var = "J2_3f_50_4";
        protected static readonly string var_j2_3f_51_4_var = "J2_3f_51_4";
        protected static readonly string var_j2_3f_52_4_var = "J2_3f_52_4";
        protected static readonly string var_j2_3f_53_4_var = "J2_3f_53_4";
        protected static readonly string var_j2_3f_54_4_var = "J2_3f_54_4";
        protected static readonly string var_j2_3f_55_4_var = "J2_3f_55_4";
        protected static readonly string var_j2_3f_56_4_var = "J2_3f_56_4";
        protected static readonly string var_j2_3f_57_4_var = "J2_3f_57_4";
        protected static readonly string var_j2_3f_58_4_var = "J2_3f_58_4";
        protected static readonly string var_j2_3f_59_4_var = "J2_3f_59_4";
        protected static readonly string var_j2_3f_60_4_var = "J2_3f_60_4";
        protected static readonly string var_j2_3f_61_4_var = "J2_3f_61_4";
        protected static readonly string var_j2_3f_62_4_var = "J2_3f_62_4";
        protected static readonly string var_j2_3f_63_4_var = "J2_3f_63_4";
        protected static readonly string var_j2_3f_64_4_var = "J2_3f_64_4";
        protected static readonly string var_j2_3f_65_4_var = "J2_3f_65_4";
        protected static readonly string var_j2_3f_66_4_var = "J2_3f_66_4";
        protected static readonly string var_j2_3f_67_4_var = "J2_3f_67_4";
        protected static readonly string var_j2_3f_78_4_var = "J2_3f_78_4";







        /// <summary>
        /// Column-6 names cover rows 3 to 95 with gaps, including 65, 76 to 78, 81, 85 and 94.
        /// </summary>
        protected static readonly string var_j1_3_3_6_var = "J1_3_3_6";
        /// <summary>
        /// Unlike columns 2 to 5, J1_3 column 6 is one continuous run with rows 12 and 30 in place,
        /// so it has no separate group for rows 3, 12 and 30.
        /// </summary>
        protected static readonly string var_j1_3_4_6_var = "J1_3_4_6";
        protected static readonly string var_j1_3_5_6_var = "J1_3_5_6";
        protected static readonly string var_j1_3_6_6_var = "J1_3_6_6";
        protected static readonly string var_j1_3_7_6_var = "J1_3_7_6";
        protected static readonly string var_j1_3_8_6_var = "J1_3_8_6";
        protected static readonly string var_j1_3_9_6_var = "J1_3_9_6";
        protected static readonly string var_j1_3_10_6_var = "J1_3_10_6";
        protected static readonly string var_j1_3_11_6_var = "J1_3_11_6";
        protected static readonly string var_j1_3_12_6_var = "J1_3_12_6";
        protected static readonly string var_j1_3_13_6_var = "J1_3_13_6";
        protected static readonly string var_j1_3_14_6_var = "J1_3_14_6";
        protected static readonly string var_j1_3_15_6_var = "J1_3_15_6";
        protected static readonly string var_j1_3_16_6_var = "J1_3_16_6";
        protected static readonly string var_j1_3_17_6_var = "J1_3_17_6";
        protected static readonly string var_j1_3_18_6_var = "J1_3_18_6";
        protected static readonly string var_j1_3_19_6_var = "J1_3_19_6";
        protected static readonly string var_j1_3_20_6_var = "J1_3_20_6";
        protected static readonly string var_j1_3_21_6_var = "J1_3_21_6";
        protected static readonly string var_j1_3_22_6_var = "J1_3_22_6";
        protected static readonly string var_j1_3_23_6_var = "J1_3_23_6";
        protected static readonly string var_j1_3_24_6_var = "J1_3_24_6";
        protected static readonly string var_j1_3_25_6_var = "J1_3_25_6";
        protected static readonly string var_j1_3_26_6_var = "J1_3_26_6";
        protected static readonly string var_j1_3_27_6_var = "J1_3_27_6";
        protected static readonly string var_j1_3_28_6_var = "J1_3_28_6";
        protected static readonly string var_j1_3_29_6_var = "J1_3_29_6";
        protected static readonly string var_j1_3_30_6_var = "J1_3_30_6";
        protected static readonly string var_j1_3_31_6_var = "J1_3_31_6";
        protected static readonly string var_j1_3_32_6_var = "J1_3_32_6";
        protected static readonly string var_j1_3_33_6_var = "J1_3_33_6";
        protected static readonly string var_j1_3_34_6_var = "J1_3_34_6";
        protected static readonly string var_j1_3_35_6_var = "J1_3_35_6";
        protected static readonly string var_j1_3_36_6_var = "J1_3_36_6";
        protected static readonly string var_j1_3_37_6_var = "J1_3_37_6";
        protected static readonly string var_j1_3_38_6_var = "J1_3_38_6";
        protected static readonly string var_j1_3_39_6_var = "J1_3_39_6";
        protected static readonly string var_j1_3_40_6_var = "J1_3_40_6";
        protected static readonly string var_j1_3_41_6_var = "J1_3_41_6";
        protected static readonly string var_j1_3_42_6_var = "J1_3_42_6";
        protected static readonly string var_j1_3_43_6_var = "J1_3_43_6";
        protected static readonly string var_j1_3_44_6_var = "J1_3_44_6";
        protected static readonly string var_j1_3_45_6_var = "J1_3_45_6";
        protected static readonly string var_j1_3_46_6_var = "J1_3_46_6";
        protected static readonly string var_j1_3_47_6_var = "J1_3_47_6";
        protected static readonly string var_j1_3_48_6_var = "J1_3_48_6";
        protected static readonly string var_j1_3_49_6_var = "J1_3_49_6";
        protected static readonly string var_j1_3_50_6_var = "J1_3_50_6";
        protected static readonly string var_j1_3_51_6_var = "J1_3_51_6";
        protected static readonly string var_j1_3_52_6_var = "J1_3_52_6";
        protected static readonly string var_j1_3_53_6_var = "J1_3_53_6";
        protected static readonly string var_j1_3_54_6_var = "J1_3_54_6";
        protected static readonly string var_j1_3_55_6_var = "J1_3_55_6";
        protected static readonly string var_j1_3_56_6_var = "J1_3_56_6";
        protected static readonly string var_j1_3_57_6_var = "J1_3_57_6";
        protected static readonly string var_j1_3_58_6_var = "J1_3_58_6";
        protected static readonly string var_j1_3_59_6_var = "J1_3_59_6";

        protected static readonly string var_j1_3_60_6_var = "J1_3_60_6";
        protected static readonly string var_j1_3_61_6_var = "J1_3_61_6";
        protected static readonly string var_j1_3_62_6_var = "J1_3_62_6";
        protected static readonly string var_j1_3_63_6_var = "J1_3_63_6";
        protected static readonly string var_j1_3_64_6_var = "J1_3_64_6";
        protected static readonly string var_j1_3_66_6_var = "J1_3_66_6";
        protected static readonly string var_j1_3_67_6_var = "J1_3_67_6";
        protected static readonly string var_j1_3_68_6_var = "J1_3_68_6";
        protected static readonly string var_j1_3_69_6_var = "J1_3_69_6";
        protected static readonly string var_j1_3_70_6_var = "J1_3_70_6";
        protected static readonly string var_j1_3_71_6_var = "J1_3_71_6";
        protected static readonly string var_j1_3_72_6_var = "J1_3_72_6";
        protected static readonly string var_j1_3_73_6_var = "J1_3_73_6";
        protected static readonly string var_j1_3_74_6_var = "J1_3_74_6";
        protected static readonly string var_j1_3_75_6_var = "J1_3_75_6";
        protected static readonly string var_j1_3_79_6_var = "J1_3_79_6";
        protected static readonly string var_j1_3_80_6_var = "J1_3_80_6";
        protected static readonly string var_j1_3_82_6_var = "J1_3_82_6";
        protected static readonly string var_j1_3_83_6_var = "J1_3_83_6";
        protected static readonly string var_j1_3_84_6_var = "J1_3_84_6";
        protected static readonly string var_j1_3_86_6_var = "J1_3_86_6";
        protected static readonly string var_j1_3_87_6_var = "J1_3_87_6";
        protected static readonly string var_j1_3_88_6_var = "J1_3_88_6";
        protected static readonly string var_j1_3_89_6_var = "J1_3_89_6";
        protected static readonly string var_j1_3_90_6_var = "J1_3_90_6";
        protected static readonly string var_j1_3_91_6_var = "J1_3_91_6";
        protected static readonly string var_j1_3_92_6_var = "J1_3_92_6";
        protected static readonly string var_j1_3_93_6_var = "J1_3_93_6";
        protected static readonly string var_j1_3_95_6_var = "J1_3_95_6";

        /// <summary>
        /// J1_3f2 column 5 in one run: rows 3 to 64, 66 to 77, 79 to 81, 83 to 90 and 92. Its gaps
        /// at 65, 78, 82 and 91 are not the same as those of J1_3 column 6.
        /// </summary>
        protected static readonly string var_j1_3f2_3_5_var = "J1_3f2_3_5";
        protected static readonly string var_j1_3f2_4_5_var = "J1_3f2_4_5";
        protected static readonly string var_j1_3f2_5_5_var = "J1_3f2_5_5";
        protected static readonly string var_j1_3f2_6_5_var = "J1_3f2_6_5";
        protected static readonly string var_j1_3f2_7_5_var = "J1_3f2_7_5";
        protected static readonly string var_j1_3f2_8_5_var = "J1_3f2_8_5";
        protected static readonly string var_j1_3f2_9_5_var = "J1_3f2_9_5";
        protected static readonly string var_j1_3f2_10_5_var = "J1_3f2_10_5";
        protected static readonly string var_j1_3f2_11_5_var = "J1_3f2_11_5";
        protected static readonly string var_j1_3f2_12_5_var = "J1_3f2_12_5";
        protected static readonly string var_j1_3f2_13_5_var = "J1_3f2_13_5";
        protected static readonly string var_j1_3f2_14_5_var = "J1_3f2_14_5";
        protected static readonly string var_j1_3f2_15_5_var = "J1_3f2_15_5";
        protected static readonly string var_j1_3f2_16_5_var = "J1_3f2_16_5";
        protected static readonly string var_j1_3f2_17_5_var = "J1_3f2_17_5";
        protected static readonly string var_j1_3f2_18_5_var = "J1_3f2_18_5";
        protected static readonly string var_j1_3f2_19_5_var = "J1_3f2_19_5";
        protected static readonly string var_j1_3f2_20_5_var = "J1_3f2_20_5";
        protected static readonly string var_j1_3f2_21_5_var = "J1_3f2_21_5";
        protected static readonly string var_j1_3f2_22_5_var = "J1_3f2_22_5";
        protected static readonly string var_j1_3f2_23_5_var = "J1_3f2_23_5";
        protected static readonly string var_j1_3f2_24_5_var = "J1_3f2_24_5";
        protected static readonly string var_j1_3f2_25_5_var = "J1_3f2_25_5";
        protected static readonly string var_j1_3f2_26_5_var = "J1_3f2_26_5";
        protected static readonly string var_j1_3f2_27_5_var = "J1_3f2_27_5";
        protected static readonly string var_j1_3f2_28_5_var = "J1_3f2_28_5";
        protected static readonly string var_j1_3f2_29_5_var = "J1_3f2_29_5";
        protected static readonly string var_j1_3f2_30_5_var = "J1_3f2_30_5";
        protected static readonly string var_j1_3f2_31_5_var = "J1_3f2_31_5";
        protected static readonly string var_j1_3f2_32_5_var = "J1_3f2_32_5";
        protected static readonly string var_j1_3f2_33_5_var = "J1_3f2_33_5";
        protected static readonly string var_j1_3f2_34_5_var = "J1_3f2_34_5";
        protected static readonly string var_j1_3f2_35_5_var = "J1_3f2_35_5";
        protected static readonly string var_j1_3f2_36_5_var = "J1_3f2_36_5";
        protected static readonly string var_j1_3f2_37_5_var = "J1_3f2_37_5";
        protected static readonly string var_j1_3f2_38_5_var = "J1_3f2_38_5";
        protected static readonly string var_j1_3f2_39_5_var = "J1_3f2_39_5";
        protected static readonly string var_j1_3f2_40_5_var = "J1_3f2_40_5";
        protected static readonly string var_j1_3f2_41_5_var = "J1_3f2_41_5";
        protected static readonly string var_j1_3f2_42_5_var = "J1_3f2_42_5";
        protected static readonly string var_j1_3f2_43_5_var = "J1_3f2_43_5";
        protected static readonly string var_j1_3f2_44_5_var = "J1_3f2_44_5";
        protected static readonly string var_j1_3f2_45_5_var = "J1_3f2_45_5";
        protected static readonly string var_j1_3f2_46_5_var = "J1_3f2_46_5";
        protected static readonly string var_j1_3f2_47_5_var = "J1_3f2_47_5";
        protected static readonly string var_j1_3f2_48_5_var = "J1_3f2_48_5";
        protected static readonly string var_j1_3f2_49_5_var = "J1_3f2_49_5";
        protected static readonly string var_j1_3f2_50_5_var = "J1_3f2_50_5";
        protected static readonly string var_j1_3f2_51_5_var = "J1_3f2_51_5";
        protected static readonly string var_j1_3f2_52_5_var = "J1_3f2_52_5";
        protected static readonly string var_j1_3f2_53_5_var = "J1_3f2_53_5";
        protected static readonly string var_j1_3f2_54_5_var = "J1_3f2_54_5";
        protected static readonly string var_j1_3f2_55_5_var = "J1_3f2_55_5";
        protected static readonly string var_j1_3f2_56_5_var = "J1_3f2_56_5";
        protected static readonly string var_j1_3f2_57_5_var = "J1_3f2_57_5";
        protected static readonly string var_j1_3f2_58_5_var = "J1_3f2_58_5";
        protected static readonly string var_j1_3f2_59_5_var = "J1_3f2_59_5";
        protected static readonly string var_j1_3f2_60_5_var = "J1_3f2_60_5";
        protected static readonly string var_j1_3f2_61_5_var = "J1_3f2_61_5";
        protected static readonly string var_j1_3f2_62_5_var = "J1_3f2_62_5";
        protected static readonly string var_j1_3f2_63_5_var = "J1_3f2_63_5";
        protected static readonly string var_j1_3f2_64_5_var = "J1_3f2_64_5";
        protected static readonly string var_j1_3f2_66_5_var = "J1_3f2_66_5";
        protected static readonly string var_j1_3f2_67_5_var = "J1_3f2_67_5";
        protected static readonly string var_j1_3f2_68_5_var = "J1_3f2_68_5";
        protected static readonly string var_j1_3f2_69_5_var = "J1_3f2_69_5";
        protected static readonly string var_j1_3f2_70_5_var = "J1_3f2_70_5";
        protected static readonly string var_j1_3f2_71_5_var = "J1_3f2_71_5";
        protected static readonly string var_j1_3f2_72_5_var = "J1_3f2_72_5";
        protected static readonly string var_j1_3f2_73_5_var = "J1_3f2_73_5";
        protected static readonly string var_j1_3f2_74_5_var = "J1_3f2_74_5";
        protected static readonly string var_j1_3f2_75_5_var = "J1_3f2_75_5";
        protected static readonly string var_j1_3f2_76_5_var = "J1_3f2_76_5";
        protected static readonly string var_j1_3f2_77_5_var = "J1_3f2_77_5";
        protected static readonly string var_j1_3f2_79_5_var = "J1_3f2_79_5";
        protected static readonly string var_j1_3f2_80_5_var = "J1_3f2_80_5";
        protected static readonly string var_j1_3f2_81_5_var = "J1_3f2_81_5";
        protected static readonly string var_j1_3f2_83_5_var = "J1_3f2_83_5";
        protected static readonly string var_j1_3f2_84_5_var = "J1_3f2_84_5";
        protected static readonly string var_j1_3f2_85_5_var = "J1_3f2_85_5";
        protected static readonly string var_j1_3f2_86_5_var = "J1_3f2_86_5";
        protected static readonly string var_j1_3f2_87_5_var = "J1_3f2_87_5";
        protected static readonly string var_j1_3f2_88_5_var = "J1_3f2_88_5";
        protected static readonly string var_j1_3f2_89_5_var = "J1_3f2_89_5";
        protected static readonly string var_j1_3f2_90_5_var = "J1_3f2_90_5";
        protected static readonly string var_j1_3f2_92_5_var = "J1_3f2_92_5";


        /// <summary>
        /// J2_3 column 6 in one run: rows 3 to 81, 85 to 90, 92 to 99 and 101. Rows 82 to 84, 91
        /// and 100 have no column-6 name, though 83 and 84 do in columns 1 to 5.
        /// </summary>
        protected static readonly string var_j2_3_3_6_var = "J2_3_3_6";
        protected static readonly string var_j2_3_4_6_var = "J2_3_4_6";
        protected static readonly string var_j2_3_5_6_var = "J2_3_5_6";
        protected static readonly string var_j2_3_6_6_var = "J2_3_6_6";
        protected static readonly string var_j2_3_7_6_var = "J2_3_7_6";
        protected static readonly string var_j2_3_8_6_var = "J2_3_8_6";
        protected static readonly string var_j2_3_9_6_var = "J2_3_9_6";
        protected static readonly string var_j2_3_10_6_var = "J2_3_10_6";
        protected static readonly string var_j2_3_11_6_var = "J2_3_11_6";
        protected static readonly string var_j2_3_12_6_var = "J2_3_12_6";
        protected static readonly string var_j2_3_13_6_var = "J2_3_13_6";
        protected static readonly string var_j2_3_14_6_var = "J2_3_14_6";
        protected static readonly string var_j2_3_15_6_var = "J2_3_15_6";
        protected static readonly string var_j2_3_16_6_var = "J2_3_16_6";
        protected static readonly string var_j2_3_17_6_var = "J2_3_17_6";
        protected static readonly string var_j2_3_18_6_var = "J2_3_18_6";
        protected static readonly string var_j2_3_19_6_var = "J2_3_19_6";
        protected static readonly string var_j2_3_20_6_var = "J2_3_20_6";
        protected static readonly string var_j2_3_21_6_var = "J2_3_21_6";
        protected static readonly string var_j2_3_22_6_var = "J2_3_22_6";
        protected static readonly string var_j2_3_23_6_var = "J2_3_23_6";
        protected static readonly string var_j2_3_24_6_var = "J2_3_24_6";
        protected static readonly string var_j2_3_25_6_var = "J2_3_25_6";
        protected static readonly string var_j2_3_26_6_var = "J2_3_26_6";
        protected static readonly string var_j2_3_27_6_var = "J2_3_27_6";
        protected static readonly string var_j2_3_28_6_var = "J2_3_28_6";
        protected static readonly string var_j2_3_29_6_var = "J2_3_29_6";
        protected static readonly string var_j2_3_30_6_var = "J2_3_30_6";
        protected static readonly string var_j2_3_31_6_var = "J2_3_31_6";
        protected static readonly string var_j2_3_32_6_var = "J2_3_32_6";
        protected static readonly string var_j2_3_33_6_var = "J2_3_33_6";
        protected static readonly string var_j2_3_34_6_var = "J2_3_34_6";
        protected static readonly string var_j2_3_35_6_var = "J2_3_35_6";
        protected static readonly string var_j2_3_36_6_var = "J2_3_36_6";
        protected static readonly string var_j2_3_37_6_var = "J2_3_37_6";
        protected static readonly string var_j2_3_38_6_var = "J2_3_38_6";
        protected static readonly string var_j2_3_39_6_var = "J2_3_39_6";
        protected static readonly string var_j2_3_40_6_var = "J2_3_40_6";
        protected static readonly string var_j2_3_41_6_var = "J2_3_41_6";
        protected static readonly string var_j2_3_42_6_var = "J2_3_42_6";
        protected static readonly string var_j2_3_43_6_var = "J2_3_43_6";
        protected static readonly string var_j2_3_44_6_var = "J2_3_44_6";
        protected static readonly string var_j2_3_45_6_var = "J2_3_45_6";
        protected static readonly string var_j2_3_46_6_var = "J2_3_46_6";
        protected static readonly string var_j2_3_47_6_var = "J2_3_47_6";
        protected static readonly string var_j2_3_48_6_var = "J2_3_48_6";
        protected static readonly string var_j2_3_49_6_var = "J2_3_49_6";
        protected static readonly string var_j2_3_50_6_var = "J2_3_50_6";
        protected static readonly string var_j2_3_51_6_var = "J2_3_51_6";
        protected static readonly string var_j2_3_52_6_var = "J2_3_52_6";
        protected static readonly string var_j2_3_53_6_var = "J2_3_53_6";
        protected static readonly string var_j2_3_54_6_var = "J2_3_54_6";
        protected static readonly string var_j2_3_55_6_var = "J2_3_55_6";
        protected static readonly string var_j2_3_56_6_var = "J2_3_56_6";
        protected static readonly string var_j2_3_57_6_var = "J2_3_57_6";
        protected static readonly string var_j2_3_58_6_var = "J2_3_58_6";
        protected static readonly string var_j2_3_59_6_var = "J2_3_59_6";
        protected static readonly string var_j2_3_60_6_var = "J2_3_60_6";
        protected static readonly string var_j2_3_61_6_var = "J2_3_61_6";
        protected static readonly string var_j2_3_62_6_var = "J2_3_62_6";
        protected static readonly string var_j2_3_63_6_var = "J2_3_63_6";
        protected static readonly string var_j2_3_64_6_var = "J2_3_64_6";
        protected static readonly string var_j2_3_65_6_var = "J2_3_65_6";
        protected static readonly string var_j2_3_66_6_var = "J2_3_66_6";
        protected static readonly string var_j2_3_67_6_var = "J2_3_67_6";
        protected static readonly string var_j2_3_68_6_var = "J2_3_68_6";
        protected static readonly string var_j2_3_69_6_var = "J2_3_69_6";
        protected static readonly string var_j2_3_70_6_var = "J2_3_70_6";
        protected static readonly string var_j2_3_71_6_var = "J2_3_71_6";
        protected static readonly string var_j2_3_72_6_var = "J2_3_72_6";
        protected static readonly string var_j2_3_73_6_var = "J2_3_73_6";
        protected static readonly string var_j2_3_74_6_var = "J2_3_74_6";
        protected static readonly string var_j2_3_75_6_var = "J2_3_75_6";
        protected static readonly string var_j2_3_76_6_var = "J2_3_76_6";
        protected static readonly string var_j2_3_77_6_var = "J2_3_77_6";
        protected static readonly string var_j2_3_78_6_var = "J2_3_78_6";
        protected static readonly string var_j2_3_79_6_var = "J2_3_79_6";
        protected static readonly string var_j2_3_80_6_var = "J2_3_80_6";
        protected static readonly string var_j2_3_81_6_var = "J2_3_81_6";
        protected static readonly string var_j2_3_85_6_var = "J2_3_85_6";
        protected static readonly string var_j2_3_86_6_var = "J2_3_86_6";
        protected static readonly string var_j2_3_87_6_var = "J2_3_87_6";
        protected static readonly string var_j2_3_88_6_var = "J2_3_88_6";
        protected static readonly string var_j2_3_89_6_var = "J2_3_89_6";
        protected static readonly string var_j2_3_90_6_var = "J2_3_90_6";
        protected static readonly string var_j2_3_92_6_var = "J2_3_92_6";
        protected static readonly string var_j2_3_93_6_var = "J2_3_93_6";
        protected static readonly string var_j2_3_94_6_var = "J2_3_94_6";
        protected static readonly string var_j2_3_95_6_var = "J2_3_95_6";
        protected static readonly string var_j2_3_96_6_var = "J2_3_96_6";
        protected static readonly string var_j2_3_97_6_var = "J2_3_97_6";
        protected static readonly string var_j2_3_98_6_var = "J2_3_98_6";
        protected static readonly string var_j2_3_99_6_var = "J2_3_99_6";
        protected static readonly string var_j2_3_101_6_var = "J2_3_101_6";

        /// <summary>
        /// J2_3f column 5 in one run: rows 3 to 70, 72 to 75, 77 to 83, 85 to 87 and 89 to 98. Row
        /// 97 exists here, which columns 1 to 4 of J2_3f lack, while rows 71, 76, 84 and 88 are
        /// absent.
        /// </summary>
        protected static readonly string var_j2_3f_3_5_var = "J2_3f_3_5";
        protected static readonly string var_j2_3f_4_5_var = "J2_3f_4_5";
        protected static readonly string var_j2_3f_5_5_var = "J2_3f_5_5";
        protected static readonly string var_j2_3f_6_5_var = "J2_3f_6_5";
        protected static readonly string var_j2_3f_7_5_var = "J2_3f_7_5";
        protected static readonly string var_j2_3f_8_5_var = "J2_3f_8_5";
        protected static readonly string var_j2_3f_9_5_var = "J2_3f_9_5";
        protected static readonly string var_j2_3f_10_5_var = "J2_3f_10_5";
        protected static readonly string var_j2_3f_11_5_var = "J2_3f_11_5";
        protected static readonly string var_j2_3f_12_5_var = "J2_3f_12_5";
        protected static readonly string var_j2_3f_13_5_var = "J2_3f_13_5";
        protected static readonly string var_j2_3f_14_5_var = "J2_3f_14_5";
        protected static readonly string var_j2_3f_15_5_var = "J2_3f_15_5";
        protected static readonly string var_j2_3f_16_5_var = "J2_3f_16_5";
        protected static readonly string var_j2_3f_17_5_var = "J2_3f_17_5";
        protected static readonly string var_j2_3f_18_5_var = "J2_3f_18_5";
        protected static readonly string var_j2_3f_19_5_var = "J2_3f_19_5";
        protected static readonly string var_j2_3f_20_5_var = "J2_3f_20_5";
        protected static readonly string var_j2_3f_21_5_var = "J2_3f_21_5";
        protected static readonly string var_j2_3f_22_5_var = "J2_3f_22_5";
        protected static readonly string var_j2_3f_23_5_var = "J2_3f_23_5";
        protected static readonly string var_j2_3f_24_5_var = "J2_3f_24_5";
        protected static readonly string var_j2_3f_25_5_var = "J2_3f_25_5";
        protected static readonly string var_j2_3f_26_5_var = "J2_3f_26_5";
        protected static readonly string var_j2_3f_27_5_var = "J2_3f_27_5";
        protected static readonly string var_j2_3f_28_5_var = "J2_3f_28_5";
        protected static readonly string var_j2_3f_29_5_var = "J2_3f_29_5";
        protected static readonly string var_j2_3f_30_5_var = "J2_3f_30_5";
        protected static readonly string var_j2_3f_31_5_var = "J2_3f_31_5";
        protected static readonly string var_j2_3f_32_5_var = "J2_3f_32_5";
        protected static readonly string var_j2_3f_33_5_var = "J2_3f_33_5";
        protected static readonly string var_j2_3f_34_5_var = "J2_3f_34_5";
        protected static readonly string var_j2_3f_35_5_var = "J2_3f_35_5";
        protected static readonly string var_j2_3f_36_5_var = "J2_3f_36_5";
        protected static readonly string var_j2_3f_37_5_var = "J2_3f_37_5";
        protected static readonly string var_j2_3f_38_5_var = "J2_3f_38_5";
        protected static readonly string var_j2_3f_39_5_var = "J2_3f_39_5";
        protected static readonly string var_j2_3f_40_5_var = "J2_3f_40_5";
        protected static readonly string var_j2_3f_41_5_var = "J2_3f_41_5";
        protected static readonly string var_j2_3f_42_5_var = "J2_3f_42_5";
        protected static readonly string var_j2_3f_43_5_var = "J2_3f_43_5";
        protected static readonly string var_j2_3f_44_5_var = "J2_3f_44_5";
        protected static readonly string var_j2_3f_45_5_var = "J2_3f_45_5";
        protected static readonly string var_j2_3f_46_5_var = "J2_3f_46_5";
        protected static readonly string var_j2_3f_47_5_var = "J2_3f_47_5";
        protected static readonly string var_j2_3f_48_5_var = "J2_3f_48_5";
        protected static readonly string var_j2_3f_49_5_var = "J2_3f_49_5";
        protected static readonly string var_j2_3f_50_5_var = "J2_3f_50_5";
        protected static readonly string var_j2_3f_51_5_var = "J2_3f_51_5";
        protected static readonly string var_j2_3f_52_5_var = "J2_3f_52_5";
        protected static readonly string var_j2_3f_53_5_var = "J2_3f_53_5";
        protected static readonly string var_j2_3f_54_5_var = "J2_3f_54_5";
        protected static readonly string var_j2_3f_55_5_var = "J2_3f_55_5";
        protected static readonly string var_j2_3f_56_5_var = "J2_3f_56_5";
        protected static readonly string var_j2_3f_57_5_var = "J2_3f_57_5";
        protected static readonly string var_j2_3f_58_5_var = "J2_3f_58_5";
        protected static readonly string var_j2_3f_59_5_var = "J2_3f_59_5";
        protected static readonly string var_j2_3f_60_5_var = "J2_3f_60_5";
        protected static readonly string var_j2_3f_61_5_var = "J2_3f_61_5";
        protected static readonly string var_j2_3f_62_5_var = "J2_3f_62_5";
        protected static readonly string var_j2_3f_63_5_var = "J2_3f_63_5";
        protected static readonly string var_j2_3f_64_5_var = "J2_3f_64_5";
        protected static readonly string var_j2_3f_65_5_var = "J2_3f_65_5";
        protected static readonly string var_j2_3f_66_5_var = "J2_3f_66_5";
        protected static readonly string var_j2_3f_67_5_var = "J2_3f_67_5";
        protected static readonly string var_j2_3f_68_5_var = "J2_3f_68_5";
        protected static readonly string var_j2_3f_69_5_var = "J2_3f_69_5";
        protected static readonly string var_j2_3f_70_5_var = "J2_3f_70_5";
        protected static readonly string var_j2_3f_72_5_var = "J2_3f_72_5";
        protected static readonly string var_j2_3f_73_5_var = "J2_3f_73_5";
        protected static readonly string var_j2_3f_74_5_var = "J2_3f_74_5";
        protected static readonly string var_j2_3f_75_5_var = "J2_3f_75_5";
        protected static readonly string var_j2_3f_77_5_var = "J2_3f_77_5";
        protected static readonly string var_j2_3f_78_5_var = "J2_3f_78_5";
        protected static readonly string var_j2_3f_79_5_var = "J2_3f_79_5";
        protected static readonly string var_j2_3f_80_5_var = "J2_3f_80_5";
        protected static readonly string var_j2_3f_81_5_var = "J2_3f_81_5";
        protected static readonly string var_j2_3f_82_5_var = "J2_3f_82_5";
        protected static readonly string var_j2_3f_83_5_var = "J2_3f_83_5";
        protected static readonly string var_j2_3f_85_5_var = "J2_3f_85_5";
        protected static readonly string var_j2_3f_86_5_var = "J2_3f_86_5";
        protected static readonly string var_j2_3f_87_5_var = "J2_3f_87_5";
        protected static readonly string var_j2_3f_89_5_var = "J2_3f_89_5";
        protected static readonly string var_j2_3f_90_5_var = "J2_3f_90_5";
        protected static readonly string var_j2_3f_91_5_var = "J2_3f_91_5";
        protected static readonly string var_j2_3f_92_5_var = "J2_3f_92_5";
        protected static readonly string var_j2_3f_93_5_var = "J2_3f_93_5";
        protected static readonly string var_j2_3f_94_5_var = "J2_3f_94_5";
        protected static readonly string var_j2_3f_95_5_var = "J2_3f_95_5";
        protected static readonly string var_j2_3f_96_5_var = "J2_3f_96_5";
        protected static readonly string var_j2_3f_97_5_var = "J2_3f_97_5";
        /// <summary>
        /// J2_3f_98_5 is the last name declared. Across J2_3f, row 98 is the highest row in every
        /// column, so J2_3f never reaches the 99 and 101 of J2_3.
        /// </summary>
        protected static readonly string var_j2_3f_98_5_var = "J2_3f_98_5";






        #endregion

        #endregion

        #region 构造数据对象

        /// <summary>
        /// Created when each instance is built, so every instance gets its own data-access object
        /// from DALResolver (MemberFactory stands nowhere).
        /// </summary>
        protected Beldevo.Year_2017_Rep.DataAccess.Zbinfor.IDALZb dalzb = DALResolver.Instance.Resolve<Beldevo.Year_2017_Rep.DataAccess.Zbinfor.IDALZb>();
        #endregion

        #region 数据库链接
        /// <summary>
        /// Each instance opens its own connection object.
        /// </summary>
        private ConnectionBase _Conn = new ConnectionBase(ConnectionManager.Instance.DataBaseOption);
        #endregion
    }
}
